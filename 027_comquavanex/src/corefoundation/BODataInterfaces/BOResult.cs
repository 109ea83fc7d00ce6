using System;
namespace com.quavanex.corefoundation.BODataInterfaces
{
	
	// ======================================================================
	// corefoundation.BODataInterfaces.BOResult
	// ======================================================================
	//----------------------------------------------------------------------
	// then result is packaging object that comes from a running process ... ('ProcessStep' 'run' / 'back')
	// The values are :
	//         'No_error' for non-error (the process is not finished)
	//         'Finish' at the end of process ('last step')
	//         'in_Error' for Error  (the process is not finished)
	//         'origin' the handler step where the process is
	//         'getOutput' a BOForm of the current step outputs
	// ----------------------------------------------------------------------
	//
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOResult
	{
		
		// status of running  a process
		public const int NO_ERROR = 1;
		
		// status of a process result is finish
		public const int FINISH = 2;
		
		// status of a process result is error
		public const int ERROR = - 11;
		
		// get the status state
		int getStatus();
		
		// get the results ( = uid ) of the 'origin' of the BOForm
		com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getOrigin();
		
		// get the results ( = uid ) of the 'source' of the BOForm
		com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getSource();
		
		// get the outputs of the execution results
		com.quavanex.BOInterfaces.BODataInterfaces.BOObject getOutputs();
		
		// The XML equivalent of BOResult ..
		System.String getXMLDescription();
	}
}
