/*
 * Checks the user-name helpers against the process environment and an in-memory core: whether a
 * name is the current user, is a local user or is held by the core, and how its full SAM name is
 * formed.
 */
using NorteNor.Interop.Core;
using NorteNor.Interop.Stubs;
using System;
using Xunit;

namespace NorteNor.Interop.Tests
{
    /// <summary>
    /// User-name checks (job 10).
    /// </summary>
    public class UserNameExtensionsTests
    {
        [Fact]
        public void IsCurrentMatchesTheProcessUserOfAD()
        {
            // The same domain and name as the process but of type Altus does not count as current;
            // only AD names match.
            Assert.True(new UserName { DomainName = Environment.UserDomainName, SamName = Environment.UserName, UserType = UserType.AD }.IsCurrent());
            Assert.False(new UserName { DomainName = Environment.UserDomainName, SamName = Environment.UserName, UserType = UserType.Altus }.IsCurrent());
            Assert.False(new UserName { DomainName = Environment.UserDomainName, SamName = "someone-else", UserType = UserType.AD }.IsCurrent());
        }

        [Fact]
        public void IsLocalUserNeedsTheMachineAsDomain()
        {
            Assert.True(new UserName { DomainName = Environment.MachineName, SamName = "alice" }.IsLocalUser());
            Assert.False(new UserName { DomainName = "CORP", SamName = "alice" }.IsLocalUser());
            Assert.False(new UserName { SamName = "alice" }.IsLocalUser());
        }

        [Fact]
        public void IsExistsAsksTheCoreByUserType()
        {
            DPEnvironment.DPApiCore = null;
            // With no core set and a blank SAM name, the check returns false instead of throwing.
            Assert.False(new UserName { DomainName = "CORP", SamName = " " }.IsExists());

            var core = new DPApiCore();
            DPEnvironment.DPApiCore = core;
            var alice = new UserName { DomainName = "CORP", SamName = "alice", UserType = UserType.AD };
            var dave = new UserName { SamName = "dave", UserType = UserType.Altus };
            // The core keys accounts by full SAM name, so alice is held as CORP\alice and dave,
            // with no domain, as plain dave.
            core.CreateUser(alice, UserOperationExtensionsTests.Password("a"));
            core.CreateUser(dave, UserOperationExtensionsTests.Password("d"));

            // The core's TranslateName answers a SAM lookup only for AD accounts and a DPAccount
            // lookup only for Altus ones; both users are found under their own type.
            Assert.True(alice.IsExists());
            Assert.True(dave.IsExists());
            Assert.False(new UserName { DomainName = "CORP", SamName = "nobody", UserType = UserType.AD }.IsExists());
        }

        [Fact]
        public void GetFullSamNameJoinsDomainAndUser()
        {
            Assert.Equal(@"CORP\alice", new UserName { DomainName = "CORP", SamName = "alice" }.GetFullSamName());
            Assert.Equal("alice", new UserName { SamName = "alice" }.GetFullSamName());
            // An empty SAM name gives an empty string even with a domain set.
            Assert.Equal(String.Empty, new UserName { DomainName = "CORP", SamName = "" }.GetFullSamName());
        }
    }
}
