/*
 * Base for bindable objects that raise INotifyPropertyChanged through RaisePropertyChanged.
 * SetAndNotifyIfChanged lets a property setter write its backing field by reference and notify
 * only when the value actually changes. DisplayName can be set only by the class or its
 * subclasses.
 */
using System;
using System.ComponentModel;

namespace BrataTix.Module.CaptureScreen.Model
{
    public class NotificationObjectBase : INotifyPropertyChanged
    {
        public virtual string DisplayName { get; protected set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Nothing happens when both values are null or when either value's Equals reports them
        /// equal. Otherwise the field is overwritten through the ref and listeners are told. For
        /// example, old 5 and new 5 return early, while old null and new "a" pass both Equals
        /// checks and raise the event.
        /// </summary>
        protected virtual void SetAndNotifyIfChanged<T>(string propertyName, ref T oldValue, T newValue)
        {
            if (null == oldValue && null == newValue)
            {
                return;
            }
            if (null != oldValue && oldValue.Equals(newValue))
            {
                return;
            }
            if (null != newValue && newValue.Equals(oldValue))
            {
                return;
            }
            oldValue = newValue;
            this.RaisePropertyChanged(propertyName);
        }
    }
}
