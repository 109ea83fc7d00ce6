/*
 * Holds an operation as processInterface in the WSDL frontend builds it: its name, description,
 * SOAP style string, and its lists of input and output values (IField).
 */
using com.quavanex.catjwsinfra.catjwsitools.model;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl
{
    public class OperationBase : IOperation
    {
        public OperationBase(System.String iName, System.String iDescription, System.String iStyle, java.util.List iInputs, java.util.List iOutputs)
        {
            _name = iName;
            _description = iDescription;
            // The style is stored as given and is not checked against the values IOperation names.
            _style = iStyle;
            _inputs = iInputs;
            // Each output value carries a "java.holder" property; input values carry none.
            _outputs = iOutputs;
        }

        public virtual System.String getName()
        {
            return _name;
        }

        public virtual System.String getDescription()
        {
            return _description;
        }

        public virtual System.String getStyle()
        {
            return _style;
        }

        public virtual java.util.List getInputs()
        {
            return _inputs;
        }

        public virtual java.util.List getOutputs()
        {
            return _outputs;
        }

        private System.String _name;
        private System.String _description;
        private System.String _style;
        private java.util.List _inputs;
        private java.util.List _outputs;
    }
}
