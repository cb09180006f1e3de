using System;

namespace NorteNor.Interop.Core
{
    /// <summary>
    /// The event arguments of KioskUserChanged event.
    /// </summary>
    public class KioskUserChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets old IUserOperation object.
        /// </summary>
        public IUserOperation OldValue { get; private set; }

        /// <summary>
        /// Gets new IUserOperation object.
        /// </summary>
        public IUserOperation NewValue { get; private set; }

        /// <summary>
        /// Initializes KioskUserChangedEventArgs with old and new IUserOperation objects.
        /// </summary>
        /// <param name="oldValue">Old IUserOperation object.</param>
        /// <param name="newValue">New IUserOperation object</param>
        public KioskUserChangedEventArgs(IUserOperation oldValue, IUserOperation newValue)
        {
            // Either value may be null; nothing here checks them.
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
