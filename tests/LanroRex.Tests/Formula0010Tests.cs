/*
 * Tests Formula 0010. With numeric inputs it returns the emission corrected to the reference O2
 * and a good code. A first input that is not numeric gives a Null value and the error code
 * instead.
 */
using C7mDP;
using C7mMsgs;
using Xunit;

namespace LanroRex.Tests
{
    public class Formula0010Tests
    {
        [Fact]
        public void CorrectsTheEmissionToTheReferenceO2()
        {
            var irm = new RecordingRaiseMsg();
            FS1IFormula formula = new FS1Main().GetFormula(irm, "Formula 0010");
            formula.Inputs[1].Value = 100m;
            formula.Inputs[2].Value = 10m;
            formula.Inputs[3].Value = 3m;

            FS1Value result = formula.Result(irm, 0, FSDiluentOptions.FSDilOptions_None);

            // 100 * (20.9 - 3) / (20.9 - 10) = 1790 / 10.9
            Assert.Equal(164.2202m, decimal.Round((decimal)result.Value, 4));
            Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        [Fact]
        public void AnInputThatIsNotNumericGivesNoValueAndAFailureCode()
        {
            var irm = new RecordingRaiseMsg();
            FS1IFormula formula = new FS1Main().GetFormula(irm, "Formula 0010");
            // Text that is not a number goes in unconverted, just as the example program passes on
            // arguments it cannot parse.
            formula.Inputs[1].Value = "abc";
            formula.Inputs[2].Value = 10m;
            formula.Inputs[3].Value = 3m;

            FS1Value result = formula.Result(irm, 0, FSDiluentOptions.FSDilOptions_None);

            // Null here is DBNull, which is what VB6Helpers.IsNull tests for.
            Assert.True(CodeArchitects.VB6Library.VB6Helpers.IsNull(result.Value));
            Assert.Equal(MonitorCodeEnum.mcError, result.MonitorCode);
        }
    }
}
