using NorteNor.Interop.Core;
using System;
using System.Security;

namespace NorteNor.Interop
{
    /// <summary>
    /// Provies extensions for user operation.
    /// </summary>
    public static class UserOperationExtensions
    {
        #region User Policy Methods

        /// <summary>
        /// Gets a user logon policy.
        /// </summary>
        /// <param name="userOperation">The IUserOperation object.</param>
        /// <returns>An array of credential types - authentication methods that user can use to log on.</returns>
        public static CredentialTypes[] GetLogOnPolicy(this IUserOperation userOperation)
        {
            if (userOperation == null)
                throw new ArgumentNullException("userOperation");

            DPEnvironment.CheckEnvironment();

            return DPEnvironment.DPApiCore.GetUserLogOnPolicy(userOperation.UserName);
        }

        /// <summary>
        /// Gets a user session policy.
        /// </summary>
        /// <param name="userOperation">The IUserOperation object.</param>
        /// <returns>An array of credential types - authentication methods that user can use to unlock session.</returns>
        public static CredentialTypes[] GetSessionPolicy(this IUserOperation userOperation)
        {
            if (userOperation == null)
                throw new ArgumentNullException("userOperation");

            DPEnvironment.CheckEnvironment();

            return DPEnvironment.DPApiCore.GetUserSessionPolicy(userOperation.UserName);
        }
        #endregion

        #region AD User Only Methods

        /// <summary>
        /// Returns whether the domain controller is available or not.
        /// </summary>
        /// <param name="userOperation">A IUserOperation object.</param>
        /// <returns>True if the domain controller is available, otherwise false.</returns>
        public static bool IsServerAvailable(this IUserOperation userOperation)
        {
            if (userOperation == null)
                throw new ArgumentNullException("userOperation");

            DPEnvironment.CheckEnvironment();
            return DPEnvironment.DPApiCore.IsServerAvailable(userOperation.UserName);
        }

        /// <summary>
        /// Authenticates a user with his password.
        /// </summary>
        /// <param name="userOperation">The IUserOperation object.</param>
        /// <param name="password">The password to authenticate.</param>
        /// <returns>A associated authenticated userOperation object</returns>
        public static IUserOperation AuthenticatePassword(this IUserOperation userOperation, SecureString password)
        {
            // No null check here; a null userOperation is passed on to DPApiCore unchanged.
            DPEnvironment.CheckEnvironment();
            return DPEnvironment.DPApiCore.AuthenticatePassword(userOperation, password);
        }

        /// <summary>
        /// Check whether this userOperation object can enroll a given credential types or not.
        /// </summary>
        /// <param name="userOperation">The IUserOperation object.</param>
        /// <param name="credentialType">A given credential type.</param>
        /// <returns>True if this userOperation object can enroll a given credential.</returns>
        public static bool CanEnroll(this IUserOperation userOperation, CredentialTypes credentialType)
        {
            if (userOperation == null)
                throw new ArgumentNullException("userOperation");

            // Having already verified the same credential allows enrolling it again.
            if (userOperation.VerifiedCredentials.HasFlag(credentialType))
                return true;

            // Any verified primary credential allows enrolling any type, so one password check
            // unlocks all enrollment.
            if ((userOperation.VerifiedCredentials & DPEnvironment.PrimaryCredentials) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Deletes a credential/credentials from credential store for the given user.
        /// </summary>
        /// <param name="userOperation">A IUserOperation object.</param>
        /// <param name="credentialType">An credential type.</param>
        public static void DeleteCredential(this IUserOperation userOperation, CredentialTypes credentialType)
        {
            DPEnvironment.CheckEnvironment();
            // Combined flags are split and deleted one type at a time; if one call throws, the
            // types after it are left in place.
            foreach (var type in credentialType.ToArray())
            {
                DPEnvironment.DPApiCore.DeleteCredential(userOperation, type);
            }
        }

        /// <summary>
        /// Returns whether the password on Windows has been randomized or not.
        /// </summary>
        /// <param name="userOperation">A IUserOperation object.</param>
        /// <returns>True if cached user password is randomized, otherwise false.</returns>
        public static bool IsPasswordRandomized(this IUserOperation userOperation)
        {
            if (userOperation == null)
                throw new ArgumentNullException("userOperation");

            DPEnvironment.CheckEnvironment();
            return DPEnvironment.DPApiCore.IsPasswordRandomized(userOperation.UserName);
        }
        #endregion

        #region Secrets

        /// <summary>
        /// The secret methods do not check their arguments; nulls reach DPApiCore as given.
        /// </summary>
        public static string GetSecret(this IUserOperation userOperation, string secretName)
        {
            DPEnvironment.CheckEnvironment();
            return DPEnvironment.DPApiCore.GetSecret(userOperation, secretName);
        }

        public static void SetSecret(this IUserOperation userOperation, string secretName, string value)
        {
            DPEnvironment.CheckEnvironment();
            DPEnvironment.DPApiCore.SetSecret(userOperation, secretName, value);
        }

        public static bool IsSecretExisted(this IUserOperation userOperation, string secretName)
        {
            DPEnvironment.CheckEnvironment();
            return DPEnvironment.DPApiCore.IsSecretExisted(userOperation, secretName);
        }

        public static void DeleteSecret(this IUserOperation userOperation, string secretName)
        {
            DPEnvironment.CheckEnvironment();
            DPEnvironment.DPApiCore.DeleteSecret(userOperation, secretName);
        }
        #endregion
    }
}
