/*
 * Tests formulas 17 to 32 of FS1Main. Good inputs must give the value of the hand-worked formula
 * text, a good code and no messages. An input outside a limit set by another input gives a Null
 * value and the out-of-range code without any message. Arithmetic that fails inside Result raises
 * exactly one error, which starts with the formula's FS number. Here the inputs are passed as
 * boxed doubles rather than decimals, yet the results are still read as decimals.
 */
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using Xunit;

namespace LanroRex.Tests
{
    public class Formulas17To32Tests
    {
        private static FS1Value Run(RecordingRaiseMsg irm, string name, FSDiluentOptions dilOpt, double[] inputs)
        {
            // Boxing keeps each value a double, so SetInputs receives doubles unchanged.
            FS1IFormula formula = Caller.SetInputs(new FS1Main().GetFormula(irm, name), System.Array.ConvertAll(inputs, x => (object)x));
            return formula.Result(irm, 0, dilOpt);
        }

        /// <summary>
        /// Each case shows the worked formula text above it, and its inputs are listed in the
        /// formula's input order.
        /// </summary>
        [Theory]
        // 2 / 40 * 100 = 5
        [InlineData("Formula 0140", FSDiluentOptions.FSDilOptions_None, 5.0, new double[] { 2, 40 })]
        // 1.2 / 1.5 = 0.8
        [InlineData("Formula 0150", FSDiluentOptions.FSDilOptions_None, 0.8, new double[] { 1.2, 1.5 })]
        // (1.0007 + 3.46E-6 * 1000) * 6.1121 * exp(17.502 * 20 / 262.55)
        //   = 1.00416 * 6.1121 * exp(1.3332318) = 6.1375263 * 3.7932826 = 23.281372
        [InlineData("Formula 0170", FSDiluentOptions.FSDilOptions_None, 23.281372, new double[] { 1000, 20 })]
        // (50 / 33.857) / (29.92 + 13.6 / 13.6) * 100 = 1.4767995 / 30.92 * 100 = 4.776195
        [InlineData("Formula 0180", FSDiluentOptions.FSDilOptions_None, 4.776195, new double[] { 50, 29.92, 13.6 })]
        // 1000000 / 200 * 10^-5 = 0.05 (200 lies in 210 +/- 21)
        [InlineData("Formula B-1 10%", FSDiluentOptions.FSDilOptions_None, 0.05, new double[] { 1000000, 200, 210 })]
        // 120 / 60 * 1000 = 2000 (60 lies in 55 +/- 5.5)
        [InlineData("Formula B-1a 10%", FSDiluentOptions.FSDilOptions_None, 2000.0, new double[] { 120, 60, 55 })]
        // |4 - 4.5| / 4 * 100 = 12.5
        [InlineData("Formula B-2", FSDiluentOptions.FSDilOptions_None, 12.5, new double[] { 4.5, 4 })]
        // (2 / 7000) * 10^6 * (7 / 1000) = 14000 / 7000 = 2
        [InlineData("Formula D-1h", FSDiluentOptions.FSDilOptions_None, 2.0, new double[] { 7, 1000 })]
        // 2.0 * 1000 * 0.5 / 100 = 10
        [InlineData("Formula D-2", FSDiluentOptions.FSDilOptions_None, 10.0, new double[] { 1000, 0.5 })]
        // 100 * 7.5 = 750
        [InlineData("Formula D-3", FSDiluentOptions.FSDilOptions_None, 750.0, new double[] { 100, 7.5 })]
        // (2.0 / 7000) * 7000 * 0.5 = 1
        [InlineData("Formula D-4", FSDiluentOptions.FSDilOptions_None, 1.0, new double[] { 7000, 0.5 })]
        // 1500 * 0.0006 = 0.9
        [InlineData("Formula D-5", FSDiluentOptions.FSDilOptions_None, 0.9, new double[] { 1500 })]
        // 1500 * 0.0008 = 1.2
        [InlineData("Formula D-5 Variable SO2", FSDiluentOptions.FSDilOptions_None, 1.2, new double[] { 1500, 0.0008 })]
        // 1.660E-7 * 100 * 1000000 = 16.6
        [InlineData("Formula F-1", FSDiluentOptions.FSDilOptions_None, 16.6, new double[] { 100, 1000000 })]
        // 1.66E-7 * 100 * 1000000 * (100 - 10) / 100 = 16.6 * 0.9 = 14.94
        [InlineData("Formula F-2", FSDiluentOptions.FSDilOptions_None, 14.94, new double[] { 100, 1000000, 10 })]
        // 1.194E-7 * 100 * 10000 * (20.9 / (20.9 - 10.45)) = 0.1194 * 2 = 0.2388 (O2 10.45 is under the 20% max)
        [InlineData("Formula F-5", FSDiluentOptions.FSDilOptions_O2Max20, 0.2388, new double[] { 100, 10000, 10.45 })]
        public void ComputesTheFormulaText(string name, FSDiluentOptions dilOpt, double expected, double[] inputs)
        {
            var irm = new RecordingRaiseMsg();

            FS1Value result = Run(irm, name, dilOpt, inputs);

            // The result is unboxed as a decimal and then compared as a double to six places. That
            // allows for the rounding in hand-worked values such as 23.281372 and still catches a
            // wrong formula.
            Assert.Equal(expected, (double)(decimal)result.Value, 6);
            Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        /// <summary>
        /// Each case sits just past the edge of a bound derived from another input, for example
        /// B-1's 10% window around input 3.
        /// </summary>
        [Theory]
        // B-1 / B-1a: input 2 must lie within 10% of input 3: 250 is outside 180..220, 44 outside 45..55.
        [InlineData("Formula B-1 10%", new double[] { 1000, 250, 200 })]
        [InlineData("Formula B-1a 10%", new double[] { 120, 44, 50 })]
        // 0140: the NH3 injected (40) may not be less than the stack NH3 (50).
        [InlineData("Formula 0140", new double[] { 50, 40 })]
        // 0180: the static pressure must be above -13.6 * 29.92 = -406.912.
        [InlineData("Formula 0180", new double[] { 50, 29.92, -500 })]
        public void AnInputOutsideTheLimitSetByAnotherInputGivesNoValueAndTheOutOfRangeCode(string name, double[] inputs)
        {
            var irm = new RecordingRaiseMsg();

            // Only FSDilOptions_None is used, so each refusal comes from the cross-input limit
            // alone.
            FS1Value result = Run(irm, name, FSDiluentOptions.FSDilOptions_None, inputs);

            Assert.True(VB6Helpers.IsNull(result.Value));
            // The expected code is taken by name from ZaltaDex.MCEnum and cast, so the check
            // follows whatever number that name carries.
            Assert.Equal((MonitorCodeEnum)ZaltaDex.MCEnum.MC_FormulaInputOOR, result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        /// <summary>
        /// For example, Formula 0150 divides its first input by its second, and 1e28 / 1e-20 =
        /// 1e48, which is far past decimal's maximum of about 7.9e28.
        /// </summary>
        [Theory]
        // Inputs that pass the range checks but make the arithmetic fail: a zero divisor (D-1h)
        // or a decimal overflow (1E28 multiplied, or divided by 1E-20).
        [InlineData("Formula 0150", "FS-062:", MonitorCodeEnum.mcError, new double[] { 1e28, 1e-20 })]
        [InlineData("Formula 0170", "FS-105:", MonitorCodeEnum.INSUFFICIENT_DATA, new double[] { 1e28, 1e6 })]
        [InlineData("Formula 0180", "FS-106:", MonitorCodeEnum.mcError, new double[] { 1e28, 1e-20, 0 })]
        [InlineData("Formula B-1 10%", "FS-559:", MonitorCodeEnum.mcError, new double[] { 1e28, 1e-20, 1e-20 })]
        [InlineData("Formula B-1a 10%", "FS-0639:", MonitorCodeEnum.mcError, new double[] { 1e28, 1e-20, 1e-20 })]
        [InlineData("Formula B-2", "FS-560:", MonitorCodeEnum.mcError, new double[] { 1e28, 1e-20 })]
        [InlineData("Formula D-1h", "FS-453:", MonitorCodeEnum.mcError, new double[] { 7, 0 })]
        [InlineData("Formula D-2", "FS-063:", MonitorCodeEnum.mcError, new double[] { 1e28, 10 })]
        [InlineData("Formula D-3", "FS-064:", MonitorCodeEnum.mcError, new double[] { 1e28, 10 })]
        [InlineData("Formula D-4", "FS-065:", MonitorCodeEnum.mcError, new double[] { 1e28, 1e5 })]
        [InlineData("Formula D-5 Variable SO2", "FS-452:", MonitorCodeEnum.mcError, new double[] { 1e28, 10 })]
        [InlineData("Formula F-1", "FS-417:", MonitorCodeEnum.mcError, new double[] { 1e28, 1e9 })]
        [InlineData("Formula F-2", "FS-082:", MonitorCodeEnum.mcError, new double[] { 1e28, 1e9, 10 })]
        [InlineData("Formula F-5", "FS-067:", MonitorCodeEnum.mcError, new double[] { 1e28, 1e9, 3 })]
        public void AFailureInsideResultIsReportedWithTheFormulasNumber(string name, string fsNumber, MonitorCodeEnum expectedCode, double[] inputs)
        {
            var irm = new RecordingRaiseMsg();

            FS1Value result = Run(irm, name, FSDiluentOptions.FSDilOptions_None, inputs);

            // Exactly one message is expected, so a formula must report its own failure once, with
            // its FS number at the start of the text.
            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            Assert.StartsWith(fsNumber, message.Text);
            Assert.True(VB6Helpers.IsNull(result.Value));
            // Most failures give the plain error code, but Formula 0170 gives INSUFFICIENT_DATA,
            // which is why the expected code is a case parameter.
            Assert.Equal(expectedCode, result.MonitorCode);
            // Whatever the code is, ZaltaDex must not count it as good.
            Assert.False(ZaltaDex.MonitorProcessCodeFunctions.IsMonitorCodeGood((ZaltaDex.MCEnum)result.MonitorCode));
        }
    }
}
