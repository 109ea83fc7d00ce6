/*
 * Wraps one string in a mutable object that implements Holder, so one side can store a result and
 * another can read it back afterward.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class StringHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        /// <summary>
        /// Here value stays null until setValue or the other constructor assigns it.
        /// </summary>
        public StringHolder()
        {
        } //-- StringHolder()

        public StringHolder(string iValue)
        {
            this.value = iValue;
        } //-- StringHolder(java.lang.String)

        public virtual void setValue(string iValue)
        {
            // Strings cannot be changed in place, so the stored text stays as given until value is
            // reassigned.
            value = iValue;
        } //-- void setValue(java.lang.String)

        public virtual string getValue()
        {
            return value;
        } //-- java.lang.String getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            // The clone refers to the same string, and reassigning value in either holder leaves
            // the other alone.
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
        public string value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.StringHolder
}
