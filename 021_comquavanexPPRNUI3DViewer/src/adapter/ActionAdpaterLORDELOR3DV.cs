/*
 * Offers the external-viewer action for a selection. Only one case gives the action: exactly one
 * UID is selected, its adapter is set and isn't CAALocalFile, and its extension passes
 * isAuthorizedType. That UID then gets one LORDELOR3DVExternalViewer entry, which
 * ActionControlerLORDELOR3DV later turns into a command.
 */
using System;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;

namespace com.quavanex.PPRNUI3DViewer.adapter
{	
	public partial class ActionAdpaterLORDELOR3DV:ActionAdapterSessionIF
	{		
		public static   String COMPONENT_NAME;		
		private static CATIMonitor _trace;
			
		/// <summary>
		/// Returns null for a null UID array. Zero, two or more UIDs, or a rejected UID, give an
		/// empty set; for example, three UIDs give an empty set without any check.
		/// </summary>
		public virtual ActionRepSet getActionsOn(CATSession iSession, PortalUID[] iUids)
		{		
			ActionAdpaterLORDELOR3DV self=this;
			_trace.traceText("ActionAdpaterLORDELOR3DV getActionsOn");
			if (iUids != null)
			{
				int length=iUids.Length;
				ActionRepSet set=new ActionRepSet();
				ActionRep  rep=null;
				bool bln=true;
				if (length==1)
				{
					PortalUID uid=iUids[0];
					String extension=uid.getExtension();
					if (_trace.isTracing(1))
						_trace.traceText("ActionAdpaterLORDELOR3DV getActionsOn Extension="+extension);					
					String adapterName=uid.getAdapter();
					// A UID without an adapter, or from CAALocalFile, gets no action.
					if (adapterName != null && !adapterName.Equals("CAALocalFile"))
					{
						if (self.isAuthorizedType(extension))
						{
							if (rep==null)
							{						
								// The action ID must match the one getActionController checks. The
								// label is read from the session's message catalog.
								if (bln)
									rep=new ActionRep("LORDELOR3DVExternalViewer",iSession.getMessageCatalog().get("OpenExternalAction","open.Alias"),"","$/I_CMD_PNROpen.gif",true);
							}
						}
						else
						{
							bln =false;
							rep=null;
						}
					}
					else
					{
						bln =false;
						rep=null;
					}
				}
				// Only an accepted single UID leaves rep set, so the set holds at most one action.
				if (rep != null)
					set.addActionRep(rep);
				return set;
			}
			return null;
		}
	}
}
