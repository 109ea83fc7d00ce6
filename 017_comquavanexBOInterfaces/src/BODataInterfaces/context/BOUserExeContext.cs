/*
 * Adds writes through putValue, a basket, a uid, and abort, commit and close to the read access
 * context. COMMIT_NOW is declared again here with the same value, zero.
 */
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.context
{
	[JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/context/BOUserExeAccessContext;")]
	[JavaInterface]
	public interface BOUserExeContext : BOUserExeAccessContext
	{
		public const int COMMIT_NOW = 0;
		void  putValue(System.String id, System.Object _value);
		
		BOBasket getBOBasket();
		
		BOuid getBOuid();
		
		void  abort();
		
		void  commit();
		
		void  close();
	}
}
