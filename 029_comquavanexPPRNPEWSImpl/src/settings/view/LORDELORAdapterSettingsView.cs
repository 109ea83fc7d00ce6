/*
 * Builds an adapter's settings panel from the adapter's XML settings layout, and writes edited
 * values back into that layout when saving. The constructor loads the setting adapter and the
 * adapter's message catalog name, then init walks the layout. Each visible top-level Setting gets
 * its own row, and each SettingsGroup becomes a nested frame whose settings sit side by side in
 * one row. Input widgets are kept in a map keyed by setting name, which saveAdapterSettings reads
 * back through getValueFromWidget. resetAdapterSettings reloads the adapter, destroys the widgets
 * and rebuilds them with init.
 */
using System;
using java.util;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNPEWSImpl.settings.model;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.PPRNBbase.exception;
using StringBuffer = java.lang.StringBuffer;
using GC = com.quavanex.catjdialog.GC;

namespace com.quavanex.PPRNPEWSImpl.settings.view {
public class LORDELORAdapterSettingsView
  : CATWebPartFrame, LORDELORAdapterView
{

  private LORDELORAdapterSettingsModel	_model;
  private LORDELORSettingAdapter 		_settingAdapter;
  private String 					_catalogName;
  private String					_adapterID;
  /// <summary>
  /// Maps each setting name to its input widget. A repeated name replaces the earlier entry, so
  /// every node with that name is saved from the last widget created.
  /// </summary>
  private Hashtable					_param2widget;
  private CATFrame					_frame;
  private CATMessageCatalog		msgCat;
  /// <summary>
  /// Fixed item list for every combo box built for an "OS" setting.
  /// </summary>
  private static String[]			OSName = { "WINDOWS", "UNIX" };
    
  public LORDELORAdapterSettingsView(LORDELORAdapterSettingsModel model, CATFrame parent, String adapterId) : base(parent, "settingsWPF")
  {
    _model = model;
    msgCat = this.getSession().getMessageCatalog ();    
    String title = msgCat.get("LORDELORAdapterSettings", "Settings");
      if (title == null) title="Settings";
    this.setTitle(title);
    _frame = new CATFrame(this, "Settings");
    _adapterID = adapterId;
    // If loading throws CATPPRAccessError, the constructor returns here, so _catalogName stays
    // unset and init never runs: no widgets are created and the map is never allocated.
    try { _settingAdapter = LORDELORSettingAdapter.loadSettingAdapter(parent.getSession(), adapterId, model.getSettings()); }
    catch(CATPPRAccessError) { return; }
    _catalogName = LORDELORAdapterServices.getMessageCatalogNameForAdapter(parent.getSession(), adapterId);
    this.init();
  }

  private void init()
  {
    _param2widget = new Hashtable();
    CATXMLNode options = _settingAdapter.getSettingsLayout();
    int row = 0;
    int col = 0;
    Enumeration children = options.getChildren();
    // max holds the widest column count seen. recordc2 numbers the groups so each group frame gets
    // a distinct name.
    int max = 0, recordc2 = 0;
    while(children.hasMoreElements())
    {
      CATXMLNode node = (CATXMLNode)children.nextElement();
      if("Setting".Equals(node.getTag()) && "visible".Equals(node.getAttr("visibility", "visible")))
      {
        // A top-level setting starts at column 0 of its own row, where processParam returns 2
        // (label plus field). The outer row also serves as the id in widget names.
        int rSize = this.processParam(node, this._frame, row, 0, row);
        if (rSize > max) max = rSize;
        row ++;
      }
      else if("SettingsGroup".Equals(node.getTag())){
        Enumeration groupchildren = node.getChildren();
        CATFrame localFrame = new CATFrame(_frame, "group" + recordc2);
        col = 0;
        while(groupchildren.hasMoreElements())
        {
          CATXMLNode groupNode = (CATXMLNode)groupchildren.nextElement();
          if("Setting".Equals(groupNode.getTag()) && "visible".Equals(groupNode.getAttr("visibility", "visible")))
          {
            // Inside a group every setting shares row 0 of the local frame, and col advances by
            // each returned span. Example: the first setting fills columns 0–1 and returns 2. The
            // second fills a spacer at 2, a label at 3 and a field at 4, returns 3, and the next
            // one starts at 5.
            int rSize2 = this.processParam(groupNode, localFrame, 0, col, row);
            col += rSize2;
            // A group counts as two columns of the outer frame, since the group frame is placed
            // there as one wide cell.
            if (2 > max) max = 2;
          }
        }
        _frame.setConstraints(localFrame, new GC(0, row, 2, 1, 1, 0));
        row ++;
        recordc2 ++;
      }
    }
    // Only the last column and the last row are made resizable. With max 2, that is column 1, the
    // input column.
    if (max > 0) _frame.setColumnResizable(max-1, 1);
    if (row > 0) _frame.setRowResizable(row-1, 1);
    // The placeholder label appears only when no visible setting and no group was laid out. A
    // group counts even if it is empty, because it still advances row.
    if (row == 0)
    {
      CATLabel noSetting = new CATLabel(_frame, "NoSettingLabel");
      String t = this.getSession().getMessageCatalog().get("LORDELORAdapterSettings", "NoSettingLabel");
		if (t == null) t="No settings for this adapter";
      noSetting.setTitle(t);
      _frame.setConstraints(noSetting, new GC(0, 0, 1, 1, 1, 0));
    }
  }

  /// <summary>
  /// Asks each direct child of the dialog to destroy itself. Nested children are not walked here.
  /// </summary>
  private static void removeAllKids(CATDialog iDialog)
  {
    Enumeration children = iDialog.getChildren();
    if (children != null)
    {
      while(children.hasMoreElements())
      {
        CATDialog kid = (CATDialog)children.nextElement();
        kid.requestDestruction();
      }
    }
  }

  /// <summary>
  /// Returns how many columns this setting used. Widget names follow
  /// "param-&lt;id&gt;-&lt;col&gt;", and col is bumped before each new widget so the spacer, label
  /// and field all get distinct names.
  /// </summary>
  private int processParam(CATXMLNode node, CATFrame parent, int row, int col, int id)
  {
    int colSpan = 0;
    
    String type = node.getAttr("type", "String");
    String defau = node.getAttributeValue("default");
    // An absent value attribute falls back to the default attribute, which may itself be null.
    String val = node.getAttr("value", defau);
    String name = node.getAttr("name", "");
    String widgname = new StringBuffer().append("param-").append( id ).append("-").append( col ).ToString();

    String labelKey = node.getAttr("nlsKey", name);
    
    CATMessageCatalog msg = this.getSession().getMessageCatalog();
    // The label text is looked up as "Setting.<key>" and the tooltip as "Setting.<key>.Tooltip".
    // The key comes from nlsKey, falling back to name, and a missing label text falls back to the
    // key itself.
    String nls   = msg.get(_catalogName, new StringBuffer().append("Setting.").append( labelKey ).ToString());
    String tooltip = msg.get(_catalogName, new StringBuffer().append("Setting.").append( labelKey ).append(".Tooltip").ToString());
    if (nls == null) nls = labelKey;

    
    CATDialog widget = null;
    // col > 0 happens only for a non-first setting in a group. A blank spacer label is inserted
    // first and adds one to the returned span.
    if (col > 0) {
      colSpan ++;
      CATLabel tlabel = new CATLabel(parent, widgname);
      tlabel.setTitle("    ");
      parent.setConstraints(tlabel, new GC(col, row, 1, 1, 1, 0));
      col ++;
      widgname = new StringBuffer().append("param-").append( id ).append("-").append( col ).ToString();
    }
    
  if ("Boolean".Equals(type)) {
    colSpan += 2;
    CATLabel label = new CATLabel(parent, widgname);
    label.setTitle(nls);
    if (tooltip != null) label.setTooltip(tooltip);
    parent.setConstraints(label, new GC(col, row, 1, 1, 1, 0));
    col ++;
    widgname = new StringBuffer().append("param-").append( id ).append("-").append( col ).ToString();
    CATCheckBox chk = new CATCheckBox(parent, widgname);
    chk.setTitle("");
    // The box is ticked only when the value is "true" in any letter case; null or any other value
    // leaves it unticked.
    if (val != null && val.ToLower().Equals("true")) chk.setState(true);
    else chk.setState(false);
    parent.setConstraints(chk, new GC(col, row, 1, 1, 1, 0));
    widget = chk;
  }
  else if ("OS".Equals(type)) {
    colSpan += 2;
    CATLabel label = new CATLabel(parent, widgname);
    label.setTitle(nls);
    if (tooltip != null) label.setTooltip(tooltip);
    parent.setConstraints(label, new GC(col, row, 1, 1, 1, 0));
    col ++;
    widgname = new StringBuffer().append("param-").append( id ).append("-").append( col ).ToString();
    CATComboBox combo = new CATComboBox(parent, widgname);
    combo.setItemList(OSName);
    // A null value selects the first item of OSName.
    if (val != null) combo.setSelection(val);
    else combo.setSelection(0);
    parent.setConstraints(combo, new GC(col, row, 1, 1, 1, 0));
    widget = combo;
  }
  else {
    colSpan += 2;
    CATLabel label = new CATLabel(parent, widgname);
    label.setTitle(nls);
    if (tooltip != null) label.setTooltip(tooltip);
    parent.setConstraints(label, new GC(col, row, 1, 1, 1, 0));
    col ++;
    widgname = new StringBuffer().append("param-").append( id ).append("-").append( col ).ToString();
    CATTextField text = new CATTextField(parent, widgname);
    // Password masks the input, and Number only accepts digit strings, including the empty string.
    // Any other type, including the default "String", gets a plain text field.
    if ("Password".Equals(type)) text.setPassword(true);
    else if ("Number".Equals(type)) text.setExpectedFormat("^(\\d)*$");
    if (val != null) text.setText(val);
    if (tooltip != null) text.setTooltip(tooltip);
    parent.setConstraints(text, new GC(col, row, 1, 1, 1, 0));
    widget = text;
  }
  // Only the input widget is recorded, never its label.
  _param2widget.put(name, widget);
  return colSpan;
}

  public virtual bool checkAdapter()
  {
    return _model.checkAdapter(this.getSession(), _settingAdapter);
  }

  /// <summary>
  /// Walks the same two-level layout as init, but without the visibility test. Hidden settings have
  /// no widget, so their values stay as loaded. The updated layout is then passed to
  /// saveSettingAdapter with the caller's commit flag.
  /// </summary>
  public virtual void saveAdapterSettings(bool doCommit)
  {
    
    CATXMLNode settings = _settingAdapter.getSettingsLayout();

    Enumeration children = settings.getChildren();

    while(children.hasMoreElements()){
      CATXMLNode node = (CATXMLNode)children.nextElement();
      if("Setting".Equals(node.getTag())){
        String name = node.getAttributeValue("name");
        CATDialog widget = (CATDialog)_param2widget.get(name);
        if (widget != null) {
          String val = this.getValueFromWidget(widget);
          // A null widget value leaves the node's value attribute unchanged.
          if (val !=null) node.setAttr("value", val);
        }
      }else if("SettingsGroup".Equals(node.getTag())){
        Enumeration groupchildren = node.getChildren();
        while(groupchildren.hasMoreElements())
        {
          CATXMLNode groupNode = (CATXMLNode)groupchildren.nextElement();
          if("Setting".Equals(groupNode.getTag())){
            String name = groupNode.getAttributeValue("name");
            CATDialog widget = (CATDialog)_param2widget.get(name);
            if (widget != null) {
              String val = this.getValueFromWidget(widget);
              if (val !=null) groupNode.setAttr("value", val);
            }
          }  
        }
      }
    }
    _settingAdapter.saveSettingAdapter(this.getSession(), _model.getSettings(), doCommit);
  }

  public virtual void resetAdapterSettings()
  {
    // If the reload fails, the previous adapter is kept and the panel is rebuilt from it.
    try { _settingAdapter = LORDELORSettingAdapter.loadSettingAdapter(this.getSession(), _adapterID, _model.getSettings(), true); }
    catch(CATPPRAccessError) { }
    // The old widgets are destroyed and the map is cleared before init runs, so the rebuild does
    // not stack new widgets on top of old ones.
    removeAllKids(_frame);
    _param2widget.clear();
    this.init();
  }
  private String getValueFromWidget(CATDialog dialog) {
    if (dialog is CATTextField) return ((CATTextField) dialog).getText();
    else if (dialog is CATCheckBox) return (!((CATCheckBox) dialog).getState()) ? "false" : "true";
    else if (dialog is CATComboBox) return ((CATComboBox) dialog).getSelection();
    return null;
  }

  /// <summary>
  /// Starts the recursive enable/disable walk at the root settings frame.
  /// </summary>
  public  override void setEnable(bool state) {
    setEnable(_frame, state);
  }
    
  private void setEnable(CATFrame frame, bool state) {
    Enumeration children = frame.getChildren();
    if (children == null) return; 
    while(children.hasMoreElements()) {
      CATDialog kid = (CATDialog)children.nextElement();
      // Labels are skipped, input widgets are switched, and nested group frames are walked
      // recursively.
      if (kid is CATTextField) ((CATTextField) kid).setEnable(state);
      else if (kid is CATCheckBox)    ((CATCheckBox) kid).setEnable(state);
      else if (kid is CATComboBox)    ((CATComboBox) kid).setEnable(state);
      else if (kid is CATFrame) setEnable((CATFrame) kid, state);
    }
  }
    
  }
}
