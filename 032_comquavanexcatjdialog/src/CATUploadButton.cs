using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A file chosen in the browser and sent with the form: its bytes go to the target stream, its name is the source.
	/// </summary>
	public class CATUploadButton : CATDialog
	{
		public CATUploadButton()
		{
		}

		public CATUploadButton(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		private java.io.OutputStream _target;
		private System.String _source;

		public virtual void setTargetStream(java.io.OutputStream iTarget)
		{
			_target = iTarget;
		}

		public virtual System.String getSource()
		{
			return _source;
		}

		/// <summary>
		/// Takes the file the page sent: its name and its bytes, written to the target stream. The
		/// button is activated first ("Activate", at once), so that a callback may give it the
		/// target stream.
		/// </summary>
		internal virtual void upload(System.String iFileName, sbyte[] iData, CATNotificationList oNotifications)
		{
			sendNotification(new CATNotification("Activate"));
			_source = iFileName;
			if (_target != null)
				_target.write(iData);
			oNotifications.add(this, new CATNotification("Upload"));
		}
	}
}
