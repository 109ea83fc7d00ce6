using System;

using com.ms.vjsharp.lang;

using java.lang;
using java.util;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.PPRNBbase.favorites;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNPEWS.utils;


namespace com.quavanex.enovcollaborativeworkspace.enovcwswec.wec
{

	/**
	 * Provides access to 'standart' WEC LORDELOR Criteria.
	 */
	public class WECQueries
    {
        public WECQueries()
        {
        }

        /// <summary>
        /// Passed as the value of the SearchType condition. The obsolete two-argument overload uses
        /// SEARCH_AT_LEAST_ALL.
        /// </summary>
        public const int SEARCH_AT_LEAST_ONE = 0;

        public const int SEARCH_AT_LEAST_ALL = 1;

		public const int SEARCH_EXACTLY = 2;

		/**
		 * Compute a PPRcriteria using the appropriate meta (hence allowing to perform search with them).
		 * Each meta will be considered as a Document_Meta condition.<BR>
		 * The following XML example shows a criteria built for performing a search on the 2 searchedMetas ('Study','AAAA' for example):
		 * <PRE>
		 * &lt;Criteria Model="MODEL_QUERIES_SHORT" MainTypeName="Document" MultiOperator="OR" MaxResult="-1" CaseSensitive="0" SearchAggregate="0"&gt;
		 * &lt;Criteria Model="MODEL_QUERIES_SHORT" MainTypeName="Document" MultiOperator="AND" MaxResult="-1" CaseSensitive="0" SearchAggregate="0"&gt;
		 * &lt;Condition Operator="Document_Mimetype" Operation="=" Value="toto" /&gt; 
		 * &lt;Condition Operator="Document_Meta" Operation="=" Value="Study" /&gt; 
		 * &lt;Condition Operator="Document_Meta" Operation="=" Value="AAAA" /&gt; 
		 * &lt;Condition Operator="SearchType" Operation="=" Value="1" /&gt; 
		 * &lt;/Criteria &gt;
		 * </PRE>
		 * @param searchedMetas : criteria will search for WEC whose metas match the String[]'s ones
		 * @param extension : resulting search will search for documents whose mimes containt the extension String
		 */
		[System.ObsoleteAttribute()]
        public static LORDELORCriteria computeCriteria(String[] searchedMetas, String extension)
        {
            return computeCriteria(searchedMetas, extension, WECQueries.SEARCH_AT_LEAST_ALL);
        }
		 
		
        public static LORDELORCriteria computeCriteria(String[] searchedMetas, String extension, int metaSearchType)
        {
	
			// With no metas, null is returned instead of a criteria, so callers must handle null
			// rather than expect an unfiltered search.
			if ( ((searchedMetas == null) || (searchedMetas.Length == 0))  )
				return null;
		
			int i;
	
			LORDELORCriteria test = new LORDELORCriteria(2);
			test.setTypeName("Document");
			test.setMultiOperator ("AND");
		
			// A mime type condition is added only for a non-empty extension.
			if ((extension != null) && (extension.Length > 0))
				test.addCondition (new LORDELORCriteriaCondition ("Document_Mimetype", "=", extension));
		
			for (i=0; i<searchedMetas.Length; i++)
			{
				String meta = searchedMetas[i];
				// Null or empty metas are skipped. If every entry is skipped, the criteria holds
				// only the SearchType and optional mime type conditions.
				if ((meta != null) && (meta.Length > 0))
					test.addCondition (new LORDELORCriteriaCondition ("Document_Meta", "=", meta));
	
			}
	
			// The search type is written as a decimal string; for example, SEARCH_EXACTLY becomes
			// "2".
			test.addCondition (new LORDELORCriteriaCondition ("SearchType", "=", ""+metaSearchType));

			return test;
		}

		/*
		 * Performs a search of Documents on the workspace as with any other LORDELORCriteria search
		 */
        public static Replica performSearch(CATSession iSession, LORDELORCriteria criteria)
        {
			String url = WSRegisterManager.getRegisterManager(iSession).getWebServiceForAdapter(iSession, "Workspace");
			SessionToken token = WSRegisterManager.getRegisterManager(iSession).getSessionToken("Workspace");
	
			// Without a Workspace session token, null is returned and the service is not
			// contacted.
			if (token == null)
				return null;
	           
		
			IPPRGenericServices2 genericsClient =
				(IPPRGenericServices2)CATServiceManager.getInstance().findService(url);
		
			if (genericsClient == null)
				return null;
	

			// Query String
			SelectExpression szQuery = new SelectExpression(LORDELORCriteria.getXmlApplication().getXml(criteria, false));

			ReplicaHolder demo = new ReplicaHolder();
			try
			{
				// The returned Status is not examined. A CATServiceException produces null, the
				// same result as a missing token or service.
				Status statusWS = genericsClient.queryObjects(token, szQuery, -1, -1, demo);
			}
			catch (CATServiceException e)
			{
				return (null);
			}
				
		
			return (demo.getValue());
		}
	
		/**
		 * Extracts a list of occurrences of WEC among a replica.
		 * <br>This list of occurrences contains all the WEC whose uid is set as a document
		 * in the replica instances (independently from the replica construction).
		 * @param replica
		 * @return an array of PortalUID
		 */
        public static PortalUID[] extractWECUidsFromReplica(CATSession iSession, Replica replica)    
        {
			if (replica == null) 
				return null;

			ClassDefSet classes = replica.getClasses();
			ClassDef classSnapShot = classes.getItem ("Document");

			if (classSnapShot == null) 
				return null;	

			// Attribute positions are resolved once from the Document class and then used to read
			// every instance.
			int iDOCPath = LORDELORReplicaServices.getAttributeIndex(classSnapShot.getAttributes(), "DOCPath");
			int iUID = LORDELORReplicaServices.getAttributeIndex(classSnapShot.getAttributes(), "UID");

			Vector vIds = new Vector();
			InstanceSet instances = classSnapShot.getInstances();
			int size = instances.getCount();

			for (int i = 0; i < size; i++)
			{
				Instance inst = instances.getItem(i);
			
				String docPath = null;
				String docUID = null;
				docPath = (String)inst.getValue(iDOCPath);

				//normalize WEC docPath: replace "Favorite/Reference" by the VPDM original aggregated element path
				if ((docPath != null) && (StringImpl.length(docPath) > 0))
				{
					PortalUID uid = PortalUID.getPortalUID(docPath);
					if (uid != null)
									vIds.addElement (uid);
				}
				else
				{
					docUID = (String)inst.getValue(iUID);
					PortalUID uid = PortalUID.getPortalUID(docUID);
					if (uid != null)
					{
						PortalUID origUid = FavoritesUIDManager.getOriginalPortalUID(iSession, uid);
						if (origUid != null)
							vIds.addElement(origUid);
					}
				}
			}
		
			// Instances whose value does not parse, or has no original uid, are dropped. The array
			// can therefore be shorter than the instance count, and it is empty when none match.
			// Null is returned only for a null replica or a missing Document class.
			PortalUID[] stringArray;
			int size2 = vIds.size ();
			stringArray = new PortalUID [size2];
			vIds.copyInto (stringArray);
		
		
			return stringArray;
        }

		public new virtual System.Object MemberwiseClone()
		{
			base.MemberwiseClone();
			return base.MemberwiseClone();
		}

		public override String ToString() 
		{
			String jloThis;

			jloThis = ObjectImpl.jloToString( this);
	    
			return (jloThis);
		} //ToString
    } //WECQueries
} // Package
