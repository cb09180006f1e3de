// Stand-in: a user name as the authentication service's client core hands it out. Not the real
// service's class; it only holds what the stand-in DPApiCore and the library read.
using System;

namespace NorteNor.Interop.Stubs
{
    /// <summary>
    /// A user name with settable parts.
    /// </summary>
    public class UserName : IUserName
    {
        /// <summary>
        /// Gets or sets the SAM account name of the user.
        /// </summary>
        public string SamName { get; set; }

        /// <summary>
        /// Gets or sets the domain name of the user.
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the user type: AD or Altus.
        /// </summary>
        public UserType UserType { get; set; }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public string DisplayName { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public string UpnName { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Not supported by the stand-in.
        /// </summary>
        public Guid UniqueId { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Returns the name in the form 'domain\user', or 'user' without a domain.
        /// </summary>
        /// <returns>The full SAM name.</returns>
        public override string ToString()
        {
            return this.GetFullSamName();
        }
    }
}
