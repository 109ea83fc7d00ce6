/*
 * Turns a command window's current document into one HTML page holding a single form, and applies
 * that form's posts back to the widgets. getRenderer keeps one renderer per window in the
 * session's properties. post writes each posted value by widget path, then the uploaded files,
 * then the "_action" and "_msg" fields, and collects every notification they give into one list
 * that is sent at the end. renderPage renders the body into its own writer first, so the scripts
 * and body event handlers that widgets register are known before the head and the body tag are
 * written. Every clickable element posts a "path|action" string through the hidden "_action"
 * field, either as a submit button's value or through the jdgPost script.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// Renders a command window of the session as an HTML page, and takes the page's posts back:
	/// each widget's value comes under its path, the widget acted on and its action in "_action"
	/// ("path|action"), a message for a widget's renderer in "_msg" ("path|message|messageEx").
	/// A widget renders through the class its getExtensionClass names for "html", else through
	/// the renderer of its type here.
	/// </summary>
	public class CATHTMLRenderer
	{
		/// <summary>
		/// The window whose current document is rendered; its name keys this renderer in the
		/// session and goes into the form's action URL.
		/// </summary>
		private CATDocumentManager _window;
		/// <summary>
		/// Set on each servlet post. It stays null until then, and getBrowser falls back to
		/// CATBrowserProperties.get(null) meanwhile.
		/// </summary>
		private CATBrowserProperties _browser;
		/// <summary>
		/// Set by onInternalChange, and read and cleared by takeChanged.
		/// </summary>
		private bool _changed;

		/// <summary>
		/// Private, so instances come only from getRenderer.
		/// </summary>
		private CATHTMLRenderer(CATDocumentManager iWindow)
		{
			_window = iWindow;
		}

		/// <summary>
		/// The renderer of that window, one per window of the session.
		/// </summary>
		public static CATHTMLRenderer getRenderer(CATDocumentManager iWindow)
		{
			CATSession session = iWindow.getSession();
			// The lock on the session makes the lookup and the store one step, so two requests for
			// the same window get the same renderer instead of each storing its own.
			lock (session)
			{
				// The key holds the window's name, e.g. window "Main" gives
				// "CATHTMLRenderer.Main", so a renderer lives as long as that session property.
				System.String key = "CATHTMLRenderer." + iWindow.getName();
				CATHTMLRenderer renderer = (CATHTMLRenderer) session.getProperty(key);
				if (renderer == null)
				{
					renderer = new CATHTMLRenderer(iWindow);
					session.setProperty(key, renderer);
				}
				return renderer;
			}
		}

		public virtual CATBrowserProperties getBrowser()
		{
			return (_browser != null) ? _browser : CATBrowserProperties.get(null);
		}

		public virtual System.String getId()
		{
			return _window.getName();
		}

		/// <summary>
		/// The browser frame the page is shown in.
		/// </summary>
		public virtual CATHTMLFrame getFrame()
		{
			// A new frame each call; it holds nothing but the window.
			return new CATHTMLFrame(_window);
		}

		public virtual System.String getIconURI(System.String iIcon)
		{
			return CATServletManager.getURI(_window.getSession(), "file") + "/resources/graphic/" + iIcon;
		}

		/// <summary>
		/// A widget's content changed outside a post (a model, an applet): the page is to be shown
		/// again.
		/// </summary>
		public virtual void onInternalChange(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			_changed = true;
		}

		public virtual bool takeChanged()
		{
			// Read and reset: after one call returns true, the next returns false until
			// onInternalChange runs again.
			bool changed = _changed;
			_changed = false;
			return changed;
		}

		public static CATHTMLWidgetRenderer getExtension(CATDialog iDialog, System.String iExtension)
		{
			// Looked up by the widget's runtime full type name. A null class name sends
			// renderWidget to its built-in rendering, and a new instance is made on every call.
			System.String cls = iDialog.getExtensionClass(iDialog.GetType().FullName, iExtension);
			return (cls != null) ? (CATHTMLWidgetRenderer) CATDialogDefinition.newInstance(cls) : null;
		}

		/// <summary>
		/// Puts the posted values into the widgets shown, then takes the action and the messages,
		/// and sends the notifications these give.
		/// </summary>
		public virtual void post(CATServletRequest iRequest, java.util.Hashtable iFiles)
		{
			// The browser properties are kept for later getBrowser calls before the values are
			// applied.
			_browser = iRequest.getBrowserProperties();
			post(iRequest.getParameters(), iFiles);
		}

		/// <summary>
		/// The same for the parameters of a post given in the process (a replay).
		/// </summary>
		public virtual void post(java.util.Hashtable iParameters, java.util.Hashtable iFiles)
		{
			CATSession session = _window.getSession();
			CATNotificationList notifications = new CATNotificationList();
			for (java.util.Enumeration e = iParameters.keys(); e.hasMoreElements(); )
			{
				System.String name = (System.String) e.nextElement();
				// Only names starting with "/" are widget paths; "_action", "_msg", "_msgok" and
				// any other field are skipped here.
				if (!name.StartsWith("/", StringComparison.Ordinal))
					continue;
				CATDialog dialog = CATDialog.findDialog(session, name);
				// Values for widgets that are hidden or disabled are dropped, so a page shown
				// before a widget was hidden or disabled can't change it.
				if (dialog != null && dialog.isDisplayed() && dialog.getEnable())
					dialog.setPostedValue((System.String) iParameters.get(name), notifications);
			}
			// Each file entry is an array of the file name and then its bytes, keyed by the widget
			// path; only upload buttons currently shown take them.
			if (iFiles != null)
				for (java.util.Enumeration e = iFiles.keys(); e.hasMoreElements(); )
				{
					System.String name = (System.String) e.nextElement();
					System.Object[] file = (System.Object[]) iFiles.get(name);
					CATUploadButton upload = CATDialog.findDialog(session, name) as CATUploadButton;
					if (upload != null && upload.isDisplayed())
						upload.upload((System.String) file[0], (sbyte[]) file[1], notifications);
				}
			System.String action = (System.String) iParameters.get("_action");
			// Split at the first bar: "/Doc/OK|Activate" gives path "/Doc/OK" and action
			// "Activate", and later bars stay in the action, as in "select|3|1". bar > 0 rejects a
			// missing bar and an empty path.
			int bar = (action != null) ? action.IndexOf('|') : -1;
			if (bar > 0)
			{
				// The action comes after all values and uploads, so the widget acting sees what
				// the user entered on the same page.
				CATDialog dialog = CATDialog.findDialog(session, action.Substring(0, bar));
				if (dialog != null && dialog.isDisplayed() && dialog.getEnable())
					dialog.postAction(action.Substring(bar + 1), notifications);
			}
			System.String message = (System.String) iParameters.get("_msg");
			if (message != null)
			{
				// At most three parts, so messageEx keeps its own bars: "/Doc/W|pick|a|b" gives
				// "/Doc/W", "pick", "a|b". A message without a bar gives one part and is ignored.
				System.String[] parts = message.Split(new char[] { '|' }, 3);
				CATDialog dialog = CATDialog.findDialog(session, parts[0]);
				CATHTMLWidgetRenderer renderer = (dialog != null) ? getExtension(dialog, "html") : null;
				if (renderer != null && parts.Length > 1)
					renderer.translateMessage(notifications, dialog, parts[1], parts.Length > 2 ? parts[2] : null);
			}
			// Notifications from values, uploads, action and message go out together only after
			// all of them are applied.
			notifications.send();
		}

		/// <summary>
		/// The page of the window: its current document, the message box asked for, and the
		/// browser windows to open.
		/// </summary>
		public virtual System.String renderPage()
		{
			CATSession session = _window.getSession();
			CATDialog document = _window.getCurrentDocument();
			if (document != null)
				CATUserDialog.create(document, CATDocumentManager.getDocument(document));
			// The body goes into a separate writer because widgets call includeScript and
			// addBodyEventHandler on it while they render, and those must be written into the head
			// and body tag that come before it.
			CATHTMLDocumentWriter body = new CATHTMLDocumentWriter();
			if (document != null)
				renderWidget(body, document);
			CATHTMLDocumentWriter w = new CATHTMLDocumentWriter();
			// The title falls back to the document's name, then to "" when there is no document.
			System.String title = (document != null && document.getTitle() != null) ? document.getTitle() : (document != null ? document.getName() : "");
			w.writeln("<!DOCTYPE html>");
			w.writeln("<html><head><meta charset=\"utf-8\"><title>" + escape(title) + "</title>");
			w.writeln("<style>" + CATHTMLTheme.getStyleSheet(session) + "</style>");
			// jdgPost puts its argument into the hidden _action field and submits the first form,
			// the only one on the page; its false return cancels the link's own navigation.
			w.writeln("<script>function jdgPost(a){var f=document.forms[0];f._action.value=a;f.submit();return false;}</script>");
			for (java.util.Enumeration e = body.getScripts(); e.hasMoreElements(); )
				w.writeln("<script src=\"" + escape(CATServletManager.getURI(session, "file") + "/resources/scripts/" + e.nextElement()) + "\"></script>");
			w.write("</head><body");
			// One attribute per event, holding the handlers joined by ";" in the writer, e.g.
			// onload="a();b()"; event names come lowercase from addBodyEventHandler.
			for (java.util.Enumeration e = body.getBodyEventHandlers().keys(); e.hasMoreElements(); )
			{
				System.String bodyEvent = (System.String) e.nextElement();
				w.write(" " + bodyEvent + "=\"" + escape((System.String) body.getBodyEventHandlers().get(bodyEvent)) + "\"");
			}
			w.writeln(">");
			// Any file input in the rendered body, built-in or written by an extension, switches
			// the form to multipart so the file's bytes are sent with the post.
			System.String multipart = (body.ToString().IndexOf("type=\"file\"") >= 0) ? " enctype=\"multipart/form-data\"" : "";
			// The form posts back to this window's URL, so the servlet finds the same window
			// through the "window" parameter.
			w.writeln("<form method=\"post\" action=\"" + CATServletManager.getURI(session, "html") + "/?window=" + escape(_window.getName()) + "\"" + multipart + ">");
			w.writeln("<input type=\"hidden\" name=\"_action\" value=\"\">");
			// A pending box is title, text and type; the type becomes a class such as "type2".
			// Newlines turn into <br> after escaping, so the tags themselves are not escaped.
			System.String[] box = _window.takeMessage();
			if (box != null)
				w.writeln("<div class=\"msgbox type" + box[2] + "\"><div class=\"msgtitle\">" + escape(box[0]) + "</div><div class=\"msgtext\">" + escape(box[1]).Replace("\n", "<br>") + "</div><button type=\"submit\" name=\"_msgok\" value=\"1\">OK</button></div>");
			w.write(body.ToString());
			w.writeln("</form>");
			// Each pending window is name, URL and size; a null size opens it at 800 by 600.
			System.Object[] windows = CATSessionManager.getSessionManager(session).takeURLWindows();
			for (int i = 0; i < windows.Length; i++)
			{
				System.Object[] window = (System.Object[]) windows[i];
				CATSize size = (CATSize) window[2];
				w.writeln("<script>window.open(\"" + escape((System.String) window[1]) + "\",\"" + escape((System.String) window[0]) + "\",\"width=" + (size != null ? size.w : 800) + ",height=" + (size != null ? size.h : 600) + "\");</script>");
			}
			w.writeln("</body></html>");
			return w.ToString();
		}

		/// <summary>
		/// Writes one widget and, for a container, its children shown.
		/// </summary>
		public virtual void renderWidget(CATHTMLDocumentWriter w, CATDialog iDialog)
		{
			// A hidden widget writes nothing, its children included.
			if (!iDialog.isDisplayed())
				return;
			// An extension renderer replaces the built-in rendering entirely and gets a rectangle
			// at 0,0 of its computed size, 400 by 300 unless it overrides computeSize.
			CATHTMLWidgetRenderer extension = getExtension(iDialog, "html");
			if (extension != null)
			{
				CATSize size = extension.computeSize(iDialog);
				extension.render(this, w, iDialog, new CATRect(0, 0, size.w, size.h));
				return;
			}
			System.String path = escape(iDialog.getPath());
			System.String title = escape(iDialog.getTitle());
			System.String disabled = iDialog.getEnable() ? "" : " disabled";
			// The first matching type wins, and any widget matching none is rendered as a
			// container.
			if (iDialog is CATTable)
				renderTable(w, (CATTable) iDialog);
			else if (iDialog is CATTree)
				renderTree(w, (CATTree) iDialog);
			else if (iDialog is CATButton)
				w.writeln("<button type=\"submit\" class=\"button\" name=\"_action\" value=\"" + path + "|Activate\"" + disabled + ">" + image(((CATButton) iDialog).getImage()) + title + "</button>");
			else if (iDialog is CATLabel)
				w.writeln("<span class=\"label\" id=\"" + path + "\">" + image(((CATLabel) iDialog).getImage()) + title + "</span>");
			else if (iDialog is CATTextField)
			{
				CATTextField field = (CATTextField) iDialog;
				// A password field follows either the widget's own flag or a "password" attribute
				// of "true" in its definition.
				System.String type = (field.isPassword() || (field._definition != null && "true".Equals(field._definition.getAttr("password", null)))) ? "password" : "text";
				// maxlength is written only when the maximum is positive.
				w.writeln("<label class=\"field\">" + title + " <input type=\"" + type + "\" name=\"" + path + "\" value=\"" + escape(field.getText()) + "\"" + (field.getMaxLength() > 0 ? " maxlength=\"" + field.getMaxLength() + "\"" : "") + disabled + "></label>");
			}
			else if (iDialog is CATCheckBox)
			{
				// Radio buttons take this branch as check boxes and differ only in the input type.
				System.String type = (iDialog is CATRadioButton) ? "radio" : "checkbox";
				// The hidden field of the same name comes first so an unchecked box still posts
				// its path with an empty value; without it an unchecked box posts nothing and its
				// state would not be cleared.
				w.writeln("<label class=\"check\"><input type=\"hidden\" name=\"" + path + "\" value=\"\"><input type=\"" + type + "\" name=\"" + path + "\" value=\"1\"" + (((CATCheckBox) iDialog).getState() ? " checked" : "") + disabled + "> " + title + "</label>");
			}
			else if (iDialog is CATComboBox)
			{
				CATComboBox combo = (CATComboBox) iDialog;
				w.write("<label class=\"combo\">" + title + " <select name=\"" + path + "\"" + disabled + ">");
				// The option's value is the item and its text is the item text; only the index
				// equal to the selection index is marked, so a selection of -1 marks none.
				for (int i = 0; i < combo.getItemCount(); i++)
					w.write("<option value=\"" + escape(combo.getItem(i)) + "\"" + (i == combo.getSelectionIndex() ? " selected" : "") + ">" + escape(combo.getItemText(i)) + "</option>");
				w.writeln("</select></label>");
			}
			else if (iDialog is CATWebLink)
				w.writeln("<a class=\"weblink\" href=\"" + escape(((CATWebLink) iDialog).getURL()) + "\" target=\"_blank\">" + title + "</a>");
			else if (iDialog is CATUploadButton)
				w.writeln("<label class=\"upload\">" + title + " <input type=\"file\" name=\"" + path + "\"" + disabled + "></label>");
			else
				renderContainer(w, iDialog);
		}

		/// <summary>
		/// A container is a div with its path as id, an optional title, the tab buttons of a tab
		/// page, its children, then the buttons of a dialog box or wizard.
		/// </summary>
		private void renderContainer(CATHTMLDocumentWriter w, CATDialog iDialog)
		{
			System.String path = escape(iDialog.getPath());
			w.writeln("<div class=\"frame\" id=\"" + path + "\">");
			if (iDialog.getTitle() != null && iDialog.getTitle().Length > 0)
				w.writeln("<div class=\"title\">" + escape(iDialog.getTitle()) + "</div>");
			if (iDialog is CATTabPage)
			{
				CATTabPage tabs = (CATTabPage) iDialog;
				System.String[] names = tabs.getTabs();
				w.write("<div class=\"tabs\">");
				// Each tab is a submit button posting "path|tab name"; the one equal to the
				// selection gets class "tab current".
				for (int i = 0; i < names.Length; i++)
					w.write("<button type=\"submit\" class=\"" + (names[i].Equals(tabs.getSelection()) ? "tab current" : "tab") + "\" name=\"_action\" value=\"" + path + "|" + escape(names[i]) + "\">" + escape(names[i]) + "</button>");
				w.writeln("</div>");
			}
			renderChildren(w, iDialog);
			System.String[][] buttons = null;
			if (iDialog is CATDialogBox)
				buttons = ((CATDialogBox) iDialog).getButtons();
			else if (iDialog is CATWizard)
				buttons = ((CATWizard) iDialog).getButtons();
			// Each button row is an action and a label; the action follows the path and a bar, and
			// only the label is escaped.
			if (buttons != null)
			{
				w.write("<div class=\"buttons\">");
				for (int i = 0; i < buttons.Length; i++)
					w.write("<button type=\"submit\" name=\"_action\" value=\"" + path + "|" + buttons[i][0] + "\">" + escape(buttons[i][1]) + "</button>");
				w.writeln("</div>");
			}
			w.writeln("</div>");
		}

		/// <summary>
		/// Children placed in a grid (setConstraints) are shown row by row in a table; the others
		/// one under the other.
		/// </summary>
		private void renderChildren(CATHTMLDocumentWriter w, CATDialog iDialog)
		{
			// Children with constraints wait for the grid; the rest are written at once in their
			// order, so they all come before the grid table.
			java.util.Vector placed = new java.util.Vector();
			for (java.util.Enumeration e = iDialog.getChildren(); e.hasMoreElements(); )
			{
				CATDialog child = (CATDialog) e.nextElement();
				if (child._constraints != null)
					placed.addElement(child);
				else
				{
					w.write("<div class=\"widget\">");
					renderWidget(w, child);
					w.writeln("</div>");
				}
			}
			if (placed.isEmpty())
				return;
			CATDialog[] children = new CATDialog[placed.size()];
			placed.copyInto(children);
			// Sorted by row, then column: (1,0), (0,2), (0,1) become (0,1), (0,2), (1,0).
			System.Array.Sort(children, (a, b) => a._constraints._row != b._constraints._row ? a._constraints._row - b._constraints._row : a._constraints._col - b._constraints._col);
			w.writeln("<table class=\"grid\">");
			// -1 means no row is open yet, so the first child opens a row without closing one.
			int row = -1;
			for (int i = 0; i < children.Length; i++)
			{
				GC gc = children[i]._constraints;
				if (gc._row != row)
				{
					w.write((row >= 0 ? "</tr>" : "") + "<tr>");
					row = gc._row;
				}
				// colspan is at least 1, so a zero or negative width spans one column.
				w.write("<td colspan=\"" + System.Math.Max(1, gc._width) + "\">");
				renderWidget(w, children[i]);
				w.write("</td>");
			}
			// placed is not empty here, so a row is always open to close.
			w.writeln("</tr></table>");
		}

		private void renderTable(CATHTMLDocumentWriter w, CATTable iTable)
		{
			System.String path = escape(iTable.getPath());
			CATTableModel model = iTable.getModel();
			w.writeln("<div class=\"table\" id=\"" + path + "\">");
			if (iTable.getTitle() != null && iTable.getTitle().Length > 0)
				w.writeln("<div class=\"title\">" + escape(iTable.getTitle()) + "</div>");
			// Toolbar items post "path|toolbar|item", e.g. "path|toolbar|Delete"; the toolbar is
			// written even without a model.
			renderMenu(w, iTable.getToolbar(), iTable, path + "|toolbar|", "toolbar");
			// Without a model the table shows only its title and toolbar.
			if (model == null)
			{
				w.writeln("</div>");
				return;
			}
			model.ensureStarted(iTable.getSession());
			int columns = model.getColumnCount();
			int rows = model.getRowCount();
			w.write("<table><tr>");
			// Sortable column titles post "path|sort|column" through jdgPost; others are plain
			// text.
			for (int c = 0; c < columns; c++)
				w.write(model.isColumnSortable(c) ? "<th><a href=\"#\" onclick=\"return jdgPost('" + jsEscape(iTable.getPath() + "|sort|" + c) + "')\">" + escape(model.getColumnTitle(c)) + "</a></th>" : "<th>" + escape(model.getColumnTitle(c)) + "</th>");
			w.writeln("</tr>");
			for (int r = 0; r < rows; r++)
			{
				w.write("<tr class=\"" + (iTable.isRowSelected(r) ? "row selected" : "row") + "\">");
				for (int c = 0; c < columns; c++)
				{
					// Type 2 adds a check box posting "cell|r|c", type 1 adds an image; in both
					// the cell's text link is written after.
					int type = model.getType(r, c);
					System.String text = escape(model.getCell(r, c));
					System.String link = model.getLink(r, c);
					w.write("<td>");
					if (type == 2)
						w.write("<input type=\"checkbox\"" + (model.getCheck(r, c) ? " checked" : "") + (model.getEnable(r, c) ? "" : " disabled") + " onclick=\"return jdgPost('" + jsEscape(iTable.getPath() + "|cell|" + r + "|" + c) + "')\">");
					if (type == 1)
						w.write(image(model.getImage(r, c)));
					// With a link, the click posts the selection but returns true so the link
					// still opens in a new window; without one, click selects and double click
					// activates.
					if (link != null && link.Length > 0)
						w.write("<a onclick=\"jdgPost('" + jsEscape(iTable.getPath() + "|select|" + r + "|" + c) + "');return true\" href=\"" + escape(link) + "\" target=\"_blank\">" + text + "</a>");
					else
						w.write("<a href=\"#\" onclick=\"return jdgPost('" + jsEscape(iTable.getPath() + "|select|" + r + "|" + c) + "')\" ondblclick=\"return jdgPost('" + jsEscape(iTable.getPath() + "|activate|" + r + "|" + c) + "')\">" + text + "</a>");
					w.write("</td>");
				}
				w.writeln("</tr>");
			}
			w.writeln("</table>");
			CATCellSelection cell = iTable.getSelection();
			// The cell menu is shown only while the selected row is still below the row count, and
			// its items post "path|menu|r|c|item".
			if (cell != null && cell._row < rows)
				renderMenu(w, model.getContextualMenu(cell._row, cell._column), cell, path + "|menu|" + cell._row + "|" + cell._column + "|", "menu");
			w.writeln("</div>");
		}

		private void renderTree(CATHTMLDocumentWriter w, CATTree iTree)
		{
			System.String path = escape(iTree.getPath());
			w.writeln("<div class=\"tree\" id=\"" + path + "\">");
			System.String root = iTree.getRootKey();
			if (root != null)
			{
				w.writeln("<ul>");
				// With the root displayed it is the single top node; otherwise its children are
				// the top level.
				if (iTree.getDisplayRoot())
					renderNode(w, iTree, root);
				else
					renderNodeChildren(w, iTree, root);
				w.writeln("</ul>");
			}
			System.String selected = iTree.getSelectedKey();
			if (selected != null)
				renderMenu(w, iTree.getContextualMenu(selected), iTree.getContext(selected), path + "|menu|" + escape(selected) + "|", "menu");
			w.writeln("</div>");
		}

		private void renderNode(CATHTMLDocumentWriter w, CATTree iTree, System.String iKey)
		{
			CATTreeNodeInfo info = iTree.getNodeInfo(iKey, false);
			// A node without info is skipped with its whole subtree.
			if (info == null)
				return;
			bool expanded = iTree.isExpanded(iKey);
			System.String prefix = iTree.getPath() + "|";
			w.write("<li class=\"" + (iKey.Equals(iTree.getSelectedKey()) ? "node selected" : "node") + "\">");
			// Only nodes with children get the toggle: "+" posts expand, "-" posts collapse.
			if (info.hasChildren())
				w.write("<a class=\"expand\" href=\"#\" onclick=\"return jdgPost('" + jsEscape(prefix + (expanded ? "collapse|" : "expand|") + iKey) + "')\">" + (expanded ? "-" : "+") + "</a> ");
			w.write(image(info.getIcon()) + "<a href=\"#\" onclick=\"return jdgPost('" + jsEscape(prefix + "select|" + iKey) + "')\" ondblclick=\"return jdgPost('" + jsEscape(prefix + "activate|" + iKey) + "')\">" + escape(info.getLabel()) + "</a>");
			// Children are fetched and written only for expanded nodes.
			if (expanded && info.hasChildren())
			{
				w.writeln("<ul>");
				renderNodeChildren(w, iTree, iKey);
				w.write("</ul>");
			}
			w.writeln("</li>");
		}

		private void renderNodeChildren(CATHTMLDocumentWriter w, CATTree iTree, System.String iKey)
		{
			CATTreeNodeInfo info = iTree.getNodeInfo(iKey, true);
			System.String[] children = (info != null) ? info.getChildrenKeys() : null;
			if (children != null)
				for (int i = 0; i < children.Length; i++)
					renderNode(w, iTree, children[i]);
		}

		/// <summary>
		/// A menu as a bar of buttons; a sub-menu's items follow its title.
		/// </summary>
		private void renderMenu(CATHTMLDocumentWriter w, CATMenuModel iMenu, System.Object iContext, System.String iAction, System.String iClass)
		{
			if (iMenu == null)
				return;
			w.write("<div class=\"" + iClass + "\">");
			// A null command asks the menu for its top-level items.
			renderMenuItems(w, iMenu, null, iContext, iAction);
			w.writeln("</div>");
		}

		private void renderMenuItems(CATHTMLDocumentWriter w, CATMenuModel iMenu, System.String iCommand, System.Object iContext, System.String iAction)
		{
			// Each sub-menu recurses with its own item as the command, so nested menus are written
			// inline at any depth.
			java.util.Enumeration items = iMenu.getItems(iCommand, iContext);
			while (items != null && items.hasMoreElements())
			{
				System.String item = (System.String) items.nextElement();
				// The separator item writes an empty span instead of a button.
				if (item.Equals("$$$separator$$$"))
					w.write("<span class=\"separator\"></span>");
				else if (iMenu.isSubMenu(item, iContext))
				{
					// A sub-menu's items follow its label inline and post with the same prefix as
					// top-level items, so the sub-menu name is not part of their action; checked
					// check-box items show "[x]".
					w.write("<span class=\"submenu\">" + escape(iMenu.getItemLabel(item, iContext)) + ": ");
					renderMenuItems(w, iMenu, item, iContext, iAction);
					w.write("</span>");
				}
				else
					w.write("<button type=\"submit\" name=\"_action\" value=\"" + iAction + escape(item) + "\">" + image(iMenu.getItemIcon(item, iContext)) + (iMenu.isCheckBox(item, iContext) && iMenu.isChecked(item, iContext) ? "[x] " : "") + escape(iMenu.getItemLabel(item, iContext)) + "</button>");
			}
		}

		private System.String image(System.String iImage)
		{
			// Null or empty gives ""; otherwise the trailing space separates the image from the
			// text.
			return (iImage != null && iImage.Length > 0) ? "<img src=\"" + escape(getIconURI(iImage)) + "\" alt=\"\"> " : "";
		}

		public static System.String escape(System.String iText)
		{
			if (iText == null)
				return "";
			// "&" goes first so the entities made by later replacements aren't escaped again; null
			// gives "".
			return iText.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		private static System.String jsEscape(System.String iText)
		{
			// Backslashes are doubled before quotes get theirs, else the added backslashes would
			// be doubled too: a'b becomes a\'b, then HTML escaping fits it into the attribute.
			return escape(iText.Replace("\\", "\\\\").Replace("'", "\\'"));
		}

		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
