namespace com.quavanex.catjwsinfra
{
    /// <summary>
    /// Finds the service registered under a name in its colon-separated form
    /// ("com:quavanex:pkg:ServiceImpl" is the class com.quavanex.pkg.ServiceImpl). One instance of
    /// each service is made and handed to every caller.
    /// </summary>
    public class CATServiceManager
    {
        private static readonly CATServiceManager _instance = new CATServiceManager();
        private readonly java.util.Hashtable _services = new java.util.Hashtable();

        public static CATServiceManager getInstance()
        {
            return _instance;
        }

        public virtual System.Object findService(System.String iName)
        {
            if (iName == null)
                throw new CATServiceException(1, "No service name");
            lock (_services)
            {
                System.Object service = _services.get(iName);
                if (service == null)
                {
                    System.Type type = java.lang.Class.findType(iName.Replace(':', '.'));
                    if (type == null || type.IsAbstract || type.IsInterface)
                        throw new CATServiceException(1, "Service not found: " + iName);
                    try
                    {
                        service = java.lang.Class.FromType(type).newInstance();
                    }
                    catch (java.lang.Exception e)
                    {
                        throw new CATServiceException(e);
                    }
                    _services.put(iName, service);
                }
                return service;
            }
        }
    }
}
