/*
 * Wraps one GregorianCalendar array in a mutable object that implements Holder. Unlike a plain
 * reference holder, both the constructor and setValue store a fresh array, so replacing a slot in
 * the caller's array later does not change what the holder has.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class GregorianCalendarArrayHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public GregorianCalendarArrayHolder()
        {
            this.value = null;
        } //-- GregorianCalendarArrayHolder()

        public GregorianCalendarArrayHolder(java.util.GregorianCalendar[] array)
        {
            // Null stays null; a zero-length array gives a new zero-length array.
            if (array != null)
            {
                this.value = new java.util.GregorianCalendar[array.Length];
                // Copies references, not calendars: for a 3-element input, value becomes a new
                // 3-slot array whose slots point at the same three calendar objects, so changing
                // one of those calendars still shows here.
                java.lang.System.arraycopy(array, 0, value, 0, array.Length);
            }
            else this.value = null;
        } //-- GregorianCalendarArrayHolder(java.util.GregorianCalendar[])

        public virtual void setValue(java.util.GregorianCalendar[] array)
        {
            if (array != null)
            {
                this.value = new java.util.GregorianCalendar[array.Length];
                // Same copy as the constructor, so each call replaces value with a new array and
                // the old one is no longer held.
                java.lang.System.arraycopy(array, 0, value, 0, array.Length);
            }
            else this.value = null;
        } //-- void setValue(java.util.GregorianCalendar[])

        public virtual java.util.GregorianCalendar[] getValue()
        {
            // Hands out the held array itself, so a caller editing its slots changes this holder.
            return value;
        } //-- java.util.GregorianCalendar[] getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Assigning this public field directly skips the copy that setValue makes.
        /// </summary>
        public java.util.GregorianCalendar[] value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.GregorianCalendarArrayHolder
}
