/*
 * Wraps one short in a mutable object that implements Holder, so one side can store a result and
 * another can read it back afterward.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class ShortHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        /// <summary>
        /// Here value keeps its default of 0 until it is set.
        /// </summary>
        public ShortHolder()
        {
        } //-- ShortHolder()

        public ShortHolder(short iValue)
        {
            this.value = iValue;
        } //-- ShortHolder(short)

        public virtual void setValue(short iValue)
        {
            value = iValue;
        } //-- void setValue(short)

        public virtual short getValue()
        {
            return value;
        } //-- short getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            // The copy takes the current short, and later changes to either holder leave the other
            // alone.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Public field; getValue and setValue only read and write it, with no checks.
        /// </summary>
        public short value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.ShortHolder
}
