/*
 * Holds a look-and-feel theme read from XML, with colors, fonts, skins, filters and integers
 * stored in hash tables keyed by dotted name. Either constructor parses the document through the
 * static xmlApplication into a tree of nested node classes and hands the root to createGroup.
 * Color, skin and font lookups fall back along the chain of names produced by getParent until it
 * ends, then return a default. Filter and integer lookups use the exact name only. The node
 * classes register their XML attributes through contributeToXmlApplication, and those that
 * override getObject build the theme object they describe.
 */
using System;
using System.Collections;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjdialog;
using java.lang;
using java.io;

namespace com.quavanex.catjdialog.theme
{
    public partial class CATTheme
    {
        /// <summary>
        /// Environment key read by getThemeName; DEFAULT is the value returned when the session
        /// environment has no entry for it.
        /// </summary>
        private static System.String DIALOGLOOK = "CATDialogLook";
        private static System.String DEFAULT = "LCANav";

        private java.util.Hashtable _properties;
        /// <summary>
        /// Every table is keyed by the full dotted name; only the color, skin and font getters fall
        /// back to parent names.
        /// </summary>
        private java.util.Hashtable _colors;
        private java.util.Hashtable _skins;
        private java.util.Hashtable _filters;
        private java.util.Hashtable _fonts;
        private java.util.Hashtable _integer;
        /// <summary>
        /// Returned by getSkin once the parent-name chain ends without a match, so a missing skin
        /// name still yields a skin.
        /// </summary>
        private CATSkin _defaultSkin;
        private CATIImageCollection _collection;

        /// <summary>
        /// Shared static parser used by both constructors; it must be assigned before any CATTheme
        /// is built, or the constructors throw on the null reference.
        /// </summary>
        public static CATXmlApplication xmlApplication;

        ///-------------------------------------------
        /// Public part
        // Static function

        public static void checkInitializable()
        {
            CATToolkitInit.checkInitializable();
        }

        /// <summary>
        /// Creates all tables and the default skin before parsing. It then sets xmlPath as the
        /// shared parser's location before calling readXmlFile. That location stays on the static
        /// parser afterwards. The root element must parse to a ThBase, or the cast throws.
        /// </summary>
        public CATTheme(System.String xmlFile, System.String xmlPath, CATIImageCollection iCollection)
        {
            _properties = new java.util.Hashtable();
            _colors = new java.util.Hashtable();
            _skins = new java.util.Hashtable();
            _filters = new java.util.Hashtable();
            _fonts = new java.util.Hashtable();
            _integer = new java.util.Hashtable();
            _defaultSkin = new CATSkinDefault(this, null);

            xmlApplication.setXmlLocation(xmlPath);
            CATTheme.ThBase theme = (CATTheme.ThBase)xmlApplication.readXmlFile(xmlFile);
            // Assigned before createGroup runs, because getImage dereferences _collection.
            _collection = iCollection;
            createGroup(theme, "");
        }

        /// <summary>
        /// Same setup as the file constructor but parses from a Reader; the shared parser's
        /// location is reset to null, replacing any location left by an earlier file-based
        /// construction.
        /// </summary>
        public CATTheme(java.io.Reader rdr, CATIImageCollection iCollection)
        {
            _properties = new java.util.Hashtable();
            _colors = new java.util.Hashtable();
            _skins = new java.util.Hashtable();
            _filters = new java.util.Hashtable();
            _fonts = new java.util.Hashtable();
            _integer = new java.util.Hashtable();
            _defaultSkin = new CATSkinDefault(this, null);

            xmlApplication.setXmlLocation(null);
            CATTheme.ThBase theme = (CATTheme.ThBase)xmlApplication.readXmlStream(rdr);
            _collection = iCollection;
            createGroup(theme, "");
        }

        /// <summary>
        /// Tries the name, then each name from getParent. For "a.b.c" it tries "a.b.c", "a.c" and
        /// "c", then, once getParent returns null, yields CATColorFactory's color for 0, 0, 0. A
        /// null name gives that color at once.
        /// </summary>
        public virtual CATIColor getColor(System.String iName)
        {
            if (iName == null) {
                return CATColorFactory.getColor(0, 0, 0);
            }
            CATIColor c = (CATIColor) _colors.get(iName);
            return (c != null) ? c : getColor(getParent(iName));
        }

        /// <summary>
        /// Same fallback chain as getColor, ending in _defaultSkin instead of 0, 0, 0.
        /// </summary>
        public virtual CATSkin getSkin(System.String iName)
        {
            if (iName == null) {
                return _defaultSkin;
            }
            CATSkin s = (CATSkin) _skins.get(iName);
            return (s != null) ? s : getSkin(getParent(iName));
        }

        /// <summary>
        /// Maps an image name to a collection key under resources/graphic/. Anything from the last
        /// '#' on is split off, and ".jpg" is appended when the path has no .gif, .png or .jpg
        /// ending. The '#' part is then put back after the extension. "btn#2" becomes
        /// "resources/graphic/btn.jpg#2", while "icon.png" stays "resources/graphic/icon.png".
        /// There is no parent-name fallback.
        /// </summary>
        public virtual CATIImage getImage(System.String iName)
        {
            if (iName == null) {
                return null;
            }	

            int i = iName.LastIndexOf("#", StringComparison.Ordinal);

            System.String path = (i >= 0)? iName.Substring(0, i) : iName;

            // Ensure to have an extension !
            System.String[] extArr = { ".gif", ".png", ".jpg" };
            bool hasImageExt = false;

            // The ending check is ordinal and case-sensitive, so "logo.PNG" becomes
            // "logo.PNG.jpg".
            for(int index = 0; index < extArr.Length; index++) {
                if (path.EndsWith(extArr[index], StringComparison.Ordinal)) {
                    hasImageExt = true;
                    break;
                }
            }

            if (!hasImageExt) {
                path = path + ".jpg";
            }

            return (i < 0) ? 
                _collection.getImage("resources/graphic/" + path) : 
            _collection.getImage("resources/graphic/" + path + iName.Substring(i));
        }

        /// <summary>
        /// Exact-name lookup only; unlike colors and fonts, filters are not inherited from parent
        /// names, and an unknown name returns null.
        /// </summary>
        public virtual CATIImageFilter getFilter(System.String iName)
        {
            if (iName == null) {
                return null;
            }
            return (CATIImageFilter) _filters.get(iName);
        }

        /// <summary>
        /// When neither the name nor any parent name has a font, or the name is null, it falls back
        /// to Verdana, style 0 (Regular), size 10.
        /// </summary>
        public virtual CATIFont getFont(System.String iName)
        {
            CATIFont font = getFont(iName, true);

            // Return a default font !
            if (font == null) {
                return CATFontFactory.getFont("Verdana", 0, 10);
            }
            return font;
        }

        /// <summary>
        /// With iInherit false only the exact name is checked; with true the lookup recurses
        /// through getParent names and returns null once the chain ends.
        /// </summary>
        public virtual CATIFont getFont(System.String iName, bool iInherit)
        {
            if (iName == null) {
                return null;
            }

            CATIFont f = (CATIFont) _fonts.get(iName);
            if (f == null) {
                if (iInherit) {
                    return getFont(getParent(iName), true);
                }
            }
            return f;
        }

        /// <summary>
        /// Exact-name lookup with no parent fallback. A missing name and a null name both give 0,
        /// so a stored 0 cannot be told apart from an absent entry. Entries must be
        /// java.lang.Integer, or the cast throws.
        /// </summary>
        public virtual int getInteger(System.String iName)
        {
            if (iName == null) {
                return 0;
            }

            if (_integer.get(iName) != null) {
                return ((java.lang.Integer) _integer.get(iName)).intValue();
            }
            return 0;
        }

        /// <summary>
        /// Builds the next, more general name by removing the second-to-last dotted segment while
        /// always keeping the last one. For "a.b.c", i=3, parent is "a.b" and j=1, giving "a" +
        /// ".c" = "a.c". "a.c" then gives "c", and a name without a dot gives null, which ends
        /// every lookup chain. "x.y.z.w" goes to "x.y.w", "x.w", "w".
        /// </summary>
        private System.String getParent(System.String iName)
        {
            int i = iName.LastIndexOf(".", StringComparison.Ordinal);
            if (i < 0) {
                return null;
            }
            System.String parent = iName.Substring(0, i);
            int j = parent.LastIndexOf(".", StringComparison.Ordinal);
            if (j < 0) {
                return iName.Substring(i + 1);
            }
            return parent.Substring(0, j) + iName.Substring(i);
        }

        /// <summary>
        /// Reads the theme name from the dialog's session environment, as the session overload
        /// below does directly.
        /// </summary>
        public static System.String getThemeName(CATDialog iDialog)
        {
            return iDialog.getSession().getEnv().getValue(DIALOGLOOK, DEFAULT);
        }

        public static System.String getThemeName(com.quavanex.catjsystem.CATSession iSession)
        {
            return iSession.getEnv().getValue(DIALOGLOOK, DEFAULT);
        }

        public static CATXmlApplication getXmlApplication()
        {
            return xmlApplication;
        }

        /// <summary>
        /// Calls ObjectImpl.clone on this, then returns Object.MemberwiseClone's shallow copy, so
        /// the copy shares all tables with the original.
        /// </summary>
        public new virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        ///-----------------------------------------------
        /// Protected part

        public abstract class ThBase : ICATXml
        {
            /// <summary>
            /// Created on the first addChild; it stays null for a leaf, so getChildren returns null
            /// rather than an empty enumeration and callers must check for it.
            /// </summary>
            public java.util.Vector _children;
            public System.String _name;

            /// <summary>
            /// The parent argument is not stored; the tree is held only through each node's
            /// _children.
            /// </summary>
            public ThBase(ICATXml parent)
            {
            }

            public virtual System.String getName()
            {
                return _name;
            }

            public virtual void setName(System.String name)
            {
                _name = name;
            }

            /// <summary>
            /// Default for nodes that produce no theme object, such as ThGroup and ThTheme; ThColor
            /// and ThFont override it and cache their result, ThMargin builds a new one per call.
            /// </summary>
            public virtual object getObject(CATTheme theme)
            {
                return null;
            }

            /// <summary>
            /// Registers the Name attribute through the getName and setName accessors. Static
            /// methods cannot be overridden, so each subclass hides this with its own new method.
            /// Those subclass methods call this one first to keep Name.
            /// </summary>
            public static void contributeToXmlApplication(CATXmlElement element)
            {
                element.addAttribute("Name", "getName", "setName", true);
            }

            public virtual void addChild(ICATXml child)
            {
                if (_children == null) {
                    _children = new java.util.Vector();
                }
                _children.addElement(child);
            }

            public virtual java.util.Enumeration getChildren()
            {
                return (_children != null) ? _children.elements() : null;
            }

            ///-----------------------------------------------
            /// System Overrides

            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        public class ThColor : ThBase
        {
            /// <summary>
            /// Used only when neither ref nor rgb is set; components not given in the XML stay 0.
            /// </summary>
            public int _r;
            public int _g;
            public int _b;
            /// <summary>
            /// Six hex digits, two per channel, with no prefix.
            /// </summary>
            public System.String _rgb;
            public System.String _ref;
            public CATIColor _color;

            public ThColor(ICATXml parent) : base(parent)
            {
            }

            public static new void contributeToXmlApplication(CATXmlElement element)
            {
                ThBase.contributeToXmlApplication(element);
                element.addAttribute("r", "_r", false);
                element.addAttribute("g", "_g", false);
                element.addAttribute("b", "_b", false);
                element.addAttribute("rgb", "_rgb", true);
                element.addAttribute("ref", "_ref", true);
            }

            /// <summary>
            /// Resolves once and caches in _color, with precedence ref, then rgb, then r, g, b. A
            /// ref goes through theme.getColor, so it gets the same parent-name fallback, and the
            /// result is fixed at the first call. For rgb "FF8000" the pairs "FF", "80", "00" give
            /// 255, 128, 0. A string shorter than six characters makes Substring throw, and a '#'
            /// prefix makes parseInt throw.
            /// </summary>
            public override object getObject(CATTheme theme)
            {
                if (_color == null) {
                    if (_ref != null) {
                        _color = theme.getColor(_ref);
                    }
                    else if (_rgb != null) {
                        _color = CATColorFactory.getColor(java.lang.Integer.parseInt(_rgb.Substring(0, 2), 16), java.lang.Integer.parseInt(_rgb.Substring(2, 2), 16), java.lang.Integer.parseInt(_rgb.Substring(4, 2), 16));
                    }
                    else {
                        _color = CATColorFactory.getColor(_r, _g, _b);
                    }
                }
                return _color;
            }
        }

        public class ThFilter : ThBase
        {
            /// <summary>
            /// Prepended to the Class attribute value to form the filter's full type name, and
            /// stripped again by getClazz.
            /// </summary>
            public const System.String PREFIX = "com.quavanex.catjdialog.theme.";
            /// <summary>
            /// Parameter types for the reflective lookup in setClazz: the filter class must declare
            /// a public (CATTheme, ThFilter) constructor.
            /// </summary>
            public static readonly java.lang.Class[] _cstArgs = { java.lang.Class.FromType(typeof(CATTheme)), java.lang.Class.FromType(typeof(ThFilter)) };

            /// <summary>
            /// Set only through setClazz; getClazz throws while it is still null.
            /// </summary>
            public java.lang.reflect.Constructor _constructor;
            public System.String _color;

            public ThFilter(ICATXml parent) : base(parent)
            {
            }

            public static new void contributeToXmlApplication(CATXmlElement element)
            {
                ThBase.contributeToXmlApplication(element);
                element.addAttribute("Class", "getClazz", "setClazz", true);
                element.addAttribute("Color", "_color", true);
            }

            public virtual System.String getClazz()
            {
                return _constructor.getDeclaringClass().getName().Substring(CATTheme.ThFilter.PREFIX.Length);
            }

            /// <summary>
            /// Resolves the class when the Class attribute is read; an unknown class, or one
            /// without the required constructor, makes Class.forName or getConstructor throw.
            /// </summary>
            public virtual void setClazz(System.String cls)
            {
                _constructor = Class.forName(CATTheme.ThFilter.PREFIX + cls).getConstructor(_cstArgs);
            }
        }

        public class ThFont : ThBase
        {
            public int _size;
            public System.String _face;
            public bool _bold;
            public bool _italic;
            public bool _underline;
            public CATIFont _font;

            public ThFont(ICATXml parent) : base(parent)
            {
            }

            public static new void contributeToXmlApplication(CATXmlElement element)
            {
                ThBase.contributeToXmlApplication(element);
                element.addAttribute("Size", "_size", true);
                element.addAttribute("Face", "_face", false);
                element.addAttribute("Bold", "_bold", false);
                element.addAttribute("Italic", "_italic", false);
                element.addAttribute("Underline", "_underline", false);
            }

            /// <summary>
            /// Builds the font once and caches it. The style packs Bold=1, Italic=2 and
            /// Underline=4, matching the CATIFont constants. Bold and underlined gives 1 | 4 = 5,
            /// and no flags gives Regular (0).
            /// </summary>
            public override object getObject(CATTheme theme)
            {
                if (_font != null) {
                    return _font;
                }
                int i = (_bold ? 1 : 0) | (_italic ? 2 : 0) | (_underline ? 4 : 0);
                _font = CATFontFactory.getFont(_face, i, _size);
                return _font;
            }
        }

        public class ThGroup : ThBase
        {
            public ThGroup(ICATXml parent) : base(parent)
            {
            }

            /// <summary>
            /// A group node carries only its Name and its children.
            /// </summary>
            public static new void contributeToXmlApplication(CATXmlElement element)
            {
                ThBase.contributeToXmlApplication(element);
            }
        }

        public class ThMargin : ThBase
        {
            public int _size;

            public ThMargin(ICATXml parent) : base(parent)
            {
            }

            public static new void contributeToXmlApplication(CATXmlElement element)
            {
                ThBase.contributeToXmlApplication(element);
                element.addAttribute("Size", "_size", true);
            }

            /// <summary>
            /// Boxes the size as java.lang.Integer, the type getInteger casts its table entries to;
            /// a new object is returned on each call.
            /// </summary>
            public override object getObject(CATTheme theme)
            {
                return new java.lang.Integer(_size);
            }
        }

        public class ThSkin : ThBase
        {
            /// <summary>
            /// Ends in "CATSkin", so the Class attribute gives only the suffix: "Default" resolves
            /// to com.quavanex.catjdialog.theme.CATSkinDefault.
            /// </summary>
            public const System.String PREFIX = "com.quavanex.catjdialog.theme.CATSkin";
            /// <summary>
            /// Skin classes need a public (CATTheme, ThSkin) constructor; the CATTheme constructors
            /// build the default skin with that shape, passing null for the ThSkin.
            /// </summary>
            public static readonly java.lang.Class[] _cstArgs = { java.lang.Class.FromType(typeof(CATTheme)), java.lang.Class.FromType(typeof(ThSkin)) };

            /// <summary>
            /// Each side defaults to 2 in the constructor and is replaced when the matching margin
            /// attribute is present.
            /// </summary>
            public int _margin_left;
            public int _margin_top;
            public int _margin_right;
            public int _margin_bottom;
            public java.lang.reflect.Constructor _constructor;
            public System.String _color;
            public System.String _borderColor;
            public int _borderWidth;
            public int _outMargin;
            public System.String _left;
            public System.String _leftTop;
            public System.String _top;
            public System.String _topRight;
            public System.String _right;
            public System.String _rightBottom;
            public System.String _bottom;
            public System.String _bottomLeft;
            public System.String _middle;
            public System.String _filter;
            public System.String _reference;
            public System.String _image;

            public ThSkin(ICATXml parent) : base(parent)
            {
                _margin_left = 2;
                _margin_top = 2;
                _margin_right = 2;
                _margin_bottom = 2;
            }

            public static new void contributeToXmlApplication(CATXmlElement element)
            {
                ThBase.contributeToXmlApplication(element);
                element.addAttribute("Class", "getClazz", "setClazz", true);
                element.addAttribute("margin-left", "_margin_left", false);
                element.addAttribute("margin-top", "_margin_top", false);
                element.addAttribute("margin-right", "_margin_right", false);
                element.addAttribute("margin-bottom", "_margin_bottom", false);
                element.addAttribute("Left", "_left", false);
                element.addAttribute("LeftTop", "_leftTop", false);
                element.addAttribute("Top", "_top", false);
                element.addAttribute("TopRight", "_topRight", false);
                element.addAttribute("Right", "_right", false);
                element.addAttribute("RightBottom", "_rightBottom", false);
                element.addAttribute("Bottom", "_bottom", false);
                element.addAttribute("BottomLeft", "_bottomLeft", false);
                element.addAttribute("Middle", "_middle", false);
                element.addAttribute("Color", "_color", false);
                element.addAttribute("Filter", "_filter", false);
                element.addAttribute("Reference", "_reference", false);
                element.addAttribute("BorderColor", "_borderColor", false);
                element.addAttribute("BorderWidth", "_borderWidth", false);
                element.addAttribute("out-margin", "_outMargin", false);
                element.addAttribute("Image", "_image", false);
            }

            /// <summary>
            /// Passes the margins to CATRect in left, top, right, bottom order.
            /// </summary>
            public virtual CATRect getMargins()
            {
                return new CATRect(_margin_left, _margin_top, _margin_right, _margin_bottom);
            }

            public virtual System.String getClazz()
            {
                return _constructor.getDeclaringClass().getName().Substring(CATTheme.ThSkin.PREFIX.Length);
            }

            /// <summary>
            /// Same reflective lookup as ThFilter.setClazz, using the skin prefix and the
            /// (CATTheme, ThSkin) signature.
            /// </summary>
            public virtual void setClazz(System.String cls)
            {
                _constructor = Class.forName(CATTheme.ThSkin.PREFIX + cls).getConstructor(_cstArgs);
            }
        }

        public class ThTheme : ThBase
        {
            public ThTheme(ICATXml parent) : base(parent)
            {
            }

            /// <summary>
            /// Unlike the other nodes it does not call ThBase.contributeToXmlApplication, so it
            /// registers no Name attribute here.
            /// </summary>
            public static new void contributeToXmlApplication(CATXmlElement element)
            {
            }
        }
    }
}
