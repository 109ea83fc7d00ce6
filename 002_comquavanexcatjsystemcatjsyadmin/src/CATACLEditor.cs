/*
 * Edits an access control list in a dialog: a key table shows one row per ACL entry, keyed as the
 * entry's ID and privilege name joined by ';'. Each change updates the ACL, refreshes the table
 * through the nested Model and sends the shared ACLModified notification. onCreate must run before
 * any editing, because it builds the model, fetches the PO used to resolve users and groups, fills
 * the privilege combo and sets up the menus. Rows are added from the ID field and combo through
 * onAdd. The toolbar's Remove and the context menu's Change Privileges submenu both reach
 * onCommand, and that submenu offers the token names passed to setTokens.
 */
using System;
using java.lang;
using java.util;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypo;

namespace com.quavanex.catjsystem.catjsyadmin
{
public class CATACLEditor: CATUserDialog
{
  
   public CATTextField   _sid;
   public CATComboBox    _st;
   public CATTable       _list;
   
   private CATDialog dialog;
   private   CATACL	      _acl;
   private   CATPO	      _po;
   private   Model	      _model;
   /// <summary>
   /// Token names collected by setTokens; they fill the Change Privileges submenu and are the only
   /// command strings onCommand treats as privilege changes.
   /// </summary>
   private   Vector       vector;
   private   ModelContextuel _menu;
   private   CATMenuModel _menutable;
   private	CATSecurityToken[]	_tokens;
   
   /// <summary>
   /// One static notification shared by all editors, sent after each ACL change and returned by
   /// getModifiedNotification.
   /// </summary>
   private static CATNotification   _modified = new CATNotification("ACLModified");
   
   /// <summary>
   /// Toolbar commands; onCommand matches "Remove" against this exact string.
   /// </summary>
   private static String[]	_commands2 = new String[] { "Remove" };

   public CATACLEditor() 
   {
   	vector = new Vector();
   }
   
   public CATACLEditor(CATDialog iParent, String iName) : base(iParent, iName, "ACLEditor")
   {
        vector = new Vector();
   }
   
   public void setACL(CATACL iAcl)
   {
      _acl = iAcl;
      _model.refreshContent();
   }

   public CATACL getACL()
   {
      return _acl;
   }
   
   public void setTokens(CATSecurityToken[] iTokens)
   {
   	_tokens = iTokens;
  	
   	// Names are appended to vector only when the combo exists, and the combo is then given every
   	// name collected so far.
   	if(_st != null)
   	{
   		for (int i=0; i< iTokens.Length; i++ )
   		{
   			vector.addElement(iTokens[i].getName());
   		}
   		_st.setItems(vector.elements());
   	}
   }
   
   public CATSecurityToken[] getTokens()
   {
   	return _tokens;
   }

    public CATNotification getModifiedNotification()
    {
		return _modified;
    }
    
   public override void  onCreate(CATDialog iDialog, CATNotification iNotif, Object iData)
   {
      dialog = iDialog;
      _model = new Model(this);
      _po = iDialog.getSession().getPO();

      // Without a prior setACL, start from an empty ACL so the model has entries to enumerate.
      if (_acl == null)
      {
         _acl = new CATACL();
         _model.refreshContent();
      }
      _list.setKeyModel(_model);
      // Combo items are token names; the translator turns them into catalog labels for display.
      _st.setItemTranslator(new CATACLTranslator());

      // The combo lists every token returned by getTokens(null), independent of setTokens.
      for(Enumeration e= CATSecurityToken.getTokens(null) ; e.hasMoreElements() ;)
        _st.addItem(((CATSecurityToken)e.nextElement()).getName());
        
       _menu = new ModelContextuel(this);
       _menutable = new CATSimpleMenuModel(iDialog, _commands2);
       _list.setToolbar(_menutable);
   }
   
   public void onAdd(CATDialog iDialog, CATNotification iNotif, Object iData)
   {
      // A null or empty ID adds nothing.
      if (_sid.getText() != null && _sid.getText().Length > 0)
         _model.add(_sid.getText(), _st.getSelection());
   }
   
   public void onCommand(CATDialog iDialog, CATNotification iNotification, Object iData)
   {
      CATMenuNotification o = (CATMenuNotification) iNotification;

      if (o.getCommand().Equals("Remove"))
      {
		// Each selected row is removed through the model, which resolves its ID and privilege from
		// the key.
		String[]keys=_list.getSelectedKeys();
		if (keys!=null)
		{
			for (int i=0;i<keys.Length;i++)
				_model.remove(keys[i]);
		}
      }
      else
      {

      // Any other command is a privilege name from the Change Privileges submenu, applied to every
      // selected row.
      String[] keys = _list.getSelectedKeys();
	  
		if (keys != null)	
		{
			
			for (int i=0; i < keys.Length; i++)
			{
				String iKey = keys[i];

				// Keys come from Model.getKeys as "ID;privilege", so the first token is the ID and
				// the second is the current privilege.
				StringTokenizer st = new StringTokenizer(iKey, ";");

				String sid = st.nextToken();
				String token = st.nextToken();

				CATSecurityID id = getIdentityFromID(sid);
		        
		        for(int t=0; t< vector.size(); t++){
		        	// A command that matches no name in vector, or a row whose ID resolves to no
		        	// user or group, leaves the ACL unchanged.
		        	if (o.getCommand().Equals((String)vector.elementAt(t)) && id != null)
		        	{
		               CATSecurityToken t1 = CATSecurityToken.get(token) ;
		               CATSecurityToken t2 = CATSecurityToken.get((String)vector.elementAt(t));

		               // The old privilege is removed before the chosen one is added, and this
		               // happens only when the row's current token still resolves.
		               if(t1 != null)
		               {
		                  _acl.remove(id,t1);
		                  _acl.add(id,t2);
		                  _model.refreshContent();
	
		                  sendNotification(_modified);
		               }
		        	}
		        }
			}        
		}
      }
      // Selection is cleared after every command, whichever branch ran.
      _list.setSelectedKeys(null);
   }

   // The user of a row's ID, else the group of that ID, as add gives a group's row.
   private CATSecurityID getIdentityFromID(String iID)
   {
      CATSecurityID id = _po.getUserFromID(iID);
      // The loop condition stops at the first group whose ID matches exactly, and groups are not
      // searched at all when a user was found.
      for (Enumeration e = _po.getGroups(); id == null && e.hasMoreElements(); )
      {
         CATIGroup g = (CATIGroup) e.nextElement();
         if (String.CompareOrdinal(g.getID(), iID) == 0)
            id = g;
      }
      return id;
   }
   /// <summary>
   /// Context menu shared by all rows: Remove, a separator and the Change Privileges submenu.
   /// </summary>
   private class ModelContextuel: CATMenuModel
   {
   	CATACLEditor editor;
   	
   	public ModelContextuel(CATACLEditor iEditor)
   	{
   		editor = iEditor;
   	} 

	public virtual String getItemIcon(String iCommandID, Object iContext)
    {
    	return null;
    }

    public virtual String getItemLabel(String iCommandID, Object iContext)
    {
    	// The five-character "_sub_" prefix is stripped, so "_sub_Change Privileges" is looked up
    	// as "Change_Privileges", with that key as the default label.
    	if(iCommandID != null && iCommandID.StartsWith("_sub_", StringComparison.Ordinal))
    	{
    		// Commands may contain spaces
			String translatableMenu = iCommandID.Substring(5);
			translatableMenu = translatableMenu.Replace(' ', '_');
			return editor.getNLS(translatableMenu, translatableMenu);
    	}
    	else
    	{
    		iCommandID = iCommandID.Replace(' ', '_');
    		return editor.getNLS(iCommandID, iCommandID);
    	}
    }

    public virtual java.util.Enumeration getItems(String iCommandID, Object iContext)
    {
    	Vector vect = new Vector();

		// A null command asks for the top-level items.
		if(iCommandID == null)
		{			        
			vect.addElement("Remove");
			vect.addElement("$$$separator$$$");
			vect.addElement("_sub_Change Privileges");
		}
    	else
		{
			// Only the Change Privileges submenu has children, namely the names in the editor's
			// vector; any other command yields no items.
			if(iCommandID.Equals("_sub_Change Privileges"))
			{
				for(int t=0; t< editor.vector.size(); t++){
					vect.addElement((String)editor.vector.elementAt(t));
				}
			}
		}

      	return(vect.elements());
    }

    public virtual bool isSubMenu(String iCommandID, Object iContext)
    {
		if(iCommandID != null && iCommandID.StartsWith("_sub_", StringComparison.Ordinal))
			return true;
		else
			return false;
    }

    public virtual bool isCheckBox(String iCommandID, Object iContext) 
    {
    	return false;
    }

    public virtual bool isChecked(String iCommandID, Object iContext) 
    {
    	return false;
    }
   }

   /**
    * Key table model listing the ACL entries.
    */
   private class Model : CATKeyTableModel, CATKeyTableModelCtxMenuEx, CATKeyTableModelTypeExCollab
   {
      private CATACLEditor editor;

      public Model(CATACLEditor iEditor)
      {
          editor = iEditor;
      }

      /**
       * Returns the number of keys in the model.
       * @return the number of keys in the model.
       */
      public override int getKeyCount()
      {
          // Entries are counted by walking the enumeration, and a null enumeration counts as zero.
          Enumeration e = editor._acl.getEntries();
          int        i;
          for (i = 0; e != null && e.hasMoreElements(); i++)
              e.nextElement();
          return i;
      }
      
    
            /*
             * Gets the type for the specified key.
             * <br><b>Input parameters :</b>
             * @param iKey - key identifying current row
             * @param iColumn - column index.
             * @return type
             */
    public override int getType(String iKey, int iColumn)
    {
        if(iColumn == 0)
       {
        	// The text between the first ':' and the first ';' is taken as a login; for a key
        	// "x:y;Read" that is "y", and a row gets type 0 only when it names a known user.
        	if (iKey != null && iKey.IndexOf(';') >= 0 && iKey.IndexOf(':') >= 0)
		{
			CATSecurityID id = editor._po.getUserFromLogin(iKey.Substring(iKey.IndexOf(':')+1, iKey.IndexOf(';') - iKey.IndexOf(':') - 1));
                
			if(id != null)
				return 0;
		}
		return 1;
        }
        else
        {
        	return 0;
        }
     }
     /**
      * Gets as many keys as specified starting at the specified offset.
      * @param iOffset the specified offset.
      * @param oKeys the keys.
      * @see #getKeyCount
      */
      public override void getKeys(int iOff, String[] oKeys)
      {
          int i;
          Enumeration e = editor._acl.getEntries();
          // Skip the first iOff entries, and stop if the ACL runs out first.
          for (i = 0; i < iOff; i++) {
              if (e == null || !e.hasMoreElements())
                 return;
              e.nextElement();
          }
          // Fill at most oKeys.Length keys; with 5 entries, iOff 3 and an array of 4, only the
          // first 2 slots are written and the rest stay as they were.
          for (i = 0; i < oKeys.Length; i++) {
              if (e == null || !e.hasMoreElements())
                 return;
              CATACL.Entry o = (CATACL.Entry) e.nextElement();
              oKeys[i] = new StringBuffer(o._sid + ";").append(o._st.getName()).ToString();
          }
      }

      /**
       * Returns the number of columns in the model.
       * @return the number of columns in the model.
       */
      public override int getColumnCount()
      {
          return 2;
      }
      
      /*
       * Gets the image associated to the object at a given key.
       * @param iKey - the given key
       * @return the image.
       */
      public override String getImage(String iKey, int iColumn)
      {
      	return("icons/small/I_CMD_I3CPublicGroup.gif");
      }
      
      /**
       * Returns the title of a given column in the model
       * @param iCol the specified column.
       * @return the title of the column.
       */
      public override String getColumnTitle(int iCol)
      {
          // Column titles come from the table's message catalog, with English defaults.
          if (iCol == 0)
              return editor._list.getNLS("SIDLabel.Title", "Identity"); 
          else if(iCol == 1)
              return editor._list.getNLS("STLabel.Title", "Privileges"); 
          return null;
      }

      /**
       * Returns the cell content of the specified column and key.
       * @param iKey the specified key.
       * @param iCol the specified column.
       */
      public override String getCell(String iKey, int iCol)
      {
		StringTokenizer st = new StringTokenizer(iKey, ";");
		
		int count = st.countTokens();
		
		// A key without at least two ';'-separated parts has no cells.
		if(count > 1)
		{
			String sid = st.nextToken();
			String token = st.nextToken();

			if(iCol == 0)
			{
				// Show the user's name when the ID resolves to a user; otherwise show the raw ID,
				// as for groups.
				CATIUser user = editor._po.getUserFromID(sid);
				if( user == null )
					return sid;
				return user.getName();
			}
			else if(iCol == 1)
			{
				// The privilege column shows the token name translated through the table's
				// catalog.
				return editor._list.getNLS(token, token); 
			}
			else
				return null;
		}
		else
			return null;
      }

      /**
       *Specifies if keys should follow type of file or not
       *The model should return true when it wants the list to have automatic
       *update of its content including when the TAB key has been hit
       *False if the key does not reference anything on a file system
       */
	  public override bool isALiveName(String iKey, int iColumn)
      {

        if(iColumn == 0)
        {
	        // Uses the same login extraction as getType: only a known user in column 0 counts as
	        // live.
	        if (iKey != null && iKey.IndexOf(';') >= 0 && iKey.IndexOf(':') >= 0)
		     {
			   CATSecurityID id = editor._po.getUserFromLogin(iKey.Substring(iKey.IndexOf(':')+1, iKey.IndexOf(';') - iKey.IndexOf(':') - 1));
                
  		       if(id != null)
			     return(true);
		     }
		     
		     return false;
         }
         else
         {
         	return false;
         }
      }
      
      /**
       *Specifies type of rendering
       *@param iKey the key
       *@return type of rendering for that key
       */
	  public override int getRenderType(String iKey, int iColumn)
      {
		  return 0;
      }
      
   	  public override CATMenuModel getContextualMenu(String iKey, int iCol)
   	  {
    		return editor._menu;
   	  }	  
       public void add(String iLogin, String iToken)
       {
           // The text is tried first as a user login and then as a group ID.
           CATSecurityID o = editor._po.getUserFromLogin(iLogin);
           if (o != null)
           {
               CATSecurityToken securityToken = CATSecurityToken.get(iToken);
               // An unknown privilege name makes the add do nothing, with no message.
               if (securityToken != null)
               {
                   // An existing entry for the same ID is removed first, at most one because of
                   // the break, so the new privilege replaces it.
                   for (Enumeration e = editor._acl.getEntries(); e.hasMoreElements(); )
                   {
                       CATACL.Entry entry = (CATACL.Entry) e.nextElement();
                       if (entry._sid.Equals(o.getID()))
                       {
                           editor._acl.remove(o, entry._st);
                           break;
                       }
                    }
                    editor._acl.add(o, securityToken);
                    refreshContent();
                    editor.sendNotification(_modified);
                }
            }
            else
            {
                // Groups are matched by exact ordinal ID, and the first match whose privilege
                // resolves is applied before returning.
                for (Enumeration e = editor._po.getGroups(); e.hasMoreElements(); )
                {
                    CATIGroup u = (CATIGroup) e.nextElement();
                    if (String.CompareOrdinal(u.getID(), iLogin) == 0)
                    {
                        CATSecurityToken s = CATSecurityToken.get(iToken);
                        if (s != null)
                        {
                           for (Enumeration e2 = editor._acl.getEntries(); e2.hasMoreElements(); )
                           {
                               CATACL.Entry e1 = (CATACL.Entry) e2.nextElement();
                               if (e1._sid.Equals(u.getID()))
                               {
                                   editor._acl.remove(u, e1._st);
                                   break;
                               }
                            }
                            editor._acl.add(u, s);
                            refreshContent();
                            editor.sendNotification(_modified);
                            return;
                        }
                    }
                }
                // Reached when no group matches with a resolvable privilege; the user sees an
                // error box naming the text that was typed.
                CATDocumentManager.getDocumentManager(editor._list).MessageBox("Unknown user", "User [" + iLogin + "] not found", 2);
            }
        }

        public void remove(String iKey)
        {
            // The key is split as in getCell; both the ID and the privilege must resolve before
            // anything is removed.
            StringTokenizer st = new StringTokenizer(iKey, ";");
            String sid = st.nextToken();
            String token = st.nextToken();
            CATSecurityID id = editor.getIdentityFromID(sid);
            if (id != null)
            {
                CATSecurityToken st2 = CATSecurityToken.get(token);
                if (st2 != null)
                {
                    editor._acl.remove(id, st2);
                    refreshContent();
                    editor.sendNotification(_modified);
                }
            }
        }
   }
}
}
