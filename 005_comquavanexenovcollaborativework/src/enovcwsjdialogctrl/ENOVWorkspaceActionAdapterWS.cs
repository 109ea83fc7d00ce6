/*
 * Builds the list of actions offered for a selection of portal items in the workspace tree. It
 * first checks whether every selected UID is a "Reference" from the "Workspace" adapter. It then
 * reads the administrator VaultActivation setting and walks the selection, collecting action keys
 * without duplicates in an ArrayList. Finally it turns each key into an ActionRep with a localized
 * label and icon. A Createdoc entry is dropped when the session's license check fails, and several
 * entries are enabled only while no selected item is typed "AdminWorkspace".
 */
using System;
using System.Collections;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsysetting;
using com.quavanex.catjsystem.catjsylm;
using com.quavanex.catjdialog;
using com.quavanex.catjwsinfra;


using com.quavanex.PPRNBbase;
using com.quavanex.PPRNBbase.uid;

using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
 	/**
 * @CEP Dialog
 */
	public class ENOVWorkspaceActionAdapterWS : ActionAdapterContextIF
	{
		/// <summary>
		/// A null iUri returns null, while an empty array returns an empty ActionRepSet because
		/// neither loop runs.
		/// </summary>
		public virtual ActionRepSet getActionsOn(LORDELORActionContext iContext, PortalUID[] iUri)
		{
			if(iUri != null)
  			{
				int lengthUid = iUri.Length;
				ActionRepSet list = new ActionRepSet();
				ActionRep actionRep = null;

				CATMessageCatalog nlsCat = iContext.getSession().getMessageCatalog();
				
				bool only_ref = true;
				// The loop stops at the first UID that is not a Workspace reference, so only_ref
				// stays true only when every selected item is one; it then picks the
				// multi-selection branch below for every item.
				for (int i=0;i<lengthUid && only_ref!=false; i++)
				{
					if (iUri[i].getID().StartsWith("Reference") == false ||
						iUri[i].getAdapter().Equals("Workspace") == false)
					{
						only_ref = false;
					}	

				}

				bool _vaultActivation = false;
				try
				{
					// VaultActivation is read through a new environment named after the session's
					// environment with CATUserSettingPath set to "Administrator"; any environment
					// or setting exception leaves it false.
					CATEnvironment env = new CATEnvironment(iContext.getSession().getEnv().getName());
					env.setValue( "CATUserSettingPath", "Administrator" );
					// The _settings field is replaced on every call.
					_settings = new CATSetting(env,true);
					try
					{	
						_vaultActivation = _settings.getBoolean("WorkspaceDBConfig","VaultActivation",false);
					}
					catch(CATSettingException e)
					{
						e.printStackTrace();
					}
				}
				catch(CATEnvException e)
				{
					e.printStackTrace();
				}


				ArrayList  actions_list = new ArrayList();
				// Any selected item typed "AdminWorkspace" clears this flag, and it is applied
				// only after the loop, so it disables SetAsCurrent, Delete, EditWS, AddLink,
				// CreateWS and Createdoc for the whole selection, not just that item.
				bool noEditAll = true;
				for (int i=0;i<lengthUid;i++)
				{
					PortalUID uri = iUri[i];
					if (_trace.isActivated()) _trace.println("Portal UID ds getActionsOn=" + uri);

					java.util.Hashtable ht = uri.extractParameters();
					String source = null;
					// A "source" parameter equal to "Workspace" lets a UID from another adapter
					// take the Workspace branch.
					if(ht != null) source = (String)ht.get("source");
					if (_trace.isActivated()) _trace.println("source=" + ht);
     				   
					if ( iUri[i].getAdapter().Equals("Workspace") ||
						( source!=null && source.Equals("Workspace")) )
					{
						if (only_ref == false && uri.getID().StartsWith("Workspace"))
						{
                            String more = null;
                            if (ht != null) more = (String)ht.get("SharedWS");
                            bool isSharedWS = false;
                            bool inSelection = true;
							// A workspace counts as shared when its type is "SharedWorkspace" or
							// its SharedWS parameter is "1"; for example SharedWS="1" with
							// Attached="false" gives isSharedWS true and inSelection false.
							if ((uri.getType() != null && ((uri.getType().Equals("SharedWorkspace"))) || 
								(more != null && ((more.Equals("1")))))) 
							// shared ws
							{
								isSharedWS = true;
								if (ht != null && ht.containsKey("Attached"))
								{
									// Without an "Attached" parameter inSelection stays true; with
									// one, only a value that Boolean.valueOf reads as true keeps
									// it true.
									inSelection = java.lang.Boolean.valueOf((String)ht.get("Attached")).booleanValue();
								}
							}

							if ("AdminWorkspace".Equals(uri.getType()))
							{
								noEditAll = false;
							}
							if (isSharedWS) 
							{
								if (actions_list.Contains("AddSharedWorkspace") == false)
									actions_list.Add("AddSharedWorkspace");
							}
							// Editing, set-as-current, linking and creation are offered only when
							// exactly one item is selected.
							if (iUri.Length==1)
							{
								if (isSharedWS==false)
								{
									if (actions_list.Contains("EditWS") == false)
										actions_list.Add("EditWS");
								}
								if (inSelection)
								{
									PortalUID uri_cur = null;
									// SetAsCurrent is left out when the session's stored current
									// node equals this UID, and offered when no PortalUID is
									// stored.
									if (iContext.getSession().getProperty("SetAsCurrentNode")!=null &&
										iContext.getSession().getProperty("SetAsCurrentNode") is PortalUID) 
									{
										uri_cur = (PortalUID)iContext.getSession().getProperty("SetAsCurrentNode");
										if (uri_cur.Equals(iUri[i]))
										{
											if (_trace.isActivated()) _trace.println("c le WS courant");
										}
										else if (actions_list.Contains("SetAsCurrent") == false)
											actions_list.Add("SetAsCurrent");
									}
									else if (actions_list.Contains("SetAsCurrent") == false)
										actions_list.Add("SetAsCurrent");
									if (actions_list.Contains("AddLink") == false)
										actions_list.Add("AddLink");
									if (_vaultActivation)
									{
										if (actions_list.Contains("Createdoc") == false)
											actions_list.Add("Createdoc");
									}
									if (actions_list.Contains("CreateWS") == false)
										actions_list.Add("CreateWS");
								}
							}
							// Shared workspaces get no Delete from this branch.
							if (isSharedWS==false)
							{
								if (actions_list.Contains("Delete") == false)
									actions_list.Add("Delete");
							}
						}
						else if (only_ref)
						//multi-selection
						{
							if (actions_list.Contains("Open") == false)
								actions_list.Add("Open");
							if (actions_list.Contains("AddToFavorite") == false)
								actions_list.Add("AddToFavorite");
							if (actions_list.Contains("Delete") == false)
								actions_list.Add("Delete");
						}
						else if (only_ref==false && uri.getID().StartsWith("Document"))
						{
							if (actions_list.Contains("Delete") == false)
								actions_list.Add("Delete");
							if (actions_list.Contains("AddToFavorite") == false)
								actions_list.Add("AddToFavorite");
						}
						else if (only_ref==false && uri.getID().StartsWith("Bookmark"))
						{
							if (actions_list.Contains("Delete") == false)
								actions_list.Add("Delete");
						}
						else if (only_ref==false && uri.getID().StartsWith("root"))
						{
							// Unlike the workspace branch, a root node gets SetAsCurrent only when
							// a current node is stored and differs from it, and these actions do
							// not depend on the selection size.
							PortalUID uri_cur = null;						
							if (iContext.getSession().getProperty("SetAsCurrentNode")!=null &&
								iContext.getSession().getProperty("SetAsCurrentNode") is PortalUID) 
							{
								uri_cur = (PortalUID)iContext.getSession().getProperty("SetAsCurrentNode");
								if (uri_cur.Equals(iUri[i]) == false)
								{
									if (actions_list.Contains("SetAsCurrent") == false)
										actions_list.Add("SetAsCurrent");
								}
							}

							if (actions_list.Contains("AddLink") == false)
								actions_list.Add("AddLink");
							if (_vaultActivation)
							{
								if (actions_list.Contains("Createdoc") == false)
									actions_list.Add("Createdoc");
							}
							if (actions_list.Contains("CreateWS") == false)
								actions_list.Add("CreateWS");
						}
					}
					else 
					{
						// Items from any adapter other than Collaboration and wec may get
						// Bookmark.
						if (((iUri[i].getAdapter().Equals("Collaboration")) == false) &&
							 ((iUri[i].getAdapter().Equals("wec")) == false)) 
						{
							if (iUri[i].getType() != null || iUri[i].getType().Equals(""))	
							{
								if (actions_list.Contains("Bookmark") == false)
									actions_list.Add("Bookmark");
							}
						}
					}
				}

				// Keys are converted in first-added order, so menu order follows the order in
				// which the selection first produced each key.
				IEnumerator elts = actions_list.GetEnumerator();
				while (elts.MoveNext())
				{
					String action = (String)elts.Current;
					if (action.Equals("Bookmark"))
						actionRep = new ActionRep("Bookmark", nlsCat.get("WorkspaceTree","Bookmark"), "", "$/I_CMD_PNRBkmkFav.gif",true);
					else if (action.Equals("SetAsCurrent"))
						actionRep = new ActionRep("SetAsCurrent", nlsCat.get("WorkspaceTree","SetAsCurrent"), "", "$/I_CMD_PNRSetAsCurrentFav.gif",noEditAll);
					else if (action.Equals("Delete"))
						actionRep = new ActionRep("Delete", nlsCat.get("WorkspaceTree","Delete"), "", "$/I_CMD_PNRDelFav.gif",noEditAll);
					else if (action.Equals("EditWS"))
						actionRep = new ActionRep("EditWS", nlsCat.get("WorkspaceTree","EditWS"), "", "$/I_CMD_PNREditFav.gif",noEditAll);
					else if (action.Equals("AddLink"))
						actionRep = new ActionRep("AddLink", nlsCat.get("WorkspaceTree","AddLink"), "", "$/I_CMD_PNRAddLinkFav.gif", noEditAll);
					else if (action.Equals("CreateWS"))
						actionRep = new ActionRep("CreateWS", nlsCat.get("WorkspaceTree","CreateWS"), "", "$/I_CMD_PNRCreateWSFav.gif",noEditAll);
					else if (action.Equals("AddToFavorite"))
						actionRep = new ActionRep("AddToFavorite", nlsCat.get("WorkspaceTree","AddToFavorite"), "", "$/I_CMD_PNRAdd2BrowserFav.gif",true);
					else if (action.Equals("Open"))
						actionRep = new ActionRep("Open", nlsCat.get("WorkspaceTree","Open"), "", "$/I_CMD_PNROpen.gif",true);
					else if (action.Equals("Createdoc"))
					{
						// When the license check fails, continue skips addActionRep, so no
						// Createdoc entry appears.
						if(isUploadAuthorized(iContext.getSession()))
							actionRep = new ActionRep("Createdoc", nlsCat.get("WorkspaceTree","Createdoc"), "", "$/I_CMD_PNRUploadDocFav.gif",noEditAll);
						else
							continue;
					}
					else if (action.Equals("AddSharedWorkspace"))
						actionRep = new ActionRep("AddSharedWorkspace", nlsCat.get("WorkspaceTree","ShowHide"), "", "$/I_CMD_PNRShowHideFav.gif",true);
					else
						actionRep = new ActionRep(action, action, "");			

					list.addActionRep(actionRep);

				}
				return list;
			}		
			return null;
		}

		private static CATTrace _trace = CATTrace.getNewTrace(CATTrace.Level._6, "ENOVWorkspaceActionAdapterWS");

		private CATSetting _settings;

		/// <summary>
		/// Returns true when the session's license manager authorizes W3N.prd or InternalDS.prd for
		/// the session's license context; a null manager is reported on standard error and gives
		/// false.
		/// </summary>
		private bool isUploadAuthorized(CATSession iSession)
		{
			bool result = false;

			com.quavanex.catjsystem.catjsylm.CATLM lm = CATLicenseServer.getLM(iSession);
			if(lm==null)
				Console.Error.WriteLine("ENOVWorkspaceActionAdapterWS.isUploadAuthorized LicenseManager is null");
			else
			{
				com.quavanex.catjsystem.catjsylm.CATLMContext context = CATLicenseServer.getContext(iSession);
				result = ((lm.isProductAuthorized(context,"W3N.prd"))||(lm.isProductAuthorized(context,"InternalDS.prd")))?true:false;
			}

			if(_trace.isActivated())
				_trace.println("ENOVWorkspaceActionAdapterWS.isUploadAuthorized() isAuthorized=" + result);
			return result;
		}
	}
}
