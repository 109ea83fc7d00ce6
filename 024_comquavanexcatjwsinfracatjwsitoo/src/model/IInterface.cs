using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.model
{
    /// <summary>
    /// An interface (WSDL port type) of the model with its operations (IOperation).
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IInterface
    {
        QName getName();

        System.String getDescription();

        java.util.List getOperations();
    }
}
