using System;

namespace NorteNor.Interop
{
    /// <summary>
    /// Provides detailed information about a user. UserName is used as the main credential for user logon session.
    /// </summary>
    public interface IUserName
    {
        /// <summary>
        /// Gets the SAM account name of the user.
        /// </summary>
        string SamName { get; }

        /// <summary>
        /// Gets the domain name of the user.
        /// </summary>
        string DomainName { get; }

        /// <summary>
        /// Gets the full name of the user.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the UPN login name for a user.
        /// </summary>
        string UpnName { get; }

        /// <summary>
        /// Gets the unique identifier that is associated with an account for identification purposes.
        /// </summary>
        Guid UniqueId { get; }

        /// <summary>
        /// Gets user type: AD or Altus
        /// </summary>
        UserType UserType { get; }
    }
}
