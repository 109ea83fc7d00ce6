using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using java.io;
using java.lang;
using java.util;

using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.pprnbpersistency;
using com.quavanex.pprnbpersistency.exception;
using com.quavanex.pprnbpersistency.interfaces;

namespace com.quavanex.enovcollaborativeworkspace.enovcwswec.wec
{

   /// * Implements a WEC objects that contains various information (Specifications + Results + Metadata)
   /// * <BR>The object provides automatic storage on commit (if necessary) and automatic restore (on demand).
   public class WEC
   {
       /// <summary>
       /// Payloads strictly larger than this many bytes are uploaded as separate documents on
       /// commit; smaller ones stay in memory and go into the XML as Base64. For example, 1024
       /// bytes stays internal and 1025 bytes is uploaded.
       /// </summary>
       public const int MAX_SIZE_FOR_INTERNAL = 1024;

       public const System.String ADAPTER_NAME = "wec";

       //mime types for internal storage: should be removed in ESTA5
	private const String SPECIFICATIONS_MIMETYPE = "wec-specifications";
	/// <summary>
	/// Mime types given to the separate documents that commit uploads.
	/// </summary>
	private const String RESULTS_MIMETYPE = "wec-results";

	/**
	 * attributes: they are serialized in the XML version of the WEC
	 */
	private String type;
	private String name;
	private String description;
	private String[] metadata;

	/**
	 * attributes which are not serialized in XML
	 * ...because they can have been cleared 
	 */
	private PortalUID specID;
	/// <summary>
	/// A payload may be held as bytes, as an external id, or as both. Bytes that are null while an
	/// id is set are loaded on demand by the matching getter.
	/// </summary>
	private sbyte[] specStorage;
	private bool needSpecCommit;
	private PortalUID resultID;
	private sbyte[] resultStorage;
	private bool needResultCommit;

	/**
	 * Creates a WEC object containing a specific type of WEC document
	 * @param type WEC type (ex: CATAnalysisWEC...)
	 * @exception WECException
	 */
	public WEC(String type)
	{
		needSpecCommit 		 = false;
		needResultCommit 	 = false;
    
	   // Null or empty types are rejected with INVALID_TYPE. importFromXMLDocument also goes
	   // through this constructor, so XML without a "type" attribute throws here.
	   if ((type == null) || (StringImpl.length(type) <= 0))
			throw new WECException (WECException.INVALID_TYPE);

		this.type = type;
	}

	/*
	 * * @returns a String holding the WEC type
	 */
	public virtual String getType() 
	{
		return type;
	}

	/*
	 * * @param name a String holding the WEC name
	 */
	public virtual void setName(String name) 
	{
		this.name = name;
	}

	/*
	 * @return a String holding the WEC name
	 */
	public virtual String getName() 
	{
		return name;
	}
    
	/*
	 * * @param description a String holding the WEC description
	 */
	public virtual void setDescription(String description) 
	{
		this.description = description;
	}

	/*
	 * * @param metadata an Array of String where each one is a metadata for the WEC
	 */
	public virtual void setMetadata(String[] metadata) 
	{
		this.metadata = metadata;
	}
    
	/*
	 * * @return a String holding the WEC description
	 */
	public virtual String getDescription() 
	{
		return description;
	}

	/*
	 * * @return an Array holding the WEC metadata; each element is a metadata
	 */
	public virtual String[] getMetadata() 
	{
		return metadata;
	}

	/**
	 * Stores the specified Specifications within the WEC.
	 * <P> Depending on their size, the specifications will be stored into the XML Document
	 * or as an external document on commit.
	 * <P> Note : if you want to erase previously defined specifications, call setSpecifications (session, null).
	 * @param Session use to store document (if necessary)
	 * @param data a byte array containing the output of the CATAnalysis Document
	 * @exception WECException
	 * @see WEC
	 * @see #getSpecifications
	 */
	public virtual void setSpecifications(CATSession iSession, sbyte[] data)
	{
		// Nothing is stored yet; the bytes are kept and only handled by the next commit.
		specStorage = data;
		needSpecCommit = true;
	}

	/**
	 * Stores the specified Results within the WEC.
	 * <P> Depending on their size, the results will be stored into the XML Document
	 * or as an external document on commit.
	 * <P> Note : if you want to erase previously defined results, call setResults (session,null).
	 * @param Session use to store document (if necessary)
	 * @param data a byte array containing the output of the CATAnalysis Document
	 * @exception WECException
	 * @see WEC
	 * @see #getResults
	 */
	public virtual void setResults(CATSession iSession, sbyte[] data) 
	{
		resultStorage = data;
		needResultCommit = true;
	}

	/**
	 * Returns a byte array holding Specifications of the WEC (if already defined).
	 * @param session Session to use
	 * @exception WECException
	 * @see WEC
	 * @see #setSpecifications
	 */
	public virtual sbyte[] getSpecifications(CATSession iSession)
	{
		// Loads only when no bytes are held and an external id exists. The loaded bytes are cached
		// in specStorage, so later calls do not reload. If no persistency service is available,
		// null is returned.
		if ((specStorage == null) && (specID != null))
		{
			try
		   	{
				PersistencyService ps = PersistencyService.getPersistencyService(iSession);
				if (ps != null)
				{
					DocumentDescription desc = ps.loadDocument(iSession, specID);
					specStorage = streamToArray(iSession, desc);
				}
			}
			catch(PersistencyException pex)
			{
				throw new WECException (WECException.RESTORE_FAILED, pex);
			}
		}

		return specStorage;
	}

	/**
	 * Returns a byte array holding Results of the WEC (if already defined).
	 * @param session Session to use
	 * @exception WECException
	 * @see WEC
	 * @see #setResults
	 */
	public virtual sbyte[] getResults(CATSession iSession)
	{
		// Same on-demand loading and caching rule as getSpecifications, applied to the results.
		if ((resultStorage == null) && (resultID != null))
		{
			try
		   	{
				PersistencyService ps = PersistencyService.getPersistencyService(iSession);
				if (ps != null)
				{
					DocumentDescription desc = ps.loadDocument(iSession, resultID);
					resultStorage = streamToArray(iSession, desc);
				}
			}
			catch(PersistencyException pex)
			{
				throw new WECException (WECException.RESTORE_FAILED, pex);
			}
		}

		return resultStorage;
	}

	/**
	 * Indicates the WEC to commit the changes
	 * (Should not be used by client code)
	 * @param session Session to use
	 * @exception WECException
	 */
	public virtual void commit(CATSession iSession)
	{
		// Commit the document
		if (needSpecCommit)
		{
			// Data of MAX_SIZE_FOR_INTERNAL bytes or fewer is not uploaded and stays in
			// specStorage for the XML export. Uploaded data also stays cached in memory.
			if ((specStorage != null) && ((specStorage.Length) > MAX_SIZE_FOR_INTERNAL))
			{
				try
				{
					// Create a persistent Document
					DocumentDescription doc = new DocumentDescription (getName(), SPECIFICATIONS_MIMETYPE);
					doc.setData (specStorage);
				
					PersistencyService ps = PersistencyService.getPersistencyService (iSession);

					// Remove the old only if exist
					if (specID != null)
					{
						// A failed removal is ignored so the upload still goes ahead. specID then
						// keeps the old id until the upload replaces it.
						try 
						{
							if (ps != null)
								ps.removeDocument (iSession, specID);
							specID = null;
						} 
						catch(PersistencyException) 
						{
						}
					}
                    
					// Upload a new document if service is available
					if (ps != null)
						specID = ps.uploadDocument(iSession, getName() + "_SPECS", doc);
				}
				catch (PersistencyException e)
				{
					// Cannot save the document
					throw new WECException (WECException.SAVE_FAILED, e);
				}
			}
			else if (specID != null)
			{
				// The previous external document no longer matches the held data
				try
				{
					PersistencyService ps = PersistencyService.getPersistencyService (iSession);
					if (ps != null)
						ps.removeDocument (iSession, specID);
				}
				catch(PersistencyException)
				{
				}
				specID = null;
			}
		}
		// Cleared even when nothing was uploaded, because the data was small or null. If
		// SAVE_FAILED was thrown above, this line is not reached and the flag stays set.
		needSpecCommit = false;

		// Same size rule and upload steps as the specifications, with the document name suffixed
		// "_RESULTS".
		if (needResultCommit)
		{
			if ((resultStorage != null) && ((resultStorage.Length) > MAX_SIZE_FOR_INTERNAL))
			{
				try
				{
					// Create a persistent Document
					DocumentDescription doc = new DocumentDescription (getName(), RESULTS_MIMETYPE);
					doc.setData (resultStorage);
				
					PersistencyService ps = PersistencyService.getPersistencyService (iSession);

					// Remove the old only if exist
					if (resultID != null)
					{
						try 
						{
							if (ps != null)
								ps.removeDocument (iSession, resultID);
							resultID = null;
						} 
						catch(PersistencyException) 
						{
						}
					}
                    
					// Upload a new document if service is available
					if (ps != null)
						resultID = PersistencyService.getPersistencyService(iSession).uploadDocument(iSession, getName() + "_RESULTS", doc);
				}
				catch (PersistencyException e)
				{
					// Cannot save the document
					throw new WECException (WECException.SAVE_FAILED, e);
				}
			}
			else if (resultID != null)
			{
				// The previous external document no longer matches the held data
				try
				{
					PersistencyService ps = PersistencyService.getPersistencyService (iSession);
					if (ps != null)
						ps.removeDocument (iSession, resultID);
				}
				catch(PersistencyException)
				{
				}
				resultID = null;
			}
		}
		needResultCommit = false;
	}

	/**
	 * Exports an XML representation of the WEC.
	 * <P>Allow to export the WEC as XML format.
	 * The returned document contains all WEC Information (including Results and Specifications).
	 * This document can be saved or passed to another WEC.importFromXMLDocument.
	 * 
	 * @param iSession Session to use
	 * @param wec the instance to export
	 * @return a CATXMLNode representing document
	 */
   public static CATXMLNode exportToXMLDocument(CATSession iSession, WEC wec)
   {
		// just to be sure that I have a correct WEC WITHOUT any needed Commit
		// and that externalID has been filled out if necessary
		wec.commit(iSession);

		// The commit above has already uploaded any payload larger than MAX_SIZE_FOR_INTERNAL, so
		// the Content nodes below can refer to it by id.
		CATXMLNode document = new CATXMLNode("WEC");

		//Type
		document.setAttr ("type", wec.type);
		
		//Name if any
		if (wec.name != null)
			document.setAttr ("name", wec.name);

		//Informations Node
		CATXMLNode info = new CATXMLNode ("Parameters");
		//Description
		if (wec.description != null)
		{
			CATXMLNode desc = new CATXMLNode ("Description");
			desc.setContent (wec.description);
			info.addChild (desc);
		}
		//Metadata if any
		if (wec.metadata != null)
		{
			CATXMLNode metas = new CATXMLNode ("Metadata");
			for (int i=0; i<wec.metadata.Length; i++)
			{
				CATXMLNode meta = new CATXMLNode ("Meta");
				meta.setContent (wec.metadata[i]);
				metas.addChild (meta);
			}
			info.addChild (metas);
		}
		//Add Info Node to Document
		document.addChild (info);

		//Specifications Node
		if ((wec.specStorage != null) || (wec.specID != null))
		{
			// When both an id and bytes exist, only the id is written. The cached bytes are not
			// embedded.
			bool external = (wec.specID != null);
			info = new CATXMLNode ("Content");
			info.setAttr ("id", "specification");
			if (external == true)
			{
				info.setAttr ("storage", "external");
				info.setAttr ("storage", "external");
				info.setContent (wec.specID.ToString());
			}
			else
			{
				info.setAttr ("storage", "internal");
				// Base64 keeps the binary payload valid as XML text; importFromXMLDocument decodes
				// it.
				info.setContent (CATBase64Utils.encode (wec.specStorage));
			}
			document.addChild (info);
		}

		//Results Node
		if ((wec.resultStorage != null) || (wec.resultID != null))
		{
			bool external = (wec.resultID != null);
			info = new CATXMLNode ("Content");
			info.setAttr ("id", "result");
			if (external == true)
			{
				info.setAttr ("storage", "external");
				info.setContent (wec.resultID.ToString());
			}
			else
			{
				info.setAttr ("storage", "internal");
				info.setContent (CATBase64Utils.encode (wec.resultStorage));
			}
			document.addChild (info);
		}
		return document;
   }

	/**
	 * Imports an XML representation of the WEC.
	 * <P>Import a CATXML Node to restore its WEC object
	 * 
	 * @param root starting node
	 * @return an instance of WEC
	 * @exception WECException
	 */
	public static WEC importFromXMLDocument (CATXMLNode root)
	{
		// Stays null, and is returned as null, when root is null or its tag is not "WEC".
		WEC resu = null;

		//WEC
		if (root != null)
		{
			if (root.tagIs ("WEC"))
			{
				//Type is a mandatory field
				resu = new WEC (root.getAttributeValue ("type"));

				//Name is a mandatory field
				resu.name = root.getAttributeValue ("name");

				// Children with tags other than Parameters and Content are ignored.
				Enumeration childs = root.getChildren();
				while (childs.hasMoreElements())
				{
					CATXMLNode node =  (CATXMLNode)(childs.nextElement());
					String tag = node.getTag();

					//Description et Metadata
					if (StringImpl.equals(tag, "Parameters"))
					{
						Enumeration infos = node.getChildren();
						while (infos.hasMoreElements())
						{
							CATXMLNode info = (CATXMLNode)(infos.nextElement());
							if (info.tagIs ("Description"))
								resu.description = info.getContent ();
							else if (info.tagIs ("Metadata"))
							{
								//read metadata
								Enumeration metas = info.getChildren();
								// Only Meta children are kept, in document order. A later Metadata
								// node replaces an earlier one.
								Vector v = new Vector();
								while (metas.hasMoreElements())
								{
									CATXMLNode meta = (CATXMLNode)(metas.nextElement());
									if (meta.tagIs ("Meta"))
										v.addElement (meta.getContent());
								}

								//Stored in array
								resu.metadata = new String [v.size()];
								v.copyInto (resu.metadata);
							}
						}
					}				
					else if (StringImpl.equals(tag, "Content"))
					{
						// Content nodes with an unknown id or storage value are skipped. Null
						// content leaves the field unset.
						String id  = node.getAttributeValue ("id");
						String storage  = node.getAttributeValue ("storage");

						//specification
						if (StringImpl.equals("specification", id) || 
							StringImpl.equals("result", id))
						{
							if (StringImpl.equals("internal", storage))
							{
								String content = node.getContent();
								if (content != null)
								{
									// The need*Commit flags stay false, so imported bytes are not
									// uploaded by a later commit, whatever their size.
									if (StringImpl.equals("specification", id))
										resu.specStorage = CATBase64Utils.decode(content);
									else
										resu.resultStorage = CATBase64Utils.decode(content);
								}
							}
							else if (StringImpl.equals("external", storage))
							{
								String externalid = node.getContent();
								if (externalid != null)
								{
									if (StringImpl.equals("specification", id))
										resu.specID = PortalUID.getPortalUID(externalid);
									else
										resu.resultID = PortalUID.getPortalUID(externalid);
								}
							}
						}
					}
				}
			}
		}
		return (resu);
	}

	/**
	 * Clears WEC storage in cache (internal mode) or target (external mode).
	 * <P><B>WARNING :</B> this method should be called when the WEC is no more needed.
	 * @param iSession the session to use
	 * @exception WECException
	 */
	public virtual void cleanup(CATSession iSession)
	{
		// The persistency service is only contacted when an external id exists.
		if ((specID != null) || (resultID != null))
		{
			// Remove External Storage
			try
			{
				PersistencyService ps = PersistencyService.getPersistencyService (iSession);
			
				if (ps == null)
					throw new WECException (WECException.DELETE_FAILED);

				if (specID != null)
					ps.removeDocument (iSession, specID);

				if (resultID != null)
					ps.removeDocument (iSession, resultID);
				
				// Reached only if both removals succeed. After DELETE_FAILED, both the ids and the
				// in-memory bytes are left in place.
				specID = null;
				resultID = null;
			}
			catch (PersistencyException e)
			{
				throw new WECException (WECException.DELETE_FAILED, e);
			}
		}

		// Remove Internal Storage
		specStorage = null;
		resultStorage = null;
	}

	/**
	 * Converts a stream to a byte array.
	 * @param Session use to store document (if necessary)
	 * @param doc a description of a document
	 * @exception PersistencyException
	 */
	private sbyte[] streamToArray (CATSession iSession, DocumentDescription desc) 
      {
		sbyte[] resu = null;
		
		if (desc != null)
		{
 			
			if (desc.isStreamMode())
			{
				//INTERNAL mode, read Stream to fill data
				DocumentStreamerIF stream = desc.getDocumentStreamer();


				//Open stream and get size
				stream.openStream (iSession);
				// The array is sized from getSize, so the stream must report its full length once
				// opened.
				int size = stream.getSize();

				//Allocate byte array
				resu = new sbyte [size];

				//Read Stream in data
				stream.read (resu,0, size);

				stream.closeStream(iSession);
			}
			else
				//EXTERNAL storage
				resu = desc.getData ();
		}

		return (resu);
	}

	public new virtual Object MemberwiseClone() 
	{
		base.MemberwiseClone();
		return base.MemberwiseClone();
	}

	public override String ToString() 
	{
		String jloThis;
		jloThis = ObjectImpl.jloToString(this);
		return (jloThis);
	}

   } //WEC
} // Namespace
