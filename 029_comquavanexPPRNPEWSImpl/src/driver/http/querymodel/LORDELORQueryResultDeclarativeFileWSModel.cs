/*
 * Query-result model whose only change from its base is naming the DeclarativeFile adapter.
 */
using com.quavanex.PPRNPEWSImpl.querymodel;

namespace com.quavanex.PPRNPEWSImpl.driver.http.querymodel
{
	public class LORDELORQueryResultDeclarativeFileWSModel : LORDELORQueryResultWSModel {

		public override string getAdapter() {
			return "DeclarativeFile";
		}

	}
}
