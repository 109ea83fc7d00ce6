/*
 * Specializes the BOObject array for basket elements. The implicit parameterless base constructor
 * creates list before this constructor appends each element, and getBasketElement casts back. The
 * typed add and addAll overloads are chosen over the inherited ones whenever the argument is a
 * BOBasketElement.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	public class BOarrayBasketElement : BOarrayBOObject
	{
		public BOarrayBasketElement(BOBasketElement[] elements)
		{
			if (elements != null)
			{
				for (int i = 0; i < elements.Length; i++)
					add(elements[i]);
			}
		}
		
		public BOarrayBasketElement()
		{
		}
		
		public virtual BOBasketElement getBasketElement(int i)
		{
			return (BOBasketElement) get(i);
		}
		
		public void  add(BOBasketElement element)
		{
			base.add(element);
		}
		
		public void  addAll(BOBasketElement[] elements)
		{
			if (elements != null)
			{
				list.ensureCapacity(elements.Length);
				for (int i = 0; i < elements.Length; i++)
					list.addElement(elements[i]);
			}
		}
		
		public override System.String getXMLDescription()
		{
			return "<BOarray Type=\"BasketElement\"></BOarray>";
		}
	}
}
