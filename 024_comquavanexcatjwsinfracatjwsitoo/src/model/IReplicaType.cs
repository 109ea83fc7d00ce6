using javax.xml.@namespace;

namespace com.quavanex.catjwsinfra.catjwsitools.model
{
    /// <summary>
    /// A data set (com.quavanex.catjsystem.catjsyreplica.Replica) value: an element without a
    /// type (its type name is empty, UNTYPED_QNAME) or a type of the plmdataset namespaces.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IReplicaType : IType
    {
        public static readonly QName UNTYPED_QNAME = new QName("", "");
    }
}
