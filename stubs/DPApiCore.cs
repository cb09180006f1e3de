// Stand-in: the client core of the authentication service, a sign-in service that these machines
// lack. Not the real core: it keeps accounts, secrets and policies in memory and does their work
// itself, so that the library's jobs can run.
using NorteNor.Interop.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;

namespace NorteNor.Interop.Stubs
{
    /// <summary>
    /// An in-memory IDPApiCore.
    /// </summary>
    public class DPApiCore : IDPApiCore
    {
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, IPolicy> policies = new Dictionary<string, IPolicy>();
        private int accountsCreated;

        #region Accounts

        /// <summary>
        /// Keeps an account for the user with the given password and Password enrolled.
        /// </summary>
        /// <param name="userName">Name of the user to create.</param>
        /// <param name="password">The user's password.</param>
        /// <returns>An operation of the user with Password verified.</returns>
        public IUserOperation CreateUser(IUserName userName, SecureString password)
        {
            if (userName == null)
                throw new ArgumentNullException("userName");

            if (password == null)
                throw new ArgumentNullException("password");

            accounts[userName.ToString()] = new Account
            {
                UserName = userName,
                Sid = String.Format("S-1-5-21-{0}", 1000 + accountsCreated++),
                Password = new NetworkCredential(String.Empty, password).Password,
                EnrolledCredentials = CredentialTypes.Password
            };
            return new UserOperation(this, userName, CredentialTypes.Password);
        }

        /// <summary>
        /// Gets the account of a user that the core holds.
        /// </summary>
        /// <param name="userName">The user.</param>
        /// <returns>The user's account.</returns>
        public Account GetAccount(IUserName userName)
        {
            if (userName == null)
                throw new ArgumentNullException("userName");

            Account account;
            if (!accounts.TryGetValue(userName.ToString(), out account))
                throw new InvalidOperationException(String.Format("No account for {0}.", userName));

            return account;
        }

        /// <summary>
        /// Returns whether the core holds an account in the user's domain.
        /// </summary>
        public bool IsServerAvailable(IUserName userName)
        {
            return accounts.Values.Any(p => String.Equals(p.UserName.DomainName, userName.DomainName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns the user's logon policy.
        /// </summary>
        public CredentialTypes[] GetUserLogOnPolicy(IUserName userName)
        {
            return GetAccount(userName).LogOnPolicy;
        }

        /// <summary>
        /// Returns the user's session policy.
        /// </summary>
        public CredentialTypes[] GetUserSessionPolicy(IUserName userName)
        {
            return GetAccount(userName).SessionPolicy;
        }

        /// <summary>
        /// Returns whether the user's password is randomized.
        /// </summary>
        public bool IsPasswordRandomized(IUserName userName)
        {
            return GetAccount(userName).IsPasswordRandomized;
        }

        /// <summary>
        /// Verifies the user's password.
        /// </summary>
        /// <param name="userOperation">The operation of the user.</param>
        /// <param name="password">The password.</param>
        /// <returns>An operation with Password added to the verified credentials.</returns>
        /// <exception cref="UnauthorizedAccessException">When the password is wrong.</exception>
        public IUserOperation AuthenticatePassword(IUserOperation userOperation, SecureString password)
        {
            if (userOperation == null)
                throw new ArgumentNullException("userOperation");

            if (password == null
                || GetAccount(userOperation.UserName).Password != new NetworkCredential(String.Empty, password).Password)
                throw new UnauthorizedAccessException(String.Format("Wrong password for {0}.", userOperation.UserName));

            return new UserOperation(this, userOperation.UserName, userOperation.VerifiedCredentials | CredentialTypes.Password);
        }

        /// <summary>
        /// Removes a credential type from the user's enrolled credentials.
        /// </summary>
        public void DeleteCredential(IUserOperation userOperation, CredentialTypes credentialType)
        {
            GetAccount(userOperation.UserName).EnrolledCredentials &= ~credentialType;
        }

        /// <summary>
        /// Returns the SID of the account held under a SAM name (AD users) or DPAccount name
        /// (Altus users), or null.
        /// </summary>
        public string TranslateName(string userName, UserNameType sourceType, UserNameType destinationType)
        {
            if (sourceType != UserNameType.Sam && sourceType != UserNameType.DPAccount || destinationType != UserNameType.Sid)
                throw new NotSupportedException();

            Account account;
            if (userName == null || !accounts.TryGetValue(userName, out account)
                || (account.UserName.UserType == UserType.Altus) != (sourceType == UserNameType.DPAccount))
                return null;

            return account.Sid;
        }
        #endregion

        #region Secrets

        /// <summary>
        /// Returns the user's secret, or null.
        /// </summary>
        public string GetSecret(IUserOperation userOperation, string secretName)
        {
            string value;
            GetAccount(userOperation.UserName).Secrets.TryGetValue(secretName, out value);
            return value;
        }

        /// <summary>
        /// Sets the user's secret.
        /// </summary>
        public void SetSecret(IUserOperation userOperation, string secretName, string value)
        {
            GetAccount(userOperation.UserName).Secrets[secretName] = value;
        }

        /// <summary>
        /// Returns whether the user has the secret.
        /// </summary>
        public bool IsSecretExisted(IUserOperation userOperation, string secretName)
        {
            return GetAccount(userOperation.UserName).Secrets.ContainsKey(secretName);
        }

        /// <summary>
        /// Deletes the user's secret.
        /// </summary>
        public void DeleteSecret(IUserOperation userOperation, string secretName)
        {
            GetAccount(userOperation.UserName).Secrets.Remove(secretName);
        }
        #endregion

        #region Policies

        /// <summary>
        /// Keeps the policy under the key.
        /// </summary>
        public void RegisterPolicy(string policyKey, IPolicy policy)
        {
            policies[policyKey] = policy;
        }

        /// <summary>
        /// Returns the policy kept under the key, or null.
        /// </summary>
        public IPolicy GetPolicy(string key)
        {
            IPolicy policy;
            policies.TryGetValue(key, out policy);
            return policy;
        }
        #endregion

        #region Not supported

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public IUserOperation CurrentKioskUser { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public bool IsKioskSession { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public event EventHandler<KioskUserChangedEventArgs> KioskUserChanged
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public void SetKioskUser(IUserOperation userOperation)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public object GetAttribute(IUserName userName, string attributeName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public void SetAttribute(IUserName userName, string attributeName, object value, IUserOperation userOperation)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public void DeleteUser(IUserName userName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public IReadOnlyList<IUserName> GetEnrolledUsers()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public IReadOnlyList<IAuthenticationDomainInfo> GetAuthenticationDomains()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public void SetAuthenticationDomains(IEnumerable<IAuthenticationDomainInfo> domainInfo)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// The stand-in holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
