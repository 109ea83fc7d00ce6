/*
 * Query-criteria model for the DeclarativeFile adapter: searches never support counts, and case
 * sensitivity follows the adapter's configured OS.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNPEWSImpl.querymodel;

namespace com.quavanex.PPRNPEWSImpl.driver.http.querymodel
{
	public class LORDELORCriteriaDeclarativeFileWSModel : com.quavanex.PPRNPEWSImpl.querymodel.LORDELORCriteriaWSModel {

		public override string getAdapter() {
			return "DeclarativeFile";
		}

		/*true if case sensitive*/
		public override bool isCaseSensitive(com.quavanex.catjsystem.CATSession iSession,
				string iEnvironment, string iType, string iMask) {
			// Stays true only when loading the settings throws CATPPRAccessError; a null adapter
			// or a non-UNIX OS makes the result false.
			bool caseSensitive = true; // default behaviour for case sensitive is
											// true

			try {
				string os = null;
				LORDELORSettingAdapter adapter = LORDELORSettingAdapter.loadSettingAdapter(getAdapter());
				if (adapter != null)
					os = adapter.getOS();

				// Ignores case, so unix and Unix also count; a null OS compares unequal and yields
				// false.
				caseSensitive = string.Equals("UNIX", os, StringComparison.OrdinalIgnoreCase);

			} catch (CATPPRAccessError e) {
				LORDELORCriteriaWSModel._trace.traceException("LORDELORCriteriaRemoteFileWSModel.isCaseSensitive", e);
				java.lang.System.err.println("LORDELORCriteriaRemoteFileWSModel.isCaseSensitive:" + e.getMessage());
			}
			return caseSensitive;
		}

		public override bool supportsCount(com.quavanex.catjsystem.CATSession iSession, string iEnvironment,
				string iType, string iMask) {
			return false;
		}
	}
}
