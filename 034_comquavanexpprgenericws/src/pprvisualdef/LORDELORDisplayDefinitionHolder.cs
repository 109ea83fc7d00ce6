namespace com.quavanex.pprgenericws.pprvisualdef
{
    /// <summary>
    /// Holds the display characteristics of one type's attributes.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class LORDELORDisplayDefinitionHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
    }
}
