/*
 * Wraps one short array in a mutable object that implements Holder, so one side can store an array
 * and another can read back whatever was last stored.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class ShortArrayHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public ShortArrayHolder()
        {
            this.value = null;
        } //-- ShortArrayHolder()

        public ShortArrayHolder(short[] iValue)
        {
            // The caller's array is kept by reference, not copied, so element changes made later
            // by either side are seen by both.
            this.value = iValue;
        } //-- ShortArrayHolder(short[])

        public virtual void setValue(short[] iValue)
        {
            value = iValue;
        } //-- void setValue(short[])

        public virtual short[] getValue()
        {
            return value;
        } //-- short[] getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            // The clone points at the same array as this holder, so editing an element through one
            // shows in the other.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Public, so code can read or replace it directly without calling setValue or getValue.
        /// </summary>
        public short[] value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.ShortArrayHolder
}
