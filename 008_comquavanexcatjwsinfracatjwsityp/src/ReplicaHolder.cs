/*
 * Wraps one Replica reference in a mutable object that implements Holder, so one side can store a
 * Replica and another can read it back afterward.
 */
namespace com.quavanex.catjwsinfra.catjwsitype
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitype/Holder;")]
    public class ReplicaHolder : com.quavanex.catjwsinfra.catjwsitype.Holder
    {
        /// <summary>
        /// Here value stays null until setValue or the other constructor assigns it.
        /// </summary>
        public ReplicaHolder()
        {
        } //-- ReplicaHolder()

        public ReplicaHolder(com.quavanex.catjsystem.catjsyreplica.Replica iValue)
        {
            // Keeps the caller's object itself, not a copy; any later change made to that object
            // is seen through getValue.
            this.value = iValue;
        } //-- ReplicaHolder(com.quavanex.catjsystem.catjsyreplica.Replica)

        public virtual void setValue(com.quavanex.catjsystem.catjsyreplica.Replica iValue)
        {
            // Replaces the held reference, so the holder no longer refers to the earlier object.
            value = iValue;
        } //-- void setValue(com.quavanex.catjsystem.catjsyreplica.Replica)

        public virtual com.quavanex.catjsystem.catjsyreplica.Replica getValue()
        {
            return value;
        } //-- com.quavanex.catjsystem.catjsyreplica.Replica getValue()

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this); // Called to enforce VJ# Object.clone restrictions.
            // The clone refers to the same Replica object as this holder, so both see changes made
            // to that object.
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
        public com.quavanex.catjsystem.catjsyreplica.Replica value;
    } //-- com.quavanex.catjwsinfra.catjwsitype.ReplicaHolder
}
