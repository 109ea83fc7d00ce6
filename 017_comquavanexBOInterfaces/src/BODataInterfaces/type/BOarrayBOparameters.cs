/*
 * Keeps BOparameters objects in a java.util.Vector behind BOBaseType, with size, indexed get, add
 * and addAll. Each constructor leaves list non-null, and a null array produces an empty list. get
 * casts each element back to BOparameters.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	[JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOBaseType;")]
	public class BOarrayBOparameters : BOBaseType
	{
		/// <summary>
		/// This field is public and writable. addAll rebuilds it when it is null, but size, get and
		/// add need it to be present and have no such check.
		/// </summary>
		[JavaFlags(4)]
		public java.util.Vector list;
		
		public BOarrayBOparameters(BOparameters[] elements)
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
		
		public BOarrayBOparameters()
		{
			list = null;
			list = new java.util.Vector(1);
		}
		
		public virtual int size()
		{
			return list.size();
		}
		
		public virtual BOparameters get(int i)
		{
			return (BOparameters)list.elementAt(i);
		}
		
		public virtual void  add(BOparameters o)
		{
			list.addElement(o);
		}
		
		public virtual void  addAll(BOparameters[] o)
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
		
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
