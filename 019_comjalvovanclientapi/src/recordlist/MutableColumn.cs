/*
 * Holds a column's name, type and display name, and reports changes of name and display name to
 * property-change listeners. The type is fixed at construction, and a Column wrapper is made on
 * first request and then reused. Listener registration is copy-on-write, and firing walks the
 * vector held when the event starts.
 */
using System;

using com.jalvovan.client.api.recordlist;
using java.beans;
using com.ms.vjsharp.cor;

namespace com.jalvovan.client.api.recordlist


{
	/// <summary>
	/// MutableColumn
	///@see com.jalvovan.client.api.recordlist.IMutableColumn
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.JavaInterfaces("1;com/jalvovan/client/api/recordlist/IMutableColumn;")]
	public partial class MutableColumn : IMutableColumn
	{

		public MutableColumn(System.String nName, java.lang.Class nClassType)
		{
			this.column = null;
			this.name = nName;
			// The display name starts as the empty string, not null, and setDisplayName relies on
			// this when it calls Equals on it.
			this.displayName = String.Empty;
			this.setType(nClassType);
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		/// <summary>
		///  Add property event listener and clone it.
		/// </summary>
		/// <param name="l">PropertyChangeListener observer object</param>
		public virtual void  addPropertyChangeListener(PropertyChangeListener l)
		{
			java.util.Vector v = this.propertyChangeListeners != null?(java.util.Vector)propertyChangeListeners.MemberwiseClone():new java.util.Vector(2);

			if (!v.contains(l))
			{
				v.addElement(l);
				this.propertyChangeListeners = v;

			}
		}	  


		public virtual Object MemberwiseClone()
		{
			// The copy gets name, type and display name but no listeners and no cached Column.
			// Setting its display name reports to no one, because it has no listeners yet.
			MutableColumn c = new MutableColumn(name, type);
			c.setDisplayName(displayName);
			return c;
		}	   


		public virtual int  compareTo(IMutableColumn anotherColumn)
		{
			// Types are compared by reference, and columns of different types cannot be ordered at
			// all. Otherwise display names decide, ordinally, and names break ties: "A"/"x" sorts
			// before "B"/"a", and "A"/"a" before "A"/"b".
			if (type != anotherColumn.getType())
				throw new java.lang.RuntimeException("Column types are different.");
			int result = 0;
			result = String.CompareOrdinal(displayName, anotherColumn.getDisplayName());
			if (result != 0)
				return result;
			result = String.CompareOrdinal(name, anotherColumn.getName());
			return result;
		}	


		public virtual int compareTo(Object o)
		{
			// Any argument that is not an IMutableColumn fails the cast.
			return compareTo((IMutableColumn) o);
		}


		public virtual System.String getDisplayName()
		{
			return displayName;
		}	


		public virtual IColumn getColumn()
		{
			// Created lazily and cached, so every call returns the same Column wrapper.
			if (column == null)
				column = new Column(this);
			return column;
		}	


		public virtual System.String getName()
		{
			return name;
		}	  


		public virtual java.lang.Class getType()
		{
			return type;
		}	  


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		/// <summary>
		/// Remove PropertyListener and clone it
		/// </summary>
		/// <param name="l">PropertyChangeListener observer object</param>
		public virtual void  removePropertyChangeListener(PropertyChangeListener l)
		{
			if (this.propertyChangeListeners != null && this.propertyChangeListeners.contains(l))
			{
				java.util.Vector v = (java.util.Vector)propertyChangeListeners.MemberwiseClone();

				v.removeElement(l);
				this.propertyChangeListeners = v;
			}
		}	 


		/// <summary>
		/// Set value to Type field.
		/// </summary>
		/// <param name="nType">java.lang.Class new type</param>
		private void  setType(java.lang.Class nType)
		{
			this.type = nType;
		}	   


		public virtual void setDisplayName(System.String displayName)
		{
			// Reports only a real change of value. A null argument is ignored, so no null value
			// is set.
			if (displayName != null && !this.displayName.Equals((System.Object) displayName))
			{
				System.String c = this.displayName;
				this.displayName = displayName;
				this.firePropertyChange(new PropertyChangeEvent(this, 
					"Display Name", c, displayName));
			}
		}	   


		public virtual void setName(System.String name)
		{
			// This is a reference comparison: a different string object with the same text still
			// counts as a change and fires an event, and a null name is accepted.
			if ((System.Object) this.name != (System.Object) name)
			{
				System.String c = this.name;
				this.name = name;
				this.firePropertyChange(new PropertyChangeEvent(this, 
					"Name", c, name));
			}
		}


		[com.ms.vjsharp.cor.JavaFlags(4)]
		/// <summary>
		/// Event
		/// </summary>
		/// <param name="e"></param>
		public virtual void  firePropertyChange(PropertyChangeEvent e)
		{
			java.util.Vector v;
			int count;
			if (this.propertyChangeListeners != null)
			{
				v = this.propertyChangeListeners;
				count = v.size();
				for (int i = 0; i < count; i++)
					((PropertyChangeListener) v.elementAt(i)).propertyChange(e);
			}
		}	// firePropertyChange
	}
}
