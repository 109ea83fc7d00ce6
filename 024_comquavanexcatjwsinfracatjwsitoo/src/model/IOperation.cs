namespace com.quavanex.catjwsinfra.catjwsitools.model
{
    /// <summary>
    /// An operation of an interface with its input and output values (IField) and its SOAP style
    /// ("document", "rpc" or "default").
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IOperation
    {
        System.String getName();

        System.String getDescription();

        System.String getStyle();

        java.util.List getInputs();

        java.util.List getOutputs();
    }
}
