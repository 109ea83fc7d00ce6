using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdgxml;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNUIPsn.@event;
using com.quavanex.PPRNUIPsn.helper;
using com.quavanex.PPRNUIPsn.model;

namespace com.quavanex.PPRNUIPsn.widget.xml
{
	/// <summary>
	/// The graph applet's exchanges with its viewer (the "xml" servlet), by the message's Type:
	/// "Load" (also with no Type): the viewer's layout ("Properties": layout, alignment, link
	/// style, flow, offsets, node size, commands) and its roots; "Expand" (UID, Link: the link it
	/// was reached by): the node's children, each with the Link it is reached by; "Menu" (UID):
	/// the node is chosen and its contextual menu answered (PSNViewerCtxtMenuHelper);
	/// "Select" (UID, several separated by ";"): they are the viewer's selection; "Refresh": the
	/// model is read again. A node is a LORDELORGraphNodeXmlRep with Children="true|false" and,
	/// when chosen, Selected="true".
	/// </summary>
	public class CATGraphViewer_xml : CATXMLWidgetRenderer
	{
		public override void process(CATNotificationList iNotifications, CATDialog iDialog, CATXMLNode iMessage, CATXMLRenderer iRenderer)
		{
			CATGraphViewer viewer = (CATGraphViewer) iDialog;
			CATGraphModelLinkKey model = viewer.getGraphModel();
			CATXMLNode response = iRenderer.getResponse();
			System.String type = iMessage.getAttr("Type", "Load");
			System.String uid = iMessage.getAttr("UID", null);
			if (type.Equals("Load"))
			{
				response.addNode(getProperties(viewer));
				LORDELORGraphNodeIF[] roots = (model == null) ? null : model.isMultiRootSupported() ? model.getRoots() : (model.getRoot() != null) ? new LORDELORGraphNodeIF[] { model.getRoot() } : null;
				addNodes(response, viewer, roots);
			}
			else if (type.Equals("Expand") && model != null && uid != null)
			{
				System.String link = iMessage.getAttr("Link", null);
				addNodes(response, viewer, model.getChildren(PortalUID.getPortalUID(uid), (link != null) ? PortalUID.getPortalUID(link) : null));
			}
			else if (type.Equals("Menu") && uid != null)
			{
				viewer._internalSetSelectedKeys(iNotifications, new System.String[] { uid }, false);
				CATMenuModel menu = (model is CATGraphContextualMenu) ? ((CATGraphContextualMenu) model).getContextualMenu(viewer.getSelectedElements()) : null;
				CATXMLNode menuNode = (menu != null) ? PSNViewerCtxtMenuHelper.renderMenu(menu, null, uid) : null;
				if (menuNode != null)
					response.addNode(menuNode);
			}
			else if (type.Equals("Select"))
				viewer._internalSetSelectedKeys(iNotifications, (uid != null) ? uid.Split(';') : null, false);
			else if (type.Equals("Refresh") && model is CATGraphModelBase)
				((CATGraphModelBase) model).refreshContent();
		}

		private CATXMLNode getProperties(CATGraphViewer iViewer)
		{
			CATXMLNode properties = new CATXMLNode("Properties");
			properties.setAttr("LayoutMode", iViewer.getLayoutMode());
			properties.setAttr("Alignment", iViewer.getGlobalAlignment());
			properties.setAttr("LinkStyle", iViewer.getGlobalLinkStyle());
			properties.setAttr("FlowDirection", iViewer.getFlowDirection());
			properties.setAttr("SiblingOffset", iViewer.getSiblingOffset());
			properties.setAttr("ParentChildOffset", iViewer.getParentChildOffset());
			properties.setAttr("BranchOffset", iViewer.getBranchOffset());
			properties.setAttr("NodeWidth", iViewer.getGraphNodeWidth());
			properties.setAttr("NodeHeight", iViewer.getGraphNodeHeight());
			if (iViewer.getUIRenderer() != null)
				properties.setAttr("UIRenderer", iViewer.getUIRenderer());
			java.util.Hashtable commands = iViewer.getCommands();
			for (java.util.Enumeration e = (commands != null) ? commands.keys() : null; e != null && e.hasMoreElements(); )
			{
				System.String command = (System.String) e.nextElement();
				CATXMLNode commandNode = new CATXMLNode("Command");
				commandNode.setAttr("ID", command);
				commandNode.setAttr("Value", (System.String) commands.get(command));
				properties.addNode(commandNode);
			}
			return properties;
		}

		private void addNodes(CATXMLNode iResponse, CATGraphViewer iViewer, LORDELORGraphNodeIF[] iNodes)
		{
			for (int i = 0; iNodes != null && i < iNodes.Length; i++)
			{
				LORDELORGraphNodeXmlRep node = (iNodes[i] is LORDELORGraphNodeExtIF) ? new LORDELORGraphNodeXmlRep((LORDELORGraphNodeExtIF) iNodes[i]) : new LORDELORGraphNodeXmlRep(iNodes[i]);
				node.setAttributeValue("Children", iNodes[i].hasChildren() ? "true" : "false");
				if (iNodes[i] is LORDELORGraphNodeExtIF && ((LORDELORGraphNodeExtIF) iNodes[i]).getFatherLinkUID() != null)
					node.setAttributeValue("Link", ((LORDELORGraphNodeExtIF) iNodes[i]).getFatherLinkUID().ToString());
				if (iViewer.isElementSelected(iNodes[i].getUID()))
					node.setAttributeValue("Selected", "true");
				iResponse.addChild(node);
			}
		}
	}
}
