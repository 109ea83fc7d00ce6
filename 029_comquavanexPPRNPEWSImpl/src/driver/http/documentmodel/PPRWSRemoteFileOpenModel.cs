/*
 * Registers the RemoteFile adapter in its constructor; useURL returns true for any UID and writes
 * a trace line when isTracing(1) holds.
 */
using com.quavanex.PPRNPEWSImpl.documentmodel;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.interfaces.implementation;

namespace com.quavanex.PPRNPEWSImpl.driver.http.documentmodel
{
	public class PPRWSRemoteFileOpenModel : PPRWSDocumentFileOpenModel {
		public PPRWSRemoteFileOpenModel() {
			setAdapter("RemoteFile");
		}

		public override bool useURL(CATSession iSession, PortalUID iUid) {
			if (LORDELORDocumentFileOpen._trace.isTracing(1))
				LORDELORDocumentFileOpen._trace.traceText("PPRWSRemoteFileOpenModel.useUrl(" + iUid + ")");
			return true;
		}

	}
}
