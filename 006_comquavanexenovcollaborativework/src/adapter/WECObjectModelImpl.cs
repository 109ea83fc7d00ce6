/*
 * Presents a stored WEC through the object model interface. The constructor restores the WEC once
 * and caches it with its UID. Attribute reads are answered from that cached instance. Attribute
 * definitions come from the query result model registered for the UID's adapter. If the restore
 * fails, the WEC stays null, so isObjectValid reports false and every attribute read returns null.
 */
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.enovcollaborativeworkspace.enovcwswec.wec;

namespace com.quavanex.enovcollaborativeworkspace.enovcwswec.wec.adapter
{
    public class WECObjectModelImpl : LORDELORObjectModelIF
    {
        private WEC wec = null;
        private PortalUID uid;

        public WECObjectModelImpl( CATSession iSession, PortalUID iUid)
        {
            wec = null;
            uid = iUid;
            try
            {
                // Restore errors are swallowed here, so building the object never fails because of
                // a missing or unreadable document.
                wec = WECServices.restoreWEC( iSession, iUid);
            }
            catch (WECException) {}
        }

        public virtual bool isObjectValid()
        {
            return (wec!=null) ? true : false;
        }

        public virtual string getObjectID()
        {
            return uid.ToString();
        }

        public virtual PortalUID getPortalUID()
        {
            return uid;
        }

        public virtual LORDELORAttributesDefinitionIF getAttributesDefinition(CATSession iSession, string iMask)
        {
            LORDELORQueryResultModelIF queryModel = com.quavanex.PPRNBregistry.services.query.LORDELORQueryServices.getQueryResultModel(iSession, uid.getAdapter());

            return queryModel.getAttributesDefinition(iSession, uid.getEnvironment(), uid.getType(), iMask);
        }

        /// <summary>
        /// Only "Name" and "Description" are recognized; any other name, or a WEC that failed to
        /// restore, gives null.
        /// </summary>
        public virtual object getObjectAttributeInternalValue(string attributeName)
        {
            if (wec != null)
            {
                if ("Name".Equals(attributeName))
                    return wec.getName();

                if ("Description".Equals(attributeName))
                    return wec.getDescription();
            }

            return null;
        }

        public virtual object getObjectAttributeValue(string attributeName)
        {
            // Display values are the same as the internal ones, with no formatting applied.
            return getObjectAttributeInternalValue(attributeName);
        }

        public virtual LORDELORTabRenderingIF getTabRendering(CATSession iSession)
        {
           return null;
        }

    }
}
