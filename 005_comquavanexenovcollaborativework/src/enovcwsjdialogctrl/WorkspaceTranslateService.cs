/*
 * Implements ITranslateService with fixed identity values that callers can read but nothing here
 * changes.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	#region Using definitions

	using System;
	using com.ms.vjsharp.lang;
	//-----------------------------------------

	#endregion

	using com.quavanex.PPRNBbase.interfaces;
	
	using CATTrace = com.quavanex.catjsystem.CATTrace;

	/**
	 * WorkspaceTranslateService.
	 */
	public class WorkspaceTranslateService : ITranslateService
	{
		private static CATTrace _trace;

		//------------------------------
		//	Implementation of ITranslateService
		//------------------------------
		
		public virtual String getName()
		{
			// The name is a constant string equal to the class name.
			return "WorkspaceTranslateService";
		}
		
		public virtual int getVersion()
		{
			// Version is the constant 0.
			return 0;
		}
	} // End of class WorkspaceTranslateService
}
