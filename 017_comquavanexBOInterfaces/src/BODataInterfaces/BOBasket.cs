/*
 * A collection of basket elements. Elements are stored whole with putElement, then retrieved or
 * removed by BOuid, and getListOfUids lists what is held. BOUserExeContext.getBOBasket hands it
 * out. clearBasket and getXMLDescription declare no BOException, unlike the lookup and change
 * methods.
 */
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces
{
	
	[JavaInterface]
	public interface BOBasket
	{
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOuid[] getListOfUids();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		void  putElement(BOBasketElement _object);
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		void  removeElement(BOuid _uid);
		
		void  clearBasket();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOBasketElement getElement(BOuid _uid);
		
		System.String getXMLDescription();
	}
}
