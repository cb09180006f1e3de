using Xunit;

namespace NorteNor.Interop.Tests
{
    /// <summary>
    /// The resource type whose name matches TestResources.resx.
    /// </summary>
    public class TestResources
    {
    }

    /// <summary>
    /// Localized description (job 13).
    /// </summary>
    public class LocalizedDescriptionAttributeTests
    {
        [Fact]
        public void DescriptionComesFromResourceOrShowsKey()
        {
            Assert.Equal("Hello", new LocalizedDescriptionAttribute("Greeting", typeof(TestResources)).Description);
            Assert.Equal("[[Missing]]", new LocalizedDescriptionAttribute("Missing", typeof(TestResources)).Description);
        }
    }
}
