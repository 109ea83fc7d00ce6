using System;
using java.io;
using java.util;
using com.ms.vjsharp.cor;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.defaultkit.BOEngineImpl.type;
using com.quavanex.defaultkit.BOEngineImpl;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// 
	/// <summary> The DefaultBOForm is an object that hold an interaction with the user. As a BOObject the
	/// * DefaultBOForm own a BOInterface that holds all its specific methods.<br>
	/// * The DefaultBOForm exhibits several method to execute and is also a renderer. 
	/// * @see com.quavanex.defaultkit.BOEngineImpl.context.DefaultBOUserExeAccessContext#setUserActivity(BOUserActivity) used to set a User Action to a DefaultBOForm
	/// * Here is an extract of an xml description of a DefaultBOForm :
	/// <pre>
	/// 
	/// <?xml version="1.0"?>
	/// <BOInstance uid="K_00000000000000000000" name="myPAC">
	/// <Form name="F_PROCESS_DEMO"   uid="R_0000000000000000000002"   alias=""   datatype="BOForm">
	/// <BOValue value="(16:00 a2b3cb82aecb416a8601f3ea440cd8f1 16:00 1ec235ff5fb34799951af7465f63b47a 16:00 3a002afbde604c3d844d77ac10ab3d58)"/>
	/// <Activity name="Run"   uid="R_2006082321334776210686"   alias=""   datatype="BOActivity">
	/// <BOValue value="(16:00 3a002afbde604c3d844d77ac10ab3d58 16:00 af1f0e7cfd1c4029a1f5be1f21d77746 16:00 d82e9b1162af432d8824a09d78b354c9  Run  )"/>
	/// </Activity>
	/// </Form>
	/// </BOInstance>
	/// </pre>
	/// 
	/// </summary>
	/// <wiki>
	/// The DefaultBOForm is an object that hold an interaction with the user. As a BOObject the DefaultBOForm own a BOInterface that holds all its specific methods.<br> The DefaultBOForm exhibits several method to execute and is also a renderer.
	/// 
	/// The DefaultBOForm is the default implementation of the business object form. Default implementations of the other BOs are also available in the DEFAULTKIT:
	/// 
	/// [[DefaultBOActivity]]
	/// [[DefaultBOForm]]
	/// [[DefaultBOInlineProcess]]
	/// [[DefaultBOLoop]]
	/// [[DefaultBOParameteredActivity]]
	/// [[DefaultBOProcess]]
	/// [[DefaultBOProcessRoot]]
	/// [[DefaultBOProcessVariable]]
	/// [[DefaultBOUnionAND]]
	/// [[DefaultBOUnionOR]]
	/// [[DefaultBOUserExeAccessContext]]
	/// 
	/// <br>
	/// 
	/// 
	/// Here is an extract of a XML description of a DefaultBOForm :
	/// 
	/// 
	/// <pre>
	/// 
	///<?xml version="1.0"?>
	///<BOInstance uid="K_00000000000000000000" name="myPAC">
	///<Form name="F_PROCESS_DEMO"   uid="R_0000000000000000000002"   alias=""   datatype="BOForm">
	///<BOValue value="(16:00 a2b3cb82aecb416a8601f3ea440cd8f1 16:00 1ec235ff5fb34799951af7465f63b47a 16:00 3a002afbde604c3d844d77ac10ab3d58)"/>
	///<Activity name="Run"   uid="R_2006082321334776210686"   alias=""   datatype="BOActivity">
	///<BOValue value="(16:00 3a002afbde604c3d844d77ac10ab3d58 16:00 af1f0e7cfd1c4029a1f5be1f21d77746 16:00 d82e9b1162af432d8824a09d78b354c9  Run  )"/>
	///</Activity>
	///</Form>
	///</BOInstance>
	/// </pre>
	/// 
	/// </wiki>
	/// 
	[JavaInterfaces("5;com/quavanex/BOInterfaces/BODataInterfaces/BOForm;com/quavanex/corefoundation/BODataInterfaces/BOExecutable;com/quavanex/BOInterfaces/BODataInterfaces/type/BORenderer;com/quavanex/BOInterfaces/BODataInterfaces/BOInterfaceSupported;com/quavanex/BOInterfaces/BODataInterfaces/BOCheckFormItf;")]
	public class DefaultBOForm:DefaultBOObject, BOForm, BOExecutable, BORenderer, 
		BOInterfaceSupported, BOCheckFormItf
	{
		/// <summary>
		/// Starts out null in the constructor and is not filled anywhere in this class.
		/// </summary>
		[JavaFlags(4)]
		public Hashtable parameters;

		[JavaFlags(4)]
		public BOUserExeAccessContext exe_context;

		public DefaultBOForm(BOuid b_uid, System.String b_name):base(b_uid, b_name)
		{
			parameters = null;
		}

		/// <summary>
		/// The form is its own renderer.
		/// </summary>
		public virtual BORenderer getRenderer()
		{
			return this;
		}

		public bool isInterfaceSupported(System.String package_interface)
		{
			if (package_interface != null && package_interface.Equals("com.quavanex.BOInterfaces.BODataInterfaces.BOCheckFormItf"))
				return true;
			
			return false;
		}

		//BOCheckFormItf
		// button pressed as Next
		public bool onNext()
		{
			return true;
		}

		// button pressed as Cancel
		public bool onCancel()
		{
			return true;
		}

		// button pressed as Previous
		public bool onPrevious()
		{
			return true;
		}

		// RW = ReadWrite
		/// <wiki>
		/// method tp getAttributeDefinition
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public override BOAttributeDefinition getAttributeDefinition(BOuid uuid)// throws BOException
		{
			// The definition cache is created lazily on first lookup and then keeps every
			// definition built, keyed by the uid string.
			if (attributes_definition == null)
				attributes_definition = new Hashtable();
			DefaultBOAttributeDefinition bA = (DefaultBOAttributeDefinition) attributes_definition.get(uuid.getAsString());
			if (bA == null)
			{
				// look for attributes definitions to build bA object
				CATXMLNode currentChildNode = _prototype;
				// Only the direct children of the prototype are scanned, not deeper nodes. A child
				// without a uid attribute is skipped.
				Enumeration child = currentChildNode.getChildren();
				CATXMLNode attrNode = null;
				
				while (child.hasMoreElements()) 
				{
					attrNode = (CATXMLNode) child.nextElement();
					
					System.String tmpUuid = attrNode.getAttributeValue("uid");
					if (tmpUuid != null)
					{
						
						// determine whether current node correspond to candidate BOAttributeDefinition
						if (tmpUuid.Equals(uuid.getAsString()))
						{
							// build BOAttributeDefinition Object
							bA = new DefaultBOAttributeDefinition( uuid, getAttributeValue(attrNode, "name") );
							bA.setAlias(getAttributeValue(attrNode, "alias"));
							bA.setDataType(getAttributeValue(attrNode, "datatype"));
							attributes_definition.put(tmpUuid, bA);
						}
					}
				}
			}
			// Returns null when no child carries the requested uid. Nothing is cached in that
			// case, so the next call scans again.
			return bA;
		}

		/// <wiki>
		/// method to obtain list of all Attributes of this (instance or activity)
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public BOuid[] getListOfAttributes()// throws BOException
		{
			return null;
		}

		/// <wiki>
		/// method to get the name of the attribute identified by uuid
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public System.String getAttributeName(BOuid uuid)// throws BOException
		{
			return "";
		}

		/// <wiki>
		/// method to get alias of attribute with uuid identifier
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public System.String getAttributeAlias(BOuid uuid)// throws BOException
		{
			return "";
		}

		/// <wiki>
		/// method to get the type of data of attribute with uuid identifier
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public System.String getAttributeDataType(BOuid uuid)// throws BOException
		{
			return "";
		}

		/// <wiki>
		/// method to get the possible range of attribute with uuid identifier
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public System.Object[] getAttributeRange(BOuid uuid)// throws BOException
		{
			return null;
		}

		/// <wiki>
		/// method to get the max index of the attribute with uuid identifier
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public int getAttributeMaxIndex(BOuid uuid)// throws BOException
		{
			return 0;
		}

		/// <wiki>
		/// method to get the read write status of the attribute with uuid identifier
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public int getAttributeRW(BOuid uuid)// throws BOException
		{
			return 0;
		}

		/// <wiki>
		/// method to get the mandatory of the attribute with uuid identifier
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public bool getAttributeMandatory(BOuid uuid)// throws BOException
		{
			return false;
		}

		/// <wiki>
		/// method to get the validity condition of the attribute with uuid identifier
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public System.String getValidityCondition(BOuid uuid)// throws BOException
		{
			return "";
		}

		/// <wiki>
		/// method to get the authorized values of the attribute with uuid identifier
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public System.Object[] getAttributeAuthorizedValues(BOuid uuid)// throws BOException
		{
			return null;
		}

		/// <wiki>
		/// method to get the help values of the attribute with uuid identifier
		/// </wiki>
		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public System.Object[] getAttributeHelpValues(BOuid uuid)// throws BOException
		{
			return null;
		}

		// RENDERER PART

		/// 
		/// <summary>
		/// * Gets the representation of the object.<br>
		/// * the different types that only the java renderers can use
		/// * are<br>
		/// *          - BParameterizedValue.REPRESENTATION_TYPE_BROWSER<br>
		/// *          - BParameterizedValue.REPRESENTATION_TYPE_INBUILD_BROWSER<br>
		/// *          - BParameterizedValue.REPRESENTATION_TYPE_EXTERNAL_BROWSER<br>
		/// *          - BParameterizedValue.REPRESENTATION_TYPE_IMPLICITE
		/// </summary>
		/// <wiki>
		/// Gets the representation of the object.<br> the different types that only the java renderers can use are<br>
		/// - BParameterizedValue.REPRESENTATION_TYPE_BROWSER<br>
		/// - BParameterizedValue.REPRESENTATION_TYPE_INBUILD_BROWSER<br>
		/// - BParameterizedValue.REPRESENTATION_TYPE_EXTERNAL_BROWSER<br>
		/// - BParameterizedValue.REPRESENTATION_TYPE_IMPLICITE
		/// </wiki>
		/// 
		public System.String getRepresentation()
		{
			// A type of 1 gives HTML and 2 gives the XML process description. Any other value,
			// including -1 for an unknown rendererType, leaves the empty string.
			int type = getType();
			
			System.String representation = "";
			
			
			switch (type)
			{
				
				
				case 1 :  
					
					
					representation = getHTMLRepresentation();
					
					
					break;
				
				
				case 2 :  
					
					java.lang.StringBuffer tmpBufferXMLdesc = new java.lang.StringBuffer();
					
					try
					{
						
						
						// The opening tag is built in a local string and appended only after the
						// father lookup succeeds, so a failure never leaves half a tag in the
						// buffer.
						System.String BOxmldesc = "<Process";
						
						
						BOuid father_id = getFather(_context);
						
						
						BOObject theProcessDesc = ProcessManager.getProcessManager().getProcessObjectSource().deref(_context, father_id);
						
						
						BOxmldesc += " name=" + '\"' + theProcessDesc.getBOName().getName() + '\"' + " uid=" + '\"' + theProcessDesc.getBOuid().getAsString() + '\"';
						
						
						BOxmldesc += ">\n";
						
						
						tmpBufferXMLdesc.append(BOxmldesc);
						
					}
					catch (BOException boe1)
					{
						
						// If the process cannot be resolved, a bare tag keeps the output
						// well-formed, since the closing tag below is always appended.
						tmpBufferXMLdesc.append("<Process>");
					}
					
					
					tmpBufferXMLdesc.append(getXMLDescription());
					
					
					tmpBufferXMLdesc.append("</Process>\n");
					
					
					representation = tmpBufferXMLdesc.toString();
					
					break;
			}
			
			return representation;
		}

		[JavaFlags(4)]
		public bool isExtendedRendererClass()
		{
			CATXMLNode represNode = _prototype.getFirstChild();
			System.String theClass = getAttributeValue(represNode, "rendererType");
			java.lang.System.@out.println("******************* isExtendedRendererClass=" + theClass);
			// A first child with no rendererType attribute gives false. The comparison ignores
			// case, so "java" also matches.
			return theClass != null && "JAVA".Equals(theClass.ToUpper());
		}

		public System.String getXSLRenderer()
		{
			// An XSL file name is only given for XSL rendering. For HTML or unknown types the
			// result is null, even when rendererFile is set.
			if (getType() != 2)
				return null;
			CATXMLNode represNode = _prototype.getFirstChild();
			System.String file = getAttributeValue(represNode, "rendererFile");
			return file;
		}

		public int getType()
		{
			CATXMLNode represNode = _prototype.getFirstChild();
			
			System.String type = getAttributeValue(represNode, "rendererType");
			if (type != null)
			{
				// Matching ignores case, so "html" and "Html" both give 1.
				if (type.ToUpper().Equals("HTML"))
					return 1;
				else if (type.ToUpper().Equals("XSL"))
					return 2;
				return -1;
			}
			java.lang.System.@out.println("rendererType is null");
			// A missing rendererType falls back to XSL, while an unrecognised value gives -1.
			return 2; // Old default value
		}

		[JavaFlags(4)]
		public System.String getHTMLRepresentation()
		{
			CATXMLNode represNode = _prototype.getFirstChild();
			System.String htmlFile = getAttributeValue(represNode, "rendererFile");
			if (htmlFile != null)
			{
				try
				{
					// The rendererFile value is used directly as the uid string for the
					// input-stream lookup.
					BOuid htmlFileId = new StringBOuid(null, htmlFile);
					InputStream ips = ProcessManager.getProcessManager().getBOInputStreamAccess().getInputStream(htmlFileId);
					
					if (ips != null)
					{
						BufferedInputStream bIPS = new BufferedInputStream(ips);
						try
						{
							// The file is read in one call, sized by available(). The string holds
							// only what the stream reports as ready, which may be less than the
							// whole file.
							int available = bIPS.available();
							sbyte[] file_buff = new sbyte[available];
							bIPS.read(file_buff, 0, available);
							bIPS.close();
							return com.ms.vjsharp.lang.StringImpl.createString(file_buff);
						}
						catch (IOException ioe)
						{
							ioe.printStackTrace();
						}
					}
				}
				catch (BOIOException ioe)
				{
					ioe.printStackTrace();
				}
				catch (BOException be)
				{
					be.printStackTrace();
				}
			}
			// Every failure ends here: no rendererFile, no stream, or an exception whose stack
			// trace has been printed. Callers get an empty string, never null.
			return "";
		}

		public System.String getXMLDescription()
		{
			java.lang.StringBuffer xmlString = new java.lang.StringBuffer("");
			CATXMLNode theNode = _prototype.getFirstChild();
			
			// An empty representation node yields an empty description instead of being walked.
			if (theNode.getChildren().hasMoreElements())
				xmlString = convertNodeToString(theNode, xmlString);
			
			return xmlString.toString();
		}

		[JavaFlags(4)]
		public java.lang.StringBuffer convertNodeToString(CATXMLNode _nodeXML,java.lang.StringBuffer _xmlString)
		{
			Enumeration child = _nodeXML.getChildren();
			CATXMLNode currentChildNode = null;
			
			while (child.hasMoreElements())
			{
				currentChildNode = (CATXMLNode) child.nextElement();
				java.lang.StringBuffer strBuffer = new java.lang.StringBuffer("<");
				DefaultBOAttributeDefinition currentAttrDef = null;
				// When no definition has been looked up yet, the cache is null and every child is
				// skipped. This can make the output empty even for a non-empty prototype.
				if (attributes_definition != null)
				{
					System.String currentUUID = getAttributeValue(currentChildNode, "uid");
					currentAttrDef = ((DefaultBOAttributeDefinition) attributes_definition.get(getAttributeValue(currentChildNode, "uid")));
					Enumeration childAttributeNames = currentChildNode.getAttributeNames();
					strBuffer.append(currentChildNode.getTag());
					Hashtable newAttrTable = new Hashtable();
					while (childAttributeNames.hasMoreElements())
					{
						System.String attrName = (System.String) childAttributeNames.nextElement();
						System.String attrValue = currentChildNode.getAttributeValue(attrName);
						// When a definition is cached for the child, its name, alias and datatype
						// replace the values written in the XML. Any other attribute is copied as
						// it stands.
						if (currentAttrDef != null)
						{
							try
							{
								if (attrName.Equals("name"))
								{
									strBuffer.append(" " + attrName + "=" + '\"' + currentAttrDef.getBOName().getName() + '\"');
									newAttrTable.put(attrName, currentAttrDef.getBOName().getName());
								}
								else if (attrName.Equals("alias"))
								{
									strBuffer.append(" " + attrName + "=" + '\"' + currentAttrDef.getAlias() + '\"');
									newAttrTable.put(attrName, currentAttrDef.getAlias());
								}
								else if (attrName.Equals("datatype"))
								{
									strBuffer.append(" " + attrName + "=" + '\"' + currentAttrDef.getDataType() + '\"');
									newAttrTable.put(attrName, currentAttrDef.getDataType());
								}
								else
								{
									strBuffer.append(" " + attrName + "=" + '\"' + attrValue + '\"');
									newAttrTable.put(attrName, attrValue);
								}
							}
							catch (BOException boe)
							{
								// If the definition fails to answer, the raw XML value is written
								// so the tag still gets every attribute.
								strBuffer.append(" " + attrName + "=" + '\"' + attrValue + '\"');
								newAttrTable.put(attrName, attrValue);
							}
						}
						else
						{
							strBuffer.append(" " + attrName + "=" + '\"' + attrValue + '\"');
							newAttrTable.put(attrName, attrValue);
						}
					}
					strBuffer.append(">\n");
					_xmlString.append(strBuffer.toString());
					
					// The child's uid is wrapped as an "XML" uid so this object's own attribute
					// value can be looked up for it.
					BOuid dummyValue = new StringBOuid("XML", getAttributeValue(currentChildNode, "uid"));
					System.Object boValue = null;
					
					try
					{
						boValue = getAttributeValue(dummyValue);
					}
					catch (BOException boe)
					{
					}
					
					if (boValue != null)
					{
						// is it an array
						System.String type = ((System.String) newAttrTable.get("datatype"));
						// Array-typed values write no BOValue element, and their children are not
						// walked either.
						if (type != null && type.StartsWith("BOArray"))
						{
							
						}
						else
						{
							_xmlString.append("<BOValue value=" + '\"' + boValue + '\"' + "/>\n");
						}
					}
					else
					{
						// Recursion only happens when there is no value, so a node with a value
						// never has its sub-nodes written.
						if (currentChildNode.getChildren().hasMoreElements())
							convertNodeToString(currentChildNode, _xmlString);
					}
					_xmlString.append("</" + currentChildNode.getTag() + ">\n");
				}
			}
			return _xmlString;
		}

		[JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOExecutionException;")]
		public override BOResult execute(BOUserExeAccessContext ctx)// throws BOExecutionException
		{
			// The context is kept on the form so later user actions can reach it.
			exe_context = ctx;
			
			DefaultBOResult result = new DefaultBOResult(this);
			result.setSource(getBOuid());
			try
			{
				// The origin is the father process in the form's own context. A lookup failure
				// surfaces as a BOExecutionException instead of a partly filled result.
				result.setOrigin(getFather(_context));
			}
			catch (BOException e)
			{
				throw new BOExecutionException(e);
			}
			return result;
		}

		[JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOException;")]
		public override BOObject newInstance(BOUserExeContext ctx, BOuid uid, System.String name)
		{
			DefaultBOForm instance = null;
			
			// A null uid gets a newly generated DefaultBOuid.
			if (uid != null)
				instance = new DefaultBOForm(uid, name);
			else
				instance = new DefaultBOForm(new DefaultBOuid(), name);
			
			try
			{
				instance.setDescription(getDescription());
				
				if (ctx != null)
				{
					instance.setContext(ctx);
					instance.setFather(ctx, getFather(ctx));
					// The instance number is only assigned when a user context is given, and the
					// cast assumes that context is a DefaultBOUserExeContext.
					instance.instanciate = ((DefaultBOUserExeContext) ctx).getNewInstanceNumber(getBOuid(), getFather(ctx));
				}
				else
				{
					// Without a context the new instance shares this form's context and father.
					instance.setContext(_context);
					instance.setFather(_context, this.getFather(_context));
				}
				
				return instance;
			}
			catch (BOException boe)
			{
				boe.printStackTrace();
			}
			// On failure the stack trace is printed and null is returned, so callers must check
			// for null.
			return null;
		}
		
		public bool isRepTypeSupported(System.String type)
		{
			return false;
		}

		public object getRepresentation(System.String type, object frame)
		{
			// No representation type is supported; the frame passed in is handed back unchanged.
			return frame;
		}
	}
}
