/*
 * Identifies a business object as a string, as raw signed bytes, and by source name.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	
	[JavaInterface]
	public interface BOuid
	{
		System.String getAsString();
		
		sbyte[] getObjectUid();
		
		System.String getSourceName();
	}
}
