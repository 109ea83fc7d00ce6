/*
 * Carries an array of ClassIdentifier out of a call such as getClassesShortDefinition; setValue,
 * getValue and the public value field all reach one array reference, null until set.
 */
namespace com.quavanex.catjwsinfra
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class ClassIdentifierArrayHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public ClassIdentifierArrayHolder()
        {
        }

        public virtual void setValue(ClassIdentifier[] iValue)
        {
            value = iValue;
        }

        public virtual ClassIdentifier[] getValue()
        {
            return value;
        }

        public ClassIdentifier[] value;
    }
}
