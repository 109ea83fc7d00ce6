/*
 * Wraps one string array in a mutable object that implements Holder. Unlike a plain reference
 * holder, both the constructor and setValue store a fresh array, so replacing a slot in the
 * caller's array later does not change what the holder has.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class StringArrayHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public StringArrayHolder()
        {
            this.value = null;
        } //-- StringArrayHolder()

        public StringArrayHolder(string[] array)
        {
            // Null stays null; a zero-length array gives a new zero-length array.
            if (array != null)
            {
                this.value = new string[array.Length];
                // Copies references into a new array of the same length; since strings cannot be
                // changed in place, for input {"a","b"} the holder keeps "a" and "b" even if the
                // caller later overwrites its own slots.
                java.lang.System.arraycopy(array, 0, value, 0, array.Length);
            }
            else this.value = null;
        } //-- StringArrayHolder(java.lang.String[])

        public virtual void setValue(string[] array)
        {
            if (array != null)
            {
                this.value = new string[array.Length];
                // Same copy as the constructor, so each call replaces value with a new array.
                java.lang.System.arraycopy(array, 0, value, 0, array.Length);
            }
            else this.value = null;
        } //-- void setValue(java.lang.String[])

        public virtual string[] getValue()
        {
            // Hands out the held array itself, so a caller editing its slots changes this holder.
            return value;
        } //-- java.lang.String[] getValue()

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
        public string[] value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.StringArrayHolder
}
