/*
 * Forms the shared base for viewer widgets. It turns load, add and bookmark actions into an
 * asynchronous display of documents. Every action goes through viewDocuments, which records
 * whether the documents replace the current content, maps favorite UIDs back to their original
 * UIDs, and asks the adapters to initialize. The adapters report back through callback methods
 * named by string. On success, control reaches the abstract showDocument, where subclasses read
 * loadMode and scriptsToExecute. The class also renders UIDs as strings with a "Nickname"
 * parameter added and reads bookmark XML into a list of UIDs.
 */
using System;
using java.util;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.favorites;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.services.naming;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;


namespace com.quavanex.pprnuiviewer
{
	public abstract class LORDELORViewerWidget : LORDELORWidgetDialog
	{
		public CATFrame zone;
		/// <summary>
		/// Scripts that a subclass runs with the next replacing load; the 3D subclass clears this
		/// field after using it.
		/// </summary>
		public string[] scriptsToExecute;
		/// <summary>
		/// Set by viewDocuments before the adapter callback and read later by showDocument; true
		/// means replace the documents, false means add to them.
		/// </summary>
		public bool loadMode;

		public LORDELORViewerWidget( CATDialog iParent, string iName, string truc) : base(iParent, iName, truc)
		{
			loadMode = false;
		}
		
		public LORDELORViewerWidget()
		{
			loadMode = false;
			// Calls the abstract readSettings, so the subclass override runs before the subclass
			// constructor body; the result is discarded.
			readSettings(CATSession.getCurrentSession());
		}

		public abstract string[] readSettings( CATSession session) /*throws Throwable*/ ;

		// redefinition des actions pour les documents favoris
		public virtual void AddInPerformed(PortalUID[] uid)
		{
			viewDocuments(uid, false);
		}

		public virtual void LoadInPerformed(PortalUID[] uid)
		{
			viewDocuments(uid, true);
		}

		public virtual void LoadInPerformed(PortalUID uid)
		{
			// Wraps the single UID in an array so that it takes the same path as the
			// multi-document load.
			viewDocuments(new PortalUID[]{uid}, true);
		}

		// charge des documents
		private void viewDocuments ( PortalUID[] uids, bool replace) /*throws Throwable*/ 
		{
			// Set before the asynchronous initialization because showDocument only reads the flag
			// when the callback arrives.
			loadMode = replace;

			// Comme les actions prennent les favorites, il faut recuperer l'UID originale
			PortalUID[] originaluids = FavoritesUIDManager.getOriginalPortalUIDs(uids);

			// When no original UID comes back, no initialization starts and no document is shown.
			if (originaluids != null && originaluids.Length > 0)
			{
				// recuperation des bindings
				AdapterServices bindings = new AdapterServices();
				// chargement des bindings et dans le cas d'un succes
				// recuperation des informations du documents
				//  && récupération d'une liste de document valides a partir de la liste
				// originale
				bindings.checkAndInitAdapters(this, originaluids, "onAfterInitAdaptersOK",
											  "onAfterInitAdaptersKO");
			}
		}

		public virtual void onAfterInitAdaptersOK( PortalUID[] portalUids) { showDocument(portalUids); }

		/// <summary>
		/// The "Activate" action of a viewer bookmark (a document listing others, BOOKMARKEDUIDS
		/// with a UID each): the documents it lists loaded in the viewer.
		/// </summary>
		public virtual void activateBookmarkPerformed(PortalUID[] uid)
		{
			// Only the first selected UID is read. Its adapter supplies the file model that
			// returns the bookmark content as bytes.
			sbyte[] content = com.quavanex.PPRNBregistry.services.document.LORDELORDocumentServices.getDocumentFileOpenModel(getSession(), uid[0].getAdapter()).getDocumentStream(getSession(), uid[0], null);
			ViewerXMLContentHandler handler = new ViewerXMLContentHandler(this);
			com.quavanex.xmlparser.xmlutils.SAXReader reader = new com.quavanex.xmlparser.xmlutils.SAXReader();
			reader.setContentHandler(handler);
			reader.parse(new java.io.ByteArrayInputStream(content));
			// The bookmarked documents replace the current content, just as with a load.
			LoadInPerformed(handler.getListOfPortalUID());
		}

		public abstract void onAfterInitAdaptersKO( PortalUID[] portalUids, CATPPRCtrlError e) /*throws Throwable*/ ;

		public abstract void showDocument( PortalUID[] uid) /*throws Throwable*/ ;

		/// <summary>
		/// Returns the UID string unchanged when a non-empty Nickname is already present. Otherwise
		/// it asks the adapter's naming model for a name and rebuilds the UID with the same
		/// adapter, environment, ID and type, copying every parameter and adding Nickname. For
		/// example, parameters {A=x} and the name "Pump" give a UID carrying A=x and Nickname=Pump.
		/// </summary>
		public virtual string getPortalUIDAsString( PortalUID uid, CATViewer viewer) /*throws Throwable*/ 
		{
			Hashtable parameters = uid.extractParameters ();
			// A UID without parameters is treated as having an empty nickname.
			String nickname = (parameters != null)?(String)parameters.get("Nickname"):"";
			if (nickname == null || nickname.Length == 0)
			{
				try
				{
                    LORDELORObjectNameModelIF naming = LORDELORObjectNameServices.getObjectNameModel (viewer.getSession (), uid.getAdapter ());
					if (naming != null)
					{
                        String comp = naming.getObjectName (viewer.getSession (), uid);
						if (comp != null)
						{
							// reformatage de l'UID avec le nickname
							//
							PortalUID modifiedUID = PortalUID.getPortalUID (uid.getAdapter (),
																			 uid.getEnvironment(),
																			 uid.getID(),
																			 uid.getType());
							
							if (parameters == null)
							{
								parameters = new Hashtable();
							}
							parameters.put("Nickname", comp);
							
							String key = null;
							for (Enumeration e = parameters.keys();e.hasMoreElements(); )
							{
								key = (String)e.nextElement();
								modifiedUID.addParameter(key, (String) parameters.get(key));
							}
							
							uid = modifiedUID;
						}
					}
				}
				catch (CATPPRAccessError iExcep)
				{
                    // On an access error the message is logged and displayed, and the method
                    // continues with the original UID.
                    Console.Error.WriteLine("LORDELORViewer.showDocument " + iExcep.getMessage());
					CATMessageServices.displayError (viewer,
													 2,
													 iExcep);
				}
			}
			
			return uid.ToString();
		}
		public virtual string getObjectIdentifier() { return null; }

		/// <summary>
		/// The widget shows other documents: its window's page is to be shown again.
		/// </summary>
		public virtual void processFocusNotification()
		{
			// Does nothing when the widget has no document manager.
			CATDocumentManager window = CATDocumentManager.getDocumentManager(this);
			if (window != null)
				com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer.getRenderer(window).onInternalChange(this, null, null);
		}

		/// <summary>
		/// Reacts only to start tags. Every other SAX callback is empty.
		/// </summary>
		private class ViewerXMLContentHandler : org.xml.sax.ContentHandler
		{
			private LORDELORViewerWidget owner;
			public PortalUID[] uidList;
			public int count;

			public ViewerXMLContentHandler(LORDELORViewerWidget iOwner)
			{
				owner = iOwner;
				uidList = null;
				count = 0;
			}
			public virtual void startElement(String uri, String localName, String qName, org.xml.sax.Attributes arg3) /*throws org.xml.sax.SAXException*/ 
            {
                // The number attribute of BOOKMARKEDUIDS sets the array size, and each following
                // UID element fills the next slot. For example, number="2" followed by two UID
                // elements leaves count at 2. A number that is not an integer makes int.Parse
                // throw.
                if ("BOOKMARKEDUIDS".Equals(qName)) {
                    String number;
                    int size;

                    number = arg3.getValue("number");
                    size = int.Parse(number);
                    uidList = new PortalUID[size];
                } else if ("UID".Equals(qName)) {
                    String value;

                    value = arg3.getValue("value");
                    uidList[count++] = PortalUIDServices.convertToUID(value);
                }
            }
			public virtual void setDocumentLocator(org.xml.sax.Locator arg0) {}
			public virtual void startDocument() /*throws org.xml.sax.SAXException*/ {}
			public virtual void endDocument() /*throws org.xml.sax.SAXException*/ {}
			public virtual void startPrefixMapping(String arg0, String arg1) /*throws org.xml.sax.SAXException*/ {}
			public virtual void endPrefixMapping(String arg0) /*throws org.xml.sax.SAXException*/ {}
			public virtual void endElement(String arg0, String arg1, String arg2) /*throws org.xml.sax.SAXException*/ {}
			public virtual void characters(char[] arg0, int arg1, int arg2) /*throws org.xml.sax.SAXException*/ {}
			public virtual void ignorableWhitespace(char[] arg0, int arg1, int arg2) /*throws org.xml.sax.SAXException*/ {}
			public virtual void processingInstruction(String arg0, String arg1) /*throws org.xml.sax.SAXException*/ {}
			public virtual void skippedEntity(String arg0) /*throws org.xml.sax.SAXException*/ {}

			/// <summary>
			/// Returns null when the XML had no BOOKMARKEDUIDS element.
			/// </summary>
			public virtual PortalUID[] getListOfPortalUID() { return uidList; }
		}
	}
}
