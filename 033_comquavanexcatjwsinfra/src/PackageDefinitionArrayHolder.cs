/*
 * Out parameter that getPackagesDefinition fills with PackageDefinition entries; the public value
 * field and the setValue/getValue pair read and write one reference, null on a fresh holder.
 */
namespace com.quavanex.catjwsinfra
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class PackageDefinitionArrayHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public PackageDefinitionArrayHolder()
        {
        }

        public virtual void setValue(PackageDefinition[] iValue)
        {
            value = iValue;
        }

        public virtual PackageDefinition[] getValue()
        {
            return value;
        }

        public PackageDefinition[] value;
    }
}
