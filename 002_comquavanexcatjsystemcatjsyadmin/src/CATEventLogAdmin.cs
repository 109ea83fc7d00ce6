/*
 * Drives the event log admin dialog and also serves as the key model of its thematics table.
 * onCreate copies the manager's connection settings and default level flags into the form and
 * binds the table to this object. The other handlers push edits back to the manager. Each method
 * looks the manager up again from the session environment rather than keeping it. Rows are indexes
 * into _thematics, which start fills with thematic names. The cells read and write activity flags
 * directly on the CATEventThematics that the name finds, so the table keeps no copy of that state.
 */
using System;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyeventlog;
using Integer = java.lang.Integer;

namespace com.quavanex.catjsystem.catjsyadmin
{
    public class CATEventLogAdmin : CATKeyTableModel, CATRequestListener
    {
        public CATTextField _dbURL;
        public CATTextField _dbUser;
        public CATTextField _dbPassword;
        public CATTextField _dbDriver;
        public CATButton _Start;
        public CATButton _Stop;
        public CATTable _ThematicsTable;
        public CATCheckBox _DefaultThemActivity;
        public CATCheckBox _DefaultErrorActivity;
        public CATCheckBox _DefaultWarningActivity;
        public CATCheckBox _DefaultInfoActivity;
        public CATCheckBox _DefaultStatsActivity;
        private MenuModel _menu;
        /// <summary>
        /// These are the thematic names in the manager's enumeration order. A row key is the row's
        /// index here, written as a decimal string.
        /// </summary>
        private Vector _thematics;
        public void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            // The connection settings arrive as a positional array of URL, user, password and
            // driver. A shorter array fills only the leading fields. For example, two elements set
            // the URL and the user and leave the password and driver fields untouched.
            CATEventManagerImpl aTherapeuticsMgr = CATEventManager.getImpl((iDialog).getSession().getEnv());
            String[] Driver = aTherapeuticsMgr.getConnectionDriver();
            if (Driver != null)
            {
                _dbURL.setText(Driver[0]);
                if (Driver.Length > 1)
                {
                    _dbUser.setText(Driver[1]);
                    if (Driver.Length > 2)
                    {
                        _dbPassword.setText(Driver[2]);
                        if (Driver.Length > 3)
                            _dbDriver.setText(Driver[3]);
                    }
                }
            }

            // The default level checkboxes use the same codes as the table columns: 1 for error, 4
            // for warning, 2 for info and 8 for stats.
            _DefaultThemActivity.setState(aTherapeuticsMgr.getDefaultThematicsGlobalActivity());
            _DefaultErrorActivity.setState(aTherapeuticsMgr.getDefaultThematicsActivity(1));
            _DefaultWarningActivity.setState(aTherapeuticsMgr.getDefaultThematicsActivity(4));
            _DefaultInfoActivity.setState(aTherapeuticsMgr.getDefaultThematicsActivity(2));
            _DefaultStatsActivity.setState(aTherapeuticsMgr.getDefaultThematicsActivity(8));
            this.updateButtons();

            (_ThematicsTable).setKeyModel(this);
            (_ThematicsTable).setSelectionMode(0);
        }
        private void updateButtons()
        {
            // Start is enabled only while the manager is inactive, and Stop only while it is
            // active, so after each call exactly one of them can be pressed.
            CATEventManagerImpl aTherapeuticsMgr = CATEventManager.getImpl((_ThematicsTable).getSession().getEnv());
            bool aIsActive = aTherapeuticsMgr.isActive();
            _Start.setEnable(!aIsActive);
            _Stop.setEnable(aIsActive);
        }
        public void onStart(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            CATEventManagerImpl aTherapeuticsMgr = CATEventManager.getImpl((iDialog).getSession().getEnv());
            aTherapeuticsMgr.setActive(true);
            this.updateButtons();
        }
        public void onStop(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            CATEventManagerImpl aTherapeuticsMgr = CATEventManager.getImpl((iDialog).getSession().getEnv());
            aTherapeuticsMgr.setActive(false);
            this.updateButtons();
        }
        public void onSetDriver(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            // Nothing is sent while the URL is empty. Later fields are appended in order and stop
            // at the first empty one. For example, a URL and a password with an empty user send a
            // one-element array, and the password is dropped. This matches the positional layout
            // that onCreate reads.
            if ((_dbURL.getText()).Length == 0)
                return;
            Vector aVect = new Vector();
            aVect.addElement(_dbURL.getText());
            if ((_dbUser.getText()).Length > 0)
            {
                aVect.addElement(_dbUser.getText());
                if ((_dbPassword.getText()).Length > 0)
                {
                    aVect.addElement(_dbPassword.getText());
                    if ((_dbDriver.getText()).Length > 0)
                        aVect.addElement(_dbDriver.getText());
                }
            }
            String[] aTab;
            int ll = aVect.size();
            aTab = new String[ll];
            aVect.copyInto(aTab);
            CATEventManagerImpl aTherapeuticsMgr = CATEventManager.getImpl((iDialog).getSession().getEnv());
            aTherapeuticsMgr.setConnectionDriver(aTab);
        }
        public void onSave(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            CATEventManagerImpl aTherapeuticsMgr = CATEventManager.getImpl((iDialog).getSession().getEnv());
            aTherapeuticsMgr.save();
        }
        public void onCellAction(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            // Toggles the clicked cell. The row number becomes the key, as in getKeys, and XOR
            // with true flips the current state, so true becomes false. Clicking column 0 toggles
            // the thematic's overall activity.
            Boolean aval = true;
            int aCol = ((CATCellActionNotification)iNotification).getSelection()._column;
            int aRow = ((CATCellActionNotification)iNotification).getSelection()._row;
            String aKey = Integer.toString(aRow);
            this.setState(aKey, aCol, this.getState(aKey, aCol) ^ aval);
        }
        public void onCellMenu(CATDialog iDialog, CATNotification iNotification, Object iData) { }
        /// <summary>
        /// Each default checkbox handler writes its box's current state using the same level code
        /// that onCreate read it with.
        /// </summary>
        public void onDfltThemActivity(CATDialog iDialog, CATNotification iNotification, Object iData) => CATEventManager.getImpl((iDialog).getSession().getEnv()).setDefaultThematicsGlobalActivity(_DefaultThemActivity.getState());
        public void onDfltErrorActivity(CATDialog iDialog, CATNotification iNotification, Object iData) => CATEventManager.getImpl((iDialog).getSession().getEnv()).setDefaultThematicsActivity(1, _DefaultErrorActivity.getState());
        public void onDfltWarningActivity(CATDialog iDialog, CATNotification iNotification, Object iData) => CATEventManager.getImpl((iDialog).getSession().getEnv()).setDefaultThematicsActivity(4, _DefaultWarningActivity.getState());
        public void onDfltInfoActivity(CATDialog iDialog, CATNotification iNotification, Object iData) => CATEventManager.getImpl((iDialog).getSession().getEnv()).setDefaultThematicsActivity(2, _DefaultInfoActivity.getState());
        public void onDfltStatActivity(CATDialog iDialog, CATNotification iNotification, Object iData) => CATEventManager.getImpl((iDialog).getSession().getEnv()).setDefaultThematicsActivity(8, _DefaultStatsActivity.getState());
        /// <summary>
        /// Rebuilds the name list from the manager on each start. getKeyCount, getCell, getState
        /// and setState all read _thematics, so they depend on this running first.
        /// </summary>
        public override void start(CATSession iSession)
        {
            _thematics = new Vector();
            Enumeration aEnum = CATEventManager.getImpl((_ThematicsTable).getSession().getEnv()).getThematics();
            while (aEnum.hasMoreElements())
                _thematics.addElement(((CATEventThematics)aEnum.nextElement()).getName());
        }
        public override void stop(CATSession iSession) { }
        public override int getKeyCount() => _thematics.size();
        public override int getColumnCount() => 5;
        public override void setEnable(int iRow, int iCol, Boolean iValue) { }
        public override Boolean getEnable(int iRow, int iCol) => true;
        /// <summary>
        /// Only column 0 has text, the thematic name. The other columns return null here and show
        /// their value through getState, which matches getType giving them type 2.
        /// </summary>
        public override String getCell(String iKey, int iCol)
        {
            int aKey = Integer.parseInt(iKey);
            return iCol == 0 ? ((String)_thematics.elementAt(aKey)) : null;
        }
        /// <summary>
        /// The thematic is looked up by name on every call. Column 0 sets overall activity. Columns
        /// 1 to 4 set level codes 1, 4, 2 and 8, under the titles ERROR, WARNING, INFO and STATS.
        /// Any other column changes nothing.
        /// </summary>
        public override void setState(String iKey, int iCol, Boolean iVal)
        {
            int aKey = Integer.parseInt(iKey);
            CATEventThematics aThematics = CATEventManager.getThematics((_ThematicsTable).getSession().getEnv(), (String)_thematics.elementAt(aKey));
            if (iCol == 0)
                aThematics.setActive(iVal);
            if (iCol == 1)
                aThematics.setActive(1, iVal);
            if (iCol == 2)
                aThematics.setActive(4, iVal);
            if (iCol == 3)
                aThematics.setActive(2, iVal);
            if (iCol == 4)
                aThematics.setActive(8, iVal);
        }
        public override String getImage(int iRow, int iColumn) => "";
        public override String getLink(int iRow, int iColumn) => null;
        /// <summary>
        /// This mirrors setState's column-to-code mapping, and unknown columns read as false. When
        /// a level is added, this method, setState and getColumnTitle must change together.
        /// </summary>
        public override Boolean getState(String iKey, int iCol)
        {
            int aKey = Integer.parseInt(iKey);
            CATEventThematics aThematics = CATEventManager.getThematics((_ThematicsTable).getSession().getEnv(), (String)_thematics.elementAt(aKey));
            switch (iCol)
            {
                case 0:
                    return aThematics.isActive();
                case 1:
                    return aThematics.isActive(1);
                case 2:
                    return aThematics.isActive(4);
                case 3:
                    return aThematics.isActive(2);
                case 4:
                    return aThematics.isActive(8);
                default:
                    return false;
            }
        }
        public override int getType(int iRow, int iCol) => iCol == 0 ? 0 : 2;
        public override String getColumnTitle(int iCol)
        {
            switch (iCol)
            {
                case 0:
                    return "Name";
                case 1:
                    return "ERROR";
                case 2:
                    return "WARNING";
                case 3:
                    return "INFO";
                case 4:
                    return "STATS";
                default:
                    return "";
            }
        }
        public override CATMenuModel getContextualMenu(int iRow, int iCol) => _menu;
        /// <summary>
        /// Keys are row indexes counted from iOffset. For example, an offset of 10 and a three-slot
        /// array give "10", "11" and "12". getCell, getState and setState parse these back into
        /// _thematics indexes.
        /// </summary>
        public override void getKeys(int iOffset, String[] oKeys)
        {
            for (int ll = 0; ll < oKeys.Length; ll++)
                oKeys[ll] = Integer.toString(ll + iOffset);
        }
        public CATEventLogAdmin() : base() { }
        /// <summary>
        /// Builds a context menu. For any command it returns the items of the vector it was given
        /// and uses the command text as the label. No item is a submenu or a checkbox, and none has
        /// an icon.
        /// </summary>
        public class MenuModel : CATMenuModel
        {
            private Vector _items;
            private CATEventLogAdmin _owner;
            public MenuModel(CATEventLogAdmin iOwner, Vector iItems) : base()
            {
                _owner = iOwner;
                _items = iItems;
            }
            public virtual Boolean isSubMenu(String iCmd, Object iContext) => false;
            public virtual Boolean isChecked(String iCmd, Object iContext) => false;
            public virtual Boolean isCheckBox(String iCmd, Object iContext) => false;
            public virtual String getItemIcon(String iCmd, Object iContext) => null;
            public virtual String getItemLabel(String iCmd, Object iContext) => iCmd;
            public virtual Enumeration getItems(String iCmd, Object iContext) => _items.elements();
        }
    }
}
