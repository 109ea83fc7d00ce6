namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// A type with the extensions it is asked with.
    /// </summary>
    public class ClassAndExtensions
    {
    }
}
