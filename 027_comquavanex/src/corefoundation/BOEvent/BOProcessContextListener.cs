/*
 * Callback contract for receiving process context events, each carrying a process uid, status and
 * result.
 */
namespace com.quavanex.corefoundation.BOEvent
{
	
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOProcessContextListener
	{
		void  BOProcessContextEventPerformed(BOProcessContextEvent @event);
	}
}
