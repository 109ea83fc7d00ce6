/*
 * Turns a menu model into an XML tree of Menu, Item and Separator nodes. It asks the model for the
 * item keys under a menu ID and recurses into each sub-menu. The same context object goes
 * unchanged to every model query. A menu whose item enumeration is null or empty yields null
 * instead of a node, which is how empty sub-menus drop out of the parent.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;

// Class used to render a popup menu
namespace com.quavanex.PPRNUIPsn.helper
{
	public class PSNViewerCtxtMenuHelper
	{
        public static CATXMLNode renderMenu(CATMenuModel menu, System.String menuID, System.Object ctx)
        {
            CATXMLNode menuNode = new CATXMLNode("Menu");
          
            // The extended interface is checked once here so each item can later report a disabled
            // state without repeating the type test.
            bool isDisabledEx = (menu is CATMenuModelDisabledEx);

            // A null ID means the top-level menu, whose Menu node gets no ID, Label or Img
            // attributes.
            if (menuID != null)
            {
                menuNode.setAttr("ID", menuID);
                menuNode.setAttr("Label", menu.getItemLabel(menuID, ctx));

                 System.String icon = menu.getItemIcon(menuID, ctx);

                if (icon != null)
                    menuNode.setAttr("Img",icon);
            }

            java.util.Enumeration enumerator = menu.getItems(menuID, ctx);
            if ((null == enumerator) || (!enumerator.hasMoreElements()))
                return null;

            while (enumerator.hasMoreElements())
           {
                System.String key =(System.String) enumerator.nextElement();
              

                // This fixed key marks a separator rather than a real item, so no label, icon or
                // state is queried for it.
                if (key.Equals("$$$separator$$$"))
                {
                    CATXMLNode sepNode = new CATXMLNode("Separator");
                    sepNode.setAttr("b", "b");
                    menuNode.addNode(sepNode);
                }
                else if (menu.isSubMenu(key, ctx))
                {
                    // Recursion uses the sub-menu key as the new menu ID, so nesting depth follows
                    // the model; a null result is simply not added.
                    CATXMLNode subNode = renderMenu(menu, key, ctx);
                    if (subNode != null)
                        menuNode.addNode(subNode);
                }
                else
                {
                    CATXMLNode itemNode = new CATXMLNode("Item");
                    itemNode.setAttr("ID", key);

                    itemNode.setAttr("Label", menu.getItemLabel(key, ctx));

                    System.String icon = menu.getItemIcon(key, ctx);

                    if (icon != null)
                        itemNode.setAttr("Img",icon);

                    // Check is written only for checkbox items, as the string true or false.
                    if (menu.isCheckBox(key, ctx))
                        itemNode.setAttr("Check", (!menu.isChecked(key, ctx)) ? "false" : "true");

                    // IsDisabled appears only when the model implements the extended interface and
                    // reports the item disabled; otherwise the attribute is absent.
                    if (isDisabledEx && ((CATMenuModelDisabledEx)menu).isDisabled(key, ctx))
                        itemNode.setAttr("IsDisabled", "true");

                    menuNode.addNode(itemNode);
                }
            }
            return menuNode;
        }
    }
}
