/*
 * Runs an options dialog. A category tree, fed by the command description server, picks the option
 * panel to show, and every edit is held until the user saves or discards it. Edits go through
 * ForbiddenSetting, which records each touched repository and enables the submit buttons;
 * repositories put into RepositoryManager call onValueChanged for the same purpose. Saving flushes
 * every held repository, then saves the touched setting repositories between the BeforeSubmit and
 * AfterSubmit notifications. onCreate must run first, since it builds the settings, the tree model
 * and the button states that every handler relies on.
 */
namespace com.quavanex.catjsystem.catjsyadmin {
  using System;
  using com.quavanex.catjdialog;
  using com.quavanex.catjsystem.catjsyenv;
  using com.quavanex.catjsystem.catjsysetting;

  public partial class CATJadOptions : CATUserDialog
  {
    public CATWebPartFrame _optionsFrame;
    public CATTree _categoryTree;
    public CATDialogBox _jadOptions;
    CATJadOptions.CATOptionsCategoryModel _categoryModel;
    private CATJadOptions.ForbiddenSetting _optionsSetting;
    private CATOptionPanel _curOption;
    public bool isAdmin;
    public bool n;
    private CATJadOptions.RepositoryManager _catOptionHash;
    private java.util.Hashtable _listIDBefore;
    private java.util.Hashtable _listIDAfter;
    /// <summary>
    /// Sent just before and just after each save attempt in onApply and onOk, and shared by every
    /// instance of the dialog.
    /// </summary>
    private static CATNotification _beforesubmit = new CATNotification("BeforeSubmit");
    private static CATNotification _aftersubmit = new CATNotification("AfterSubmit");
    /// <summary>
    /// Replaces the repository table and the setting wrapper with new empty ones, which drops every
    /// pending edit and the list of touched repositories. onCreate, onCancel and onOk call it so
    /// that later edits start a fresh list.
    /// </summary>
    public void resetSettings(CATEnvironment iEnv, bool iAdmin)
    {
      this._catOptionHash = new CATJadOptions.RepositoryManager(this);
      this._listIDBefore = new java.util.Hashtable();
      this._listIDAfter = new java.util.Hashtable();
      this._optionsSetting = new CATJadOptions.ForbiddenSetting(this, iEnv, iAdmin);
    }

    private CATCommandDescriptionServer getCDS()
    {
      return (CATCommandDescriptionServer) CATServerManager.getServer(this._categoryTree.getSession().getEnv(), "CATJdgCmdDesc");
    }

    public void onCategorySelected(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      // The key is read before cleanCurOption, because that call clears the tree selection.
      string selectedKey = this._categoryTree.getSelectedKey();
      this.cleanCurOption();
      CATCommandDescriptionServer.OptionInfo option = this.getCDS().getOptions(iDialog.getSession(), selectedKey);
      // Keys without option info or without a command name leave the frame hidden, since
      // cleanCurOption has already hidden it.
      if (option == null)
        return;
      string commandName = option._commandname;
      if (commandName == null)
        return;
      this.activateOption(commandName);
    }

    public override void onCreate(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      CATSecurityManager catSecurityManager = (CATSecurityManager) CATServerManager.getServer(iDialog.getSession().getEnv(), "CATSecurityManager");
      // Admin status decides the title, which child categories the tree model asks for, and the
      // mode passed to the setting wrapper.
      bool administrator = catSecurityManager.isAdministrator(iDialog.getSession());
      this.isAdmin = administrator;
      if (this.isAdmin)
        this._jadOptions.setTitle(this._jadOptions.getNLS("AdminTitle", "Admin"));
      this.resetSettings(iDialog.getSession().getEnv(), this.isAdmin);
      // When n is true (isTopCommand found this dialog alone on the document stack), the dialog
      // stays open after saving, so OK and Cancel become Save and Discard. Otherwise OK and Cancel
      // close the dialog by unstacking it.
      this.n = this.isTopCommand();
      if (this.n)
      {
        this._jadOptions.setStyle(1);
        this._jadOptions.setOKTitle(this._jadOptions.getNLS("Save", "Save"));
        this._jadOptions.setCANCELTitle(this._jadOptions.getNLS("Discard", "Discard"));
        // The submit buttons start disabled. onValueChanged and ForbiddenSetting.setAttribute
        // enable them after the first edit, and saveAll or resetAll disable them again.
        this._jadOptions.setOKEnable(false);
        this._jadOptions.setCANCELEnable(false);
      }
      else
      {
        this._jadOptions.setOKEnable(false);
        this._jadOptions.setAPPLYEnable(false);
      }
      this._categoryModel = new CATJadOptions.CATOptionsCategoryModel(iDialog.getSession(), this.isAdmin);
      this._categoryTree.setKeyModel(this._categoryModel);
      this._categoryTree.setDisplayRoot(false);
      this._categoryTree.expandKey(this._categoryModel.getRootKey());
      // A non-empty document string names an option to open directly. A non-admin asking for an
      // admin-only option gets a hidden frame instead of the panel.
      string document = CATDocumentManager.getDocument(iDialog);
      if (document != null && document.Length > 0)
      {
        CATCommandDescriptionServer cds = this.getCDS();
        if (!this.isAdmin && cds.isOptionAdmin(iDialog.getSession(), document))
          this._optionsFrame.setVisibility(false);
        else
        {
          this._categoryModel.selectAndExpand(document, this._categoryTree);
          this.activateOption(document);
        }
      }
      else
        this._optionsFrame.setVisibility(false);
    }

    /// <summary>
    /// Counts the document manager's children by walking the enumeration. Zero or one child, or a
    /// null enumeration, yields true.
    /// </summary>
    private bool isTopCommand()
    {
      int childCount = 0;
      CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(this._jadOptions);
      java.util.Enumeration enumerator = documentManager.getChildren();
      if (enumerator != null)
      {
        while (enumerator.hasMoreElements())
        {
          enumerator.nextElement();
          ++childCount;
        }
      }
      return childCount <= 1;
    }

    public void onApply(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      // The open panel pushes its pending edits first, so they reach the repositories flushed
      // below.
      if (this._curOption != null)
        this._curOption.sendNotification(this._curOption.getFlushChangesNotification());
      this.sendNotification(CATJadOptions._beforesubmit);
      try
      {
        // Every repository in the table is flushed before saveAll writes the touched setting
        // repositories. A CATSettingException from either step shows a message box, and
        // AfterSubmit is still sent.
        java.util.Enumeration enumerator = this._catOptionHash.keys();
        while (enumerator.hasMoreElements())
        {
          object current = enumerator.nextElement();
          ((CATOptionRepository) this._catOptionHash.get((string) current)).flush(iDialog.getSession(), true);
        }
        this._optionsSetting.saveAll();
      }
      catch (CATSettingException)
      {
        new CATMessageBox(iDialog, "Save Failed");
      }
      this.sendNotification(CATJadOptions._aftersubmit);
    }

    public void onCancel(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      this.cleanCurOption();
      try
      {
        // Errors from resetAll are ignored, so a failed reset still resets or unstacks the dialog.
        this._optionsSetting.resetAll();
      }
      catch (CATSettingException)
      {
      }
      if (this.n)
        this.resetSettings(iDialog.getSession().getEnv(), this.isAdmin);
      else
        CATDocumentManager.getDocumentManager(iDialog).unstack();
    }

    public void onOk(CATDialog iDialog, CATNotification iNotification, object iData)
    {
      this.sendNotification(CATJadOptions._beforesubmit);
      try
      {
        java.util.Enumeration enumerator = this._catOptionHash.keys();
        while (enumerator.hasMoreElements())
        {
          object current = enumerator.nextElement();
          ((CATOptionRepository) this._catOptionHash.get((string) current)).flush(iDialog.getSession(), true);
        }
        this._optionsSetting.saveAll();
      }
      catch (CATSettingException)
      {
        // A failed save keeps the dialog and its changes as they are.
        new CATMessageBox(iDialog, "Save Failed");
        return;
      }
      this.sendNotification(CATJadOptions._aftersubmit);
      // After a successful save, a top-level dialog stays open with a fresh settings wrapper,
      // while a stacked dialog is removed from the document stack.
      if (this.n)
      {
        this.cleanCurOption();
        this.resetSettings(iDialog.getSession().getEnv(), this.isAdmin);
      }
      else
        CATDocumentManager.getDocumentManager(iDialog).unstack();
    }

    private void cleanCurOption()
    {
      // The panel's edits are flushed before it is destroyed, so switching categories does not
      // lose them. The frame is hidden even when no panel is open.
      if (this._curOption != null)
      {
        this._curOption.sendNotification(this._curOption.getFlushChangesNotification());
        this._curOption.requestDestruction();
        this._curOption = null;
        this._categoryTree.unselectAll();
      }
      this._optionsFrame.setVisibility(false);
    }

    public void onValueChanged(CATDialog iDialog, CATNotification iNotif, object iData)
    {
      // Registered by RepositoryManager.put on each repository's value-changed notification.
      // Cancel is enabled only when n is true, matching the Save and Discard layout.
      this._jadOptions.setOKEnable(true);
      this._jadOptions.setAPPLYEnable(true);
      if (!this.n)
        return;
      this._jadOptions.setCANCELEnable(true);
    }

    public CATJadOptions() : base()
    {
      this.isAdmin = false;
      this.n = false;
    }

    /// <summary>
    /// Tree keys are slash paths built from category names. "ROOT" stands for the hidden top node,
    /// whose server key is null.
    /// </summary>
    public class CATOptionsCategoryModel : CATKeyTreeModel
    {
      private bool isAdmin;
      public CATSession _Session;
      public CATCommandDescriptionServer _cds;

      public CATOptionsCategoryModel(CATSession iSession, bool iAdmin) : base()
      {
        this.isAdmin = false;
        this.isAdmin = iAdmin;
        this._Session = iSession;
        this._cds = (CATCommandDescriptionServer) CATServerManager.getServer(this._Session.getEnv(), "CATJdgCmdDesc");
      }

      /// <summary>
      /// Expands every ancestor of the option's path and then selects the path itself. For "/A/B/C"
      /// the tokens are A, B and C: iKey becomes "/A"; then "/A" is expanded and iKey becomes
      /// "/A/B"; then "/A/B" is expanded and iKey becomes "/A/B/C". That last key is only selected,
      /// never expanded. A path without option info leaves the tree unchanged.
      /// </summary>
      public virtual void selectAndExpand(string iOptionName, CATTree iTree)
      {
        string pathFromName = this._cds.getPathFromName(this._Session, iOptionName);
        CATCommandDescriptionServer.OptionInfo options = this._cds.getOptions(this._Session, pathFromName);
        if (options == null || pathFromName == null)
          return;
        java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(pathFromName, "/");
        string iKey = null;
        while (tokenizer.hasMoreElements())
        {
          if (iKey == null)
            iKey = "/" + tokenizer.nextToken();
          else
          {
            iTree.expandKey(iKey);
            iKey = iKey + "/" + tokenizer.nextToken();
          }
        }
        iTree.selectKey(pathFromName);
      }

      public virtual CATTreeNodeInfo getNodeInfo(string iKey, bool getChildren)
      {
        // The root key goes to the server as null.
        if ("ROOT".Equals(iKey))
          iKey = null;
        CATCommandDescriptionServer.OptionInfo options = this._cds.getOptions(this._Session, iKey);
        if (options == null)
          return null;
        // A category label from the server overrides the option's own name, and a missing icon
        // falls back to "Folder".
        string label = options._catName;
        if (this._cds.getCategoryLabel(this._Session, iKey) != null)
          label = this._cds.getCategoryLabel(this._Session, iKey);
        string icon = options._icon;
        if (icon == null)
          icon = "Folder";
        bool hasChildren = this._cds.hasChildren(this._Session, iKey);
        CATTreeNodeInfo catTreeNodeInfo = new CATTreeNodeInfo(hasChildren, label, icon);
        if (getChildren)
        {
          // isAdmin is passed along, so the children listed depend on admin status.
          CATCommandDescriptionServer.OptionInfo[] childOptions = this._cds.getChildOptions(this._Session, iKey, this.isAdmin);
          if (childOptions != null)
          {
            string[] iChildren = new string[childOptions.Length];
            for (int index = 0; index < childOptions.Length; ++index)
            {
              // Children of the root get a bare leading slash, such as "/General", while deeper
              // children extend their parent's key, such as "/General/Display".
              if (iKey != null)
                iChildren[index] = iKey + "/" + childOptions[index]._catName;
              else
                iChildren[index] = "/" + childOptions[index]._catName;
            }
            catTreeNodeInfo.setChildrenKeys(iChildren);
          }
        }
        return catTreeNodeInfo;
      }

      public virtual string getRootKey()
      {
        return "ROOT";
      }
    }

    /// <summary>
    /// Wraps the environment settings so that nothing is written until the dialog saves. Each
    /// setAttribute records its repository once and enables the submit buttons. Direct calls to
    /// saveRepo and resetRepo throw, and only saveAll and resetAll reach the base versions, for the
    /// recorded repositories.
    /// </summary>
    public class ForbiddenSetting : CATSetting
    {
      private java.util.Vector _touchedRepoList;
      private CATJadOptions _owner;

      public ForbiddenSetting(CATJadOptions owner, CATEnvironment iEnv, bool iAdministrator) : base(iEnv, iAdministrator)
      {
        this._owner = owner;
        this._touchedRepoList = new java.util.Vector();
      }

      public override void setAttribute(string iRepo, string iName, object iValue, int iLock)
      {
        if (!this._touchedRepoList.contains(iRepo))
          this._touchedRepoList.addElement(iRepo);
        this._owner._jadOptions.setOKEnable(true);
        this._owner._jadOptions.setAPPLYEnable(true);
        if (this._owner.n)
          this._owner._jadOptions.setCANCELEnable(true);
        base.setAttribute(iRepo, iName, iValue, iLock);
      }

      public override void saveRepo(string iRepo)
      {
        throw new CATSettingException(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName(), "CATJAdministration", "You're not allowed to save setting repository by yourself in Options Management");
      }

      public override void resetRepo(string iRepo)
      {
        throw new CATSettingException(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName(), "CATJAdministration", "You're not allowed to reset setting repository by yourself in Options Management");
      }

      public void saveAll()
      {
        this._owner._jadOptions.setOKEnable(false);
        this._owner._jadOptions.setAPPLYEnable(false);
        if (this._owner.n)
          this._owner._jadOptions.setCANCELEnable(false);
        // Calls base.saveRepo directly because this class's own saveRepo override throws.
        for (int index = 0; index < this._touchedRepoList.size(); ++index)
          base.saveRepo((string) this._touchedRepoList.elementAt(index));
      }

      public void resetAll()
      {
        this._owner._jadOptions.setOKEnable(false);
        this._owner._jadOptions.setAPPLYEnable(false);
        if (this._owner.n)
          this._owner._jadOptions.setCANCELEnable(false);
        for (int index = 0; index < this._touchedRepoList.size(); ++index)
          base.resetRepo((string) this._touchedRepoList.elementAt(index));
      }
    }

    /// <summary>
    /// A Hashtable whose put also subscribes the dialog's onValueChanged to the stored repository,
    /// so any later value change enables the submit buttons. Values must be CATOptionRepository
    /// instances, or the cast throws.
    /// </summary>
    public class RepositoryManager : java.util.Hashtable
    {
      private CATJadOptions _owner;

      public RepositoryManager(CATJadOptions owner) : base()
      {
        this._owner = owner;
      }

      public override object put(object key, object value)
      {
        CATOptionRepository catOptionRepository = (CATOptionRepository) value;
        catOptionRepository.addCallback(catOptionRepository.getValueChangedNotification(), this._owner, "onValueChanged", null);
        return base.put(key, value);
      }
    }
  }
}
