using com.quavanex.catjwsinfra.catjwsitools.model;
using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    /// <summary>
    /// Makes the objects of the model. A frontend's factory resolves type names into types
    /// (createType), reads the parameters of a document/literal wrapped part and names the Java
    /// class of a schema name.
    /// </summary>
    public abstract class FactoryBase
    {
        public virtual IModel createModel(QName iName, System.String iDescription, java.util.Map iProperties, java.util.Set iInterfaces)
        {
            return new ModelBase(iName, iDescription, iProperties, iInterfaces);
        }

        public virtual IInterface createInterface(QName iName, System.String iDescription, java.util.List iOperations)
        {
            return new InterfaceBase(iName, iDescription, iOperations);
        }

        public virtual IOperation createOperation(System.String iName, System.String iDescription, System.String iStyle, java.util.List iInputs, java.util.List iOutputs)
        {
            return new OperationBase(iName, iDescription, iStyle, iInputs, iOutputs);
        }

        public virtual IField createField(QName iName, System.String iDescription, java.util.Map iProperties, IType iType)
        {
            return new FieldBase(iName, iDescription, iProperties, iType);
        }

        public abstract IType createType(QName iTypeName);

        public abstract java.util.List processDocumentLiteralWrappedPart(QName iElementName);

        public abstract System.String xsdToJava(QName iQName);

        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
