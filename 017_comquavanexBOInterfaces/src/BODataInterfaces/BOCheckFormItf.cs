/*
 * Callbacks for the next, cancel and previous steps of a form, each returning a boolean.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.BOInterfaces.BODataInterfaces
{
	[JavaInterface]
	public interface BOCheckFormItf
	{
		bool onNext();
		
		bool onCancel();
		
		bool onPrevious();
	}
}
