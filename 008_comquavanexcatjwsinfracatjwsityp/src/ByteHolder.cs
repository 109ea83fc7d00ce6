/*
 * Wraps one sbyte in a mutable object that implements Holder, so a signed byte from -128 to 127
 * can be stored and read back later.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class ByteHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        /// <summary>
        /// Here value keeps its default of 0 until it is set.
        /// </summary>
        public ByteHolder()
        {
        } //-- ByteHolder()

        public ByteHolder(sbyte iValue)
        {
            this.value = iValue;
        } //-- ByteHolder(byte)

        public virtual void setValue(sbyte iValue)
        {
            value = iValue;
        } //-- void setValue(byte)

        public virtual sbyte getValue()
        {
            return value;
        } //-- byte getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            // The copy takes the current byte, and later changes to either holder leave the other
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
        public sbyte value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.ByteHolder
}
