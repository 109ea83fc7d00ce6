namespace com.quavanex.corefoundation.BODataInterfaces
{
	// ======================================================================
	// corefoundation.BODataInterfaces.BOExecutable
	// ======================================================================
	//----------------------------------------------------------------------
	// Input) All info about the execution context
	// Output) result of execution as a BOObject
	// ----------------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOExecutable
	{
		/// <summary>
		/// The context holds everything the execution needs; failures come as BOExecutionException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
		BOResult execute(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeAccessContext ctx);
	}
}
