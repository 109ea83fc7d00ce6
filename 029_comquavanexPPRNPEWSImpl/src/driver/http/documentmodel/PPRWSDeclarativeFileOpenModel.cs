/*
 * Document-open model bound to the DeclarativeFile adapter; useURL returns true for every UID and
 * writes a trace line when isTracing(1) holds.
 */
using com.quavanex.PPRNPEWSImpl.documentmodel;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNPEWSImpl.driver.http.documentmodel
{
	public class PPRWSDeclarativeFileOpenModel : PPRWSDocumentFileOpenModel {
		public PPRWSDeclarativeFileOpenModel() {
			setAdapter("DeclarativeFile");
		}

		public override bool useURL(CATSession iSession, PortalUID iUid) {
			if (LORDELORDocumentFileOpen._trace.isTracing(1))
				LORDELORDocumentFileOpen._trace.traceText("PPRWSDeclarativeFileOpenModel.useUrl(" + iUid + ")");
			return true;
		}

	}
}
