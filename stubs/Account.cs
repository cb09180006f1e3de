// Stand-in: an account as the authentication service keeps it, held in memory by the stand-in
// DPApiCore. Not the real service's class.
using System.Collections.Generic;

namespace NorteNor.Interop.Stubs
{
    /// <summary>
    /// A user's account in the stand-in DPApiCore.
    /// </summary>
    public class Account
    {
        /// <summary>
        /// Gets or sets the user of the account.
        /// </summary>
        public IUserName UserName { get; set; }

        /// <summary>
        /// Gets or sets the account's SID.
        /// </summary>
        public string Sid { get; set; }

        /// <summary>
        /// Gets or sets the account's password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the credentials enrolled for the user.
        /// </summary>
        public CredentialTypes EnrolledCredentials { get; set; }

        /// <summary>
        /// Gets or sets the credentials the user may log on with.
        /// </summary>
        public CredentialTypes[] LogOnPolicy { get; set; }

        /// <summary>
        /// Gets or sets the credentials the user may unlock a session with.
        /// </summary>
        public CredentialTypes[] SessionPolicy { get; set; }

        /// <summary>
        /// Gets or sets whether the user's password is randomized.
        /// </summary>
        public bool IsPasswordRandomized { get; set; }

        /// <summary>
        /// Gets the user's secrets by name.
        /// </summary>
        public Dictionary<string, string> Secrets { get; private set; }

        /// <summary>
        /// Initializes an account with no secrets and empty policies.
        /// </summary>
        public Account()
        {
            LogOnPolicy = new CredentialTypes[0];
            SessionPolicy = new CredentialTypes[0];
            Secrets = new Dictionary<string, string>();
        }
    }
}
