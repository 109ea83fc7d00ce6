using System;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.catjdialog.theme
{
    public partial class CATTheme
    {
        /// <summary>
        /// The reader of the theme files, made before the first theme: a Theme root holding
        /// Group, Color, Font, Filter, Skin and Margin elements.
        /// </summary>
        static CATTheme()
        {
            xmlApplication = new CATXmlApplication();
            xmlApplication.addElement("Theme", java.lang.Class.FromType(typeof(ThTheme)));
            xmlApplication.addElement("Group", java.lang.Class.FromType(typeof(ThGroup)));
            xmlApplication.addElement("Color", java.lang.Class.FromType(typeof(ThColor)));
            xmlApplication.addElement("Font", java.lang.Class.FromType(typeof(ThFont)));
            xmlApplication.addElement("Filter", java.lang.Class.FromType(typeof(ThFilter)));
            xmlApplication.addElement("Skin", java.lang.Class.FromType(typeof(ThSkin)));
            xmlApplication.addElement("Margin", java.lang.Class.FromType(typeof(ThMargin)));
        }

        /// <summary>
        /// Puts each element of the group under its dotted name (the prefix, then its Name): a
        /// group's elements under "group.", margins as integers. Elements are made in document
        /// order, so a colour reference, a filter or a skin names one defined before it.
        /// </summary>
        private void createGroup(CATTheme.ThBase iGroup, System.String iPrefix)
        {
            java.util.Enumeration children = iGroup.getChildren();
            while (children != null && children.hasMoreElements())
            {
                CATTheme.ThBase child = (CATTheme.ThBase) children.nextElement();
                System.String name = iPrefix + child.getName();
                if (child is ThGroup)
                    createGroup(child, name + ".");
                else if (child is ThColor)
                    _colors.put(name, child.getObject(this));
                else if (child is ThFont)
                    _fonts.put(name, child.getObject(this));
                else if (child is ThMargin)
                    _integer.put(name, child.getObject(this));
                else if (child is ThFilter)
                    _filters.put(name, ((ThFilter) child)._constructor.newInstance(new System.Object[] { this, child }));
                else if (child is ThSkin)
                    _skins.put(name, ((ThSkin) child)._constructor.newInstance(new System.Object[] { this, child }));
            }
        }
    }
}
