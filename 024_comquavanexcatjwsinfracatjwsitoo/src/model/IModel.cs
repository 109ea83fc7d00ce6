using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.model
{
    /// <summary>
    /// What a frontend reads from its inputs: the interfaces (IInterface) of a web service.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IModel
    {
        QName getName();

        System.String getDescription();

        java.util.Set getInterfaces();
    }
}
