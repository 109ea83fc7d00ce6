using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Builds a document from its definition, resources/dialog/&lt;Name&gt;.XMLDlg. The root element
	/// may name the controller class (controller="full.Class.Name"); each child element is a widget
	/// whose tag is its type (CAT&lt;Tag&gt; of this package, or the class named by class="..."), whose
	/// name fills the controller's field of that name, and whose on&lt;Event&gt;="method" attributes
	/// name the controller's callbacks. Nested elements are the widget's children. A combo box's
	/// items="a,b,c" gives its items. A dialog class whose only constructor is (parent, name) builds
	/// itself in place from its own definition. The root's page="false" marks a widget that only
	/// other screens hold, admin="true" a document for administrators, document="required" one that
	/// the program opens with a document (not on the start page).
	/// </summary>
	public class CATDialogDefinition
	{
		public const System.String FOLDER = "resources/dialog";
		public const System.String EXTENSION = ".XMLDlg";

		public static CATXMLNode read(CATSession iSession, System.String iName)
		{
			java.io.File file = CATUtilities.searchFile(iSession.getEnv().getValue("CATInstallPath", null), FOLDER + "/" + iName + EXTENSION);
			if (file == null)
				throw new CATError("CATJDialog", "No dialog definition " + iName + EXTENSION);
			return CATXMLNode.createNode(file);
		}

		/// <summary>
		/// Creates the document of that name in the window: its own dialog class when the controller
		/// is a dialog, else a CATUserDialog beside a controller object. A dialog class made only
		/// by (parent, name) builds itself in the window (base(parent, name, "&lt;Name&gt;")).
		/// </summary>
		public static CATDialog create(CATDocumentManager iWindow, System.String iName)
		{
			CATXMLNode root = read(iWindow.getSession(), iName);
			if (!mayOpen(iWindow.getSession(), root))
				throw new CATError("CATJDialog", "No document " + iName);
			System.String controllerClass = root.getAttr("controller", null);
			CATDialog inPlace = (controllerClass != null) ? newInPlace(controllerClass, iWindow, iName) : null;
			if (inPlace != null)
				return inPlace;
			System.Object controller = (controllerClass != null) ? newInstance(controllerClass) : null;
			CATDialog document = (controller is CATDialog) ? (CATDialog) controller : new CATUserDialog();
			document.setName(iName);
			iWindow.addChild(document);
			build(document, iName, root, (controller != null) ? controller : document);
			return document;
		}

		/// <summary>
		/// Whether the session may open the definition as a document of its own: not a widget that
		/// only other screens hold (page="false"), nor an option for administrators (admin="true")
		/// for another user.
		/// </summary>
		public static bool mayOpen(CATSession iSession, CATXMLNode iRoot)
		{
			if ("false".Equals(iRoot.getAttr("page", null)))
				return false;
			return !"true".Equals(iRoot.getAttr("admin", null)) || ((CATSecurityManager) CATServerManager.getServer(iSession.getEnv(), "CATSecurityManager")).isAdministrator(iSession);
		}

		/// <summary>
		/// The controller of a dialog built in place: the dialog itself, unless the definition
		/// names a class the dialog is not.
		/// </summary>
		public static System.Object controllerFor(CATDialog iDialog, CATXMLNode iRoot)
		{
			System.String controllerClass = iRoot.getAttr("controller", null);
			if (controllerClass == null || java.lang.Class.findType(controllerClass).IsInstanceOfType(iDialog))
				return iDialog;
			return newInstance(controllerClass);
		}

		/// <summary>
		/// Fills the dialog from the definition: widgets, controller fields, callbacks.
		/// </summary>
		public static void build(CATDialog iDialog, System.String iName, CATXMLNode iRoot, System.Object iController)
		{
			iDialog._catalog = iName;
			if (iDialog is CATUserDialog)
				((CATUserDialog) iDialog)._controller = iController;
			iDialog._definition = iRoot;
			System.String title = iRoot.getAttr("title", null);
			if (title != null)
				iDialog.setTitle(iDialog.getNLS("Title", title));
			wire(iDialog, iRoot, iController);
			buildChildren(iDialog, iRoot, iController);
		}

		private static void buildChildren(CATDialog iParent, CATXMLNode iNode, System.Object iController)
		{
			for (java.util.Enumeration e = iNode.getChildren(); e.hasMoreElements(); )
			{
				System.Object child = e.nextElement();
				if (!(child is CATXMLNode))
					continue;
				CATXMLNode node = (CATXMLNode) child;
				System.String name = node.getAttr("name", node.getTag());
				System.String cls = node.getAttr("class", "com.quavanex.catjdialog.CAT" + node.getTag());
				CATDialog widget = newInPlace(cls, iParent, name);
				bool builtInPlace = widget != null;
				if (!builtInPlace)
					widget = (CATDialog) newInstance(cls);
				widget.setName(name);
				iParent.addChild(widget);
				widget._definition = node;
				System.String title = node.getAttr("title", null);
				widget.setTitle(widget.getNLS("Title", title != null ? title : ""));
				fillField(iController, name, widget);
				System.String items = node.getAttr("items", null);
				if (items != null && widget is CATComboBox)
					((CATComboBox) widget).setItems(items.Split(','));
				System.String dialog = node.getAttr("dialog", null);
				if (dialog != null && !builtInPlace)
					build(widget, dialog, read(widget.getSession(), dialog), widget);
				wire(widget, node, iController);
				buildChildren(widget, node, iController);
			}
		}

		/// <summary>
		/// Adds the callbacks the element names: on&lt;Event&gt;="method" of the controller.
		/// </summary>
		private static void wire(CATDialog iWidget, CATXMLNode iNode, System.Object iController)
		{
			for (java.util.Enumeration e = iNode.getAttributeNames(); e.hasMoreElements(); )
			{
				System.String attr = (System.String) e.nextElement();
				if (attr.Length > 2 && attr.StartsWith("on", StringComparison.Ordinal) && System.Char.IsUpper(attr[2]))
					iWidget.addCallback(newNotification(attr.Substring(2)), iController, iNode.getAttr(attr, null), null);
			}
		}

		/// <summary>
		/// The notification a widget sends for that event.
		/// </summary>
		public static CATNotification newNotification(System.String iEvent)
		{
			if (iEvent.Equals("CellAction"))
				return new CATCellActionNotification(null);
			if (iEvent.Equals("Menu") || iEvent.Equals("Toolbar"))
				return new CATMenuNotification(iEvent);
			if (iEvent.Equals("Expand"))
				return new CATTreeExpandNotification(null);
			return new CATNotification(iEvent);
		}

		private static void fillField(System.Object iController, System.String iName, CATDialog iWidget)
		{
			for (System.Type type = iController.GetType(); type != null; type = type.BaseType)
			{
				System.Reflection.FieldInfo field = type.GetField(iName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
				if (field != null && field.FieldType.IsInstanceOfType(iWidget))
				{
					field.SetValue(iController, iWidget);
					return;
				}
			}
		}

		/// <summary>
		/// A dialog class with no constructor but (CATDialog parent, String name) builds itself in
		/// place (from its own definition, base(parent, name, "Dlg")): made so in the parent; null
		/// for another class.
		/// </summary>
		private static CATDialog newInPlace(System.String iClass, CATDialog iParent, System.String iName)
		{
			System.Type type = java.lang.Class.findType(iClass);
			if (type == null || !typeof(CATDialog).IsAssignableFrom(type) || type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, System.Type.EmptyTypes, null) != null)
				return null;
			System.Reflection.ConstructorInfo constructor = type.GetConstructor(new System.Type[] { typeof(CATDialog), typeof(System.String) });
			if (constructor == null)
				return null;
			try
			{
				return (CATDialog) constructor.Invoke(new System.Object[] { iParent, iName });
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		public static System.Object newInstance(System.String iClass)
		{
			System.Type type = java.lang.Class.findType(iClass);
			if (type == null)
				throw new CATError("CATJDialog", "No class " + iClass);
			return System.Activator.CreateInstance(type, true);
		}
	}
}
