using System;
namespace com.quavanex.corefoundation.BODataInterfaces
{
	
	// ======================================================================
	// corefoundation.BODataInterfaces.BOProcess
	// ======================================================================
	//----------------------------------------------------------------------
	// The user handler has a methods to run (allow you to execute the process)
	// , stop at this step,
	// go to the 'next step' ('running') ,
	// go back to the 'previous step' ('back').
	// at anytime the state of the process could by store on the table.
	// for advanced use you could hace multiple back support WITHIN the process.
	// ----------------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOObject;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOProcess:com.quavanex.BOInterfaces.BODataInterfaces.BOObject
	{
		
		// retrieve this process context
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext getUserExeContext();
		
		// run a process 'well-step by step' with inputs : a BOForm.
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOResult run(java.util.Hashtable inputs);
		
		// start to execute a process.
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOResult start(java.util.Hashtable inputs);
		
		// go back to the 'previous' step.
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOResult back();
		
		// go to a particular 'previous' step with "uid".
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOResult gotoPreviousStep(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid _uid, java.util.Hashtable inputs);
		
		// run a process 'step by step' or
		// continue to run a process 'well-step by step' with inputs : a BOForm.
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOResult runForward(java.util.Hashtable inputs);
		
		// return the Boolean state 'last step' .
		bool isLastStep();
		
		// return the Boolean state 'BackSupport'
		bool isBackSupported();
		
		// abort a process
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		void  abort();
	}
}
