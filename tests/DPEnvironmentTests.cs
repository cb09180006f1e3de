using NorteNor.Interop.Core;
using System;
using Xunit;

// DPEnvironment is process-wide static state: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorteNor.Interop.Tests
{
    /// <summary>
    /// Calls that need a core refuse to work without one (job 3).
    /// </summary>
    public class DPEnvironmentTests
    {
        [Fact]
        public void CallWithoutCoreThrowsNamingDPApiCore()
        {
            DPEnvironment.DPApiCore = null;

            var exception = Assert.Throws<InvalidOperationException>(
                () => ((IUserOperation)null).DeleteCredential(CredentialTypes.Password));

            Assert.Contains("DPApiCore", exception.Message);
        }
    }
}
