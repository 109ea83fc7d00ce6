using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The 3D viewer plug-in's widget. It has one viewer open at a time: opening documents in a
	/// new viewer replaces the open one, adding documents adds them to the viewer of that
	/// identifier. The page carries the plug-in's tag with the documents' URLs
	/// (catjdghtml.CAT3DViewer_html); with no viewer open it is the empty viewer.
	/// </summary>
	public class CAT3DViewer : CATViewer
	{
		private CATViewerDescriptor _viewer;
		private int _lastViewerID;

		public CAT3DViewer()
		{
		}

		public CAT3DViewer(CATDialog iParent, System.String iName) : base(iParent, iName)
		{
		}

		/// <summary>
		/// The 3D viewers open; null when none is.
		/// </summary>
		public virtual CATViewerDescriptor[] getDescriptors3D()
		{
			return (_viewer != null) ? new CATViewerDescriptor[] { _viewer } : null;
		}

		/// <summary>
		/// Opens the documents (null ones left out) in a new viewer, which runs the scripts once
		/// they are loaded.
		/// </summary>
		public virtual void openInNew3DViewerAndExecuteScripts(System.String[] iDocuments, System.String[] iScripts)
		{
			_viewer = new CATViewerDescriptor(++_lastViewerID, iScripts);
			_viewer.addDocuments(iDocuments);
		}

		/// <summary>
		/// Adds the documents (null ones left out) to the open viewer of that identifier.
		/// </summary>
		public virtual void addInViewer(System.String[] iDocuments, int iViewerID)
		{
			if (_viewer != null && _viewer.getViewerID() == iViewerID)
				_viewer.addDocuments(iDocuments);
		}

		/// <summary>
		/// The documents the open viewers show; null when none is open.
		/// </summary>
		public virtual System.String[] getDocuments()
		{
			return (_viewer != null) ? _viewer.getDocuments() : null;
		}

		[JavaFlags(4)]
		public override System.String getExtensionClass(System.String iClass, System.String iExtension)
		{
			return "html".Equals(iExtension) ? "com.quavanex.catjdialog.catjdghtml.CAT3DViewer_html" : null;
		}
	}
}
