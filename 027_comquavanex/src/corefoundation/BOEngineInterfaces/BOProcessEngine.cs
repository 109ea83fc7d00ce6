namespace com.quavanex.corefoundation.BOEngineInterfaces
{
	/// <summary> BOProcessEngine provides a service to run process. A process executed by
	/// the engine uses the current user execution context when it is run.
	/// 
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOProcessEngine
	{
		
		/// <summary>
		/// Creates a process instance from the template uid for the given user context and selected
		/// object uids, and returns the new process uid. Declared to throw BOException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid  initProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid processProto, com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] selection);
		
		
		/// <summary>
		/// Runs the process identified by the uid returned from initProcess, passing named inputs
		/// in the Hashtable. Declared to throw BOException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.corefoundation.BODataInterfaces.BOResult  run(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process, java.util.Hashtable inputs);
		
		/// <summary> Vjsharp cannot generate missing throws declaration
		/// @exception BOException
		/// </summary>
		/// <param name="process">process uid.
		/// 
		/// </param>
		/// <returns> BOResult result of the process execution.
		/// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		com.quavanex.corefoundation.BODataInterfaces.BOResult  back(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process);
		
		
		/// <summary>
		/// Lets callers test whether back may be called for this process before calling it.
		/// Declares no exception.
		/// </summary>
		bool  isBackSupported(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process);
		
		/// <summary> aborts the process
		/// @exception BOException
		/// </summary>
		/// <param name="process">process uid.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		void  abortProcess(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid process);
	}
}
