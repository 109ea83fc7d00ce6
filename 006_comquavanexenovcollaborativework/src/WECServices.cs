/*
 * Stores WEC instances as UTF-8 XML documents through the persistency service and reads them back.
 * Saving exports the WEC to an XML node tree, writes a header and the tree into a byte array,
 * uploads that as a document, and wraps the returned document UID in a PortalUID with adapter
 * "wec" whose ID is the document UID string. Restoring reverses this: it unwraps the document UID,
 * loads the bytes inline or through a streamer, parses them and imports the WEC. Deleting restores
 * first so the WEC can clean up its attached documents before its own document is removed.
 */
using java.io;

using com.quavanex.pprnbpersistency;
using com.quavanex.pprnbpersistency.exception;
using com.quavanex.pprnbpersistency.interfaces;

using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.enovcollaborativeworkspace.services;
using com.quavanex.enovcollaborativeworkspace.exception;

namespace com.quavanex.enovcollaborativeworkspace.enovcwswec.wec
{
    public class WECServices
    {
        /// <summary>
        /// Declares UTF-8, matching the encoding of the writer the header is written with in
        /// saveWEC.
        /// </summary>
        private const string XML_HEADER = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";

        /**
         *  Save the WEC instance as an XMl document
         */
        public static PortalUID saveWEC( CATSession iSession, WEC wec)
        {
            return saveWEC( iSession, wec, false);
        }

        /// <summary>
        /// Same as saveWEC, but once the upload succeeds it also bookmarks the new UID under the
        /// WEC's name and metadata.
        /// </summary>
        public static PortalUID saveAndBookmarkWEC( CATSession iSession, WEC wec)

        {
            return saveWEC( iSession, wec, true);
        }

        /// <summary>
        /// Returns null when the UID is null, its adapter is not "wec", its ID is null, no service
        /// is available or nothing is loaded; load and read failures are thrown as WECException.
        /// </summary>
        public static WEC restoreWEC( CATSession iSession, PortalUID pUid)
        {
            WEC wec = null;
            if( (pUid!=null) && ("wec".Equals(pUid.getAdapter())) && (pUid.getID()!=null))
            {

                // The ID of a "wec" UID holds the string form of the stored document's UID, as
                // built in saveWEC.
                PortalUID docUid = PortalUID.getPortalUID( pUid.getID());

                DocumentDescription dd = null;

                try
                {
                    PersistencyService service = PersistencyService.getPersistencyService( iSession);
                    if( (docUid!=null) && (service!=null))
                        dd = service.loadDocument( iSession, docUid);
                }
                catch (PersistencyException e)
                {
                    throw new WECException( 20, e);
                }


                if( dd != null)
                {
                    sbyte []xmlData = null;

                    // Streamed documents are read in a single call into a buffer sized from
                    // getSize, between openStream and closeStream.
                    if( dd.isStreamMode())
                    {
                        DocumentStreamerIF ds = dd.getDocumentStreamer();
                        try
                        {
                            ds.openStream( iSession);
                            int dataLength = ds.getSize();
                            xmlData = new sbyte[dataLength];
                            ds.read( xmlData, 0, dataLength);
                            ds.closeStream( iSession);
                        }
                        catch (PersistencyException e)
                        {
                            throw new WECException( 20, e);
                        }
                    }
                    else
                    {
                        xmlData = dd.getData();
                    }

                    CATXMLNode pRootNode = null;

                    // Convert byte stream into a character stream for XML parsing
                    ByteArrayInputStream bai = new ByteArrayInputStream(xmlData);
                    try
                    {
                        // Decodes as UTF-8 so the bytes are read with the same encoding saveWEC
                        // wrote them in.
                        InputStreamReader isr = new InputStreamReader(bai, "UTF8");

                        // Parse the XML file
                        pRootNode =CATXMLNode.createNode( isr);
                    }
                    catch( java.io.UnsupportedEncodingException uee)
                    {
                        throw new WECException( 0, uee);
                    }

                    // Restore Tabs
                    if( pRootNode != null)
                        wec = WEC.importFromXMLDocument(pRootNode);
                }
            }

            return wec;
        }

        private static PortalUID saveWEC( CATSession iSession, WEC wec, bool createBookmark)
        {
            // A null WEC uploads nothing and yields a null UID.
            if( wec == null) return null;

            /**
              * 1.Convertit the WEC into an XML document
              */
            CATXMLNode rootNode = WEC.exportToXMLDocument( iSession, wec);
            sbyte[] data = null;

            // Dump the XML node into a byte dataStream
            ByteArrayOutputStream bao = new ByteArrayOutputStream();

            try
            {
                Writer sw = new  OutputStreamWriter( bao, "UTF8");
                sw.write( XML_HEADER);
                rootNode.streamNode( sw);
                sw.write( "\r\n");
                // Flushing and closing the writer before toByteArray pushes any buffered
                // characters into the byte stream.
                sw.flush();
                sw.close();
                bao.close();
                data = bao.toByteArray();
            }
            catch( IOException ie)
            {
                throw new WECException( 0, ie);
            }


            /** 2. Create a document with the XML data*/
            DocumentDescription docDescriptor = new DocumentDescription( wec.getName(), wec.getType());
            docDescriptor.setData( data);
            PortalUID wecUid = null;
            PersistencyService service = null;

            PortalUID docUid = null;
            try
            {
                service = PersistencyService.getPersistencyService( iSession);
                if( service != null)
                    docUid = service.uploadDocument( iSession, wec.getName(), docDescriptor);
            }
            catch (PersistencyException e)
            {
                throw new WECException( 10, e);
            }

            // For example, a document UID whose string is S becomes a UID with adapter "wec", the
            // literal "default", ID S and the WEC's type; restoreWEC turns S back into the
            // document UID.
            if( docUid != null)
                wecUid =  PortalUID.getPortalUID( "wec", "default", docUid.ToString(), wec.getType());

            /** 3. Bookmark the widget if necessary*/
            if( wecUid != null)
            {
                // A bookmark failure is thrown after the upload, so the document stays stored even
                // though no UID is returned.
                if( createBookmark == true)
                {
                    try
                    {
                        global::com.quavanex.enovcollaborativeworkspace.services.BookmarkService.bookmarkElement(iSession, wec.getName(), wecUid, wec.getMetadata());
                    }
                    catch (BookmarkException e)
                    {
                        throw new WECException( 30, e);
                    }
                }
            }

            return wecUid;
        }

        /// <summary>
        /// Unlike restoreWEC, this does not check pUid for null or check its adapter before reading
        /// its ID.
        /// </summary>
        public static void deleteWEC( CATSession iSession, PortalUID pUid)
        {
            PersistencyService service = null;

            PortalUID docUid = PortalUID.getPortalUID( pUid.getID());
            if( docUid == null)
                return;

            // If the WEC cannot be restored, the method returns without removing the stored
            // document.
            WEC wec = restoreWEC(iSession,  pUid);
            if( wec == null) return;

            // Clean atached documents
            wec.cleanup( iSession);

            try
            {
                service = PersistencyService.getPersistencyService( iSession);
                if( service != null)
                    service.removeDocument( iSession, docUid);
            }
            catch (PersistencyException e)
            {
                throw new WECException( 40, e);
            }
        }

    }
}
