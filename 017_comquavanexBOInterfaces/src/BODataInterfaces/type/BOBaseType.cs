/*
 * Common base for value types, each able to give an XML description string.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.type
{
	[JavaInterface]
	public interface BOBaseType
	{
		System.String getXMLDescription();
	}
}
