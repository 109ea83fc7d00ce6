using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyhttp
{
    /// <summary>An object that writes itself as the body of an HTTP request or response.</summary>
    [JavaInterface]
    public interface ISerializable
    {
        void serialize(java.io.OutputStream stream);
    }
}
