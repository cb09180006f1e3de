/*
 * Checks that EnsureInitialized calls Initialize only on objects not yet initialized and rejects
 * null.
 */
using System;
using Xunit;

namespace NorteNor.Interop.Tests
{
    /// <summary>
    /// Deferred initialization (job 12).
    /// </summary>
    public class InitializableExtensionsTests
    {
        /// <summary>
        /// Counts Initialize calls; Initialize leaves IsInitialized as it is, so each test sets
        /// that flag itself.
        /// </summary>
        private class Initializable : IInitializable
        {
            public int Calls;

            public bool IsInitialized { get; set; }

            public void Initialize()
            {
                Calls++;
            }
        }

        [Fact]
        public void InitializeRunsOnlyWhenNotInitialized()
        {
            var pending = new Initializable();
            var done = new Initializable { IsInitialized = true };

            pending.EnsureInitialized();
            done.EnsureInitialized();

            // The done object was marked initialized up front, so its count stays zero.
            Assert.Equal(1, pending.Calls);
            Assert.Equal(0, done.Calls);
            Assert.Throws<ArgumentNullException>(() => ((IInitializable)null).EnsureInitialized());
        }
    }
}
