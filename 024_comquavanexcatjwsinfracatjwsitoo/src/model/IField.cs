using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.model
{
    /// <summary>
    /// A named, typed value: a field of a structure or a parameter of an operation. Its
    /// properties carry what a backend needs of it, e.g. "java.holder" for an out-value.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IField
    {
        QName getName();

        System.String getDescription();

        IType getType();

        System.Object getProperty(System.String iKey);
    }
}
