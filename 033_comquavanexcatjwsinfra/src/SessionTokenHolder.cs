/*
 * Out parameter through which sessionLogin hands back the SessionToken that later calls take;
 * value is null until set, and both accessors reach the same field.
 */
namespace com.quavanex.catjwsinfra
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class SessionTokenHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public SessionTokenHolder()
        {
        }

        public virtual void setValue(SessionToken iValue)
        {
            value = iValue;
        }

        public virtual SessionToken getValue()
        {
            return value;
        }

        public SessionToken value;
    }
}
