/*
 * Checks the policy helpers on the in-memory DPApiCore: reading with a fallback, writing,
 * clearing, and the Try forms, which act only under this process's edit right. A privileged
 * process is taken as elevated.
 */
using NorteNor.Interop.Core;
using NorteNor.Interop.Stubs;
using System;
using Xunit;

namespace NorteNor.Interop.Tests
{
    /// <summary>
    /// Policy values, with edit rights by elevation (job 11).
    /// </summary>
    public class DPApiCoreExtensionsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with an empty core and no
        /// policies registered.
        /// </summary>
        private readonly DPApiCore core = new DPApiCore();

        // This process's write right, and the other party's.
        private readonly PolicyEditRights ownRight = Environment.IsPrivilegedProcess ? PolicyEditRights.AdminCanWrite : PolicyEditRights.UserCanWrite;
        private readonly PolicyEditRights otherRight = Environment.IsPrivilegedProcess ? PolicyEditRights.UserCanWrite : PolicyEditRights.AdminCanWrite;

        /// <summary>
        /// Installs the fresh core as the process-wide one before each test runs.
        /// </summary>
        public DPApiCoreExtensionsTests()
        {
            DPEnvironment.DPApiCore = core;
        }

        [Fact]
        public void GetPolicyValueGivesStoredValueOrDefault()
        {
            core.RegisterPolicy(PolicyKeys.NetworkSupport, new Policy("NetworkSupport", PolicyEditRights.Default, null));

            // The policy's default is null, so the fallback comes back; the object cast picks the
            // untyped overload.
            Assert.Equal("none", core.GetPolicyValue(PolicyKeys.NetworkSupport, (object)"none"));
            Assert.Equal(7, core.GetPolicyValue<int>(PolicyKeys.NetworkSupport, 7));
            core.SetPolicyValue(PolicyKeys.NetworkSupport, 3);
            // Once written, the stored 3 wins over either fallback.
            Assert.Equal(3, core.GetPolicyValue(PolicyKeys.NetworkSupport, (object)"none"));
            Assert.Equal(3, core.GetPolicyValue<int>(PolicyKeys.NetworkSupport, 7));
        }

        [Fact]
        public void PolicyMethodsWithoutARegisteredPolicy()
        {
            // GetPolicy yields null for an unregistered key: reads give the fallback,
            // SetPolicyValue throws, DeletePolicyValue does nothing and the Try forms return
            // false.
            Assert.Equal("none", core.GetPolicyValue(PolicyKeys.PasswordManagerDisabled, (object)"none"));
            Assert.Equal(7, core.GetPolicyValue<int>(PolicyKeys.PasswordManagerDisabled, 7));
            Assert.Throws<ArgumentException>(() => core.SetPolicyValue(PolicyKeys.PasswordManagerDisabled, true));
            Assert.False(core.TrySetPolicyValue(PolicyKeys.PasswordManagerDisabled, true));
            core.DeletePolicyValue(PolicyKeys.PasswordManagerDisabled);
            Assert.False(core.TryDeletePolicyValue(PolicyKeys.PasswordManagerDisabled));
        }

        [Fact]
        public void SetPolicyValueRefusesNullAndDeletePolicyValueClears()
        {
            core.RegisterPolicy(PolicyKeys.StandaloneMode, new Policy("StandaloneMode", PolicyEditRights.Default, false));

            // Null is refused outright rather than stored.
            Assert.Throws<ArgumentNullException>(() => core.SetPolicyValue(PolicyKeys.StandaloneMode, null));
            core.SetPolicyValue(PolicyKeys.StandaloneMode, true);
            core.DeletePolicyValue(PolicyKeys.StandaloneMode);
            // Delete clears only the written layer, so Read falls back to the false given at
            // registration.
            Assert.False(core.GetPolicyValue<bool>(PolicyKeys.StandaloneMode));
        }

        [Fact]
        public void TryMethodsActWithThisProcessWriteRight()
        {
            core.RegisterPolicy(PolicyKeys.CredentialsRoaming, new Policy("CredentialsRoaming", ownRight, null));

            Assert.True(core.TrySetPolicyValue(PolicyKeys.CredentialsRoaming, "on"));
            Assert.Equal("on", core.GetPolicyValue(PolicyKeys.CredentialsRoaming));
            Assert.True(core.TryDeletePolicyValue(PolicyKeys.CredentialsRoaming));
            // The policy was registered with a null default, so after the delete nothing is left
            // to read.
            Assert.Null(core.GetPolicyValue(PolicyKeys.CredentialsRoaming));
        }

        [Fact]
        public void TryMethodsRefuseWithOnlyTheOtherWriteRight()
        {
            core.RegisterPolicy(PolicyKeys.CredentialsRoaming, new Policy("CredentialsRoaming", otherRight, null));
            // SetPolicyValue writes here even though the policy carries only the other right,
            // which gives the Try calls a value to leave alone.
            core.SetPolicyValue(PolicyKeys.CredentialsRoaming, "on");

            Assert.False(core.TrySetPolicyValue(PolicyKeys.CredentialsRoaming, "off"));
            Assert.False(core.TryDeletePolicyValue(PolicyKeys.CredentialsRoaming));
            // The value is unchanged, so the refused calls wrote and deleted nothing.
            Assert.Equal("on", core.GetPolicyValue(PolicyKeys.CredentialsRoaming));
        }
    }
}
