using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.enovcollaborativeworkspace.enovcwsutils
{
	/// <summary>
	/// Sends the workspace's notification mails over SMTP: the i-th message to the i-th address,
	/// under one subject. The mail server is the setting SMTPServer (port SMTPPort, sender
	/// SMTPSender) of the repository WorkspaceDBConfig, else the environment value of that name,
	/// else 127.0.0.1, 25 and workspace@localhost.
	/// </summary>
	public class ENOVMailLauncher
	{
		private const System.String REPOSITORY = "WorkspaceDBConfig";

		private java.util.Vector _addresses;
		private java.util.Vector _messages;
		private System.String _subject;
		private CATSession _session;

		public ENOVMailLauncher(java.util.Vector iAddresses, java.util.Vector iMessages, System.String iSubject, CATSession iSession)
		{
			_addresses = iAddresses;
			_messages = iMessages;
			_subject = iSubject;
			_session = iSession;
		}

		private System.String getSetting(CATSetting iSettings, System.String iName, System.String iDefault)
		{
			return iSettings.getString(REPOSITORY, iName, _session.getEnv().getValue(iName, iDefault));
		}

		/// <summary>
		/// Sends each message to its address; an address that is null or empty (a user of the PO
		/// without mail) is skipped. A failure of the mail server is an IOException.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void sendmail()
		{
			CATSetting settings = new CATSetting(_session.getEnv(), false);
			System.String host = getSetting(settings, "SMTPServer", "127.0.0.1");
			int port = java.lang.Integer.parseInt(getSetting(settings, "SMTPPort", "25"));
			System.String sender = getSetting(settings, "SMTPSender", "workspace@localhost");
			using (System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(host, port))
			{
				for (int i = 0; i < _addresses.size(); i++)
				{
					System.String address = (System.String) _addresses.elementAt(i);
					if (address == null || address.Length == 0)
						continue;
					System.String text = (i < _messages.size()) ? (System.String) _messages.elementAt(i) : "";
					try
					{
						client.Send(new System.Net.Mail.MailMessage(sender, address, (_subject != null) ? _subject : "", text));
					}
					catch (System.Exception e) when (e is System.Net.Mail.SmtpException || e is System.InvalidOperationException || e is System.FormatException)
					{
						throw new java.io.IOException("Cannot send the mail to " + address + " through " + host + ":" + port + ": " + e.Message);
					}
				}
			}
		}

		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
