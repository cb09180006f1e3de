using NorteNor.Interop.Core;
using System.Collections.Generic;
using System.Linq;

namespace NorteNor.Interop
{
    /// <summary>
    /// Provies extensions for CredentialTypes.
    /// </summary>
    public static class CredentialTypesExtensions
    {
        /// <summary>
        /// Returns a flat list of all enum flags as native enumeration.
        /// </summary>
        /// <param name="source">A source instance of CredentialTypes.</param>
        /// <returns>A flat list of credential type.</returns>
        public static CredentialTypes[] ToArray(this CredentialTypes source)
        {
            // Splits a flag combination into one value per set bit, lowest bit first; None gives
            // an empty array.
            ulong value = (ulong)source;
            var credentialTypes = new List<CredentialTypes>();
            const int enumBits = sizeof(ulong) * 8;
            var flag = 1ul;
            // All 64 bits are scanned, so All yields 64 entries, including bits with no named
            // member.
            for (int i = 0; i < enumBits; i++)
            {
                if ((value & flag) != 0)
                {
                    // For example Password | Smartcard (0b101) yields [Password, Smartcard].
                    credentialTypes.Add((CredentialTypes)flag);
                }
                flag <<= 1;
            }
            return credentialTypes.ToArray();
        }

        /// <summary>
        /// Returns whether the credential is primary or not.
        /// Primary credential type can be used to authenticate a user during LogOn process.
        /// E.g. Password, Fingerprint.
        /// </summary>
        /// <param name="credentialType">A CredentialTypes instance.</param>
        /// <returns>True if credential is primary, otherwise false.</returns>
        public static bool IsPrimary(this CredentialTypes credentialType)
        {
            // HasFlag is true only when every bit of the argument is primary, so a combination is
            // primary only if all its parts are; None always counts as primary.
            return DPEnvironment.PrimaryCredentials.HasFlag(credentialType);
        }

        /// <summary>
        /// Returns whether the credential is a single-value or a multi-value credential.
        /// A multi-value credential is the one that can be enrolled more than once for a user.
        /// E.g. Fingerprint, Smartcard, Contactless, Proximity, Bluetooth.
        /// </summary>
        /// <param name="credentialType">A CredentialTypes instance.</param>
        /// <returns>True if credential is multi-value, otherwise false.</returns>
        public static bool IsMultiValue(this CredentialTypes credentialType)
        {
            // Same all-bits rule as IsPrimary: Fingerprint | Password is not multi-value, and None
            // always is.
            return DPEnvironment.MultiValueCredentials.HasFlag(credentialType);
        }

        /// <summary>
        /// Converts an enumerable ulong to a CredentialTypes array.
        /// </summary>
        /// <param name="credentialTypes">An enumerable of ulong</param>
        /// <returns>A CredentialTypes array.</returns>
        public static CredentialTypes[] ToCredentialTypes(this IEnumerable<ulong> credentialTypes)
        {
            // No range check: any ulong, including unnamed bits, is cast straight to
            // CredentialTypes.
            return credentialTypes.Select(p => (CredentialTypes)p).ToArray();
        }
    }
}
