using System;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.corefoundation.BODataInterfaces;
namespace com.quavanex.corefoundation.BODataProviderInterfaces
{
	
	// ======================================================================
	// corefoundation.BODataProviderInterfaces.BOMethodStdImpl
	// ======================================================================
	//----------------------------------------------------------------------
	// Standard method 'facility'
	//
	// BOMethodStdImpl fixes the pattern :
	//                    ++ Parse the inputs
	//                    ++ Run the action
	//                    ++ prepare the outputs if required
	//
	// Gather incremental error status.
	// ----------------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/corefoundation/BODataProviderInterfaces/BOMethodImpl;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOMethodStdImpl:BOMethodImpl
	{
		
		// CALL #1
		// Inintialize the BOMethodStdImpl Impl before each iteration of run
		void setExecutionContext(BOUserExeAccessContext ctx);
		
		// CALL #2
		// Run the method itself
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOMethodExecutionException;")]
		void  run(System.Object[] inputs);
		
		// CALL #3
		// Pickup method execution outputs
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOMethodExecutionException;")]
		System.Object[] getResults();
		
		// CALL #4
		// Pickup the last error code emitted, or -1
		int getErrorCode();
		
		// CALL #5
		// Pickup the error messages emitted, or null
		System.String[] getErrorMessages();
		
		// CALL #6
		// Pickup Userevent EventObjects to send to current BOUserSpace, or null
		java.util.EventObject[] getEventsToSend();
		
		// CALL #8
		// Pickup a BOMethodExecutionException for wrapped Java exception handling
		java.lang.Exception getExceptionToThrow();
	}
}
