namespace com.quavanex.catjwsinfra.catjwsitype
{
    /// <summary>
    /// Marks a class that carries an out-value of a web-service operation in its public field
    /// "value".
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    public interface Holder
    {
    }
}
