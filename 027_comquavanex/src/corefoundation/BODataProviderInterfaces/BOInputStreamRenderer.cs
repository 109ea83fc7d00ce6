namespace com.quavanex.corefoundation.BODataProviderInterfaces
{
	//--------------------------------------------------------------
	//Provides the input stream of an object
	//--------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOInputStreamRenderer
	{
		
		// get the input stream for the given uid
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOIOException;")]
		java.io.InputStream getInputStream(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid);
	}
}
