using System;

namespace NorteNor.Interop
{
    /// <summary>
    /// The CredentialsChanged event arguments.
    /// </summary>
    public class CredentialsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets CredentialTypes.
        /// </summary>
        public CredentialTypes CredentialTypes { get; private set; }

        /// <summary>
        /// Initializes a new instance of the CredentialsChangedEventArgs.
        /// </summary>
        /// <param name="credentialTypes">The changed credential type.</param>
        public CredentialsChangedEventArgs(CredentialTypes credentialTypes)
        {
            // Can carry several flags at once when more than one credential changed.
            CredentialTypes = credentialTypes;
        }
    }
}
