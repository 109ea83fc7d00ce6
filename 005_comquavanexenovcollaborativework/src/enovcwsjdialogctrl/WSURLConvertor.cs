using System;

using com.quavanex.PPRNBbase.convertor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.lcajnavmessage.utils;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.enovcwsutils;
using com.quavanex.catjsystem;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl
{
	/// <summary>
	/// Description of WSURLConvertor.
	/// </summary>
	public class WSURLConvertor : ConvertorIF
	{
		public WSURLConvertor()
		{
		}
		
		  public virtual string[] convertTo(CATSession _session, PortalUID[] _uids)
  {
    // The result has one entry per input id, in the same order.
    string[] arrayOfString = new string[_uids.Length];
    for (int i = 0; i < _uids.Length; i++)
    	if (_uids[i].getID().StartsWith("Reference"))
      {
        // ici il faut chercher si c'est un document physique ou un hyperlien
        PortalUID localPortalUID1 = PortalUIDTreeUtils.extractRealPUID(_uids[i]);
        // Only the first element of the returned container is read; a null container leaves the
        // entry null.
        ENOVContainer localENOVContainer1 = LORDELORAccessFactory.getAccess().getAllFromDocument(localPortalUID1.ToString());
        string str1 = null;
        if (localENOVContainer1 != null)
        {
          ENOVMap localENOVMap1 = (ENOVMap)localENOVContainer1.elementAt(0);
          str1 = LORDELORAccessFactory.getAccess().getArgs(localENOVMap1, "Document_Path");
        }
        // Paths that are empty or not web, FTP or UNC addresses leave the entry null, so callers
        // must handle null entries.
        if ((str1 != null) && (!str1.Equals("")))
          if ((str1.StartsWith("http:")) || (str1.StartsWith("ftp")) || (str1.StartsWith("https://")) || (str1.StartsWith("\\\\")))
            arrayOfString[i] = str1;
      }
      else if (_uids[i].getID().StartsWith("Bookmark"))
      {
        // cas des hyperlinks
        PortalUID localPortalUID2 = PortalUIDTreeUtils.extractRealPUID(_uids[i]);
        ENOVContainer localENOVContainer2 = LORDELORAccessFactory.getAccess().getAllFromDocument(localPortalUID2.ToString());
        // As in the reference branch, a bookmark whose document is not found leaves the entry null.
        ENOVMap localENOVMap2 = (ENOVMap)localENOVContainer2.elementAt(0);
        string str2 = LORDELORAccessFactory.getAccess().getArgs(localENOVMap2, "Document_Path");
        PortalUID localPortalUID3 = PortalUIDServices.convertToUID(str2);
        if (localPortalUID3 != null)
          arrayOfString[i] = localPortalUID3.ToString();
      }
      else if (_uids[i].getID().StartsWith("Document"))
      {
        // The extension and the Nickname parameter, or "noname" when absent, form the encoded file
        // name, e.g. "spec.pdf".
        string str3 = _uids[i].getExtension();
        java.util.Hashtable localHashtable = _uids[i].extractParameters();
        string str4 = (string)localHashtable.get("Nickname");
        if (str4 == null)
          str4 = "noname";
        // The download address carries the real item id as the DOCID query parameter.
        string str5 = "FFDocAccess/" + EncodeDecodeString.encode(str4 + "." + str3) + "?DOCID=" + PortalUIDTreeUtils.extractRealPUID(_uids[i]).ToString();
        arrayOfString[i] = CATServletManager.getURI(_session, str5);
        System.Console.Error.WriteLine("URI download document=" + arrayOfString[i]);
      }
      else
        arrayOfString[i] = _uids[i].ToString();
    return arrayOfString;
  }
		
	}
}
