using com.quavanex.catjwsinfra.catjwsitools.model;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
    /// <summary>
    /// Reads input files into a web service model. Options are handed to the frontend by name
    /// before parse is called.
    /// </summary>
    public abstract class FrontendBase
    {
        public FrontendBase(FrontendSpec iSpec)
        {
            _spec = iSpec;
        }

        public abstract IModel parse(System.String[] iInputs);

        public virtual void setOption(System.String iOption, System.String iValue)
        {
            if (!_spec.isValidOption(iOption))
                throw new FrontendException("Unknown option " + iOption + " for the frontend " + _spec.getName());
        }

        /// <summary>
        /// Called for each problem found while a schema is compiled; the problem is not fatal.
        /// </summary>
        public virtual void XmlValidationEvent(System.Object iSender, System.Xml.Schema.ValidationEventArgs iEvent)
        {
        }

        private FrontendSpec _spec;
    }
}
