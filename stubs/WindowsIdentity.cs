// Stand-in: the Windows process token, a host that these machines lack (off Windows .NET throws
// on it). Not the real class: NorteNor.Interop compiles this file in only when it is not built on
// Windows, where the real WindowsIdentity is used. A privileged process stands for an elevated one.
namespace System.Security.Principal
{
    /// <summary>
    /// The identity of the current process.
    /// </summary>
    internal class WindowsIdentity
    {
        /// <summary>
        /// Gets the SID of the token's owner: the Administrators group when elevated, else the user.
        /// </summary>
        public string Owner { get; private set; }

        /// <summary>
        /// Gets the SID of the token's user.
        /// </summary>
        public string User { get; private set; }

        /// <summary>
        /// Returns the identity of the current process.
        /// </summary>
        /// <returns>The current identity.</returns>
        public static WindowsIdentity GetCurrent()
        {
            const string user = "S-1-5-21-1000";
            return new WindowsIdentity
            {
                User = user,
                Owner = Environment.IsPrivilegedProcess ? "S-1-5-32-544" : user
            };
        }
    }
}
