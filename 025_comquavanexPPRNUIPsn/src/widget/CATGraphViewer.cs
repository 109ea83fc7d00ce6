/*
 * A dialog widget that holds the settings, commands, selection and filter of a graph view, and
 * tells listeners about changes by sending notifications rather than drawing anything itself.
 * Selection is kept as a vector of UID strings and changed through _internalSetSelectedKeys, which
 * the public selection methods route through. Changes either go out at once as a select
 * notification followed by CATPrivate._refreshState, or are queued on a caller-supplied
 * CATNotificationList. setGraphModel wires the viewer to a CATGraphModelBase so that model root
 * events come back as tree, add-root and view refresh notifications. The notification objects are
 * static fields, so every viewer instance sends and returns the same instances.
 */
using System;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNUIPsn.@event;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.dialog.interfaces;
using com.quavanex.PPRNUIPsn.model;

namespace com.quavanex.PPRNUIPsn.widget
{
    /// <summary>
    /// Both constructors give every layout field the same defaults, so a new default should be set
    /// in both.
    /// </summary>
    public class CATGraphViewer : CATDialog, CATGraphMenuProvider
    {
        /// <summary>
        /// Defaults from the constructors are ALIGNMENT_EAST, LAYOUT_MODE_LEVEL, LAYOUT_FLOW_RIGHT
        /// and LINK_STYLE_ORTHOGONAL; the setters accept any int without checking it against these
        /// constants.
        /// </summary>
        public const int ALIGNMENT_CENTER = 0;
        public const int ALIGNMENT_EAST = 6;
        public const int LAYOUT_MODE_LEVEL = 1;
        public const int LAYOUT_MODE_FREE = 0;
        public const int LAYOUT_FLOW_LEFT = 1;
        public const int LAYOUT_FLOW_RIGHT = 2;
        public const int LINK_STYLE_ORTHOGONAL = 2;
        public const int LINK_STYLE_STRAIGHT = 1;

        /// <summary>
        /// Environment keys read by getGraphNodeWidth and getGraphNodeHeight; when set in the
        /// session environment they override the stored size.
        /// </summary>
        public const String GRAPH_NODE_WIDTH = "GraphNodeWidth";
        public const String GRAPH_NODE_HEIGHT = "GraphNodeHeight";

        /// <summary>
        /// Set through setGraphModel so model callbacks get attached; assigning the field directly
        /// skips that wiring.
        /// </summary>
        public CATGraphModelLinkKey _graphModel;
        /// <summary>
        /// Selected element keys as strings, in the order they were added; null and empty both mean
        /// nothing is selected.
        /// </summary>
        private java.util.Vector _selectedElements = null;

        private int layoutMode;
        private int globalAlignment;
        private int globalLinkStyle;
        private int flowDirection;
        private int siblingOffset;
        private int parentChildOffset;
        private int branchOffset;
        private int nodeWidth;
        private int nodeHeight;
        /// <summary>
        /// Maps command ID to a query-style string built by addCommand; stays null until the first
        /// command is added.
        /// </summary>
        private java.util.Hashtable graphCmd;
        /// <summary>
        /// Distinct library names added through addLibrary or setUIRenderer; stays null until the
        /// first one.
        /// </summary>
        private java.util.Vector libraries;
        private String uiRepBuilder;

        public CATGraphViewer() : base()
        {
            layoutMode = LAYOUT_MODE_LEVEL;
            globalAlignment = ALIGNMENT_EAST;
            globalLinkStyle = LINK_STYLE_ORTHOGONAL;
            flowDirection = LAYOUT_FLOW_RIGHT;
            siblingOffset = 10;
            parentChildOffset = 30;
            branchOffset = 20;
            nodeWidth = 180;
            nodeHeight = 30;
            graphCmd = null;
            libraries = null;
            uiRepBuilder = null;
            _filter = null;
            _eltSelect = new CATNotification("Graph Element Selected");
        }

        /// <summary>
        /// Returns true only when a new command is stored; a null cmdID or an ID already present
        /// returns false and keeps the existing entry.
        /// </summary>
        public virtual bool addCommand(String cmdID, String classID, bool toggle, String icon, String tagName)
        {
            if (cmdID != null)
            {
                if (graphCmd == null)
                    graphCmd = new java.util.Hashtable();

                if (!graphCmd.containsKey(cmdID))
                {
                    // For example addCommand("Open", "X", true, "i.png", "Open") stores
                    // "Class=X&Toggle=true&Icon=i.png&Alias=" followed by getNLS("Open.Title",
                    // "Open"); a null classID or icon is appended as text by string concatenation.
                    graphCmd.put(cmdID, "Class=" + classID + "&Toggle=" + (toggle ? "true" : "false") + "&Icon=" + icon + "&Alias=" + getNLS(tagName + ".Title", tagName));

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The library is also added to the libraries list, so getLibraries includes it; a null
        /// library only sets the renderer name.
        /// </summary>
        public virtual void setUIRenderer(String iFullclassname, String iJarlibrary)
        {
            uiRepBuilder = iFullclassname;
            addLibrary(iJarlibrary);
        }

        public virtual String getUIRenderer()
        {
            return uiRepBuilder;
        }

        public virtual void addLibrary(String iJarLibrary)
        {
            if (iJarLibrary != null)
            {
                if (libraries == null)
                    libraries = new java.util.Vector();
                // Duplicates are skipped by contains, so adding "a" twice leaves one entry.
                if (!libraries.contains(iJarLibrary))
                    libraries.addElement(iJarLibrary);
            }
        }

        /// <summary>
        /// Returns null, not an empty enumeration, when no library has been added.
        /// </summary>
        public virtual java.util.Enumeration getLibraries()
        {
            if (libraries != null)
                return libraries.elements();
            return null;
        }

        /// <summary>
        /// Returns the live table itself, or null before any addCommand call.
        /// </summary>
        public virtual java.util.Hashtable getCommands()
        {
            return graphCmd;
        }

        public virtual int getLayoutMode()
        {
            return layoutMode;
        }

        public virtual void setLayoutMode(int value)
        {
            layoutMode = value;
        }

        public virtual int getGlobalLinkStyle()
        {
            return globalLinkStyle;
        }

        public virtual void setGlobalLinkStyle(int value)
        {
            globalLinkStyle = value;
        }

        public virtual void setFlowDirection(int value)
        {
            flowDirection = value;
        }

        public virtual int getFlowDirection()
        {
            return flowDirection;
        }

        public virtual void setSiblingOffset(int value)
        {
            siblingOffset = value;
        }

        public virtual int getSiblingOffset()
        {
            return siblingOffset;
        }

        public virtual void setParentChildOffset(int value)
        {
            parentChildOffset = value;
        }

        public virtual int getParentChildOffset()
        {
            return parentChildOffset;
        }

        public virtual void setBranchOffset(int value)
        {
            branchOffset = value;
        }

        public virtual int getBranchOffset()
        {
            return branchOffset;
        }

        /// <summary>
        /// Values below 80 are raised to 80: 50 gives 80, 200 stays 200.
        /// </summary>
        public virtual void setGraphNodeWidth(int value)
        {
            int minWidth = 80;
            nodeWidth = (value >= minWidth) ? value : minWidth;
        }

        /// <summary>
        /// When the session environment has GraphNodeWidth, that value overwrites nodeWidth on each
        /// call, without the 80 minimum from setGraphNodeWidth.
        /// </summary>
        public virtual int getGraphNodeWidth()
        {
            String value = getSession().getEnv().getValue(GRAPH_NODE_WIDTH, null);
            if (value != null)
            {
                // Int32.Parse throws a FormatException if the environment value is not an integer.
                nodeWidth = Int32.Parse(value);
                Console.WriteLine("CATGraphViewer: GRAPH_NODE_WIDTH = " + nodeWidth);
            }

            return nodeWidth;
        }

        /// <summary>
        /// Values below 20 are raised to 20: 10 gives 20, 40 stays 40.
        /// </summary>
        public virtual void setGraphNodeHeight(int value)
        {
            int minHeight = 20;
            nodeHeight = (value >= minHeight) ? value : minHeight;
        }

        /// <summary>
        /// As in getGraphNodeWidth, a GraphNodeHeight environment value overwrites nodeHeight each
        /// call and is not held to the 20 minimum.
        /// </summary>
        public virtual int getGraphNodeHeight()
        {
            String value = getSession().getEnv().getValue(GRAPH_NODE_HEIGHT, null);
            if (value != null)
            {
                nodeHeight = Int32.Parse(value);
                Console.WriteLine("CATGraphViewer: GRAPH_NODE_HEIGHT = " + nodeHeight);
            }

            return nodeHeight;
        }

        public virtual int getGlobalAlignment()
        {
            return globalAlignment;
        }

        public virtual void setGlobalAlignment(int value)
        {
            globalAlignment = value;
        }

        public CATGraphViewer(CATDialog iParent, String iName)
            : base(iParent, iName)
        {
            _selectedElements = null;
            layoutMode = LAYOUT_MODE_LEVEL;
            globalAlignment = ALIGNMENT_EAST;
            globalLinkStyle = LINK_STYLE_ORTHOGONAL;
            flowDirection = LAYOUT_FLOW_RIGHT;
            siblingOffset = 10;
            parentChildOffset = 30;
            branchOffset = 20;
            nodeWidth = 180;
            nodeHeight = 30;
            graphCmd = null;
            libraries = null;
            uiRepBuilder = null;
            _filter = null;
            _eltSelect = new CATNotification("Graph Element Selected");
        }

        /// <summary>
        /// Returned by getElementSelectNotification and queued on a caller's notification list when
        /// selection changes in deferred mode.
        /// </summary>
        private CATNotification _eltSelect;

        public virtual CATNotification getElementSelectNotification()
        {
            return _eltSelect;
        }

        private LORDELORCriteria _filter = null;

        /// <summary>
        /// Stores the filter, then sends the filter refresh and the refresh-state notification in
        /// that order; a null filter is stored and announced the same way.
        /// </summary>
        public virtual void setGraphFilter(LORDELORCriteria iFilter)
        {
            _filter = iFilter;
            sendNotification(refreshNotification);
            sendNotification(CATPrivate._refreshState);
        }

        public virtual LORDELORCriteria getGraphFilter()
        {
            return _filter;
        }

        /// <summary>
        /// A new branch notification carrying the vector is made for each call, unlike the shared
        /// static branchNotification.
        /// </summary>
        public virtual void attachGraphBranch(java.util.Vector branch)
        {
            sendNotification(new CATGraphRefreshBranchNotification(branch));
            sendNotification(CATPrivate._refreshState);
        }

        /// <summary>
        /// Static, so one instance of each is shared by all viewers; listeners that compare by
        /// identity see the same object from any viewer.
        /// </summary>
        private static CATGraphRefreshTreeNotification treeNotification = new CATGraphRefreshTreeNotification();
        private static CATGraphRefreshViewNotification viewNotification = new CATGraphRefreshViewNotification();
        private static CATGraphRefreshAddRootNotification addRootNotification = new CATGraphRefreshAddRootNotification();
        private static CATGraphRefreshFilterNotification refreshNotification = new CATGraphRefreshFilterNotification();
        private static CATGraphRefreshSelectNotification selectNotification = new CATGraphRefreshSelectNotification();

        private static CATMenuNotification menuNotification = new CATMenuNotification("Menu");

        /// <summary>
        /// Built with a null branch and only returned by getBranchNotification; attachGraphBranch
        /// sends its own instances.
        /// </summary>
        private static CATGraphRefreshBranchNotification branchNotification = new CATGraphRefreshBranchNotification(null);

        /// <summary>
        /// Needs a model set through setGraphModel; the lookup is left entirely to the model.
        /// </summary>
        public virtual LORDELORGraphNodeIF retrieveNode(CATSession session, PortalUID puid)
        {
            return _graphModel.getNode(session, puid);
        }

        /// <summary>
        /// Callbacks are removed from the old model before the field is replaced, so a viewer never
        /// listens to two models; only CATGraphModelBase models get callbacks, and other models are
        /// stored without them.
        /// </summary>
        public virtual void setGraphModel(CATGraphModelLinkKey iModel)
        {
            // The handlers are named by string, so these names must match _internalOnRootRefreshed
            // and _internalOnAddRootRefreshed below.
            if ((_graphModel != null) && (_graphModel is CATGraphModelBase))
            {
                ((CATGraphModelBase)_graphModel).removeCallback(new CATGraphRefreshRootNotification(), this, "_internalOnRootRefreshed", null);
                ((CATGraphModelBase)_graphModel).removeCallback(new CATGraphAddRootNotification(), this, "_internalOnAddRootRefreshed", null);
            }

            _graphModel = iModel;
            if (_graphModel is CATGraphModelBase)
            {
                ((CATGraphModelBase)_graphModel).addCallback(new CATGraphRefreshRootNotification(), this, "_internalOnRootRefreshed", null);
                ((CATGraphModelBase)_graphModel).addCallback(new CATGraphAddRootNotification(), this, "_internalOnAddRootRefreshed", null);
            }
        }

        /// <summary>
        /// The shared menu notification is reused and filled with the command before sending, so
        /// its contents are those of the latest fired command.
        /// </summary>
        public virtual void _internalFireCommand(String iCommand)
        {
			menuNotification.set(null, iCommand);
			sendNotification(menuNotification);
        }

        /// <summary>
        /// Called from the model's add-root callback; it sends the add-root notification and then a
        /// view refresh.
        /// </summary>
        public virtual void _internalOnAddRootRefreshed(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            sendNotification(addRootNotification);
            refreshView();
        }

        /// <summary>
        /// Called from the model's root-refresh callback; it sends the tree refresh and then the
        /// refresh-state notification.
        /// </summary>
        public virtual void _internalOnRootRefreshed(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            sendNotification(treeNotification);
            sendNotification(CATPrivate._refreshState);
        }

        /// <summary>
        /// This overload appends to the current selection.
        /// </summary>
        public virtual bool _internalSetSelectedKeys(CATNotificationList iNotifications, String[] iSelection)
        {
            return _internalSetSelectedKeys(iNotifications, iSelection, true);
        }

        /// <summary>
        /// Returns false and sends nothing when both the current selection and the new keys are
        /// empty; otherwise it updates the selection, then notifies, and returns true.
        /// </summary>
        public virtual bool _internalSetSelectedKeys(CATNotificationList iNotifications, String[] iSelection, bool appendToSelection)
        {
            // An empty array is treated as null, so both mean "no keys".
            if ((iSelection != null) && (iSelection.Length == 0))
                iSelection = null;
            if (iSelection != null)
                CATSortServices.sort(iSelection, CATSortServices.getStringComparator(true), false);

            // For example, selecting nothing when nothing is selected returns false here, while
            // clearing a non-empty selection with null continues and notifies.
            if (((_selectedElements == null) || (_selectedElements.size() == 0)) &&
                ((iSelection == null) || (iSelection.Length == 0)))
                return false;

            // Replace mode: the old selection is dropped and the new keys, if any, become the
            // whole selection; null keys leave the selection null.
            if (appendToSelection == false)
            {
                _selectedElements = null;
                if (iSelection != null)
                {
                    _selectedElements = new java.util.Vector(iSelection.Length);
                    for (int cpt = 0; cpt < iSelection.Length; cpt++)
                        _selectedElements.addElement(iSelection[cpt]);
                }
            }

            // Append mode adds the keys after those already held without checking whether they are
            // already there.
            if (appendToSelection == true)
            {
                if (_selectedElements == null)
                    _selectedElements = new java.util.Vector();
                if (iSelection != null)
                {
                    for (int cpt = 0; cpt < iSelection.Length; cpt++)
                        _selectedElements.addElement(iSelection[cpt]);
                }
            }

            // With a list, only the element-select notification is queued and nothing is sent now;
            // without one, the select and refresh-state notifications are sent at once.
            if (iNotifications != null)
                iNotifications.add(this, getElementSelectNotification());
            else
            {
                sendNotification(selectNotification);
                sendNotification(CATPrivate._refreshState);
            }

            return true;
        }

        /// <summary>
        /// Passes null keys in replace mode, so the selection becomes null; returns false if it was
        /// already empty.
        /// </summary>
        public virtual bool _internalSetUnSelectedAll(CATNotificationList iNotifications)
        {
            return _internalSetSelectedKeys(iNotifications, null, false);
        }

        /// <summary>
        /// Returns false when there is nothing to remove or nothing selected; otherwise the
        /// remaining keys replace the selection. For example, with a, b, c selected and b removed,
        /// a and c remain.
        /// </summary>
        public virtual bool _internalSetUnSelectedKeys(CATNotificationList iNotifications, String[] iKeys)
        {
            if ((iKeys == null) || (iKeys.Length == 0) || (_selectedElements == null) || _selectedElements.isEmpty())
                return false;

            // The keys are removed from a copy made by MemberwiseClone, and _selectedElements is
            // set only by the _internalSetSelectedKeys call at the end.
            java.util.Vector newSelection = (java.util.Vector)_selectedElements.MemberwiseClone();

            for (int cpt = 0; cpt < iKeys.Length; cpt++)
            {
                if (iKeys[cpt] != null)
                    newSelection.removeElement(iKeys[cpt]);
            }

            // If every key was removed the array is empty, which _internalSetSelectedKeys treats
            // as null and so clears the selection.
            String[] keys = new String[newSelection.size()];
            newSelection.copyInto(keys);
            return _internalSetSelectedKeys(iNotifications, keys, false);
        }

        /// <summary>
        /// The array has one slot per stored key; only keys that pass isUIDFormat and convert to a
        /// non-null UID are written, packed from index 0.
        /// </summary>
        public virtual PortalUID[] getSelectedElements()
        {
            int count = (_selectedElements != null) ? _selectedElements.size() : 0;
            PortalUID[] portal = new PortalUID[count];

            int actual = 0;
            for (int cpt = 0; cpt < count; cpt++)
            {
                String uid = (String)_selectedElements.elementAt(cpt);
                if (PortalUID.isUIDFormat(uid))
                {
                    PortalUID uidRef = PortalUIDServices.convertToUID(uid);
                    if (uidRef != null)
                    {
                        portal[actual] = uidRef;
                        actual++;
                    }
                }
            }

            return portal;
        }

        /// <summary>
        /// Compares by string equality against the stored keys; a null element is never selected.
        /// </summary>
        public virtual bool isElementSelected(String element)
        {
            if ((_selectedElements == null) || (element == null))
                return false;

            return _selectedElements.contains(element);
        }

        /// <summary>
        /// Sends the shared view notification returned by getRefreshViewNotification.
        /// </summary>
        public virtual void refreshView()
        {
			sendNotification(getRefreshViewNotification());
        }

        /// <summary>
        /// The UID is matched through its ToString text, the same form setSelectedElements stores.
        /// </summary>
        public virtual bool isElementSelected(PortalUID uid)
        {
            String element = (uid != null) ? uid.ToString() : null;

            return isElementSelected(element);
        }

        /// <summary>
        /// Replaces the whole selection and notifies at once; a null array clears it.
        /// </summary>
        public virtual void setSelectedElements(PortalUID[] p_uids)
        {
            String[] uids = null;

            if (p_uids != null)
            {
                uids = new String[p_uids.Length];
                // A null UID in the array becomes a null key and is kept as such in the selection.
                for (int cpt = 0; cpt < p_uids.Length; cpt++)
                    uids[cpt] = (p_uids[cpt] != null) ? p_uids[cpt].ToString() : null;
            }

            _internalSetSelectedKeys(null, uids, false);
        }

        public virtual CATGraphModelLinkKey getGraphModel()
        {
            return _graphModel;
        }

        /// <summary>
        /// The extension class name is built only from iExtension; iClass is not used. For example,
        /// "X" gives com.quavanex.PPRNUIPsn.widget.X.CATGraphViewer_X.
        /// </summary>
        public override String getExtensionClass(String iClass, String iExtension)
        {
            return "com.quavanex.PPRNUIPsn.widget." + iExtension + ".CATGraphViewer_" + iExtension;
        }

        public virtual CATGraphRefreshTreeNotification getRefreshTreePrivateNotification()
        {
            return treeNotification;
        }

        public virtual CATGraphRefreshViewNotification getRefreshViewNotification()
        {
            return viewNotification;
        }

        public virtual CATGraphRefreshAddRootNotification getAddRootPrivateNotification()
        {
            return addRootNotification;
        }

        public virtual CATMenuNotification getMenuNotification()
        {
            return menuNotification;
        }

        public virtual CATGraphRefreshFilterNotification getFilterPrivateNotification()
        {
            return refreshNotification;
        }

        public virtual CATGraphRefreshSelectNotification getSelectPrivateNotification()
        {
            return selectNotification;
        }

        public virtual CATGraphRefreshBranchNotification getBranchNotification()
        {
            return branchNotification;
        }

        /// <summary>
        /// Returns the result of the base class's MemberwiseClone unchanged.
        /// </summary>
        public override Object MemberwiseClone()
        {
            object clone = base.MemberwiseClone();

            return clone;
        }
    }
}
