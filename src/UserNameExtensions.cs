using NorteNor.Interop.Core;
using System;

namespace NorteNor.Interop
{
    /// <summary>
    /// Provides additional methods for a user name.
    /// </summary>
    public static class UserNameExtensions
    {
        /// <summary>
        /// Verifies whether a user name is associated to current Windows user.
        /// The operation does not check whether the user is Administrator or System or not.
        /// </summary>
        /// <param name="userName">An IUserName object to be verified.</param>
        /// <returns>True if userName is associated to current Windows user.</returns>
        public static bool IsCurrent(this IUserName userName)
        {
            if (userName == null)
                throw new ArgumentNullException("userName");

            // current user logged in via CP is always AD
            if (userName.UserType != UserType.AD)
                return false;

            // Both domain and SAM name must match the process identity, ignoring case.
            return string.Equals(userName.DomainName, Environment.UserDomainName, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(Environment.UserName, userName.SamName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Verifies whether a user name is a local user.
        /// </summary>
        /// <param name="userName">An IUserName object to be verified.</param>
        /// <returns>True if user name is a local user.</returns>
        public static bool IsLocalUser(this IUserName userName)
        {
            if (userName == null)
                throw new ArgumentNullException("userName");

            // A null or blank domain counts as not local, even though such a name has no domain at
            // all.
            if (string.IsNullOrWhiteSpace(userName.DomainName))
                return false;

            // Local accounts carry the machine name as their domain; the comparison ignores case.
            return userName.DomainName.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Verifies if a user name has been existed in Windows OS (both AD and local) or Altus Database.
        /// </summary>
        /// <param name="userName">An IUserName to be verified.</param>
        /// <returns>True if username is existed.</returns>
        public static bool IsExists(this IUserName userName)
        {
            if (userName == null)
                throw new ArgumentNullException("userName");

            // A blank SAM name returns false without touching the environment, so no DPApiCore is
            // required for that case.
            if (string.IsNullOrWhiteSpace(userName.SamName))
                return false;
            
            // Throws InvalidOperationException when DPApiCore has not been set.
            DPEnvironment.CheckEnvironment();

            string userSid;
            // Altus users are resolved as DPAccount names, all others as SAM names; in both cases
            // the name comes from ToString().
            if (userName.UserType == UserType.Altus)
            {
                userSid = DPEnvironment.DPApiCore.TranslateName(userName.ToString(), UserNameType.DPAccount, UserNameType.Sid);
            }
            else
            {
                userSid = DPEnvironment.DPApiCore.TranslateName(userName.ToString(), UserNameType.Sam, UserNameType.Sid);
            }
            // The user exists when translation yields a non-empty SID.
            return !string.IsNullOrEmpty(userSid);
        }

        /// <summary>
        /// Returns SAM name in the form of 'domain\user'
        /// </summary>
        /// <param name="userName">IUserName object from which full SAM name is extracted.</param>
        /// <returns>User SAM name in the form of 'domain\user'.</returns>
        public static string GetFullSamName(this IUserName userName)
        {
            if (userName == null)
                throw new ArgumentNullException("userName");

            // Returns an empty string rather than a lone domain when there is no SAM name.
            if (string.IsNullOrWhiteSpace(userName.SamName))
                return String.Empty;

            // With domain "CORP" and SAM "jdoe" the result is "CORP\jdoe"; without a domain it is
            // just "jdoe".
            return string.IsNullOrWhiteSpace(userName.DomainName) 
                ? userName.SamName 
                : userName.DomainName + @"\" + userName.SamName;
        }
    }
}
