/*
 * Checks that the screen opens through Launch and shows, with its group-dependent tools off and no
 * errors.
 */
using Xunit;

namespace LockboxGroupEntry.Tests
{
    public class StartTests : ScreenTest
    {
        [Fact]
        public void ScreenOpensFromLaunchWithGroupToolsDisabled()
        {
            Assert.True(Form.Visible);
            foreach (string key in new[] { "LoadFile", "ProcessGroup", "EpiAddNewNEWLB" })
            {
                Assert.False(ToolEnabled(key), key);
            }
            Assert.Empty(Errors);
        }
    }
}
