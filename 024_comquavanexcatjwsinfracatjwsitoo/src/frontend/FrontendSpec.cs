namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
    /// <summary>
    /// Describes a frontend: the name it is chosen by, the options it accepts with their help
    /// text, and the class that implements it (made with this spec as its argument).
    /// </summary>
    public class FrontendSpec
    {
        public FrontendSpec(System.String iFrontendClassName)
        {
            _frontendClassName = iFrontendClassName;
        }

        public virtual System.String getName()
        {
            return _name;
        }

        public virtual bool isValidOption(System.String iOption)
        {
            return _validOptions != null && _validOptions.containsKey(iOption);
        }

        /// <summary>
        /// The help text: the frontend's name and description, then each option with its help.
        /// </summary>
        public virtual System.String getHelp()
        {
            java.lang.StringBuffer help = new java.lang.StringBuffer();
            help.append(_name).append(": ").append(_description).append("\n");
            if (_validOptions != null)
            {
                java.util.TreeSet options = new java.util.TreeSet();
                options.addAll(_validOptions.keySet());
                java.util.Iterator it = options.iterator();
                while (it.hasNext())
                {
                    System.String option = (System.String)it.next();
                    help.append("  ").append(option).append(" ").append((System.String)_validOptions.get(option)).append("\n");
                }
            }
            return help.ToString();
        }

        public virtual FrontendBase createFrontend()
        {
            try
            {
                java.lang.Class frontendClass = java.lang.Class.forName(_frontendClassName);
                java.lang.reflect.Constructor constructor = frontendClass.getConstructor(new java.lang.Class[] { java.lang.Class.FromType(typeof(FrontendSpec)) });
                return (FrontendBase)constructor.newInstance(new System.Object[] { this });
            }
            catch (java.lang.Exception e)
            {
                throw new FrontendException("Unable to create the frontend " + _frontendClassName + ": " + e);
            }
        }

        public System.String _name;
        public java.util.Map _validOptions;
        public System.String _description;
        private System.String _frontendClassName;
    }
}
