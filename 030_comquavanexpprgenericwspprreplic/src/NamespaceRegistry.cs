namespace com.quavanex.pprgenericws.pprreplica
{
    /// <summary>
    /// The namespaces declared by the document that a replica is written into; given to
    /// Replica.marshall, the replica's root then declares its own namespace.
    /// </summary>
    public class NamespaceRegistry
    {
    }
}
