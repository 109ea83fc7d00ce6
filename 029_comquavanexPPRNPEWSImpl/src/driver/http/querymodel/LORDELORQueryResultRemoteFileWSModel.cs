/*
 * Query-result model that differs from its base only by naming the RemoteFile adapter.
 */
using com.quavanex.PPRNPEWSImpl.querymodel;

namespace com.quavanex.PPRNPEWSImpl.driver.http.querymodel
{
	public class LORDELORQueryResultRemoteFileWSModel : LORDELORQueryResultWSModel {

		public override string getAdapter() {
			return "RemoteFile";
		}

	}
}
