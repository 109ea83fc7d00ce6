/*
 * A BOObject that a BOBasket can hold, adding a display alias and an icon URL.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces
{
	[JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOObject;")]
	[JavaInterface]
	public interface BOBasketElement : BOObject
	{
		System.String getAlias();
		
		System.String getIconURL();
	}
}
