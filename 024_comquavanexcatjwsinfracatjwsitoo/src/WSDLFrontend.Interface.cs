using System;
using System.Web.Services.Description;
using System.Xml;
using com.quavanex.catjwsinfra.catjwsitools.model;
using com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl;
using javax.xml.@namespace;
using java.util;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.wsdl {
    public partial class WSDLFrontend {
        /// <summary>
        /// -mapping "{namespace URI}java.package.name" maps a namespace onto a package; -user and
        /// -password are kept for an HTTP connection that asks for them.
        /// </summary>
        public override void setOption(String option, String value) {
            base.setOption(option, value);
            if (WSDLFrontendSpec.MAPPING_OPTION.Equals(option)) {
                int end = (value != null && value.StartsWith("{")) ? value.IndexOf('}') : -1;
                if (end < 0 || end == value.Length - 1)
                    throw new FrontendException("Invalid mapping " + value + ", expected {namespace URI}java.package.name");
                _namespacePackageMap.put(value.Substring(1, end - 1), value.Substring(end + 1));
            }
            else if (WSDLFrontendSpec.USER_OPTION.Equals(option)) _user = value;
            else if (WSDLFrontendSpec.PASSWORD_OPTION.Equals(option)) _password = value;
        }

        /// <summary>
        /// Builds the interface of a port type: an operation for each of its operations, with the
        /// values of its input and output messages, in the SOAP style its binding gives.
        /// </summary>
        private IInterface processInterface(PortType portType) {
            ServiceDescription description = portType.ServiceDescription;
            List operations = new ArrayList();
            for (int i = 0; i < portType.Operations.Count; i++) {
                Operation operation = portType.Operations[i];
                String style = styleToString(getStyle(getOperationBinding(new XmlQualifiedName(operation.Name), description)));
                List inputs = processParts(operation, INPUT_KIND);
                List outputs = processParts(operation, OUTPUT_KIND);
                operations.add(_factory.createOperation(operation.Name, toDescription(getDocumentation(operation)), style, inputs, outputs));
            }
            return _factory.createInterface(new QName(description.TargetNamespace, portType.Name), toDescription(getDocumentation(portType)), operations);
        }

        /// <summary>
        /// The operation's own style, else its binding's.
        /// </summary>
        private static SoapBindingStyle getStyle(OperationBinding binding) {
            if (binding == null) return SoapBindingStyle.Default;
            SoapOperationBinding soapOperation = (SoapOperationBinding)binding.Extensions.Find(typeof(SoapOperationBinding));
            if (soapOperation != null && soapOperation.Style != SoapBindingStyle.Default) return soapOperation.Style;
            SoapBinding soapBinding = (SoapBinding)binding.Binding.Extensions.Find(typeof(SoapBinding));
            return (soapBinding != null) ? soapBinding.Style : SoapBindingStyle.Default;
        }

        /// <summary>
        /// A part declared by an element is a document/literal wrapper: its children are the
        /// values. A part declared by a type is one value. Output values name the holder class
        /// that carries them back.
        /// </summary>
        private List processParts(Operation operation, int operationKind) {
            List fields = new ArrayList();
            MessagePartCollection parts = getPartsForMessage(operation, operationKind);
            if (parts == null) return fields;
            for (int i = 0; i < parts.Count; i++) {
                MessagePart part = parts[i];
                if (!part.Element.IsEmpty) {
                    List parameters = _factory.processDocumentLiteralWrappedPart(XmlQualifiedNameToQName(part.Element));
                    for (int j = 0; j < parameters.size(); j++) {
                        WSDLFactory.ParameterDescription parameter = (WSDLFactory.ParameterDescription)parameters.get(j);
                        fields.add(createValue(new QName(parameter.getName()), parameter.getDescription(), parameter.getType(), operationKind));
                    }
                }
                else
                    fields.add(createValue(new QName(part.Name), toDescription(getDocumentation(part)), XmlQualifiedNameToQName(part.Type), operationKind));
            }
            return fields;
        }

        private IField createValue(QName name, String description, QName typeName, int operationKind) {
            IType type = _factory.createType(typeName);
            Map properties = null;
            if (operationKind == OUTPUT_KIND) {
                properties = new HashMap();
                properties.put("java.holder", getHolderName(type));
            }
            return _factory.createField(name, description, properties, type);
        }

        /// <summary>
        /// The catjwsitype holder of a built-in type or of an array of one; for any other type,
        /// its Java class name followed by "Holder" ("Foo[]" gives "FooArrayHolder").
        /// </summary>
        private String getHolderName(IType type) {
            String holder = (String)_qnameToHolderMap.get(type.getName());
            if (holder == null && type is IArrayType) {
                String elementHolder = (String)_qnameToHolderMap.get(((IArrayType)type).getElementType().getName());
                if (elementHolder != null) holder = elementHolder.Substring(0, elementHolder.Length - "Holder".Length) + "ArrayHolder";
            }
            if (holder == null) holder = ((JavaType)type.getExtension("java.type")).getName().Replace("[]", "Array") + "Holder";
            return holder;
        }

        private static XmlNode[] getDocumentation(DocumentableItem item) {
            return (item.DocumentationElement != null) ? new XmlNode[] { item.DocumentationElement } : null;
        }
    }
}
