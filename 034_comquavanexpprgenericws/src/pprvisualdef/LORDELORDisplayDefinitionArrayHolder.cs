namespace com.quavanex.pprgenericws.pprvisualdef
{
    /// <summary>
    /// Holds the display characteristics of several types' attributes.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class LORDELORDisplayDefinitionArrayHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
    }
}
