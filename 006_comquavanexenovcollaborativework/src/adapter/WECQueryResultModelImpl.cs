/*
 * Query result model for WEC objects. It builds attribute definitions, localizing their labels
 * from the "LORDELORAccess_WEC" message catalog, and returns single objects by UID string. The
 * count and list queries ignore their criteria and return 0 and null. "Name" is always defined,
 * and only the "=" operator is allowed on it. "Description" is added only for the "READ" mask.
 * getObject wraps the UID in a WECObjectModelImpl, which restores the WEC when it is built.
 */
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.enovcollaborativeworkspace.enovcwswec.wec.adapter
{
    public class WECQueryResultModelImpl : LORDELORQueryResultModelIF
    {
        public virtual LORDELORAttributesDefinitionIF getAttributesDefinition(CATSession iSession, string iEnvironment, string iType, string iMask)
        {
            CATMessageCatalog msgCatalog = iSession.getMessageCatalog();

            // Create attribute definitionS
            LORDELORAttributesDefinition definition = new LORDELORAttributesDefinition(2);
            // Name attribute
            LORDELORAttributeDefinition attrDefinition = new LORDELORAttributeDefinition(getAttributeNLSName(msgCatalog, "Name"), 0);
            attrDefinition.setOperators( new PPRNLSStringArray(
                new string[] {"="}));
            definition.add(attrDefinition);

            // Specify descriptions attribute only in a READ mask
            if( "READ".Equals(iMask))
            {
                // No operators are set on Description, unlike Name.
                attrDefinition = new LORDELORAttributeDefinition(getAttributeNLSName(msgCatalog, "Description"), 0);
                definition.add(attrDefinition);
            }

            return definition;
        }

        /// <summary>
        /// Always 0, whatever the criteria.
        /// </summary>
        public virtual int getQueryObjectsCount( CATSession iSession, LORDELORCriteria criteria)
        {
            return 0;
        }

        public virtual LORDELORQueryObjectsIF getQueryObjects( CATSession iSession, LORDELORCriteria criteria, int startRange, int endRange)
        {
            // Always null, whatever the criteria or range.
            return null;
        }

        /**
          * Returns a single .Net object
          * @param iPortalUID       The object portal UID
          */
        public virtual LORDELORObjectModelIF getObject(CATSession iSession, string iPortalUID)
        {
            // Check object uid
            PortalUID uid = PortalUID.getPortalUID( iPortalUID);
            // A UID that does not restore still yields an object, but its isObjectValid returns
            // false.
            return new WECObjectModelImpl( iSession, uid);
        }

        private PPRNLSString getAttributeNLSName(CATMessageCatalog msgCatalog, string attribute)
        {
            // For example, it looks up "attribute.Name" in the "LORDELORAccess_WEC" catalog and falls
            // back to "Name" when no entry exists.
            string localized_attribute = msgCatalog.getCatalog("LORDELORAccess_WEC").getProperty("attribute."+attribute);
            if (localized_attribute == null)
                localized_attribute = attribute;
            // The first argument keeps the untranslated attribute name and the second holds the
            // label shown to users.
            return new PPRNLSString(attribute,localized_attribute);
        }
    }
}
