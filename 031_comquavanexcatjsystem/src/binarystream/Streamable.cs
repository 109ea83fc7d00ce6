using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.binarystream
{
    /// <summary>
    /// An object that writes its own fields to a binary stream and reads them back; it has a
    /// public constructor without arguments, through which the reading stream creates it.
    /// </summary>
    [JavaInterface]
    public interface Streamable
    {
        [JavaThrownExceptions("1;java/io/IOException;")]
        void writeObject(ObjectOutputStream stream);

        [JavaThrownExceptions("1;java/io/IOException;")]
        void readObject(ObjectInputStream stream);
    }
}
