using System;
using System.Collections.Generic;

namespace NorteNor.Interop.Core
{
    /// <summary>
    /// The authentication environment provides a bridge between underlying minimal Windows service and client .Net apps.
    /// An app can CRUD policies, user profiles for an user.
    /// </summary>
    public static class DPEnvironment
    {
        #region Properties

        /// <summary>
        /// Gets or sets an IDPApiCore object to access local environment.
        /// </summary>
        public static IDPApiCore DPApiCore { get; set; }

        /// <summary>
        /// Gets or sets an IUserOperationFactory object. The object is collected by Altus IoC or used as single instance.
        /// </summary>
        public static IUserOperationFactory UserOperationFactory { get; set; }
        #endregion

        /// <summary>
        /// Registers a credential information to Altus environment.
        /// Primary and MultiValue environment settings are defined here in the default .Net settings.
        /// However, credentials are determined by systems so this method should be run first to ensure that env is ok.
        /// 
        /// The more important thing is this is an extension point. We need to support many kind of credentials so we need adding more later.
        /// </summary>
        /// <param name="credentialInfo">The credential information.</param>
        public static void RegisterCredential(CredentialInfo credentialInfo)
        {
            if (credentialInfo == null)
                throw new ArgumentNullException("credentialInfo");

            // Registration only adds flags; existing primary or multi-value bits are never
            // cleared.
            if (credentialInfo.IsPrimary)
            {
                PrimaryCredentials |= credentialInfo.CredentialType;
            }

            if (credentialInfo.IsMultiValue)
            {
                MultiValueCredentials |= credentialInfo.CredentialType;
            }

            // Names are keyed by the exact flag value; registering the same type again overwrites
            // the earlier name.
            if (!string.IsNullOrEmpty(credentialInfo.Name))
            {
                CredentialNames[credentialInfo.CredentialType] = credentialInfo.Name;
            }
        }

        #region Fields
        /// <summary>
        /// Default sets in use before any RegisterCredential call; these static fields are shared
        /// process-wide and not synchronized.
        /// </summary>
        static internal CredentialTypes
            PrimaryCredentials = CredentialTypes.Password
                | CredentialTypes.Fingerprint
                | CredentialTypes.Smartcard
                | CredentialTypes.Contactless
                | CredentialTypes.Otp,

            MultiValueCredentials = CredentialTypes.Fingerprint
                | CredentialTypes.Smartcard
                | CredentialTypes.Contactless
                | CredentialTypes.Proximity
                | CredentialTypes.Bluetooth;

        static internal Dictionary<CredentialTypes, string> CredentialNames = new Dictionary<CredentialTypes, string>();

        internal static void CheckEnvironment()
        {
            // Called before every DPApiCore use so a missing setup fails with a clear message
            // rather than a NullReferenceException.
            if (DPApiCore == null)
                throw new InvalidOperationException(String.Format("Please setup {0} property of {1}.", "DPApiCore", typeof(DPEnvironment)));
        }
        #endregion
    }
}
