/*
 * Lets an object answer, from a name string, whether it supports a given interface.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces
{
	[JavaInterface]
	public interface BOInterfaceSupported
	{
		bool isInterfaceSupported(System.String package_interface);
	}
}
