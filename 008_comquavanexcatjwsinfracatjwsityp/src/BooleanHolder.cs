/*
 * Wraps one bool in a mutable object that implements Holder, so one side can store a result and
 * the other can read it back afterward.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class BooleanHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        /// <summary>
        /// Here value keeps its default of false until setValue or the other constructor assigns
        /// it.
        /// </summary>
        public BooleanHolder()
        {
        } //-- BooleanHolder()

        public BooleanHolder(bool iValue)
        {
            this.value = iValue;
        } //-- BooleanHolder(boolean)

        public virtual void setValue(bool iValue)
        {
            value = iValue;
        } //-- void setValue(boolean)

        public virtual bool getValue()
        {
            return value;
        } //-- boolean getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            // The copy carries the current bool, and later changes to either holder leave the
            // other alone.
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
        public bool value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.BooleanHolder
}
