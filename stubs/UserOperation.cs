// Stand-in: a user operation as the authentication service's client core hands it out. Not the
// real service's class; it holds one user and the credentials verified in this operation.
using System;

namespace NorteNor.Interop.Stubs
{
    /// <summary>
    /// The operation of one user of the stand-in DPApiCore.
    /// </summary>
    public class UserOperation : IUserOperation
    {
        private readonly DPApiCore core;

        /// <summary>
        /// Initializes a UserOperation for a user that the core holds.
        /// </summary>
        /// <param name="core">The core that holds the user's account.</param>
        /// <param name="userName">The user.</param>
        /// <param name="verifiedCredentials">The credentials verified in this operation.</param>
        public UserOperation(DPApiCore core, IUserName userName, CredentialTypes verifiedCredentials)
        {
            this.core = core;
            UserName = userName;
            VerifiedCredentials = verifiedCredentials;
        }

        /// <summary>
        /// Gets the user of this operation.
        /// </summary>
        public IUserName UserName { get; private set; }

        /// <summary>
        /// Gets the credentials that the core holds for the user now.
        /// </summary>
        public CredentialTypes EnrolledCredentials
        {
            get { return core.GetAccount(UserName).EnrolledCredentials; }
        }

        /// <summary>
        /// Gets the credentials verified in this operation.
        /// </summary>
        public CredentialTypes VerifiedCredentials { get; private set; }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public CredentialTypes[] AuthenticationPolicy { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public bool CanEnroll(IUserName userName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public event EventHandler<CredentialsChangedEventArgs> VerifiedCredentialsChanged
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public event EventHandler<CredentialsChangedEventArgs> EnrolledCredentialsChanged
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The stand-in holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
