/*
 * Shows a document supplied by a pluggable model, either in an HTML page as an embedded Java
 * applet or as data in an XML answer. getExtensionClass turns an extension name into a renderer
 * class name, and that pattern gives one XML renderer and one HTML renderer. A refresh passes
 * along a chain. A base model sends a refresh-model notification. The viewer it was attached to
 * through setSDMDocumentModel passes it on as one static refresh-graph notification. The HTML
 * renderer ties its onInternalChange method to that notification on every render. The applet is
 * given the XML servlet address, and the XML renderer answers with the style sheet list and the
 * model's document bytes as text.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdgxml;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBSDMViewer.model;
using com.quavanex.PPRNBSDMViewer.@event;

namespace com.quavanex.PPRNBSDMViewer.widget
{
	
	
	public class CATSDMViewer:CATDialog
	{
		/// <summary>
		/// The current model. It is null until setSDMDocumentModel is called, and both renderers
		/// treat null as having no document.
		/// </summary>
		[JavaFlags(0)]
		public SDMViewerModel _model = null;
		/// <summary>
		/// Bare style sheet file names. The XML renderer puts the session's file URI and a css
		/// folder in front of each one before sending it.
		/// </summary>
		[JavaFlags(0)]
		public string[] _styleSheets = null;
		
		/// <summary>
		/// Static, so every viewer instance sends this same notification object, and the HTML
		/// renderer registers on that same object.
		/// </summary>
		private static CATSDMRefreshGraphNotification _refreshGraph = new CATSDMRefreshGraphNotification();
		
		
		
		public CATSDMViewer():base()
		{
		}
		
		public CATSDMViewer(CATDialog iParent, System.String iName):base(iParent, iName)
		{
		}
		
		
		public virtual void  setStyleSheets(System.String[] iStyleSheet)
		{
			_styleSheets = iStyleSheet;
		}
		
		public virtual System.String[] getStyleSheets()
		{
			return _styleSheets;
		}
		
		
		// Permet de changer de modele de document
		public virtual void  setSDMDocumentModel(SDMViewerModel iModel)
		{
			// The old model is detached before it is replaced. Only models derived from
			// SDMViewerModelBase are wired. Others, such as SDMViewerFileModel, which implements
			// the interface directly, are stored but get no callback. Passing null detaches the
			// old model and leaves the viewer without one.
			if (_model is SDMViewerModelBase)
				((SDMViewerModelBase) _model).removeCallback(new CATSDMRefreshModelNotification(), this, "_internalOnModelRefreshed", null);
			_model = iModel;
			if (_model is SDMViewerModelBase)
				((SDMViewerModelBase) _model).addCallback(new CATSDMRefreshModelNotification(), this, "_internalOnModelRefreshed", null);
		}
		
		public virtual SDMViewerModel getSDMDocumentModel()
		{
			return _model;
		}
		
		/// <summary>
		/// Passes a model refresh on as the shared refresh-graph notification, so listeners on the
		/// viewer react to the viewer and not to the model behind it.
		/// </summary>
		public virtual void  _internalOnModelRefreshed(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			sendNotification(_refreshGraph);
		}
		public virtual CATSDMRefreshGraphNotification getSDMRefreshGraphPrivateNotification()
		{
			return _refreshGraph;
		}
		
		
		[JavaFlags(4)]
		public override System.String getExtensionClass(System.String iClass, System.String iExtension)
		{
			// Renderer class names follow a fixed pattern, e.g. extension "html" gives
			// "com.quavanex.PPRNBSDMViewer.widget.html.CATSDMViewer_html".
			return ("com.quavanex.PPRNBSDMViewer.widget." + iExtension + ".CATSDMViewer_") + iExtension;
		}
	}
}

namespace com.quavanex.PPRNBSDMViewer.widget.xml
{
	
	
	public class CATSDMViewer_xml:CATXMLWidgetRenderer
	{
		
		// Add one processor per widget notification you want to process.
		// If you have several renderers for a given widget,
		// copy and modify this class.
		public override void  process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage, CATXMLRenderer iRenderer)
		{
			
			java.lang.System.@out.println("CATSDMViewer_xml process notification");
			
			CATSDMViewer aSDM = (CATSDMViewer) iDialog;
			
			// Action to do: the answer carries the document's properties and the model's document.
			System.String aType = iMessage.getAttr("Type", "");
			java.lang.System.@out.println("CATSDMViewer_xml process notification type=" + aType);
			// Properties are added to every response. A Document node follows only when a model is
			// set and it returns a non-null stream, so the base model's defaults produce
			// properties alone.
			iRenderer.getResponse().addChild(getSDMProperties(aSDM));
			SDMViewerModel aModel = aSDM.getSDMDocumentModel();
			sbyte[] aDocument = (aModel != null) ? aModel.getDocumentStream(aSDM.getSession()) : null;
			if (aDocument != null)
			{
				CATXMLNode aDocumentNode = new CATXMLNode("Document");
				// The object cast lets the runtime read the sbyte array as a byte array of the
				// same size. The bytes are then decoded as UTF-8 text.
				aDocumentNode.setContent(System.Text.Encoding.UTF8.GetString((byte[]) (System.Array) aDocument));
				iRenderer.getResponse().addChild(aDocumentNode);
			}
		}
		
		
		// Gets document properties (style sheets)
		private CATXMLNode getSDMProperties(CATSDMViewer sdm)
		{
			
			// Returned even when empty, which happens when no style sheets were set.
			CATXMLNode aNode = new CATXMLNode("Properties");
			
			// stylesheets
			System.String[] aStyleSheets = sdm.getStyleSheets();
			if (aStyleSheets != null)
			{
				int nbStyleSheets = aStyleSheets.Length;
				CATXMLNode aStyleSheetsNode = new CATXMLNode("StyleSheets");
				aStyleSheetsNode.setAttr("Nb", nbStyleSheets);
				System.String aStyleSheetURL = CATServletManager.getURI(sdm.getSession(), "file");
				for (int i=0; i<nbStyleSheets;i++)
				{
					CATXMLNode aStyleSheetNode = new CATXMLNode("StyleSheet");
					aStyleSheetNode.setAttr("Name", (aStyleSheetURL + "/resources/sdm/css/") + aStyleSheets[i]);
					aStyleSheetsNode.addChild(aStyleSheetNode);
				}
				aNode.addChild(aStyleSheetsNode);
			}
			
			return aNode;
			
		}
	}
}

namespace com.quavanex.PPRNBSDMViewer.widget.html
{
	
	
	public class CATSDMViewer_html:CATHTMLWidgetRenderer
	{
		public override void  translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
		}
		
		
		public override void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			
			// Each render ties the viewer's shared refresh-graph notification to the renderer's
			// onInternalChange method, which completes the model, viewer and renderer chain.
			CATSDMViewer dlg =(CATSDMViewer)iDialog;
			
			// Callback sur la notif de changement du model
			dlg.addCallback(dlg.getSDMRefreshGraphPrivateNotification(), iRenderer, "onInternalChange", null);
			
			// The applet is written only when a model exists and says it needs loading. A null
			// model, or one that answers false as the base model does, gets a white table of the
			// given size showing the viewer logo.
			SDMViewerModel model = dlg.getSDMDocumentModel();
			if (model != null)
				if (model.needToLoadDocument())
				this.renderApplet(iRenderer, iDocumentWriter, iDialog, iPosition);
			else
				iDocumentWriter.writeln("<table style='background: #FFFFFF;' width=" + iPosition.w + " height=" + iPosition.h + "><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
			else
				iDocumentWriter.writeln("<table style='background: #FFFFFF;' width=" + iPosition.w + " height=" + iPosition.h + "><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
			
		}
		
		
		private void  renderApplet(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			// HTML 3.2 => <Applet
			// HTML 4   => <Object
			// Choix fait: migration de applet vers object.
			System.String[] jars = new System.String[]{"JViewsBeans.jar", "sdm.jar", "prototypes.jar", "parser.jar", "jaxp.jar", "CATJSystem.jar", "PPRNBBaseApplet.jar", "PPRNBSDMApplet.jar", "PPRNBSDMLibs.jar"};
			
			// Jars are served from the session's file URI under /docs/java/, and this path becomes
			// the archive prefix.
			System.String aURI = CATServletManager.getURI(iDialog.getSession(), "file") + "/docs/java/";
			this.jdkApplet(jars, aURI, iDialog, iRenderer, iDocumentWriter, iPosition);
			
		}
		
		
		private void  jdkApplet(System.String[] jarsTab, System.String codebase, CATDialog iDialog, CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATRect iPosition)
		{
			CATSDMViewer sdm = (CATSDMViewer) iDialog;
			// NB: pas d'importation des styleSheet: le parent fournit le style
			iDocumentWriter.writeln("<object classid=\"clsid:8AD9C840-044E-11D1-B3E9-00805F499D93\" id=\"viewer" + sdm.GetHashCode() + "\" width=" + iPosition.w + " height=" + iPosition.h + " codebase=\"http://java.sun.com/products/plugin/1.3/jinstall-13-win32.cab\">");
			// The archive value joins the codebase to each jar, separated by commas. With codebase
			// "F/docs/java/" it starts "F/docs/java/JViewsBeans.jar,F/docs/java/sdm.jar". An empty
			// jar list writes no archive parameter.
			if (jarsTab.Length >= 1)
			{
				iDocumentWriter.write("<param name=\"archive\" value=\"" + codebase + jarsTab[0]);
				for (int i=1; i<jarsTab.Length; i++)
					iDocumentWriter.write("," + codebase + jarsTab[i]);
				iDocumentWriter.writeln("\"/>");
			}
			iDocumentWriter.writeln("<param name=\"code\" value=\"com/quavanex/PPRNBSDMApplet/applet/SDMViewerApplet.class\"/>");
			iDocumentWriter.writeln("<Param Name=hID Value='" + sdm.GetHashCode() + "'/>");
			// Gives the applet the session's xml, html and file URIs from CATServletManager, each
			// written with a trailing slash.
			iDocumentWriter.writeln("<Param Name=servlet Value='" + CATServletManager.getURI(iDialog.getSession(), "xml") + "/'/>");
			iDocumentWriter.writeln("<Param Name=cmdHTML Value='" + CATServletManager.getURI(iDialog.getSession(), "html") + "/'/>");
			iDocumentWriter.writeln("<Param Name=resourceURI Value='" + CATServletManager.getURI(iDialog.getSession(), "file") + "/'/>");
			iDocumentWriter.writeln("<Param Name=location Value='Browser'/>");
			// For example, a dialog path "/Main/Viewer" and renderer id 12 give
			// "Root=/Main/Viewer&ID=12".
			System.String parameters = ("Root=" + iDialog.getPath() + "&ID=") + iRenderer.getId();
			iDocumentWriter.writeln("<Param Name=parameters Value='" + parameters + "'/>");
			iDocumentWriter.writeln("<Param Name=sessionID Value='" + iDialog.getSession().getProperty("HTTP.Session") + "'/>");
			iDocumentWriter.writeln("</object>");
		}
		
		private void  jViewsApplet(System.String[] jarsTab, System.String codebase, CATDialog iDialog, CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATRect iPosition)
		{
			CATSDMViewer sdm = (CATSDMViewer) iDialog;
			iDocumentWriter.writeln("<Applet width=" + iPosition.w + " height=" + iPosition.h + " code=com.quavanex.PPRNBSDMApplet.applet.SDMViewerApplet");
			if (jarsTab.Length >= 1)
			{
				iDocumentWriter.write(" archive='" + codebase + jarsTab[0]);
				for (int i=1; i<jarsTab.Length; i++)
					iDocumentWriter.write("," + codebase + jarsTab[i]);
				iDocumentWriter.write("'");
			}
			iDocumentWriter.writeln("/>");
			iDocumentWriter.writeln("<Param Name=hID Value='" + sdm.GetHashCode() + "'/>");
			iDocumentWriter.writeln("<Param Name=servlet Value='" + CATServletManager.getURI(iDialog.getSession(), "xml") + "/'/>");
			iDocumentWriter.writeln("<Param Name=cmdHTML Value='" + CATServletManager.getURI(iDialog.getSession(), "html") + "/'/>");
			iDocumentWriter.writeln("<Param Name=resourceURI Value='" + CATServletManager.getURI(iDialog.getSession(), "file") + "/'/>");
			iDocumentWriter.writeln("<Param Name=location Value='Browser'/>");
			System.String parameters = ("Root=" + iDialog.getPath() + "&ID=") + iRenderer.getId();
			iDocumentWriter.writeln("<Param Name=parameters Value='" + parameters + "'/>");
			iDocumentWriter.writeln("<Param Name=sessionID Value='" + iDialog.getSession().getProperty("HTTP.Session") + "'/>");
			iDocumentWriter.writeln("</Applet>");
		}
		
		
		
		
		public override CATSize computeSize(CATDialog dlg)
		{
			java.lang.System.@out.println("computeSize CATGraph 300x300 dlg=" + dlg);
			// The size is fixed at 400 by 400 whatever the dialog.
			return new CATSize(400, 400);
		}
	}
}

namespace com.quavanex.PPRNBSDMViewer.model
{
	/// <summary>
	/// A model that stores a document file name and leaves loading and the need-to-load answer to
	/// subclasses. It implements the interface directly instead of deriving from
	/// SDMViewerModelBase, so it has no refreshContent and the viewer registers no callback on it.
	/// </summary>
	public abstract class SDMViewerFileModel:SDMViewerModel
	{
		[JavaFlags(4)]
		public System.String _fileName = null;
		
		public SDMViewerFileModel()
		{
		}
		
		public virtual void  setDocumentFileName(System.String iFileName)
		{
			_fileName = iFileName;
		}
		
		public virtual System.String getDocumentFileName()
		{
			return _fileName;
		}
		
		
		public abstract sbyte[] getDocumentStream(CATSession iSession);
		
		public abstract bool needToLoadDocument();
	}
}

namespace com.quavanex.PPRNBSDMViewer.model
{
	
	
	/// <summary>
	/// Default model with no document and no need to load, so the HTML renderer shows the logo and
	/// the XML renderer sends properties only. Subclasses override both methods, and call
	/// refreshContent to make attached viewers redraw.
	/// </summary>
	public class SDMViewerModelBase:CATCallbackSource, SDMViewerModel
	{
		
		public SDMViewerModelBase()
		{
		}
		
		
		public virtual sbyte[] getDocumentStream(CATSession iSession)
		{
			return null;
		}
		
		
		/// <summary>
		/// A viewer attached through setSDMDocumentModel receives this in _internalOnModelRefreshed
		/// and passes it on.
		/// </summary>
		public virtual void  refreshContent()
		{
			CATSDMRefreshModelNotification notif = new CATSDMRefreshModelNotification();
			sendNotification(notif);
		}
		
		public virtual bool needToLoadDocument()
		{
			return false;
		}
	}
}

namespace com.quavanex.PPRNBSDMViewer.@event
{
	
	
	public class CATSDMRefreshGraphNotification:CATNotification
	{
		
		public CATSDMRefreshGraphNotification():base("Refresh Graph")
		{
		}
		
		/// <summary>
		/// Any two objects of exactly this runtime class are equal, whatever their state. A
		/// subclass instance is not equal, because the classes are compared exactly.
		/// </summary>
		public  override bool Equals(System.Object iObject)
		{
			if (com.ms.vjsharp.lang.ObjectImpl.getClass(iObject) == com.ms.vjsharp.lang.ObjectImpl.getClass(this))
				return true;
			else
				return false;
		}
		
		
		/// <summary>
		/// The hash comes from the class object, matching Equals, so equal instances share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			System.Object o = com.ms.vjsharp.lang.ObjectImpl.getClass(this);
			return ((o is System.String)?((System.String) o).GetHashCode():o.GetHashCode());
		}
		
	}
}

namespace com.quavanex.PPRNBSDMViewer.@event
{
	
	
	/// <summary>
	/// Follows the same class-only equality rule as CATSDMRefreshGraphNotification, so the fresh
	/// instance that setSDMDocumentModel passes to removeCallback equals the one it passed to
	/// addCallback.
	/// </summary>
	public class CATSDMRefreshModelNotification:CATNotification
	{
		
		public CATSDMRefreshModelNotification():base("Refresh Model")
		{
		}
		
		public  override bool Equals(System.Object iObject)
		{
			if (com.ms.vjsharp.lang.ObjectImpl.getClass(iObject) == com.ms.vjsharp.lang.ObjectImpl.getClass(this))
				return true;
			else
				return false;
		}
		
		
		public override int GetHashCode()
		{
			System.Object o = com.ms.vjsharp.lang.ObjectImpl.getClass(this);
			return ((o is System.String)?((System.String) o).GetHashCode():o.GetHashCode());
		}
		
	}
}

namespace com.quavanex.PPRNBSDMViewer.model
{
	/// <summary>
	/// Every model tells the HTML renderer whether to embed the applet, and gives the document
	/// bytes for a session. The XML renderer decodes those bytes as UTF-8, and a null result means
	/// there is no document.
	/// </summary>
	[JavaInterface]
	public interface SDMViewerModel
	{
		bool needToLoadDocument();
		sbyte[] getDocumentStream(com.quavanex.catjsystem.CATSession iSession);
	}
}
