/*
 * Gives read access to context values by string id, with a COMMIT_NOW constant of zero.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces.context
{
	[JavaInterface]
	public interface BOUserExeAccessContext
	{
		public const int COMMIT_NOW = 0;
		System.Object getValue(System.String id);
	}
}
