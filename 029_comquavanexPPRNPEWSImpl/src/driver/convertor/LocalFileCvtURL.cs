/*
 * Maps each portal UID to a download URL when the system property LocalFileURLFormatActivated
 * reads true in any case, and otherwise to the UID's own text form, keeping input order. The URL
 * joins the server name, the servlet root and pprwsdownload/start, with the encoded UID as the
 * PortalUID value.
 */
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.lcajnavmessage.utils;
using com.quavanex.PPRNBbase.convertor;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNPEWSImpl.driver.convertor
{
    /**
     * Converts document URLs.
     */
    public class LocalFileCvtURL : ConvertorIF {
        public virtual string[] convertTo(CATSession _session, PortalUID[] _uids) {
            // Returned as null when _uids is null.
            string[] out_uids = null;
            string test;
            bool isLocalFileURLFormatActivated=false;
            if (_uids != null) {
                test = java.lang.System.getProperty("LocalFileURLFormatActivated");
                if ((test!=null)&&((test.ToLower()).Equals("true"))) isLocalFileURLFormatActivated=true;
                if (isLocalFileURLFormatActivated) {
                    // Without a session the URL starts with an empty server name and the root /,
                    // giving /pprwsdownload/start?PortalUID= plus the encoded UID.
                    string catroot = "/";
                    if (_session != null) {
                        com.quavanex.catjsystem.catjsyenv.CATEnvironment catenv = _session.getEnv();
                        catroot = catenv.getValue("CATServletRootURI", "/");
                    }
                    string servername = (_session != null) ? (string) _session.getProperty("HTTP.Server") : "";
                    int size = _uids.Length;       
                    
                    out_uids = new string[size];
                    for (int i = 0; i < size; i++) {
                        out_uids[i] = servername+catroot+
                        "pprwsdownload/start?PortalUID="+EncodeDecodeString.encode(_uids[i].ToString());
                    }
                }
                else {
                    int size = _uids.Length;       
                    out_uids = new string[size];
                    // Elements are dereferenced without a check, so each must be non-null.
                    for (int i = 0; i < size; i++) out_uids[i] = _uids[i].ToString();
                }
            }
            return out_uids;
        }
    }
}
