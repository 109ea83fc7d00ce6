/*
 * Renders a graph viewer dialog into an HTML page and turns page messages of the form LaunchCmd_
 * back into viewer commands. render first registers change callbacks. It then draws either a Java
 * applet, when the model has root data, or a white logo placeholder. The applet path builds jar
 * URLs and a parameter table. Depending on layout, it emits either a body onLoad call to a page
 * script or script-written object and embed tags. Loose versus fixed sizing, decided by
 * isPositionLoose, shapes every branch. Plugin download locations are read from settings under
 * SETTING_REPO_NAME.
 */
using System;
using System.Collections;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.PPRNUIPsn.model;

namespace com.quavanex.PPRNUIPsn.widget.html
{
    /// <summary>
    /// Every method that takes a dialog casts it to CATGraphViewer, so any other dialog type fails
    /// with an InvalidCastException.
    /// </summary>
    public class CATGraphViewer_html : CATHTMLWidgetRenderer
    {
            /// <summary>
    /// Dictionary setting key
    /// </summary>
              public const System.String SETTING_REPO_NAME = "LORDELORNavigator";

		/// <summary>
		/// The 10-character prefix LaunchCmd_ is cut off, so LaunchCmd_Expand fires command ID
		/// Expand on the viewer; null or other messages are ignored.
		/// </summary>
		public override void  translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
			if (iMessage != null && iMessage.StartsWith("LaunchCmd_"))
			{
				System.String cmdID = iMessage.Substring(10);
				CATGraphViewer gv = (CATGraphViewer) iDialog;
					
				gv._internalFireCommand(cmdID);
			}
		}


        // --------------------------------------------------------------------------
        //  Private methods section
        // --------------------------------------------------------------------------
        private bool isPositionLoose(CATHTMLRenderer iRenderer, CATRect iPosition)
        {
            // On some platform we need to use resource URI to manage absolute absolute positionning (MacOSX, WinIE)
            bool isLoose = CATPosition.isLooseConstr(iPosition);
            // A loose position stays loose unless the browser type is not 1 and the browser is not
            // on Windows; for example, type 2 on a non-Windows browser forces fixed sizing.
            CATBrowserProperties browser = iRenderer.getBrowser();
            int windowMode = browser.getType();
            if (windowMode != 1 && !browser.isWindows())
                isLoose = false;
            return isLoose;
        }

        public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {

            CATGraphViewer gv = (CATGraphViewer)iDialog;
            
            // These five viewer notifications all route to the renderer's onInternalChange
            // callback, and they are registered again on each render call.
            gv.addCallback(gv.getRefreshTreePrivateNotification(), iRenderer, "onInternalChange", null);
            gv.addCallback(gv.getRefreshViewNotification(), iRenderer, "onInternalChange", null);
            gv.addCallback(gv.getFilterPrivateNotification(), iRenderer, "onInternalChange", null);
            gv.addCallback(gv.getSelectPrivateNotification(), iRenderer, "onInternalChange", null);
            gv.addCallback(gv.getBranchNotification(), iRenderer, "onInternalChange", null);

            CATGraphModelLinkKey model = gv.getGraphModel();
            // With no model, or a model without roots, a white table holding the viewer logo
            // replaces the applet.
            if (model != null)
            {
                // --------------------------------------
                // Create and Render applet in this case
                // --------------------------------------
                if (model.isMultiRootSupported())
                {
                    // Check if the roots vector exists and is initialized or not
                    if (model.getRoots() != null)
                    {
                        this.renderApplet(iRenderer, iDocumentWriter, iDialog, iPosition);
                    }
                    else
                    {
                        // Loose placement fills the container at 100 percent, while fixed
                        // placement uses the pixel width and height from iPosition.
                        if (this.isPositionLoose(iRenderer, iPosition))
                        {
                            iDocumentWriter.writeln("<table style='background: #FFFFFF;' width='100%' height='100%'><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                        }
                        else
                        {
                            iDocumentWriter.writeln("<table style='background: #FFFFFF;' width=" + iPosition.w + " height=" + iPosition.h + "><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                        }
                    }
                }
                else
                {                                      
                    if (model.getRoot() != null)
                    {
                        this.renderApplet(iRenderer, iDocumentWriter, iDialog, iPosition);
                    }
                    else
                    {
                        if (this.isPositionLoose(iRenderer, iPosition))
                        {
                            iDocumentWriter.writeln("<table style='background: #FFFFFF;' width='100%' height='100%'><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                        }
                        else
                        {
                            iDocumentWriter.writeln("<table style='background: #FFFFFF;' width=" + iPosition.w + " height=" + iPosition.h + "><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                        }
                    }
                }                
            }
            else
            {
                if (this.isPositionLoose(iRenderer, iPosition))
                {
                    iDocumentWriter.writeln("<table style='background: #FFFFFF;' width='100%' height='100%'><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                }
                else
                {
                    iDocumentWriter.writeln("<table style='background: #FFFFFF;' width=" + iPosition.w + " height=" + iPosition.h + "><tr><td align=center><img border=0 src='" + iRenderer.getIconURI("CATJDialogViewerLogo.jpg") + "'></td></tr></table>");
                }
            }
        }

        private void renderApplet(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {

            // Shared jars come from docs/java under the file servlet URI. The graph applet jar
            // comes from a folder named by getOSDirectory; an unmatched OS makes that name empty,
            // giving a multios//jar path.
            System.String codebase = CATServletManager.getURI(iDialog.getSession(), "file") + "/docs/java/";

          System.String fullcodebase = CATServletManager.getURI(iDialog.getSession(), "file") + "/multios/" + getOSDirectory() + "/jar/" ;
          System.String[] jarsTab = { codebase + "CATJSystem.jar", codebase + "xmlapi.jar",fullcodebase+"ENOVIAGraphApplet.jar",codebase+"graphlayout.jar"};
            
            this.jdkApplet(jarsTab, codebase, iDialog, iRenderer, iDocumentWriter, iPosition);
        }

        private void jdkApplet(System.String[] jarsTab, System.String codebase, CATDialog iDialog, CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATRect iPosition)
        {

            // The included script must define graphViewerRender and the other graphViewer helper
            // functions called by the generated JavaScript below.
            iDocumentWriter.includeScript("CATGraphViewer.js");

            CATGraphViewer gv = (CATGraphViewer)iDialog;
            System.Collections.Hashtable ht = this.buildParameterTable(jarsTab, codebase, iDialog, iRenderer, iDocumentWriter, iPosition);
            // The viewer's hash code forms the element ID, the same number passed to the applet as
            // hID.
            System.String id = "viewer" + gv.GetHashCode();
            bool isLoose = this.isPositionLoose(iRenderer, iPosition);
            // Fixed layout writes an empty table placeholder and registers graphViewerRender for
            // onLoad and onResize. The call receives the ID, a loose flag and a flat parameter
            // array.
            if (!isLoose)                   
            {
                iDocumentWriter.write("<TABLE ID='" + id + "'></TABLE>");                        
            System.Text.StringBuilder sb = new System.Text.StringBuilder("graphViewerRender(\"");
            sb.Append(id);
            sb.Append("\",");
            sb.Append(isLoose ? "true" : "false");
            sb.Append(",[");
            
            // Parameters are serialized as alternating quoted keys and values, for example
            // "hID","123","location","Browser", in Hashtable order, which is not fixed.
            System.Collections.IEnumerator enumerator = ht.Keys.GetEnumerator();
            bool first = true;
            
            while (enumerator.MoveNext())
            {
               System.String key = (System.String) enumerator.Current;
              
               System.String  value = (System.String)ht[key];

                // A comma goes before every key/value pair except the first.
                if (first) first = false;
                else       sb.Append(",");              
                sb.Append("\"");
                sb.Append(key);
                sb.Append("\",\"");
                sb.Append(value);
                sb.Append("\"");

            }            
            
            // When no frame URL was stored, the bare expression window.location.href is appended
            // unquoted, so the browser supplies the page address when the script runs.
            if (ht["cmdHTML"] == null)
            {
                sb.Append(",\"cmdHTML\", window.location.href");
            }
            sb.Append("]);");
            
            iDocumentWriter.addBodyEventHandler("onLoad",sb.ToString());
            
            if (! isLoose)
                iDocumentWriter.addBodyEventHandler("onResize",sb.ToString());

            }
            else
            {
                // Loose layout writes object and embed tags through document.writeln while the
                // page is parsed. Param children and embed attributes are built from the same
                // parameter table.
                iDocumentWriter.writeln("<script language=Javascript>");
                if (isLoose)
                    iDocumentWriter.writeln("document.writeln(\"<object classid='\"+graphViewerWinDynamicClsid()+\"' id='viewer" + gv.GetHashCode() + "' width='100%' height='100%' codebase='\"+graphViewerWinJavaPluginURL()+\"'>\");");
                else
                    iDocumentWriter.writeln("document.writeln(\"<object classid='\"+graphViewerWinDynamicClsid()+\"' id='viewer" + gv.GetHashCode() + "' width='" + iPosition.w + "' height='" + iPosition.h + "' codebase='\"+graphViewerWinJavaPluginURL()+\"'>\");");

                this.renderJavaObjectTagContent(iDocumentWriter, ht);
                // The EMBED markup is nested inside a COMMENT element within the object tag,
                // keeping the object parameters and the embed attributes in one block.
                iDocumentWriter.writeln("document.writeln(\"<COMMENT>\");");
                iDocumentWriter.writeln("document.writeln(\"<EMBED\");");
                this.renderJavaEmbedTagContent(iDocumentWriter, ht);
                bool isWindows = iRenderer.getBrowser().isWindows();
                // pluginspage gets the configured download location for Windows or other browsers,
                // or an empty string when none is found.
                System.String pluginLocation = CATGraphViewer_html.getJavaPlugInSettings(iDialog.getSession(), isWindows);
                if (isLoose)
                    iDocumentWriter.writeln("document.writeln(\"width='100%' height='100%' pluginspage='" + pluginLocation + "'>\");");
                else
                    iDocumentWriter.writeln("document.writeln(\"width='" + iPosition.w + "' height='" + iPosition.h + "' pluginspage='" + pluginLocation + "'>\");");
                 
                iDocumentWriter.writeln("document.writeln(\"<NOEMBED>\");");
                iDocumentWriter.writeln("document.writeln(\"</NOEMBED>\");");
                iDocumentWriter.writeln("document.writeln(\"</EMBED>\");");
                iDocumentWriter.writeln("document.writeln(\"</COMMENT>\");");
                iDocumentWriter.writeln("document.writeln(\"</object>\");");
                iDocumentWriter.writeln("</script>");
            }
        }

        private System.Collections.Hashtable buildParameterTable(System.String[] jarsTab, System.String codebase, CATDialog iDialog, CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATRect iPosition)
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();

            CATGraphViewer gv = (CATGraphViewer)iDialog;

            // The value embeds a quote-plus sequence that closes and reopens the JavaScript string
            // it is later written into. As a result, graphViewerJavaAppletVersion() is evaluated
            // in the browser on both output paths.
            ht["type"] = "application/x-java-applet;version=\"+graphViewerJavaAppletVersion()+\"";

            // archive is a comma-separated list of the given jar URLs followed by each viewer
            // library prefixed with codebase. For example, two jars plus library a.jar give
            // j1,j2,codebase followed by a.jar. An empty array omits archive, libraries included.
            if (jarsTab.Length >= 1)
            {
                System.String jarsArg = jarsTab[0];
                for (int i = 1; i < jarsTab.Length; i++)
                    jarsArg = jarsArg + "," + jarsTab[i];

                java.util.Enumeration enumerator = gv.getLibraries();

                if (enumerator != null)
                {
                    while (enumerator.hasMoreElements())
                    {
                        System.String libraryPathname = (System.String)enumerator.nextElement();
                        jarsArg = jarsArg + "," + codebase + libraryPathname;
                    }
                }
                ht["archive"] = jarsArg;
            }

            ht["code"] = "com/quavanex/PPRNBGraphApplet/applet/GraphViewerApplet.class";
            ht["codebase"] = codebase;
            ht["hID"] = "" + gv.GetHashCode();
            ht["servlet"] = CATServletManager.getURI(iDialog.getSession(), "xml") + "/";
            CATHTMLFrame frm = iRenderer.getFrame();
            System.String url = frm.getFullURL();
            // cmdHTML is stored only when the frame reports a full URL; both renderers otherwise
            // fall back to window.location.href.
            if (url != null)
                ht["cmdHTML"] = url;
            ht["resourceURI"] = CATServletManager.getURI(iDialog.getSession(), "file") + "/";
            ht["location"] = "Browser";
            // The dialog path is passed to the applet as Root=path in the parameters entry.
            System.String path = "Root=" + iDialog.getPath();
            ht["parameters"] = path;
            ht["sessionID"] = iDialog.getSession().getProperty("HTTP.Session");
            return ht;
        }

        private void renderJavaObjectTagContent(CATHTMLDocumentWriter iDocumentWriter, System.Collections.Hashtable iParams)
        {
            System.Collections.IEnumerator e = iParams.Keys.GetEnumerator();
            while (e.MoveNext())
            {
                System.String key =(System.String) e.Current;
                System.String val = (System.String)iParams[key];
                // Each entry becomes a document.writeln line emitting a Param tag, with the value
                // in single quotes.
                iDocumentWriter.writeln("document.writeln(\"<Param Name=" + key + " Value='" + val + "'/>\");");
            }

            if (iParams["cmdHTML"] == null)
            {
                iDocumentWriter.writeln("document.writeln(\"<Param Name=cmdHTML Value='\"+window.location.href+\"'/>\");");
            }
        }

        /// <summary>
        /// Writes each entry as a key='value' attribute line inside the EMBED tag opened by the
        /// caller, which then adds width, height and pluginspage to close it.
        /// </summary>
        private void renderJavaEmbedTagContent(CATHTMLDocumentWriter iDocumentWriter, System.Collections.Hashtable iParams)
        {
            System.Collections.IEnumerator e = iParams.Keys.GetEnumerator(); 
            while (e.MoveNext())
            {
                System.String key = (System.String)e.Current;
                System.String val = (System.String)iParams[key];
                iDocumentWriter.writeln("document.writeln(\"" + key + "='" + val + "'\");");
            }

            if (iParams["cmdHTML"] == null)
            {
                iDocumentWriter.writeln("document.writeln(\"cmdHTML='\"+window.location.href+\"'\");");
            }
        }

        private void jViewsApplet(System.String[] jarsTab, System.String codebase, CATDialog iDialog, CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATRect iPosition)
        {

            CATGraphViewer gv = (CATGraphViewer)iDialog;
            if (this.isPositionLoose(iRenderer, iPosition))
                iDocumentWriter.writeln("<Applet codebase='" + codebase + "' width='100%' height='100%' code=com.quavanex.PPRNBGraphApplet.applet.GraphViewerApplet");
            else
            {
                // Fixed sizes are padded by 8 pixels in width and 38 in height, so 400 by 300
                // becomes 408 by 338.
                int width = iPosition.w + 8;
                int height = iPosition.h + 38;
                iDocumentWriter.writeln("<Applet codebase='" + codebase + "' width=" + width + " height=" + height + " code=com.quavanex.PPRNBGraphApplet.applet.GraphViewerApplet");
            }

            if (jarsTab.Length >= 1)
            {
                // Here codebase is prefixed to every jar entry, whereas buildParameterTable uses
                // the entries as given.
                iDocumentWriter.write(" archive='" + codebase + jarsTab[0]);
                for (int i = 1; i < jarsTab.Length; i++)
                    iDocumentWriter.write("," + codebase + jarsTab[i]);
                java.util.Enumeration enumerator = gv.getLibraries();

                if (enumerator != null)
                {
                    while (enumerator.hasMoreElements())
                    {
                        System.String libraryPathname = (System.String)enumerator.nextElement();
                        iDocumentWriter.write("," + codebase + libraryPathname);
                    }
                }
                iDocumentWriter.write("'");
            }
            iDocumentWriter.writeln("/>");
            iDocumentWriter.writeln("<Param Name=hID Value='" + gv.GetHashCode() + "'/>");
            iDocumentWriter.writeln("<Param Name=servlet Value='" + CATServletManager.getURI(iDialog.getSession(), "xml") + "/'/>");
            CATHTMLFrame frm = iRenderer.getFrame();
            System.String url = frm.getFullURL();
            // Without a frame URL, an inline script writes the cmdHTML Param using the browser's
            // current location.
            if (url != null)
                iDocumentWriter.writeln("<Param Name=cmdHTML Value='" + url + "'/>");
            else
                iDocumentWriter.writeln("<script>document.writeln(\"<Param Name=cmdHTML Value='\"+window.location.href+\"'/>\");</script>");
            iDocumentWriter.writeln("<Param Name=resourceURI Value='" + CATServletManager.getURI(iDialog.getSession(), "file") + "/'/>");
            iDocumentWriter.writeln("<Param Name=location Value='Browser'/>");
            System.String path = "Root=" + iDialog.getPath();
            iDocumentWriter.writeln("<Param Name=parameters Value='" + path + "'/>");
            iDocumentWriter.writeln("<Param Name=sessionID Value='" + iDialog.getSession().getProperty("HTTP.Session") + "'/>");
            iDocumentWriter.writeln("</Applet>");
        }

        /// <summary>
        /// Reports a zero size, so no preferred size comes from this renderer.
        /// </summary>
        public override CATSize computeSize(CATDialog dlg)
        {
            return new CATSize(0, 0);
        }

        private System.String getOSDirectory()
        {
            // The os.name property is upper-cased and matched by substring in a fixed order. For
            // example, "Windows Server" gives intel_a, while a missing or unmatched name gives the
            // empty string.
            System.String os_name = java.lang.System.getProperty("os.name");
            System.String ds = "";

            if (os_name == null)
                os_name = "";
            else
                os_name = os_name.ToUpper();

            if (os_name.IndexOf("SOLARIS") !=-1 || os_name.IndexOf("SUNOS") != -1)
            	ds = "solaris_a";
           
            else if (os_name.IndexOf("AIX") != -1) 
            	ds = "aix_a";

            else if (os_name.IndexOf("HP-UX") != -1) 
            	ds = "hpux_b";

            else if (os_name.IndexOf("IRIX") != -1) 
            	ds = "irix_a";

            else if (os_name.IndexOf("WINDOWS") != -1) 
            	ds = "intel_a";
            
            return ds;
        }

    public static System.String getJavaPlugInSettings(CATSession iSession, bool isWindows)
    {
       System.String pluginLocation = null;

       // A null session yields an empty string. Otherwise a setting is built from the session
       // environment with iURIOnly set to true, and the lookup is delegated to the overload below.
       if (iSession != null)
       {
          bool iURIOnly = true;
          CATSetting setting = new CATSetting(iSession.getEnv(), iURIOnly);
          pluginLocation = getJavaPlugInSettings(setting, isWindows);
       }

       return (pluginLocation != null) ? pluginLocation : "";
    }

    public static System.String getJavaPlugInSettings(CATSetting iSetting, bool isWindows)
    {
        System.String pluginLocation = null;

       if (iSetting != null)
       {
          try
          {
             // Windows browsers read JavaPluginConfigInstallerIE with a built-in download page as
             // default; other browsers read JavaPluginConfigInstallerMozilla with an empty
             // default.
             if (isWindows)
                pluginLocation = iSetting.getString(SETTING_REPO_NAME,"JavaPluginConfigInstallerIE","http://java.sun.com/products/plugin/index.html#download");
             else
                pluginLocation = iSetting.getString(SETTING_REPO_NAME,"JavaPluginConfigInstallerMozilla","");
          }
          catch (com.quavanex.catjsystem.catjsysetting.CATSettingException ex)
          {
             // A setting error is printed and swallowed, leaving the location null, so the method
             // returns an empty string.
             ex.printStackTrace();
          }
       }

       return (pluginLocation != null) ? pluginLocation : "";
    }
    }
}
