/*
 * Maps an array of portal UIDs to strings, one per UID and in the same order, where each entry is
 * either a download URL or the UID's own text form. The system property DeclarativeURLFormat is
 * read on every call and decides between URLs for all entries and URLs only for UIDs of type cgr.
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
    public class DeclarativeFileCvtURL : ConvertorIF {
        public virtual string[] convertTo(CATSession _session, PortalUID[] _uids) {
            // Stays null when _uids is null, so callers get null back instead of an empty array.
            string[] out_uids = null;
            string test;
            bool isDeclarativeURLForced=false;
            if (_uids != null) {
                test = java.lang.System.getProperty("DeclarativeURLFormat");
                // Matched without regard to case, so TRUE also forces URLs; a missing property or
                // any other value keeps the per-type choice below.
                if ((test!=null)&&((test.ToLower()).Equals("true"))) isDeclarativeURLForced=true;
                if (isDeclarativeURLForced) {
                    string catroot = "/";
                    if (_session != null) {
                        com.quavanex.catjsystem.catjsyenv.CATEnvironment catenv = _session.getEnv();
                        catroot = catenv.getValue("CATServletRootURI", "/");
                    }
                    string servername = (_session != null) ? (string) _session.getProperty("HTTP.Server") : "";
                    int size = _uids.Length;       
                    
                    out_uids = new string[size];
                    for (int i = 0; i < size; i++) {
                        // No separator is added between root and path, so the root must end with a
                        // slash; with no session the result is /pprwsdownload/start?PortalUID=
                        // followed by the encoded UID.
                        out_uids[i] = servername+catroot+
                        "pprwsdownload/start?PortalUID="+EncodeDecodeString.encode(_uids[i].ToString());
                    }
                }
                else {
                    int size = _uids.Length;       
                    string catroot = "/";
                    if (_session != null) {
                        com.quavanex.catjsystem.catjsyenv.CATEnvironment catenv = _session.getEnv();
                        catroot = catenv.getValue("CATServletRootURI", "/");
                    }
                    out_uids = new string[size];
                    for (int i = 0; i < size; i++) {
                      // Only a type equal to cgr, in any case, gets a URL; a null type falls
                      // through to the plain text form.
                      if ( (_uids[i].getType() !=null) && ((_uids[i].getType()).ToLower()).Equals("cgr")) {
                          string servername = (_session != null) ? (string) _session.getProperty("HTTP.Server") : "";
                          out_uids[i] = servername+catroot+
                          "pprwsdownload/start?PortalUID="+EncodeDecodeString.encode(_uids[i].ToString());
                         }
                          else out_uids[i] = _uids[i].ToString();
                    }
                
                }
            }
            return out_uids;
        }


    }
}
