/*
 * Translates a privilege tag for display by replacing its spaces with underscores and looking it
 * up under "SecurityToken" in the session catalog, falling back to the tag itself.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem.catjsyadmin
{
public class CATACLTranslator: CATITranslator
{
   public CATACLTranslator()
   {
   }
   public virtual String translate(CATDialog iDialog, String iTag)
   {
   	CATMessageCatalog catalog = iDialog.getSession().getMessageCatalog();
   	
   	String token = iTag.Replace(' ', '_');
   	
   	String s = catalog.get("SecurityToken", token);

   	if(s == null)
   		return(iTag);
   	
   	return(s);
   }    
}
}
