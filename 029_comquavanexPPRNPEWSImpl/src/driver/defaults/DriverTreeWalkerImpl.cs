/*
 * Implements the tree walker contract with no behaviour: the context setter discards its argument,
 * the context and both enumerations come back null, and expandCount reports zero. Callers must
 * handle null enumerations rather than expect empty ones.
 */
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;
using java.util;

namespace com.quavanex.PPRNPEWSImpl.driver.defaults
{
    /**
     * Only a dumb place. 
     */
    public class DriverTreeWalkerImpl : LORDELORTreeWalkerIF {
        public virtual void setContext(LORDELORRootContextIF context) {
        }

        public virtual LORDELORRootContextIF getContext() {
            return null;
        }

        public virtual Enumeration getRoot(CATSession session, PortalUID rootUID, PortalUID parent) {
            return null;
        }

        public virtual int expandCount(CATSession session, LORDELORRootContextIF context, PortalUID startNodeId, int numberOflevels) {
            return 0; 
        }

        public virtual Enumeration expand(CATSession session, LORDELORRootContextIF context, PortalUID startNodeId, int numberOflevels) {
            return null; 
        }
    }
}
