/*
 * Turns a java.util.Hashtable of execution properties into a BOUserExeContext, and declares
 * BOException when this fails.
 */
using java.util;
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.context
{
	[JavaInterface]
	public interface BOUserContext
	{
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOUserExeContext getExecutionContext(Hashtable exeprops);
	}
}
