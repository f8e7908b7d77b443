using Xunit;

namespace IScanner.Tests
{
    public class BuildSmokeTests
    {
        [Fact]
        public void RunnerRuns()
        {
            Assert.True(true);
        }
    }
}
