using NorteNor.Interop.Core;
using NorteNor.Interop.Stubs;
using System;
using System.Net;

namespace NorteNor.Interop.Example
{
    /// <summary>
    /// A client app of the library, on the stand-in core: it creates the user CORP\alice with the
    /// password "secret", authenticates with the password given and prints a few of its jobs.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the example.
        /// </summary>
        /// <param name="args">The password to authenticate with.</param>
        /// <returns>0 when authenticated, 1 when refused, 2 without a password.</returns>
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: dotnet run --project example -- <password>");
                return 2;
            }

            using (var core = new DPApiCore())
            {
                DPEnvironment.DPApiCore = core;

                var userName = new UserName { DomainName = "CORP", SamName = "alice", UserType = UserType.AD };
                core.CreateUser(userName, new NetworkCredential(String.Empty, "secret").SecurePassword);
                core.GetAccount(userName).LogOnPolicy = new[] { CredentialTypes.Password, CredentialTypes.Fingerprint };
                core.RegisterPolicy(PolicyKeys.SelfEnrollmentPolicy, new Policy("SelfEnrollment", PolicyEditRights.Default, true));

                IUserOperation user;
                try
                {
                    user = new UserOperation(core, userName, CredentialTypes.None)
                        .AuthenticatePassword(new NetworkCredential(String.Empty, args[0]).SecurePassword);
                }
                catch (UnauthorizedAccessException e)
                {
                    Console.Error.WriteLine(String.Format("Refused: {0}", e.Message));
                    return 1;
                }

                Console.WriteLine(String.Format("Authenticated {0}, verified: {1}", user.UserName.GetFullSamName(), user.VerifiedCredentials));
                Console.WriteLine(String.Format("Logon policy: {0}", String.Join(", ", user.GetLogOnPolicy())));
                Console.WriteLine(String.Format("May enroll Fingerprint: {0}", user.CanEnroll(CredentialTypes.Fingerprint)));
                user.SetSecret("note", "hello");
                Console.WriteLine(String.Format("Secret 'note' read back: {0}", user.GetSecret("note")));
                Console.WriteLine(String.Format("Policy SelfEnrollment: {0}", core.GetPolicyValue(PolicyKeys.SelfEnrollmentPolicy)));
                return 0;
            }
        }
    }
}
