using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// A widget, or a window of widgets: a named node of the session's dialog tree. Its path is
	/// "/window/document/widget/..."; its messages come from the catalog of the document that
	/// holds it (resources/msgcatalog/&lt;Document&gt;.CATNls), looked up as "&lt;name&gt;.&lt;key&gt;" then
	/// "&lt;key&gt;".
	/// </summary>
	public class CATDialog : CATCallbackSource
	{
		private CATDialog _parent;
		private System.String _name;
		private java.util.Vector _children = new java.util.Vector();
		private CATSession _session;
		private bool _visible = true;
		private bool _enabled = true;
		private System.String _title;
		private System.String _tooltip;
		/// <summary>The catalog of a dialog built from a definition: the definition's name.</summary>
		internal System.String _catalog;
		/// <summary>The attributes of the definition's element that made this widget.</summary>
		internal CATXMLNode _definition;
		internal GC _constraints;

		public CATDialog()
		{
		}

		public CATDialog(CATDialog iParent, System.String iName)
		{
			_name = iName;
			if (iParent != null)
				iParent.addChild(this);
		}

		internal virtual void addChild(CATDialog iChild)
		{
			if (iChild._parent != null)
				iChild._parent._children.removeElement(iChild);
			iChild._parent = this;
			_children.addElement(iChild);
		}

		internal void setName(System.String iName)
		{
			_name = iName;
		}

		public virtual CATDialog getParent()
		{
			return _parent;
		}

		public virtual System.String getName()
		{
			return _name;
		}

		public virtual System.String getPath()
		{
			return (_parent != null ? _parent.getPath() : "") + "/" + _name;
		}

		public virtual java.util.Enumeration getChildren()
		{
			return ((java.util.Vector) _children.clone()).elements();
		}

		public virtual CATDialog getChild(System.String iName)
		{
			for (int i = 0; i < _children.size(); i++)
			{
				CATDialog child = (CATDialog) _children.elementAt(i);
				if (iName.Equals(child._name))
					return child;
			}
			return null;
		}

		/// <summary>
		/// The dialog of that path ("/window/document/widget"), from the session's windows.
		/// </summary>
		public static CATDialog findDialog(CATSession iSession, System.String iPath)
		{
			java.util.StringTokenizer tokens = new java.util.StringTokenizer(iPath, "/");
			if (!tokens.hasMoreTokens())
				return null;
			CATDialog dialog = CATSessionManager.getSessionManager(iSession).getCommandWindow(tokens.nextToken());
			while (dialog != null && tokens.hasMoreTokens())
				dialog = dialog.getChild(tokens.nextToken());
			return dialog;
		}

		public virtual CATSession getSession()
		{
			if (_session != null)
				return _session;
			return (_parent != null) ? _parent.getSession() : CATSession.getCurrentSession();
		}

		internal void setSession(CATSession iSession)
		{
			_session = iSession;
		}

		public virtual System.String getNLS(System.String iKey, System.String iDefault)
		{
			for (CATDialog dialog = this; dialog != null; dialog = dialog._parent)
			{
				if (dialog._catalog == null)
					continue;
				java.util.Properties catalog = getSession().getMessageCatalog().getCatalog(dialog._catalog);
				System.String text = catalog.getProperty(_name + "." + iKey);
				if (text == null)
					text = catalog.getProperty(iKey);
				if (text != null)
					return text;
			}
			return iDefault;
		}

		public virtual void setVisibility(bool iVisible)
		{
			_visible = iVisible;
		}

		public virtual bool getVisibility()
		{
			return _visible;
		}

		/// <summary>
		/// Shown on the page: visible, and so are all its parents; a document is shown while it is
		/// the current one of its window.
		/// </summary>
		public virtual bool isDisplayed()
		{
			if (!_visible || (_parent is CATWizard && !((CATWizard) _parent).isCurrentPage(this)))
				return false;
			if (_parent is CATDocumentManager)
				return ((CATDocumentManager) _parent).getCurrentDocument() == this && _parent.isDisplayed();
			return _parent == null || _parent.isDisplayed();
		}

		public virtual void setEnable(bool iEnabled)
		{
			_enabled = iEnabled;
		}

		public virtual bool getEnable()
		{
			return _enabled;
		}

		public virtual void setTitle(System.String iTitle)
		{
			_title = iTitle;
		}

		public virtual System.String getTitle()
		{
			return _title;
		}

		public virtual void setTooltip(System.String iTooltip)
		{
			_tooltip = iTooltip;
		}

		public virtual System.String getTooltip()
		{
			return _tooltip;
		}

		/// <summary>
		/// Places a child in this dialog's grid; children with a place are shown row by row.
		/// </summary>
		public virtual void setConstraints(CATDialog iChild, GC iConstraints)
		{
			iChild._constraints = iConstraints;
		}

		/// <summary>
		/// Builds the dialog definition of that name as a child of this dialog.
		/// </summary>
		public virtual CATDialog instanciate(System.String iDialogName, System.String iName)
		{
			return new CATUserDialog(this, iName, iDialogName);
		}

		/// <summary>
		/// Takes the dialog out of its parent; it is no longer shown nor found by its path.
		/// </summary>
		public virtual void requestDestruction()
		{
			if (_parent != null)
				_parent._children.removeElement(this);
			_parent = null;
		}

		/// <summary>
		/// The class that renders this widget for an extension ("html", "xml"); null when the
		/// toolkit's own renderer of the widget's type serves.
		/// </summary>
		[JavaFlags(4)]
		public virtual System.String getExtensionClass(System.String iClass, System.String iExtension)
		{
			return null;
		}

		/// <summary>
		/// Takes the value a page posted for this widget; a widget without a value ignores it.
		/// </summary>
		internal virtual void setPostedValue(System.String iValue, CATNotificationList oNotifications)
		{
		}

		/// <summary>
		/// Takes an action the page posted for this widget (a pressed button, a chosen row...).
		/// </summary>
		internal virtual void postAction(System.String iAction, CATNotificationList oNotifications)
		{
		}
	}
}
