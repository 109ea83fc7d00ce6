/*
 * Wraps a business-object name, which getName returns as a plain string.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	
	[JavaInterface]
	public interface BOName
	{
		System.String getName();
	}
}
