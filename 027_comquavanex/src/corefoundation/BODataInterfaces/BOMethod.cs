namespace com.quavanex.corefoundation.BODataInterfaces
{
	// ======================================================================
	// corefoundation.BODataInterfaces.BOMethod
	// ======================================================================
	//----------------------------------------------------------------------
	// A 'BOMethod' is a special 'BOObject' that can be executed ..
	// ----------------------------------------------------------------------
	//
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOObject;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOMethod:com.quavanex.BOInterfaces.BODataInterfaces.BOObject
	{
		
		// Get a BOForm describing the inputs of the method
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.BOInterfaces.BODataInterfaces.BOForm getInputMask();
		
		// Get the BOForm describing the outputs of the method
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.BOInterfaces.BODataInterfaces.BOForm getResultMask();
	}
}
