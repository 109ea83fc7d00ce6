/*
 * Holds BOObject references in a java.util.Vector behind BOBaseType, with size, indexed get, add
 * and addAll. Both constructors leave list non-null, and a null array gives an empty list. get
 * casts each element back to BOObject.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	[JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOBaseType;")]
	public class BOarrayBOObject : BOBaseType
	{
		/// <summary>
		/// This field is public and can be written from outside. Only addAll rebuilds it after it
		/// has been set to null; size, get and add need it to be present.
		/// </summary>
		[JavaFlags(4)]
		public java.util.Vector list;
		
		public BOarrayBOObject(BOObject[] elements)
		{
			// A null array leaves the list empty.
			list = new java.util.Vector();
			if (elements != null)
			{
				list = new java.util.Vector(elements.Length);
				for (int i = 0; i < elements.Length; i++)
					list.addElement(elements[i]);
			}
		}
		
		public BOarrayBOObject()
		{
			list = null;
			list = new java.util.Vector(1);
		}
		
		public virtual int size()
		{
			return list.size();
		}
		
		public virtual BOObject get(int i)
		{
			return (BOObject)list.elementAt(i);
		}
		
		public virtual void  add(BOObject o)
		{
			list.addElement(o);
		}
		
		public virtual void  addAll(BOObject[] o)
		{
			if (o != null)
			{
				// Recreates the list if it is null.
				if (list == null)
					list = new java.util.Vector(o.Length);
				for (int i = 0; i < o.Length; i++)
					list.addElement(o[i]);
			}
		}
		
		public virtual System.String getXMLDescription()
		{
			return "<BOarray Type=\"BOObject\"></BOarray>";
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
