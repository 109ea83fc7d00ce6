using com.quavanex.corefoundation.BODataInterfaces;
namespace com.quavanex.corefoundation.BODataProviderInterfaces
{
	//--------------------------------------------------------------
	//An implementation of a 'BOObject'
	//--------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOMethodImpl
	{
		
		//si la methode est atachee a un 'BOObject'
		void  attachedOn(com.quavanex.BOInterfaces.BODataInterfaces.BOObject iowner);
		
		//detache de 'BOObject' (don't work at the moment)
		void  detached();
	}
}
