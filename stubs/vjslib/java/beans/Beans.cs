// Replacement of the Visual J# runtime: java.beans' property change events.
namespace java.beans
{
    public interface PropertyChangeListener : java.util.EventListener { void propertyChange(PropertyChangeEvent evt); }

    public class PropertyChangeEvent : java.util.EventObject
    {
        private readonly string propertyName; private readonly object oldValue, newValue;
        public PropertyChangeEvent(object source, string propertyName, object oldValue, object newValue) : base(source)
        { this.propertyName = propertyName; this.oldValue = oldValue; this.newValue = newValue; }
        public virtual string getPropertyName() => propertyName;
        public virtual object getOldValue() => oldValue;
        public virtual object getNewValue() => newValue;
    }
}
