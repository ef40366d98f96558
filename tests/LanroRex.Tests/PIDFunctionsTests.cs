using System.Threading.Tasks;
using Xunit;
using ZaltaDex;

namespace LanroRex.Tests
{
    /// <summary>The comma-separated PID lists of PIDFunctions (internal to the library).</summary>
    public class PIDFunctionsTests
    {
        [Fact]
        public async Task AnInvalidPIDIsNotFoundInAListOfTwo()
        {
            // 1-010-0-01-01 and 1-020-0-01-01; PID 0 is no PID, so its short form is empty.
            string strList = PIDFunctions.AddPIDToList(PIDFunctions.AddPIDToList("", 101000101), 102000101);

            Task<bool> search = Task.Run(() => PIDFunctions.IsPIDInList(strList, 0));

            Assert.Same(search, await Task.WhenAny(search, Task.Delay(5000)));
            Assert.False(await search);
            Assert.True(PIDFunctions.IsPIDInList(strList, 102000101));
        }
    }
}
