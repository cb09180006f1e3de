using System;

namespace NorteNor.Interop
{
    /// <summary>
    /// The IUserOperation encapsulates a user with his credentials.
    /// The object provides limitted operations on the user: 
    ///     - Retrieve authentication policy.
    ///     - Enroll credential.
    ///     - Authenticate.
    ///     - Delete credential.
    ///     - Unlock/Lock profile.
    ///     - Revoke a credential.
    ///     
    /// Example1 (allow to use only Fingerprint credential to logon):
    ///    1) Check whether the current user is enabled Fingerprint credential or not by checking EnrolledCredentials flag.
    ///    2) If Fingerprint is enrolled, AuthenticatePrimary with Fingerprint to get a new userOperation object.
    ///    3) If authentication successful, get authenticated AD user name object and logon to Windows.
    /// </summary>
    public interface IUserOperation : IDisposable
    {
        /// <summary>
        /// Gets the current owning user object.
        /// </summary>
        IUserName UserName { get; }

        /// <summary>
        /// Gets authentication policy that administrator sets on global or a specific AD user.
        /// User can use your own authentication method that included in this policy array.
        /// This field is used in credential collection process.
        /// </summary>
        CredentialTypes[] AuthenticationPolicy { get; }

        /// <summary>
        /// Gets all enrolled credentials for an user.
        /// This is not required to be authenticated.
        /// This field is considered when user enrolling a new credential.
        /// </summary>
        CredentialTypes EnrolledCredentials { get; }

        /// <summary>
        /// Gets all enrolled credentials that have already been authenticated.
        /// This field is considered when user revoking credentials.
        /// </summary>
        CredentialTypes VerifiedCredentials { get; }

        /// <summary>
        /// Gets whether the userOperation object can enroll credentials for the given user or not.
        /// </summary>
        /// <param name="userName">The IUserName object.</param>
        /// <returns>True if the UserOperation object can enroll credentials for the UserName.</returns>
        bool CanEnroll(IUserName userName);

        /// <summary>
        /// Gets event when verified credentials has changed.
        /// </summary>
        event EventHandler<CredentialsChangedEventArgs> VerifiedCredentialsChanged;

        /// <summary>
        /// Gets event when enrolled credentials has changed.
        /// </summary>
        event EventHandler<CredentialsChangedEventArgs> EnrolledCredentialsChanged;
    }
}
