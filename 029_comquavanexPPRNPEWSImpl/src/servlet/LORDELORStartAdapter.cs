/*
 * Turns a command string held by the document manager into a PortalUID and then either opens a
 * download URL or closes the dialog. activate reads the command and hands it to StartPerformed.
 * StartPerformed decodes the command, strips any prefix, decodes the value again and parses it. A
 * parsed UID goes to AdapterServices.checkAndInitAdapters, which is given the names of the
 * OKActivateAdapter and KOActivateAdapter callbacks. Success makes close place a CATSubmitURL that
 * points at the pprwsdownload/start servlet. Failure or an unparseable UID unstacks the document
 * instead.
 */
using System;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjdialog;
using GC = com.quavanex.catjdialog.GC;
using com.quavanex.PPRNBJdialog.component;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.adapter;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.lcajnavmessage.utils;

namespace com.quavanex.PPRNPEWSImpl.servlet
{
    public class LORDELORStartAdapter : LORDELORWidgetDialog, LORDELORActivateIF
    {
        /// <summary>
        /// Parent for the CATSubmitURL built in close; it has to be assigned before
        /// OKActivateAdapter fires, because close dereferences it.
        /// </summary>
        public CATFrame myContainer;

        public LORDELORStartAdapter(CATDialog iParent, string iName)
            : base(iParent, iName, "LORDELORStartAdapter")
        {
        }

        public LORDELORStartAdapter()
        {
        }

        public override string getCtrlName()
        {
            return "PPRWPPRStartAdapter";
        }
        /// <summary>
        /// Declares no actions, returning null rather than an empty array.
        /// </summary>
        public override ActionDescription[] getSupportedActions()
        {
            return null;
        }

        /**
         *  appel la servlet pour le telechargement ou l'affichage d'un fichier
         *  suivant les parametres exposes dans la commande <code>StartPerformed</code> pour chaque
         *  adapter de document.
         */
        public virtual void OKActivateAdapter(PortalUID[] uids)
        {
            /*
             * Close dialog
             */
            close(uids[0], true);
        }

        /// <summary>
        /// The error argument is not read; any failure simply pops the document off the manager's
        /// stack.
        /// </summary>
        public virtual void KOActivateAdapter(PortalUID[] uids, CATPPRCtrlError e)
        {
            /*
             * Close dialog with error
             */
            close(null, false);
        }

        /// <summary>
        /// Processing starts only for a non-null, non-empty command; otherwise activation does
        /// nothing.
        /// </summary>
        public virtual void activate()
        {
            string command;
            if ((command = CATDocumentManager.getDocument(this)) != null &&
                command.Length > 0)
                StartPerformed(command);
        }

        public virtual void activateAgain()
        {
        }

        /**
         * validateURL false if not valid URL => send an exception on client side
         * else download document
         */
        private void close(PortalUID uid, bool validateURL)
        {
            // On this branch uid must not be null, since uid.ToString() is called. For example, a
            // root of "/app/" yields "/app/pprwsdownload/start?PortalUID=" followed by the encoded
            // UID.
            if (validateURL)
            {
                string catServletRootURI = "/";
                // Without a session the servlet root falls back to "/".
                if (getSession() != null)
                {
                    CATEnvironment env = getSession().getEnv();
                    catServletRootURI = env.getValue("CATServletRootURI", "/");
                }
                string url = catServletRootURI + "pprwsdownload/start?"
                                               + "PortalUID=" + EncodeDecodeString.encode(uid.ToString());
                CATSubmitURL submitURL = new CATSubmitURL(myContainer, "MyURL");
                myContainer.setConstraints(submitURL, new GC(0, 0, 1, 1,
                                               5, 3));
                submitURL.setURL(url);
            }
            else
            {
                /*
                 * just close servlet not valid URL
                 */
                CATDocumentManager manager = CATDocumentManager.getDocumentManager(this);
                manager.unstack();
            }
        }

        public virtual void StartPerformed(string _doc)
        {
            // The whole command is decoded first. A leading "URL=" (4 characters) or "PortalUID="
            // (10 characters) is cut off, and text with neither prefix is kept as is. The
            // remaining value is then decoded a second time.
            string _document = EncodeDecodeString.decode(_doc);

            if (_document.StartsWith("URL=", StringComparison.Ordinal))
                _document = _document.Substring(4);
            else if (_document.StartsWith("PortalUID=", StringComparison.Ordinal))
                _document = _document.Substring(10);

            _document = EncodeDecodeString.decode(_document);

            java.lang.System.@out.println("noEncodedDocument=" + _document);
            AdapterServices ws = new AdapterServices();
            // getPortalUID yields null for text it cannot parse, which the check below relies on.
            PortalUID[] uids = { PortalUID.getPortalUID(_document) };

            /*
            * Re init PortalUID adapter
            */
            if (uids[0] != null)
                ws.checkAndInitAdapters(this, uids, "OKActivateAdapter", "KOActivateAdapter");
            else
            {
                java.lang.System.@out.println("UID Bad Format");
                close(null, false);
            }
        }
    }
}
