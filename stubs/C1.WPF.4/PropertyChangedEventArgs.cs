// Stand-in for the ComponentOne value-change event arguments: carries the old and the new value.
using System;

namespace C1.WPF
{
    /// <summary>
    /// Arguments of a value change: the value before and after it.
    /// </summary>
    /// <typeparam name="T">Type of the changed value.</typeparam>
    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public PropertyChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// Value before the change.
        /// </summary>
        public T OldValue { get; private set; }

        /// <summary>
        /// Value after the change.
        /// </summary>
        public T NewValue { get; private set; }
    }
}
