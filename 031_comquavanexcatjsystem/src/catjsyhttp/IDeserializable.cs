using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyhttp
{
    /// <summary>An object that reads itself from the body of an HTTP request or response.</summary>
    [JavaInterface]
    public interface IDeserializable
    {
        void deserialize(java.io.InputStream stream);
    }
}
