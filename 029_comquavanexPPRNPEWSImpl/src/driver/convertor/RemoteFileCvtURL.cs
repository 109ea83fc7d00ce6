/*
 * Converts portal UIDs to strings one for one: download URLs when the system property
 * URLFormatActivated equals true ignoring case, and the UIDs' plain text otherwise. The property
 * is read again on each call, so a change applies to the next conversion.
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
    public class RemoteFileCvtURL : ConvertorIF {
        public virtual string[] convertTo(CATSession _session, PortalUID[] _uids) {
            // A null input array yields null, not an empty array.
            string[] out_uids = null;
            string test;
            bool isURLFormatActivated=false;
            if (_uids != null) {
                test = java.lang.System.getProperty("URLFormatActivated");
                if ((test!=null)&&((test.ToLower()).Equals("true"))) isURLFormatActivated=true;
                if (isURLFormatActivated) {
                    string catroot = "/";
                    if (_session != null) {
                        com.quavanex.catjsystem.catjsyenv.CATEnvironment catenv = _session.getEnv();
                        catroot = catenv.getValue("CATServletRootURI", "/");
                    }
                    string servername = (_session != null) ? (string) _session.getProperty("HTTP.Server") : "";
                    int size = _uids.Length;       
                    
                    out_uids = new string[size];
                    for (int i = 0; i < size; i++) {
                        // Root and path are joined with no added slash, so CATServletRootURI must
                        // end in one; the UID text is encoded before use as the query value.
                        out_uids[i] = servername+catroot+
                        "pprwsdownload/start?PortalUID="+EncodeDecodeString.encode(_uids[i].ToString());
                    }
                }
                else {
                    int size = _uids.Length;       
                    out_uids = new string[size];
                    for (int i = 0; i < size; i++) out_uids[i] = _uids[i].ToString();
                }
            }
            return out_uids;
        }


    }
}
