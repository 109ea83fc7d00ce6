/*
 * Lists the environments found under the session's install path in a one-column table and opens an
 * editor for the row the user selects. onCreate installs a ListModel on _Content. The model's
 * start fills the names that become the row keys, and onCellSelect passes the selected key on to
 * the document manager.
 */
using System;
using com.quavanex.catjdialog;

namespace com.quavanex.catjsystem.catjsyadmin
{
    public class CATEnvironmentList : CATUserDialog
    {
        public CATTable _Content;
        public CATEnvironmentList() : base() { }
        public CATEnvironmentList(CATDialog iParent, String iName) : base(iParent, iName, "CATJadEnvList") { }
        /// <summary>
        /// The selected row's key is the environment name, because ListModel uses each name as both
        /// key and cell text. That name is stacked with "CATJadEnvEditor".
        /// </summary>
        public void onCellSelect(CATDialog iDialog, CATNotification iNotification, Object iData)
        {
            CATTable aTable = (CATTable)iDialog;
            CATDocumentManager.getDocumentManager(iDialog).stack("CATJadEnvEditor", aTable.getSelection()._key);
        }
        /// <summary>
        /// _Content must already be set when onCreate runs, because this call and the model's
        /// column title both read it.
        /// </summary>
        public override void onCreate(CATDialog iDialog, CATNotification iNotification, Object iData) => _Content.setKeyModel(new ListModel(this));
        private class ListModel : CATKeyTableModel
        {
            private CATEnvironmentList _owner;
            public ListModel(CATEnvironmentList iOwner) { _owner = iOwner; }
            public override String getCell(String iKey, int iColumn) => iKey;
            public override int getColumnCount() => 1;
            public override String getColumnTitle(int iColumn) => (_owner._Content).getNLS("Column.Name", "Name");
            /// <summary>
            /// The keys are the names of the environments kept under the install path.
            /// </summary>
            private String[] _names;
            public override void start(com.quavanex.catjsystem.CATSession iSession) => _names = com.quavanex.catjsystem.CATUtilities.searchFileNames(iSession.getEnv().getValue("CATInstallPath", null), com.quavanex.catjsystem.catjsyenv.CATEnvironment.ENV_FOLDER, com.quavanex.catjsystem.catjsyenv.CATEnvironment.ENV_EXTENSION);
            /// <summary>
            /// _names stays null until start runs, so the table must call start before it asks for
            /// keys or counts.
            /// </summary>
            public override int getKeyCount() => _names.Length;
            /// <summary>
            /// oKeys.Length sets how many names are copied from iFirst onward. Array.Copy throws if
            /// iFirst plus that length runs past the end of _names.
            /// </summary>
            public override void getKeys(int iFirst, String[] oKeys) => Array.Copy(_names, iFirst, oKeys, 0, oKeys.Length);
        }
    }
}
