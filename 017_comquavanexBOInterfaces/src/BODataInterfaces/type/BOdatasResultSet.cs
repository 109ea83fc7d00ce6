/*
 * A BOBaseType that pairs column metadata with a row cursor. setFilters takes a BOFilter, and both
 * getters declare BOException.
 */
using com.quavanex.BOInterfaces.exception;
using com.quavanex.BOInterfaces.filter;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	[JavaInterface]
	[JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/type/BOBaseType;")]
	public interface BOdatasResultSet : BOBaseType
	{
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOMetaData getMetaData();
		
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOResultSet getResultSet();
		
		void  setFilters(BOFilter _filters);
	}
}
