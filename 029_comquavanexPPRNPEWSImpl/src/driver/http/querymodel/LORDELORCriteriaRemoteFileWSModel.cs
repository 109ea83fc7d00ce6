/*
 * Criteria model for the RemoteFile adapter that reports no count support and derives case
 * sensitivity from the adapter's OS setting.
 */
using System;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNPEWSImpl.querymodel;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNPEWSImpl.driver.http.querymodel
{
	public class LORDELORCriteriaRemoteFileWSModel : LORDELORCriteriaWSModel {

		public override string getAdapter() {
			return "RemoteFile";
		}

		/*true if case sensitive*/
		public override bool isCaseSensitive(com.quavanex.catjsystem.CATSession iSession,
				string iEnvironment, string iType, string iMask) {
			// Kept true only if loading the settings throws; once loading succeeds, the result is
			// true exactly when the OS equals UNIX in any case.
			bool caseSensitive = true; // default behaviour for case sensitive is
											// true

			try {
				string os = null;
				LORDELORSettingAdapter adapter = LORDELORSettingAdapter.loadSettingAdapter(getAdapter());
				// If the adapter is null, os stays null and the comparison below gives false.
				if (adapter != null)
					os = adapter.getOS();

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
