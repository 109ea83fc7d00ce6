namespace com.quavanex.corefoundation.BOEvent
{
	
	using com.quavanex.BOInterfaces.BODataInterfaces.type;
	using com.quavanex.corefoundation.BODataInterfaces;
	
	/// <summary> BOEvent defines an event associated to an object or a set of objects<p>
	/// 
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BOProcessContextEvent
	{
		
		/// <summary> If NO_ERROR is set, the status of the event is OK.
		/// 
		/// </summary>
		/// <returns> 
		/// </returns>
		/// <summary> FINISH if set, the event is a process event causing the process to
		/// finish
		/// 
		/// </summary>
		/// <returns> 
		/// </returns>
		/// <summary> ERROR is set if the status of the event is ERROR.<p>
		/// </summary>
		/// <returns> 
		/// </returns>
		
		public const int NO_ERROR = 0x1;
		/// <summary>
		/// NO_ERROR and FINISH are distinct bits, so a status may carry both. ERROR is negative and
		/// sets many bits, so test it by equality, not by masking.
		/// </summary>
		public const int FINISH = 0x2;
		public const int ERROR = -11;
		
		/// <summary>
		/// Uid of the process that raised the event, as returned by initProcess.
		/// </summary>
		BOuid  getProcessUID();
		int  getStatus();
		BOResult  getResult();
	}
}
