namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// Holds the MIME format a document stream is asked in.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class MimeInfoHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
    }
}
