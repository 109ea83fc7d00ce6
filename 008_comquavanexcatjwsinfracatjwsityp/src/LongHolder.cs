/*
 * Wraps one long in a mutable object that implements Holder, so one side can store a result and
 * another can read it back afterward.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class LongHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        /// <summary>
        /// Here value keeps its default of 0 until it is set.
        /// </summary>
        public LongHolder()
        {
        } //-- LongHolder()

        public LongHolder(long iValue)
        {
            this.value = iValue;
        } //-- LongHolder(long)

        public virtual void setValue(long iValue)
        {
            value = iValue;
        } //-- void setValue(long)

        public virtual long getValue()
        {
            return value;
        } //-- long getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            // The copy takes the current long, and later changes to either holder leave the other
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
        public long value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.LongHolder
}
