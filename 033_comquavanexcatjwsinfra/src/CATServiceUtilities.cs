using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// What the services share outside of a user session, such as their environment.
    /// </summary>
    public class CATServiceUtilities
    {
        private static readonly CATServiceUtilities _instance = new CATServiceUtilities();
        private readonly CATEnvironment _environment = new CATEnvironment();

        public static CATServiceUtilities getInstance()
        {
            return _instance;
        }

        public virtual CATEnvironment getCurrentEnvironment()
        {
            return _environment;
        }
    }
}
