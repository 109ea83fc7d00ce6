/*
 * Wraps one GregorianCalendar reference in a mutable object that implements Holder, so one side
 * can store a calendar and another can read it back afterward.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class GregorianCalendarHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        /// <summary>
        /// Here value stays null until it is set.
        /// </summary>
        public GregorianCalendarHolder()
        {
        } //-- GregorianCalendarHolder()

        public GregorianCalendarHolder(java.util.GregorianCalendar iValue)
        {
            this.value = iValue;
        } //-- GregorianCalendarHolder(java.util.GregorianCalendar)

        public virtual void setValue(java.util.GregorianCalendar iValue)
        {
            // Keeps the caller's calendar object, not a copy, so changes made to that calendar
            // afterward are seen through getValue.
            value = iValue;
        } //-- void setValue(java.util.GregorianCalendar)

        public virtual java.util.GregorianCalendar getValue()
        {
            return value;
        } //-- java.util.GregorianCalendar getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            // The clone refers to the same calendar object as this holder.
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
        public java.util.GregorianCalendar value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarHolder
}
