/*
 * Turns XML Schema definitions read from a WSDL into model ITypes that carry a "java.type"
 * extension. The constructor seeds the shared _types map with built-in XSD types mapped to Java
 * primitives, String, GregorianCalendar, Replica and byte[]. createType looks up a QName in that
 * map. It converts any schema object it finds there into an IType, stores the result back under
 * the same QName, and recurses for array components and structure fields.
 * processDocumentLiteralWrappedPart reads a wrapper element's sequence into ParameterDescription
 * entries holding unresolved type names. xsdToJava and toDescription supply Java class names and
 * documentation text for both paths.
 */
using System;
using System.Collections;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.frontend;
using com.quavanex.catjwsinfra.catjwsitools;
using com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Schema;
using System.Web.Services;
using javax.xml.@namespace;



namespace com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl
{
// JSL Java Entity

	public class WSDLFactory:com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.FactoryBase
	{
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		[JavaFlags(0)]
		public WSDLFactory(java.util.Map types, java.util.Map namespacePackageMap)
		{
			// The map is kept by reference, so the entries added here and in createType are
			// visible to the caller that passed it. Any entries it already has under the built-in
			// QNames are overwritten.
			_types = types;
			_namespacePackageMap = namespacePackageMap;
			com.quavanex.catjwsinfra.catjwsitools.model.IType type;
			type = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.TypeBase(com.quavanex.catjwsinfra.catjwsitools.model.IType.BOOLEAN_QNAME);
			// Each Java type carries its name and the literal used as its default value.
			// createType later reads this extension from a component to name an array type, such
			// as "boolean[]".
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("boolean", "false", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IType.BOOLEAN_QNAME, type);
			com.quavanex.catjwsinfra.catjwsitools.model.IType byteType;
			type = byteType = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.TypeBase(com.quavanex.catjwsinfra.catjwsitools.model.IType.BYTE_QNAME);
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("byte", "(byte)0", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IType.BYTE_QNAME, type);
			// unsignedByte shares the byte instance, so a lookup by either QName returns the same
			// IType and the same Java type.
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "unsignedByte"), byteType);
			com.quavanex.catjwsinfra.catjwsitools.model.IType shortType;
			type = shortType = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.TypeBase(com.quavanex.catjwsinfra.catjwsitools.model.IType.SHORT_QNAME);
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("short", "(short)0", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IType.SHORT_QNAME, type);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "unsignedShort"), shortType);
			com.quavanex.catjwsinfra.catjwsitools.model.IType intType;
			type = intType = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.TypeBase(com.quavanex.catjwsinfra.catjwsitools.model.IType.INT_QNAME);
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("int", "0", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IType.INT_QNAME, type);
			// integer and every listed integer subtype resolve to the single int instance.
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "integer"), intType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "positiveInteger"), intType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "negativeInteger"), intType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "nonPositiveInteger"), intType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "nonNegativeInteger"), intType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "unsignedInt"), intType);
			com.quavanex.catjwsinfra.catjwsitools.model.IType longType;
			type = longType = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.TypeBase(com.quavanex.catjwsinfra.catjwsitools.model.IType.LONG_QNAME);
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("long", "0", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IType.LONG_QNAME, type);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "unsignedLong"), longType);
			type = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.TypeBase(com.quavanex.catjwsinfra.catjwsitools.model.IType.FLOAT_QNAME);
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("float", "0.0f", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IType.FLOAT_QNAME, type);
			com.quavanex.catjwsinfra.catjwsitools.model.IType doubleType;
			type = doubleType = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.TypeBase(com.quavanex.catjwsinfra.catjwsitools.model.IType.DOUBLE_QNAME);
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("double", "0.0", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IType.DOUBLE_QNAME, type);
			// decimal resolves to the same instance as double.
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "decimal"), doubleType);
			com.quavanex.catjwsinfra.catjwsitools.model.IType stringType;
			type = stringType = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.TypeBase(com.quavanex.catjwsinfra.catjwsitools.model.IType.STRING_QNAME);
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("java.lang.String", "null", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IType.STRING_QNAME, type);
			// The string-derived XSD types listed below all resolve to the java.lang.String
			// instance.
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "normalizedString"), stringType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "NMTOKEN"), stringType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "NMTOKENS"), stringType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "ID"), stringType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "IDREF"), stringType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "IDREFS"), stringType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "ENTITY"), stringType);
			_types.put(new javax.xml.@namespace.QName("http://www.w3.org/2001/XMLSchema", "ENTITIES"), stringType);
			// Convert any date type into java.util.GregorianCalendar
			type = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.TypeBase(com.quavanex.catjwsinfra.catjwsitools.model.IType.DATETYPE_QNAME);
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("java.util.GregorianCalendar", "null", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IType.DATETYPE_QNAME, type);
			// Convert any untyped WSDL element into a Replica Java object
			// Elements without a type map to Replica.
			type = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.ReplicaType(com.quavanex.catjwsinfra.catjwsitools.model.IReplicaType.UNTYPED_QNAME, null, null);
			type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("com.quavanex.catjsystem.catjsyreplica.Replica", "null", type));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IReplicaType.UNTYPED_QNAME, type);
			// Default types
			java.util.ArrayList arraydim = new java.util.ArrayList();
			// A dimension of Integer.MAX_VALUE stands for no upper bound. It matches createType,
			// which turns an unbounded maxOccurs into int.MaxValue.
			arraydim.add(new java.lang.Integer(java.lang.Integer.MAX_VALUE));
			com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.ArrayType byteArrayType = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.ArrayType(com.quavanex.catjwsinfra.catjwsitools.model.IArrayType.BYTEARRAY_QNAME, arraydim, "");
			byteArrayType.setElementType(byteType);
			byteArrayType.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("byte[]", "null", byteArrayType));
			_types.put(com.quavanex.catjwsinfra.catjwsitools.model.IArrayType.BYTEARRAY_QNAME, byteArrayType);
		}
		
		/// <summary>
		/// Returns the IType for a QName. An entry that is already an IType is returned as is.
		/// Other entries are converted and cached under the same QName, so every later call returns
		/// the same instance. It throws FrontendException when nothing convertible is found.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public override com.quavanex.catjwsinfra.catjwsitools.model.IType createType(javax.xml.@namespace.QName typeName)
		{
            if (typeName == null)
				throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("WSDLFrontend error: Invalid type name");
			System.Object schemaType = _types.get(typeName);
			if (!(schemaType is com.quavanex.catjwsinfra.catjwsitools.model.IType))
			{
				// Any QName in a namespace starting with "urn:com:quavanex:plmdataset:" becomes a
				// Replica type, even if the map has no entry for it.
				if (StringImpl.startsWith(typeName.getNamespaceURI(), "urn:com:quavanex:plmdataset" + ':'))
				{
					com.quavanex.catjwsinfra.catjwsitools.model.IReplicaType type;
					type = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.ReplicaType(typeName, null, null);
                    type.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType("com.quavanex.catjsystem.catjsyreplica.Replica", "null", type));
					_types.put(typeName, type);
					schemaType = type;
				}
				else if (schemaType is System.Xml.Schema.XmlSchemaComplexType)
				{
					System.Xml.Schema.XmlSchemaComplexType ct = (System.Xml.Schema.XmlSchemaComplexType) (schemaType);
					System.Xml.Schema.XmlSchemaParticle xsdparticle = ct.Particle;
					// Only sequence particles are converted. A complex type with another particle,
					// an empty sequence, or a first item that is not an element keeps its schema
					// object and fails at the final check.
					if (xsdparticle is System.Xml.Schema.XmlSchemaSequence)
					{
						System.Xml.Schema.XmlSchemaSequence sequence = (System.Xml.Schema.XmlSchemaSequence) (xsdparticle);
						System.Xml.Schema.XmlSchemaObjectCollection items = sequence.Items;
						int count = items.Count;
						if (count > 0)
						{
							System.Xml.Schema.XmlSchemaObject firstobject = items[0];
							if (firstobject is System.Xml.Schema.XmlSchemaElement)
							{
								System.Xml.Schema.XmlSchemaElement firstelement = (System.Xml.Schema.XmlSchemaElement) (firstobject);
								// MaxOccurs is a decimal, and unbounded is decimal.MaxValue, which
								// maps to int.MaxValue. A finite value above the int range makes
								// ToInt32 throw OverflowException.
								int maxOccurs = firstelement.MaxOccurs.Equals(decimal.MaxValue) ? int.MaxValue : decimal.ToInt32(firstelement.MaxOccurs);
								// Example: a sequence with one element whose maxOccurs is
								// "unbounded" becomes an array. Two elements, or one element with
								// maxOccurs 1, become a structure.
								if (count == 1 && maxOccurs > 1)
								{
									// This is an array
									javax.xml.@namespace.QName componentTypeName = com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.XmlQualifiedNameToQName(firstelement.SchemaTypeName);
									System.String componentName = firstelement.Name;
									// Check ref if no componentName defined
									if (componentName == null)
									{
										componentTypeName = com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.XmlQualifiedNameToQName(firstelement.RefName);
										if (componentTypeName == null)
											throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("WSDLFrontend error: Missing array type " + schemaType);
										// Get referenced type.
										schemaType = (System.Xml.Schema.XmlSchemaObject)_types.get(componentTypeName);
										if (schemaType is System.Xml.Schema.XmlSchemaElement)
										{
											System.Xml.Schema.XmlSchemaElement refelement = (System.Xml.Schema.XmlSchemaElement) (schemaType);
                                            componentName = refelement.Name;
                                            componentTypeName = com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.XmlQualifiedNameToQName(refelement.SchemaTypeName);
                                            if (componentName == null || componentTypeName == null)
												throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("WSDLFrontend error: Invalid ref array type " + schemaType);
										}
										else
											throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("WSDLFrontend error: Missing ref array type " + schemaType);
									}
									java.util.ArrayList arraydim = new java.util.ArrayList();
									arraydim.add(new java.lang.Integer(maxOccurs));
									// For maxOccurs 10 the dimension list is [10]. The component
									// name becomes the element's name.
									com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.ArrayType arrayType = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.ArrayType(typeName, arraydim, componentName);
									// The array is registered before its component is resolved, so
									// a component that leads back to it finds this entry instead
									// of recursing without end.
									_types.put(typeName, arrayType);
									com.quavanex.catjwsinfra.catjwsitools.model.IType componentType = createType(componentTypeName);
									arrayType.setElementType(componentType);
									com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType javaElementType = (com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType) componentType.getExtension("java.type");
									// The Java name is the component's name with [] appended, for
									// example "int" becomes "int[]". This needs the component to
									// already carry a java.type extension; an array holding itself, directly
									// or through other arrays, has none, and no Java type can name it.
									if (javaElementType == null)
										throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("WSDLFrontend error: The array type " + typeName + " holds itself");
									arrayType.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType(javaElementType.getName() + "[]", "null", arrayType));
									schemaType = arrayType;
								}
								else
								{
									// This is a handmade structure
									com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.StructureType structure = new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.StructureType(typeName, null, null, - 1);
									// The structure gets its Java name and is registered before
									// its fields are resolved. A field that leads back to this
									// structure, directly or through other types, then resolves to
									// this instance, and the recursion ends.
									structure.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType(xsdToJava(typeName), "null", structure));
									_types.put(typeName, structure);
									java.util.ArrayList fields = new java.util.ArrayList();
									for (int index = 0; index < count; index++)
									{
										firstelement = (System.Xml.Schema.XmlSchemaElement) (items[index]);
										System.String fieldName = firstelement.Name;
										// An element without a name is a ref; name and type come from the referenced global element.
										if (fieldName == null)
										{
											System.Object refObject = _types.get(com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.XmlQualifiedNameToQName(firstelement.RefName));
											if (refObject is System.Xml.Schema.XmlSchemaElement)
											{
												firstelement = (System.Xml.Schema.XmlSchemaElement) (refObject);
												fieldName = firstelement.Name;
											}
										}
										javax.xml.@namespace.QName fieldTypeName = com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.XmlQualifiedNameToQName(firstelement.SchemaTypeName);
										com.quavanex.catjwsinfra.catjwsitools.model.IType fieldType = createType(fieldTypeName);
										// The field's QName has only a local part. Its type has
										// already been resolved recursively through createType.
										com.quavanex.catjwsinfra.catjwsitools.model.IField field = createField(new javax.xml.@namespace.QName(fieldName), toDescription(firstelement), null, fieldType);
										fields.add(field);
									}
									// Fields keep the order of the sequence items.
									structure.setFields(fields);
									schemaType = structure;
								}
							}
						}
					}
				}
				else if (schemaType is System.Xml.Schema.XmlSchemaSimpleType)
				{
					System.Xml.Schema.XmlSchemaSimpleType st = (System.Xml.Schema.XmlSchemaSimpleType) (schemaType);
					// A simple type resolves to its base type. For example, a restriction of
					// xs:string becomes the String type, and that same instance is then cached
					// under the simple type's QName. BaseSchemaType is filled in only by schema
					// compilation. Without it, the type ends at the final check.
					System.Object basetype = st.BaseSchemaType;
					if (basetype is System.Xml.Schema.XmlSchemaType)
					{
						System.Xml.Schema.XmlSchemaType base_simple_type = (System.Xml.Schema.XmlSchemaType) (basetype);
						javax.xml.@namespace.QName type_qname = com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.XmlQualifiedNameToQName(base_simple_type.QualifiedName);
						schemaType = createType(type_qname);
						_types.put(typeName, schemaType);
					}
				}
				if (!(schemaType is com.quavanex.catjwsinfra.catjwsitools.model.IType))
					throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("WSDLFrontend error: The type " + typeName + " is not defined");
			}
			return (com.quavanex.catjwsinfra.catjwsitools.model.IType) (schemaType);
		}
		
		/// <summary>
		/// Builds one ParameterDescription per element in the sequence of the wrapper element's
		/// inline complex type, in order. It returns an empty list when the QName is not an
		/// XmlSchemaElement in _types, or when the particle is not a sequence. It throws when the
		/// element has no inline complex type, which includes an element that names its type
		/// through a type attribute. Items that are not elements are skipped.
		/// </summary>
		[JavaFlags(0)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public override java.util.List processDocumentLiteralWrappedPart(javax.xml.@namespace.QName elementName)
		{
			java.util.List parameterDescriptions = new java.util.ArrayList();
			System.Object xsdElementObject = _types.get(elementName);
			if (xsdElementObject is System.Xml.Schema.XmlSchemaElement)
			{
				System.Xml.Schema.XmlSchemaElement element = (System.Xml.Schema.XmlSchemaElement) (xsdElementObject);
				System.Object schemaType = element.SchemaType;
				if (schemaType is System.Xml.Schema.XmlSchemaComplexType)
				{
					System.Xml.Schema.XmlSchemaComplexType ct = (System.Xml.Schema.XmlSchemaComplexType) (schemaType);
					System.Xml.Schema.XmlSchemaParticle xsdparticle = ct.Particle;
					if (xsdparticle is System.Xml.Schema.XmlSchemaSequence)
					{
						System.Xml.Schema.XmlSchemaSequence sequence = (System.Xml.Schema.XmlSchemaSequence) (xsdparticle);
						System.Xml.Schema.XmlSchemaObjectCollection items = sequence.Items;
						for (int index = 0, count = items.Count; index < count; index++)
						{
							System.Xml.Schema.XmlSchemaObject obj = items[index];
							if (obj is System.Xml.Schema.XmlSchemaElement)
							{
								System.Xml.Schema.XmlSchemaElement el = (System.Xml.Schema.XmlSchemaElement) (obj);
								System.String name = el.Name;
								// An element declared by ref takes its name and type from the
								// referenced global element.
								if (name == null && _types.get(com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.XmlQualifiedNameToQName(el.RefName)) is System.Xml.Schema.XmlSchemaElement)
								{
									el = (System.Xml.Schema.XmlSchemaElement) (_types.get(com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.XmlQualifiedNameToQName(el.RefName)));
									name = el.Name;
								}
								// Only the type QName is recorded. It is not resolved here, so an
								// undefined type surfaces only when a caller passes it to
								// createType.
								javax.xml.@namespace.QName typeName = com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.XmlQualifiedNameToQName(el.SchemaTypeName);
								System.String description = toDescription(el);
								// The constructor throws if the name is still null, for example
								// when a ref names no element held in _types.
								parameterDescriptions.add(new ParameterDescription(name, typeName, description));
							}
						}
					}
				}
				else
					throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("WSDLFrontend error: Invalid definition for WSDL part: " + elementName);
			}
			return parameterDescriptions;
		}
		
		/// <summary>
		/// Example: with "urn:orders" mapped to "com.acme.orders", the QName {urn:orders}Order
		/// gives "com.acme.orders.Order". Namespaces that are not in the map are left to MainUtils.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		[JavaFlags(0)]
		public override System.String xsdToJava(javax.xml.@namespace.QName qname)
		{
			System.String namespaceURI = qname.getNamespaceURI();
			if (_namespacePackageMap.containsKey(namespaceURI))
				return ((System.String) (_namespacePackageMap.get(namespaceURI))) + "." + qname.getLocalPart();
			else
				return com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.MainUtils.xsdToJava(qname);
		}
		
		/// <summary>
		/// Returns the text of the first documentation entry in the element's annotation, or null
		/// when it has no annotation or no documentation. Later documentation entries are ignored.
		/// </summary>
		[JavaFlags(8)]
		public static System.String toDescription(System.Xml.Schema.XmlSchemaElement element)
		{
			System.String description = null;
			System.Xml.Schema.XmlSchemaAnnotation annotation = element.Annotation;
			if (annotation != null)
			{
				System.Xml.Schema.XmlSchemaObjectCollection items = annotation.Items;
				for (int index = 0, count = items.Count; index < count; index++)
				{
					if (items[index] is System.Xml.Schema.XmlSchemaDocumentation)
					{
						System.Xml.Schema.XmlSchemaDocumentation documentation = (System.Xml.Schema.XmlSchemaDocumentation) (items[index]);
						System.Xml.XmlNode[] markup = documentation.Markup;
						description = com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl.WSDLFrontend.toDescription(markup);
						break;
					}
				}
			}
			return description;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{ 
			return ObjectImpl.jloToString(this);
		}
        /// <summary>
        /// Keyed by QName. It holds both ITypes and .NET schema objects, and createType replaces
        /// the schema objects with ITypes as it converts them.
        /// </summary>
        [JavaFlags(0)]
        public java.util.Map _types;
        /// <summary>
        /// Maps a namespace URI to the Java package prefix that xsdToJava uses.
        /// </summary>
        [JavaFlags(0)]
        public java.util.Map _namespacePackageMap;
        // JSL entity

		[JavaFlags(40)]
		public class ParameterDescription
		{
			private System.String _name;
			private javax.xml.@namespace.QName _type;
			private System.String _description;
			
			[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
			public ParameterDescription(System.String name, javax.xml.@namespace.QName type, System.String description)
			{
				// Rejecting a null name or type lets GetHashCode and Equals read both fields
				// without checks.
				if (name == null || type == null)
					throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("WSDLFrontend error: invalid ParameterDescription {" + name + ", " + type + "}");
				_name = name;
				_type = type;
				_description = description;
			}
			
			public virtual System.String getName()
			{
				return _name;
			}
			
			public virtual javax.xml.@namespace.QName getType()
			{
				return _type;
			}
			
			public virtual System.String getDescription()
			{
				return _description;
			}
			
			public override int GetHashCode()
			{
				return StringImpl.hashCode(_name) ^ _type.GetHashCode();
			}
			
			public override bool Equals(System.Object o)
			{
				if (o is ParameterDescription)
				{
					ParameterDescription param = (ParameterDescription) (o);
					return StringImpl.equals(_name, param._name) && _type.Equals(param._type);
				}
				else
					return false;
			}
			
			public override System.String ToString()
			{ // For debug
				return "{" + _name + ", " + _type + "}";
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
	}
}
