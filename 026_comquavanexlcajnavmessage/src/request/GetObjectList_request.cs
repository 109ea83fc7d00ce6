/*
 * Builds a GetObjectList request for one or many portal IDs through balanced base-class helper
 * calls, closing each _elem with elem_ before root_().
 */
using System;
using com.quavanex.lcajnavmessage.xml;

namespace com.quavanex.lcajnavmessage.request {
   public class GetObjectList_request : BaseXmlRequest {
      
      /// <summary>
      /// Passes null as the node ID to _attr_.
      /// </summary>
      public GetObjectList_request(System.String puid) : this(puid, null) {}
      
      public GetObjectList_request(System.String puid, System.String nodeid) {			
	 _elem("GetObjectList"); 
	 _elem("Object");
	 _attr_(PORTALUID_TAG, puid);
	 _attr_("NodeID", nodeid);	       
	 elem_(); 
	 elem_(); 
	 root_();
      }
      
      public GetObjectList_request(System.String[] puids) {
	 _elem("GetObjectList");
	 // An empty array leaves GetObjectList with no Object children.
	 for(int i=0; i<puids.Length; i++) {
	    _elem("Object");
	    _attr_(PORTALUID_TAG, puids[i]);
	    elem_();
	}
	elem_();
      	root_();
      }
   }
}
