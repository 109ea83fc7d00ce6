using System;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.corefoundation.BOEvent;
using com.quavanex.corefoundation.BODataInterfaces;
namespace com.quavanex.corefoundation.BOEngineInterfaces
{
	
	//--------------------------------------------------------------
	//Process handler
	//--------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOProcessContext
	{
		
		// return the UID of this BOProcessContext
		com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getBOuid();
		
		// set the Context Properties
		void  setProperties(java.util.Hashtable exeprops);
		
		// get a new instance of a process
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid initProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid processProto, BOuid[] selection);
		
		// set a temporary properties
		void  addProperty(System.String _name, System.Object _value);
		
		// remove a : temporary property
		void  removeProperty(System.String _name);
		
		// run a process 'well-step by step' with inputs : a BOForm.
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.corefoundation.BODataInterfaces.BOResult run(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process, java.util.Hashtable inputs);
		
		// abort current process
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		void  abortProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process);
		
		// return the state 'last process step'
		bool isLastProcessStep(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process);
		
		// --------------------------------------------------------------------------
		// process handling
		// Possible only if the current process support back
		// --------------------------------------------------------------------------
		// for this process, go back to the 'previous' step.
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		BOResult back(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process);
		
		// get the state 'back'
		bool isBackSupported(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process);
		
		// write an 'Event listener'
		void  addBOProcessContextListener(BOProcessContextListener _listener);
		
		// remove the 'Event listener'
		void  removeBOProcessContextListener(BOProcessContextListener _listener);
	}
}
