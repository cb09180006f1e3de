/*
 * Checks the CredentialTypes helpers: splitting a flag set into single flags, casting raw numbers,
 * and the primary and multi-value checks. Those checks read the credential registry in
 * DPEnvironment, so registering a type changes their answers.
 */
using NorteNor.Interop.Core;
using System;
using Xunit;

namespace NorteNor.Interop.Tests
{
    /// <summary>
    /// Splitting, classifying and registering credential types (jobs 1 and 2).
    /// </summary>
    public class CredentialTypesTests
    {
        [Fact]
        public void ToArraySplitsFlagsLowestBitFirst()
        {
            // Smartcard is written first yet comes out second: the split goes by bit position, not
            // by the order the flags were combined in.
            Assert.Equal(new[] { CredentialTypes.Password, CredentialTypes.Smartcard },
                (CredentialTypes.Smartcard | CredentialTypes.Password).ToArray());
            Assert.Empty(CredentialTypes.None.ToArray());
        }

        [Fact]
        public void CombinationCountsOnlyWhenAllPartsDo()
        {
            Assert.True(CredentialTypes.Password.IsPrimary());
            Assert.False(CredentialTypes.Pin.IsPrimary());
            // Pin is not primary, so a set holding it is not primary even beside Password.
            Assert.False((CredentialTypes.Password | CredentialTypes.Pin).IsPrimary());
            Assert.True(CredentialTypes.Fingerprint.IsMultiValue());
            Assert.False((CredentialTypes.Fingerprint | CredentialTypes.Password).IsMultiValue());
        }

        [Fact]
        public void ToCredentialTypesCastsEachValue()
        {
            Assert.Equal(new[] { CredentialTypes.Smartcard, CredentialTypes.Otp },
                new ulong[] { 4, 2048 }.ToCredentialTypes());
        }

        [Fact]
        public void RegisteredCredentialCountsAsPrimaryAndMultiValue()
        {
            Assert.False(CredentialTypes.U2F.IsPrimary());
            Assert.False(CredentialTypes.U2F.IsMultiValue());

            // The registration goes into process-wide DPEnvironment state and nothing here removes
            // it, so U2F counts as primary and multi-value for the rest of the run.
            DPEnvironment.RegisterCredential(new CredentialInfo
            {
                Name = "Security key",
                CredentialType = CredentialTypes.U2F,
                IsPrimary = true,
                IsMultiValue = true
            });

            Assert.True(CredentialTypes.U2F.IsPrimary());
            Assert.True(CredentialTypes.U2F.IsMultiValue());
            Assert.Throws<ArgumentNullException>(() => DPEnvironment.RegisterCredential(null));
        }
    }
}
