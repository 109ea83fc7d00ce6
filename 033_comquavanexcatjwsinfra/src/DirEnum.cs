namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// The direction in which a relation is expanded.
    /// </summary>
    public class DirEnum
    {
    }
}
