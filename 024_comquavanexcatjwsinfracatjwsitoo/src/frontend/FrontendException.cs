namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
    /// <summary>
    /// A frontend could not read its inputs or was given a wrong option.
    /// </summary>
    public class FrontendException : java.lang.Exception
    {
        public FrontendException(System.String iMessage) : base(iMessage)
        {
        }
    }
}
