/*
 * Stands for a synthetic root node that is also its own tree walker. Its children are the roots of
 * other walkers, one for each name in the "RootList" property list. expand parses each name as a
 * PortalUID and asks the register manager which walker class serves its adapter. It then
 * instantiates that class by reflection and keeps the first node from its getRoot. Nodes that a
 * previous expand already built are reused by property name. _children and _nodeList are replaced
 * as a whole, so names that leave the list drop out. getChildren and expandCount only reflect the
 * last expand.
 */
using com.quavanex.PPRNBbase.uid;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBJdialog;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNUIBaseTree
{
    public class BaseRootTreeWalker : LORDELORTreeWalkerIF  , LORDELORTreeNodeIF {
        private static CATTrace trace = new CATTrace("PPRNUIBaseTree", "BaseRootTreeWalker");
        public string _icon = "Tree/I_LORDELORTree_Computer";
        public string _label = "root";
        public Hashtable _nodeList = new Hashtable();
        public Vector _children = new Vector();
        /// <summary>
        /// A fixed ID built from four "Root" parts. Each child walker receives it as the parent in
        /// getRoot.
        /// </summary>
        private PortalUID _id = PortalUID.getPortalUID("Root","Root","Root","Root");

        public BaseRootTreeWalker(CATSession session) {
        }

        public virtual void setContext(LORDELORRootContextIF context) {
        }

        public virtual LORDELORRootContextIF getContext() {
            return null;
        }

        /// <summary>
        /// Ignores its arguments and returns a one-element enumeration holding this node.
        /// </summary>
        public virtual Enumeration getRoot(CATSession session, PortalUID uid, PortalUID parent) {
            Vector v =new Vector();
            v.addElement(this);
            return v.elements();
        }

        /// <summary>
        /// Before the first expand, _children is empty and this returns 0.
        /// </summary>
        public virtual int expandCount(CATSession session, LORDELORRootContextIF context, PortalUID startNodeId, int numberOflevels) {
            return _children.size();
        }

        /// <summary>
        /// Always returns null. Callers read the result through getChildren after the call.
        /// </summary>
        public virtual Enumeration expand(CATSession session, LORDELORRootContextIF context, PortalUID startNodeId, int numberOflevels) {
            // balayage des wapplications dans les  props
            LORDELORTreeWalkerIF treewalker = null;
            string nomProp = null;
            LORDELORTreeNodeIF node = null;
            string wks_list="RootList";
            Enumeration nameList = BaseTreeUIProperties.updateBaseTreeUIProperties().getPropNameList(wks_list, true);
            // Caches walker class names by adapter for this call only. Only lookups that found a
            // class are cached, so an adapter with none is asked again for each entry.
            Hashtable h_work_root=new Hashtable();
            Vector v_work_root=new Vector();
            
            // Becomes _nodeList at the end: property name mapped to the node built or reused for
            // it.
            Hashtable h_items_root=new Hashtable();
            
            trace.println("nameList=" + nameList + " hasMoreElements=" + nameList.hasMoreElements());
            while (nameList.hasMoreElements()) {
                nomProp = (string) nameList.nextElement();
                // on a récupéré une valeur de l'entrée courante de la liste de properties
                PortalUID localID=PortalUID.getPortalUID(nomProp);
                trace.println("curKey=" + nomProp + " rootId=" + localID);
                // Names that do not parse into a PortalUID are skipped.
                if (localID != null) {
                    trace.println("curKey=" + nomProp + " rootId=" + localID);
                    string currentAdapter = localID.getAdapter();
                    string treeWalkerClassName = null;
                    if (currentAdapter != null) {
                        treeWalkerClassName = (string) h_work_root.get(currentAdapter);
                        if (treeWalkerClassName == null) {
                            treeWalkerClassName = WSRegisterManager.getRegisterManager(session).getTreeWalkerForAdapter(session, currentAdapter);
                            if (treeWalkerClassName != null) {
                                h_work_root.put(currentAdapter, treeWalkerClassName);
                            }
                        }
                    }
                    trace.println("treeWalkerClassName=" + treeWalkerClassName);
                    // An entry already built by an earlier expand is reused rather than
                    // instantiated again.
                    if (!_nodeList.containsKey((nomProp))) {
                        if (treeWalkerClassName != null) {
                            try {
                                trace.println("Class.forName(" + treeWalkerClassName + ")");
                                java.lang.Class cl = java.lang.Class.forName(treeWalkerClassName);
                                // The walker class needs a public no-argument constructor. If it
                                // is not found, cannot be accessed or cannot be instantiated, the
                                // exception is logged and the entry is skipped.
                                treewalker = (LORDELORTreeWalkerIF) cl.newInstance();
                                Enumeration alls = treewalker.getRoot(session, localID, getId());
                                // Only the first root the child walker returns is kept.
                                node = (LORDELORTreeNodeIF) alls.nextElement();
                                trace.println("getROOT DU " + treeWalkerClassName + " PUT DE " + nomProp + " avec " + node);
                                h_items_root.put(nomProp, node);
                                v_work_root.addElement(node);
                            } catch (java.lang.ClassNotFoundException e1) {
                                trace.printStackTrace(e1);
                            } catch (java.lang.IllegalAccessException e2) {
                                trace.printStackTrace(e2);
                            } catch (java.lang.InstantiationException e3) {
                                trace.printStackTrace(e3);
                            }
                        }
                    } else {
                        object o = _nodeList.get(nomProp);
                        v_work_root.addElement(o);
                        h_items_root.put(nomProp, o);
                    }
                }
            }
            // Swapping in the new collections drops entries no longer listed in the properties.
            _children = v_work_root;
            _nodeList = h_items_root;
            return null;
        }

        public virtual LORDELORTreeWalkerIF getTreeWalker() {
            return this;
        }

        public virtual LORDELORTreeNodeIF getParent() {
            return null;
        }

        public virtual Enumeration getChildren() {
            return _children.elements();
        }

        /// <summary>
        /// Always true, so the tree offers expansion even before expand has filled _children.
        /// </summary>
        public virtual bool hasChildren() {
            return true;
        }

        public virtual PortalUID getId() {
            return _id;
        }

        public virtual string getType() {
            return _id.getType();
        }

        public virtual string getIcon() {
            return _icon;
        }

        public virtual string getLabel() {
            return _label;
        }
    }
}
