/*
 * Carries a workspace name and an optional workspace id in the vector handed to the hookup
 * notification base. Both getters re-read that vector through getObject, with the name at index 0
 * and the id at index 1.
 */
namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	using java.util;
	using com.quavanex.catjdialog;
	/// <summary>
	/// <p>Title:        Enov Collaborative Workspace </p>
	/// </summary>
	
	public partial class ENOVWorkspaceNotification:com.quavanex.catjdialog.CATHookupNotification
	{
		private java.util.Vector internalvect = new java.util.Vector();
		
		public ENOVWorkspaceNotification(java.util.Vector internalvect):base(internalvect)
		{
			this.internalvect = internalvect;
		}
		
		public System.String getWSid()
		{
			internalvect = (java.util.Vector) getObject();
			// A vector holding only a name gives an empty id here.
			if (internalvect.size() > 1)
				return (System.String) internalvect.elementAt(1);
			else
				return "";
		}
		
		public System.String getWSName()
		{
			internalvect = (java.util.Vector) getObject();
			return (System.String) internalvect.elementAt(0);
		}
	}
}
