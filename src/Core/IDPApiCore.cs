using System;
using System.Collections.Generic;
using System.Security;

namespace NorteNor.Interop.Core
{
	/// <summary>
	/// Contract shared by consumers of the authentication service; implementations own unmanaged or
	/// server state, so callers must dispose it once they are done. The kiosk user, when set, is
	/// the context that credential and secret calls run under. Those calls take an IUserOperation,
	/// which can be obtained from AuthenticatePassword or CreateUser. Policy lookups go through
	/// keys registered with RegisterPolicy or defined in PolicyKeys.
	/// </summary>
	public interface IDPApiCore : IDisposable
	{
		/// <summary>
		/// Gets the current IUserOperation object that represents the state
		/// of the user opertion. May be null.
		/// </summary>
		/// <value>
		/// The kiosk user.
		/// </value>
		IUserOperation CurrentKioskUser { get; }

		/// <summary>
		/// Determines if the current process security context is running in a Kiosk (SessionZero) session.
		/// This is related to, but is not the same as having call the IDPApiCore.SetKioskUser method.
		/// </summary>
		bool IsKioskSession { get; }

		/// <summary>
		/// Occurs when the CurrentKioskUser has changed.
		/// </summary>
		event EventHandler<KioskUserChangedEventArgs> KioskUserChanged;

		/// <summary>
		/// Sets the current user as a kiosk session. Typically, consuming applications would invoke this method
		/// passing the return value of IDPApiCore.AuthenticatePassword. Passing a null, causes the API
		/// to NOT use impersonation (Requires .NET Kiosk Support).
		/// This must be called on startup of the consuming application.
		/// </summary>
		/// <remarks>
		/// If the SetKioskSession method is invoked, all calls to the API for the calling User's credentials, or secrets
		/// will be inserted against the user context passed in by the IUserOperation. Calls to this method will override
		/// MS Enterprise policies that exist, because no policy state is known when using this mode.
		/// </remarks>
		/// <param name="userOperation">The user operation to impersonate. May be null.</param>
		/// <exception cref="ArgumentNullException">When the IUserOperation is null.</exception>
		/// <exception cref="DPKioskRegistrationFailedException">When the consuming application calling the Kiosk method is already using a token from another SetKioskUser illegally.</exception>
		void SetKioskUser(IUserOperation userOperation);

		/// <summary>
		/// Determines whether the server is available and responds or not.
		/// This may not be synchronous in that it will respond with false if the response takes longer than the API
		/// acceptable connectivity response.
		/// </summary>
		/// <param name="userName">The domain to check if the go server is available.</param>
		/// <returns>
		///   <c>true</c> if server available; otherwise, <c>false</c>.
		/// </returns>
		bool IsServerAvailable(IUserName userName);

		/// <summary>
		/// Registers the policy with the given key and policyobject.
		/// </summary>
		/// <param name="policyKey">The policy key.</param>
		/// <param name="policy">The policy object.</param>
		void RegisterPolicy(string policyKey, IPolicy policy);

		/// <summary>
		/// Gets the IPolicy that corresponds to the given key. If no Policy exists,
		/// it returns null. Consuming applications use this object to invoke specifically
		/// on policies which known from knowledge available in this API.
		/// NOTE: Policies available only apply to Admin contexts and use MS Enterprise Policy
		/// methods.
		/// Applications can store and code against policies of a wide nature and purpose.
		/// </summary>
		/// <param name="key">The policy key.</param>
		/// <returns>The IPolicy for the given key, null if the policy does not exist.</returns>
		IPolicy GetPolicy(string key);

		/// <summary>
		/// Gets the attribute value of the requested user.
		/// Attribute names are defined by the Attributes class.
		/// </summary>
		/// <param name="userName">The user attribute data will be retrieved from.</param>
		/// <param name="attributeName">The name of the requested attribute. </param>
		/// <returns>The attribute value. May be null.</returns>
		object GetAttribute(IUserName userName, string attributeName);

		/// <summary>
		/// Sets the specified attribute value of the user.
		/// Attribute names are defined by the Attributes class.
		/// </summary>
		/// <param name="userName">The user name.</param>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <param name="value">The value to set for the attribute.</param>
		/// <param name="userOperation">The user operation.</param>
		void SetAttribute(IUserName userName, string attributeName, object value, IUserOperation userOperation);

		/// <summary>
		/// Gets the logon policy for a user. This function returns the credential types the user is authorized to use for logon.
		/// </summary>
		/// <param name="userName">User Name of the user to get the directed credentials logon policy</param>
		/// <returns>CredentialTypes an array of credentials the user is authorized to use for logon.</returns>
		CredentialTypes[] GetUserLogOnPolicy(IUserName userName);

		/// <summary>
		/// Gets the session policy for a user. This function returns the credential types the user is authorized to use for session.
		/// </summary>
		/// <param name="userName">User Name of the user to get the directed credential session policy</param>
		/// <returns>CredentialTypes an array of credentials the user is authorized to use for session.</returns>
		CredentialTypes[] GetUserSessionPolicy(IUserName userName);

		/// <summary>
		/// Authenticates the password of the user and returns an IUserOperation object
		/// that identifies the state of the authentication.
		/// This API call supports OTP as well when required or about to expire.
		/// </summary>
		/// <param name="userOperation">The user operation. May be null.</param>
		/// <param name="password">The password.</param>
		/// <returns>IUserOperation token.</returns>
		IUserOperation AuthenticatePassword(IUserOperation userOperation, SecureString password);

		/// <summary>
		/// Creates a user with the given password on the server so that the user may enroll
		/// credentials used by the API. This generates an instance of an IUserOperation that
		/// identifies the state of the operation, such that it may be used for enrolling Protectors
		/// for that until until the API is closed.
		/// </summary>
		/// <param name="userName">Name of the user to create</param>
		/// <param name="password">The password to create the user.</param>
		/// <returns>a new generated IUserOperation token which represents the current state of the user operation. May be null.</returns>
		IUserOperation CreateUser(IUserName userName, SecureString password);

		/// <summary>
		/// Deletes the credential for a given user. The IUserOperation object passed to this method
		/// must identify the state of the user. Since server registration is not required to begin
		/// an enrollment lifecycle, consuming applications wishing to remove credentials mmust first
		/// call AuthenticatePassword to retrieve a valid IUserOperation.
		/// </summary>
		/// <param name="userOperation">The IUserOperation object that identifies the state of the user for which to delete a credential. Cannot be null.</param>
		/// <param name="credentialType">Credential type to delete.</param>
		void DeleteCredential(IUserOperation userOperation, CredentialTypes credentialType);

		/// <summary>
		/// Deletes the user and any all credentials and attributes associated with the user on the Go server.
		/// </summary>
		/// <param name="userName"> The user to enroll.</param>
		/// <exception cref="DPAPIException"></exception>
		/// <exception cref="Exception"></exception>
		void DeleteUser(IUserName userName);

		/// <summary>
		/// Translates the given user name into the requested InternalUserNameType.
		/// This method may not be available based on regsitry settings.
		/// </summary>
		/// <param name="userName">IUserName object to output name</param>
		/// <param name="sourceType">The enumeration of input type.</param>
		/// <param name="destinationType">The enumeration of output type.</param>
		/// <returns></returns>
		string TranslateName(string userName, UserNameType sourceType, UserNameType destinationType);

		/// <summary>
		/// Determines if the given user name password is randomized.
		/// Consuming applications use this method to determine of the password is user managed, or by the system.
		/// </summary>
		/// <param name="userName">The domain to check if the go server is available.</param>
		/// <returns>
		///   <c>true</c> if randomy generated on the server; otherwise, <c>false</c>.
		/// </returns>
		bool IsPasswordRandomized(IUserName userName);

		/// <summary>
		/// Gets the secret (uninterpreted data) for a user.
		/// Returns content as User BLOB expected
		/// </summary>
		/// <param name="userOperation">The user operation.</param>
		/// <param name="secretName">Name of the secret.</param>
		/// <returns></returns>
		string GetSecret(IUserOperation userOperation, string secretName);

		/// <summary>
		/// Sets the secret of a user.
		/// </summary>
		/// <param name="userOperation">The user operation.</param>
		/// <param name="secretName">Name of the secret.</param>
		/// <param name="value">The value to set for the secret.</param>
		void SetSecret(IUserOperation userOperation, string secretName, string value);

		/// <summary>
		/// Determines if the user has a secret.
		/// </summary>
		/// <param name="userOperation">The user operation.</param>
		/// <param name="secretName">Name of the secret.</param>
		/// <returns></returns>
		bool IsSecretExisted(IUserOperation userOperation, string secretName);

		/// <summary>
		/// Deletes the secret of a user.
		/// </summary>
		/// <param name="userOperation">The user operation.</param>
		/// <param name="secretName">Name of the secret.</param>
		void DeleteSecret(IUserOperation userOperation, string secretName);

		/// <summary>
		/// Gets the all credentialed users of the Go Enterprise server.
		/// </summary>
		/// <returns>
		/// IReadOnlyList of IUserName
		/// </returns>
		IReadOnlyList<IUserName> GetEnrolledUsers();

		/// <summary>
		/// Retrieve a collection of supported authentication domains
		/// configured for the current user.
		/// </summary>
		/// <returns>
		/// List of IAuthenticationDomainInfo
		/// </returns>
		/// <exception cref="DPREGAPIGeneralException" > if API call fails.</exception>
		IReadOnlyList<IAuthenticationDomainInfo> GetAuthenticationDomains();

		/// <summary>
		/// Set a collection of supported authentication domains
		/// configured for the current user.
		/// </summary>
		/// <param name="domainInfo"> the authentication domain info collection to set.</param>
		/// <exception cref="DPREGAPIGeneralException" > if API call fails.</exception>
		void SetAuthenticationDomains(IEnumerable<IAuthenticationDomainInfo> domainInfo);
	}
}
