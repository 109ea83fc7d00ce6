/*
 * Wraps one sbyte array in a mutable object that implements Holder, so an array of signed bytes
 * can be stored by one side and read back by another.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class ByteArrayHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        public ByteArrayHolder()
        {
            this.value = null;
        } //-- ByteArrayHolder()

        public ByteArrayHolder(sbyte[] iValue)
        {
            // Keeps the caller's array itself rather than a copy; elements are signed, from -128
            // to 127.
            this.value = iValue;
        } //-- ByteArrayHolder(byte[])

        public virtual void setValue(sbyte[] iValue)
        {
            value = iValue;
        } //-- void setValue(byte[])

        public virtual sbyte[] getValue()
        {
            return value;
        } //-- byte[] getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            // The clone shares this holder's array, so changing an element through one is seen by
            // the other.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Public, so direct reads and writes skip setValue and getValue.
        /// </summary>
        public sbyte[] value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.ByteArrayHolder
}
