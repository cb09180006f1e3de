/*
 * Tests, with xUnit, the user operation extension methods against an in-memory DPApiCore. Each
 * test changes an account through core.GetAccount and checks that the IUserOperation reports the
 * same state. xUnit builds a new class instance per test, so each test starts with its own core
 * and an alice whose password is "secret". Some tests build UserOperation directly with chosen
 * verified credentials to show how results depend on them.
 */
using NorteNor.Interop.Core;
using NorteNor.Interop.Stubs;
using System;
using System.Net;
using System.Security;
using Xunit;

namespace NorteNor.Interop.Tests
{
    /// <summary>
    /// A user's policies, password, enrollment rights, credentials and secrets through the core
    /// (jobs 4 to 9).
    /// </summary>
    public class UserOperationExtensionsTests
    {
        private readonly DPApiCore core = new DPApiCore();
        private readonly IUserOperation alice;

        public UserOperationExtensionsTests()
        {
            // The environment core is static, so each test instance points it at its own core
            // before alice is created.
            DPEnvironment.DPApiCore = core;
            alice = core.CreateUser(new UserName { DomainName = "CORP", SamName = "alice", UserType = UserType.AD }, Password("secret"));
        }

        internal static SecureString Password(string text)
        {
            // NetworkCredential turns the plain string into a SecureString; the user name is left
            // empty because only the password part is used.
            return new NetworkCredential(String.Empty, text).SecurePassword;
        }

        [Fact]
        public void PoliciesAreThoseOfTheOperationsUser()
        {
            var bob = core.CreateUser(new UserName { DomainName = "CORP", SamName = "bob", UserType = UserType.AD }, Password("pass"));
            // Each user's account gets different policies, so the asserts show that each operation
            // reads its own user's account.
            core.GetAccount(alice.UserName).LogOnPolicy = new[] { CredentialTypes.Password };
            core.GetAccount(alice.UserName).SessionPolicy = new[] { CredentialTypes.Fingerprint };
            core.GetAccount(bob.UserName).LogOnPolicy = new[] { CredentialTypes.Smartcard };
            core.GetAccount(bob.UserName).SessionPolicy = new[] { CredentialTypes.Pin };

            Assert.Equal(new[] { CredentialTypes.Password }, alice.GetLogOnPolicy());
            Assert.Equal(new[] { CredentialTypes.Fingerprint }, alice.GetSessionPolicy());
            Assert.Equal(new[] { CredentialTypes.Smartcard }, bob.GetLogOnPolicy());
            Assert.Equal(new[] { CredentialTypes.Pin }, bob.GetSessionPolicy());
            // Calling an extension method on a null receiver reaches the method itself, so the
            // ArgumentNullException comes from its own argument check.
            Assert.Throws<ArgumentNullException>(() => ((IUserOperation)null).GetLogOnPolicy());
            Assert.Throws<ArgumentNullException>(() => ((IUserOperation)null).GetSessionPolicy());
        }

        [Fact]
        public void ServerAvailabilityAndRandomizedPassword()
        {
            // carol, in domain OTHER, was never created in the core.
            var stranger = new UserOperation(core, new UserName { DomainName = "OTHER", SamName = "carol" }, CredentialTypes.None);

            Assert.True(alice.IsServerAvailable());
            Assert.False(stranger.IsServerAvailable());
            Assert.False(alice.IsPasswordRandomized());
            core.GetAccount(alice.UserName).IsPasswordRandomized = true;
            Assert.True(alice.IsPasswordRandomized());
        }

        [Fact]
        public void AuthenticatePasswordVerifiesOnlyTheRightPassword()
        {
            // fresh starts with no verified credentials, so the Password flag in the result can
            // only come from this authentication.
            var fresh = new UserOperation(core, alice.UserName, CredentialTypes.None);

            Assert.Equal(CredentialTypes.Password, fresh.AuthenticatePassword(Password("secret")).VerifiedCredentials);
            Assert.Throws<UnauthorizedAccessException>(() => fresh.AuthenticatePassword(Password("wrong")));
        }

        [Fact]
        public void CanEnrollFollowsVerifiedCredentials()
        {
            // pin is verified only by Pin and may enroll Pin but not Fingerprint; nothing has no
            // verified credential and may not enroll Fingerprint.
            var pin = new UserOperation(core, alice.UserName, CredentialTypes.Pin);
            var nothing = new UserOperation(core, alice.UserName, CredentialTypes.None);

            Assert.True(alice.CanEnroll(CredentialTypes.Fingerprint));
            Assert.True(pin.CanEnroll(CredentialTypes.Pin));
            Assert.False(pin.CanEnroll(CredentialTypes.Fingerprint));
            Assert.False(nothing.CanEnroll(CredentialTypes.Fingerprint));
            Assert.Throws<ArgumentNullException>(() => ((IUserOperation)null).CanEnroll(CredentialTypes.Password));
        }

        [Fact]
        public void DeleteCredentialRemovesEachTypeGiven()
        {
            // OR keeps the Password enrollment from account creation, so deleting Fingerprint and
            // Smartcard leaves exactly Password.
            core.GetAccount(alice.UserName).EnrolledCredentials |= CredentialTypes.Fingerprint | CredentialTypes.Smartcard;

            alice.DeleteCredential(CredentialTypes.Fingerprint | CredentialTypes.Smartcard);

            Assert.Equal(CredentialTypes.Password, alice.EnrolledCredentials);
        }

        [Fact]
        public void SecretsAreSetReadAndDeleted()
        {
            Assert.False(alice.IsSecretExisted("token"));
            // One key goes through set, read and delete to check the whole secret lifecycle.
            alice.SetSecret("token", "42");
            Assert.True(alice.IsSecretExisted("token"));
            Assert.Equal("42", alice.GetSecret("token"));
            alice.DeleteSecret("token");
            Assert.False(alice.IsSecretExisted("token"));
        }
    }
}
