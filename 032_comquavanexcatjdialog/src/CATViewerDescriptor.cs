using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A viewer a viewer widget has open: its identifier, the documents it shows and the scripts
	/// it runs once they are loaded.
	/// </summary>
	public class CATViewerDescriptor
	{
		private int _viewerID;
		private java.util.Vector _documents = new java.util.Vector();
		private System.String[] _scripts;

		public CATViewerDescriptor(int iViewerID, System.String[] iScripts)
		{
			_viewerID = iViewerID;
			_scripts = iScripts;
		}

		public virtual int getViewerID()
		{
			return _viewerID;
		}

		/// <summary>
		/// Adds the documents, leaving out the null ones.
		/// </summary>
		public virtual void addDocuments(System.String[] iDocuments)
		{
			for (int i = 0; iDocuments != null && i < iDocuments.Length; i++)
				if (iDocuments[i] != null)
					_documents.addElement(iDocuments[i]);
		}

		public virtual System.String[] getDocuments()
		{
			System.String[] documents = new System.String[_documents.size()];
			_documents.copyInto(documents);
			return documents;
		}

		public virtual System.String[] getScripts()
		{
			return _scripts;
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
