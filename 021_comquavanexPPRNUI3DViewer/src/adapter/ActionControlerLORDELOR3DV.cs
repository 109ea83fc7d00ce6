/*
 * Turns the external-viewer action into a command for the client. getActionController accepts only
 * the LORDELOR3DVExternalViewer ID with one UID. It converts that UID to a URL through the
 * adapter's convertor when there is one, and getAction then chooses the command. A value that
 * isn't a UID is opened directly. A UID whose adapter is started becomes a pprwsdownload URL. A
 * UID whose adapter isn't started is handed to OpenInNativeApplication.
 */
using System;
using System.Collections;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.lcajnavmessage.utils;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;



namespace com.quavanex.PPRNUI3DViewer.adapter
{	
	public partial class ActionControlerLORDELOR3DV:ActionControllerSessionIF
	{	
	
		/**
		* Recupere l'action associee a l'ensemble des Uids 
		* selectionnes par l'utilisateur
		* @param iSession la session en cours 
		* @param isourceID identifiant de la source
		* @param iActionID identifiant du menu de l'action
		* @param iUids l'ensemble des PortalUids selectionnes
		* @return Action control a  retrouner pour cette commande 
		* @see internalLib
		*/
		public virtual ActionCtrlIF getActionController(CATSession iSession, String isourceID, String iActionID, PortalUID[] iUids)
		{			
			// Any other action ID, a null array or a selection of two or more UIDs yields null.
			if (iActionID.Equals("LORDELOR3DVExternalViewer") && iUids != null && iUids.Length == 1)
			{
				com.quavanex.PPRNBbase.convertor.ConvertorIF convertor=getConvertor(iUids[0].getAdapter(),3);
				if (convertor != null)
				{
					// Only the first converted URL is used.
					String[] urls=convertor.convertTo(iSession,iUids);
					Console.Out.WriteLine("c_convertor urls[0]="+urls[0]);
					return getAction(iSession,urls[0]);
				}
				else
				{
					// Without a convertor the UID's string form is passed on, and getAction
					// decides by its format.
					return getAction(iSession,iUids[0].ToString());
				}			
			}
			return null;
		}
		
		private ActionCtrl getAction(CATSession iSession,String iURL)
		{
			ActionCtrl t_action=null;				
			if (PortalUID.isUIDFormat(iURL))
			{
				PortalUID puid=PortalUID.getPortalUID(iURL);
				bool bln=false;
                // A registry failure is printed and leaves bln false, which sends the UID to the
                // native-application branch.
                try
                {
                    bln=WSRegisterManager.getRegisterManager(iSession).isAdapterStarted(puid.getAdapter());
                }
                catch (CATPPRCtrlError e)
                {
                    e.printStackTrace();
                }
                if (bln)
				{				
					String extension=puid.getExtension();
					java.util.Hashtable parameters=puid.extractParameters();
					// A missing Nickname parameter names the download noname; for example,
					// extension pdf gives noname.pdf.
					String nickname=(String) parameters.get("Nickname");
					if (nickname==null)
						nickname="noname";
					// The file name and the full UID are both encoded before they go into the path
					// and the query.
					String url=CATServletManager.getURI(iSession,"pprwsdownload/start/"+
						EncodeDecodeString.encode(nickname+"."+extension)+"?PortalUID="+EncodeDecodeString.encode(puid.ToString()));					
					t_action=new ActionCtrl(url,5,1,"JDialog",null);
				}
				else
				{
					String[] args=new String[1];					
					args[0]=EncodeDecodeString.encode(iURL);		
					// The encoded UID is the single argument of OpenInNativeApplication.
					t_action=new ActionCtrl("OpenInNativeApplication",8,1,"JDialog",args);					
				}
			}
			else
			{
				// A value that isn't in UID format, such as a URL from a convertor, is used as the
				// command target as it is.
				t_action=new ActionCtrl(iURL,5,1,"JDialog",null);
			}
			return t_action;
		}
    }
}
