using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A command window of the session: a stack of documents, each built from its definition, of
	/// which the top one is shown. A document is opened with a text (its "document"), which
	/// getDocument gives back to the dialogs it holds. A document opened sends "DocumentChanged"
	/// once it is created (on&lt;DocumentChanged&gt; of its definition's root).
	/// </summary>
	public class CATDocumentManager : CATDialog
	{
		private java.util.Vector _data = new java.util.Vector();
		private System.String[] _message;
		private System.Object _recordSupport;

		public CATDocumentManager(CATSession iSession, System.String iName) : base(null, iName)
		{
			setSession(iSession);
		}

		public static CATDocumentManager getDocumentManager(CATDialog iDialog)
		{
			for (CATDialog dialog = iDialog; dialog != null; dialog = dialog.getParent())
				if (dialog is CATDocumentManager)
					return (CATDocumentManager) dialog;
			return null;
		}

		/// <summary>
		/// The text the document holding this dialog was opened with.
		/// </summary>
		public static System.String getDocument(CATDialog iDialog)
		{
			for (CATDialog dialog = iDialog; dialog != null && dialog.getParent() != null; dialog = dialog.getParent())
				if (dialog.getParent() is CATDocumentManager)
					return ((CATDocumentManager) dialog.getParent()).getData(dialog);
			return null;
		}

		private System.String getData(CATDialog iDocument)
		{
			java.util.Vector documents = getDocuments();
			int index = documents.indexOf(iDocument);
			return (index >= 0) ? (System.String) _data.elementAt(index) : null;
		}

		private java.util.Vector getDocuments()
		{
			java.util.Vector documents = new java.util.Vector();
			for (java.util.Enumeration e = getChildren(); e.hasMoreElements(); )
				documents.addElement(e.nextElement());
			return documents;
		}

		public virtual CATDialog getCurrentDocument()
		{
			java.util.Vector documents = getDocuments();
			return documents.isEmpty() ? null : (CATDialog) documents.lastElement();
		}

		/// <summary>
		/// Opens the document over the current one, which comes back when it is unstacked.
		/// </summary>
		public virtual void stack(System.String iName, System.String iDocument)
		{
			_data.addElement(iDocument);
			int count = _data.size();
			CATDialog document;
			try
			{
				document = CATDialogDefinition.create(this, iName);
				CATUserDialog.create(document, iDocument);
			}
			catch (System.Exception)
			{
				// A document that refuses to open (its onCreate's licence check) is not kept.
				while (getDocuments().size() >= count)
					unstack();
				if (_data.size() >= count)
					_data.removeElementAt(count - 1);
				throw;
			}
			document.sendNotification(new CATNotification("DocumentChanged"));
		}

		/// <summary>
		/// A document built in the window without stack (made by its constructor) has no text.
		/// </summary>
		internal override void addChild(CATDialog iChild)
		{
			base.addChild(iChild);
			if (_data.size() < getDocuments().size())
				_data.addElement(null);
		}

		public virtual void unstack()
		{
			CATDialog current = getCurrentDocument();
			if (current == null)
				return;
			_data.removeElementAt(_data.size() - 1);
			current.requestDestruction();
		}

		/// <summary>
		/// Opens the document in place of all the window's documents.
		/// </summary>
		public virtual void activate(System.String iName, System.String iDocument)
		{
			while (getCurrentDocument() != null)
				unstack();
			stack(iName, iDocument);
		}

		public virtual void MessageBox(System.String iTitle, System.String iMessage, int iType)
		{
			_message = new System.String[] { iTitle, iMessage, "" + iType };
		}

		/// <summary>
		/// Shows the error's message and those of the errors under it.
		/// </summary>
		public virtual void errorBox(java.lang.Throwable iError, System.String iTitle, int iType)
		{
			System.String text = "";
			for (java.lang.Throwable error = iError; error != null; error = (error is CATError) ? ((CATError) error).getFatherError() : null)
				text += error.getMessage() + "\n";
			MessageBox(iTitle, text.Trim(), iType);
		}

		/// <summary>
		/// The message box to show on the next page (title, text, type), taken once.
		/// </summary>
		public virtual System.String[] takeMessage()
		{
			System.String[] message = _message;
			_message = null;
			return message;
		}

		public virtual void _internalSetRecordSupport(System.Object iRecordSupport)
		{
			_recordSupport = iRecordSupport;
		}

		public virtual System.Object _internalGetRecordSupport()
		{
			return _recordSupport;
		}
	}
}
