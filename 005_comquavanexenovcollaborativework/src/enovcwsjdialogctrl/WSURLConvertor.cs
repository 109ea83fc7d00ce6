/*
 * Converts each portal UID into a URI string, choosing the method by the prefix of its ID.
 * Reference and bookmark IDs are resolved through the Document_Path of the document found for
 * their real UID. Document IDs become a download servlet URI, and any other ID passes through as
 * its own string. The result array matches the input by index, and entries that cannot be resolved
 * stay null.
 */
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
		
		  /// <summary>
		  /// The session is used only to build download URIs in the Document branch; a null array
		  /// or element throws at Length or getID.
		  /// </summary>
		  public virtual string[] convertTo(CATSession _session, PortalUID[] _uids)
  {
    // Slots start null, and a branch that finds nothing leaves its slot that way.
    string[] uris = new string[_uids.Length];
    for (int i = 0; i < _uids.Length; i++)
    	if (_uids[i].getID().StartsWith("Reference"))
      {
        // ici il faut chercher si c'est un document physique ou un hyperlien
        PortalUID realUID = PortalUIDTreeUtils.extractRealPUID(_uids[i]);
        // Only the first returned document map is read, and its Document_Path decides the URI.
        ENOVContainer docs = LORDELORAccessFactory.getAccess().getAllFromDocument(realUID.ToString());
        string documentPath = null;
        if (docs != null)
        {
          ENOVMap document = (ENOVMap)docs.elementAt(0);
          documentPath = LORDELORAccessFactory.getAccess().getArgs(document, "Document_Path");
        }
        if ((documentPath != null) && (!documentPath.Equals("")))
          if ((documentPath.StartsWith("http:")) || (documentPath.StartsWith("ftp")) || (documentPath.StartsWith("https://")) || (documentPath.StartsWith("\\\\")))
            uris[i] = documentPath;
      }
      else if (_uids[i].getID().StartsWith("Bookmark"))
      {
        // cas des hyperlinks
        PortalUID realUID = PortalUIDTreeUtils.extractRealPUID(_uids[i]);
        ENOVContainer docs = LORDELORAccessFactory.getAccess().getAllFromDocument(realUID.ToString());
        // As in the reference branch, a bookmark whose document is not found leaves the entry null.
        ENOVMap document = (ENOVMap)docs.elementAt(0);
        string documentPath = LORDELORAccessFactory.getAccess().getArgs(document, "Document_Path");
        // The stored path is parsed back into a UID, and a null result leaves the entry null.
        PortalUID targetUID = PortalUIDServices.convertToUID(documentPath);
        if (targetUID != null)
          uris[i] = targetUID.ToString();
      }
      else if (_uids[i].getID().StartsWith("Document"))
      {
        string extension = _uids[i].getExtension();
        java.util.Hashtable parameters = _uids[i].extractParameters();
        string nickname = (string)parameters.get("Nickname");
        // A missing Nickname falls back to noname, so extension pdf gives the file name
        // noname.pdf.
        if (nickname == null)
          nickname = "noname";
        // For example, nickname plan and extension pdf give FFDocAccess/ plus encoded plan.pdf,
        // then ?DOCID= and the real UID; the servlet manager turns this into a full URI.
        string downloadPath = "FFDocAccess/" + EncodeDecodeString.encode(nickname + "." + extension) + "?DOCID=" + PortalUIDTreeUtils.extractRealPUID(_uids[i]).ToString();
        uris[i] = CATServletManager.getURI(_session, downloadPath);
        System.Console.Error.WriteLine("URI download document=" + uris[i]);
      }
      else
        uris[i] = _uids[i].ToString();
    return uris;
  }
		
	}
}
