/*
 * Out parameter for the single Identifier that createObject takes; getValue returns whatever value
 * holds, which is null before anything sets it.
 */
namespace com.quavanex.catjwsinfra
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class IdentifierHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public IdentifierHolder()
        {
        }

        public virtual void setValue(Identifier iValue)
        {
            value = iValue;
        }

        public virtual Identifier getValue()
        {
            return value;
        }

        public Identifier value;
    }
}
