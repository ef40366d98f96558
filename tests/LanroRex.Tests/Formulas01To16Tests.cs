/*
 * Drives formulas 1 to 16 through FS1Main as a caller would. Each case looks up a fresh formula,
 * converts its double inputs to decimals and hands them to Caller.SetInputs, then calls Result
 * with parameter id 0 and the given diluent option. The cases cover good values checked against
 * hand-worked formula text, inputs out of range, diluents that are capped, and a failure raised
 * inside Result.
 */
using System;
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using Xunit;

namespace LanroRex.Tests
{
    /// <summary>Formulas 1 to 16 of FS1Main, looked up and computed as a caller does.</summary>
    public class Formulas01To16Tests
    {
        /// <summary>
        /// These raw numbers are cast to MonitorCodeEnum, so the tests fail if the library's code
        /// numbers change.
        /// </summary>
        private const MonitorCodeEnum FormulaInputOOR = (MonitorCodeEnum)28;
        private const MonitorCodeEnum DiluentCap = (MonitorCodeEnum)61;

        private static FS1Value Compute(RecordingRaiseMsg irm, string name, double[] inputs, FSDiluentOptions dilOp)
        {
            // Each double is cast to decimal before boxing, so the formulas receive decimal
            // inputs, like those that Formula0010Tests sets directly.
            FS1IFormula formula = Caller.SetInputs(new FS1Main().GetFormula(irm, name), Array.ConvertAll(inputs, x => (object)(decimal)x));
            return formula.Result(irm, 0, dilOp);
        }

        // Formula 0010's good path is in Formula0010Tests.
        [Theory]
        // 80 * ((21 - 15) / (21 - 5)) = 80 * 6 / 16 = 30
        [InlineData("Formula 0010adj", new double[] { 80, 5, 15, 21 }, 30.0, 4)]
        // DegC = 20, P = 33.86 * 29.92 = 1013.0912, EWS = (1.0007 + 0.00000346 * P) * 6.1121 * Exp(350.04 / 260.9) = 23.47956,
        // E = 50 * EWS / 100 = 11.73978, Ho = 0.622 * E / (P - E) = 0.00729229;
        // 100 * Sqrt(760.2 / 759.968) * Exp(19 * 0.00096229) * (288 / 293) ^ 1.53 = 99.2133
        [InlineData("Formula 0020", new double[] { 100, 29.92, 50, 68 }, 99.2133, 4)]
        // 60 * (12 / 8) = 90
        [InlineData("Formula 0040", new double[] { 60, 8, 12 }, 90.0, 4)]
        // 200 * 2.59E-9 * 46 * 8710 * (20.9 / 17.9) = 0.20755 * 1.16760 = 0.242325
        [InlineData("Formula 0050", new double[] { 200, 46, 8710, 3 }, 0.242325, 6)]
        // TSA = 528, PS = 29.92, BSW = 0.1: 3600 * 0.9 * 85.49 * 0.84 * 1 * Sqrt(528 / (29.92 * 29)) * 10 * (1 * 1) = 1815000.6
        [InlineData("Formula 0060", new double[] { 68, 1, 10, 29.92, 0, 10, 0.84, 29 }, 1815000.6, 1)]
        // as above with GasDensWet = 29 * 0.9 + 18 * 0.1 = 27.9: 232669.6 * Sqrt(528 / (29.92 * 27.9)) * 10 = 1850434.3
        [InlineData("Formula 0060dry", new double[] { 68, 1, 10, 29.92, 0, 10, 0.84, 29 }, 1850434.3, 1)]
        // TSA = 700, PS = 30 - 0.5 = 29.5: 3600 * 85.49 * 0.84 * 0.8 * Sqrt(700 / (29.5 * 28.5)) * 12 * (528 / 700) * (29.5 / 29.92) = 1684147.9
        [InlineData("Formula 0060Wet", new double[] { 240, 0.64, 30, -0.5, 12, 0.84, 28.5 }, 1684147.9, 1)]
        // TSA = 760, PS = 29.5 + 0.5 = 30: 85.49 * 0.84 * 0.9 * Sqrt(760 / (30 * 28.5)) = 64.630 * 0.94281 = 60.9342
        [InlineData("StackVelocity", new double[] { 300, 0.81, 29.5, 0.5, 0.84, 28.5 }, 60.9342, 4)]
        // 1E-6 * (1 / (5.225 / 20.9)) * 500 * 1000 * 8710 = 1E-6 * 4 * 4355000000 = 17420
        [InlineData("Formula 0070", new double[] { 15.675, 500, 1000, 8710 }, 17420.0, 4)]
        // (1 / (10.45 / 20.9)) * 50 * 8710 = 2 * 435500 = 871000
        [InlineData("Formula 0070 Heat", new double[] { 10.45, 50, 8710 }, 871000.0, 4)]
        // 29 * (385.3 / 29) = 385.3
        [InlineData("Formula 0080", new double[] { 29 }, 385.3, 4)]
        // 0.000001 * 100 * (385.3 * 1000 * 64) / 385.3 = 0.0001 * 64000 = 6.4
        [InlineData("Formula 0090", new double[] { 100, 385.3, 64 }, 6.4, 4)]
        // 0.000001 * 0.2 * 5000 * 1020 = 1.02
        [InlineData("Formula 0100", new double[] { 0.2, 5000, 1020 }, 1.02, 4)]
        // (3 * 1000 * 29) / 385.3 = 87000 / 385.3 = 225.7981
        [InlineData("Formula 0120", new double[] { 3, 385.3 }, 225.7981, 4)]
        // (1 - (15 / 20)) * 100 = 25
        [InlineData("Formula 0130", new double[] { 15, 20 }, 25.0, 4)]
        public void GoodInputsGiveTheFormulaTextsValueAndAGoodCode(string name, double[] inputs, double expected, int decimals)
        {
            var irm = new RecordingRaiseMsg();

            // Messages are checked before the value, so an error raised inside Result shows up
            // ahead of any mismatch in the value.
            FS1Value result = Compute(irm, name, inputs, FSDiluentOptions.FSDilOptions_None);

            Assert.Empty(irm.Messages);
            // The result is rounded to the case's own number of places, so 1815000.6 is checked to
            // one place and 0.242325 to six, matching the precision of the worked comments.
            Assert.Equal((decimal)expected, decimal.Round((decimal)result.Value, decimals));
            Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
        }

        /// <summary>
        /// Each case breaks a range rule before any arithmetic is done.
        /// </summary>
        [Theory]
        // Formula 0130: the dry O2 must be at least the wet O2 - 0.2 (11.8 here), and 11.7 is not
        [InlineData("Formula 0130", new double[] { 12, 11.7 }, FSDiluentOptions.FSDilOptions_None)]
        // O2Max18: a measured O2 of 18.5 is above the 18 % maximum, so it fails and is not clamped
        [InlineData("Formula 0010", new double[] { 100, 18.5, 3 }, FSDiluentOptions.FSDilOptions_O2Max18)]
        public void AnInputOutOfItsRangeGivesNoValueAndTheOutOfRangeCode(string name, double[] inputs, FSDiluentOptions dilOp)
        {
            // A refused input gives no value and the out-of-range code. Messages are not checked
            // in this case.
            FS1Value result = Compute(new RecordingRaiseMsg(), name, inputs, dilOp);

            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal(FormulaInputOOR, result.MonitorCode);
        }

        /// <summary>
        /// Each case chooses a capping option and a diluent that lies past its cap.
        /// </summary>
        [Theory]
        // O2Cap19: O2 19.5 is clamped to 19; 100 * (20.9 - 3) / (20.9 - 19) = 1790 / 1.9 = 942.1053
        [InlineData("Formula 0010", new double[] { 100, 19.5, 3 }, FSDiluentOptions.FSDilOptions_O2Cap19, 942.1053)]
        // CO2Cap5: Formula 0040's flue-gas CO2 of 4 is raised to 5; 60 * (12 / 5) = 144
        [InlineData("Formula 0040", new double[] { 60, 4, 12 }, FSDiluentOptions.FSDilOptions_CO2Cap5, 144.0)]
        public void ACappedDiluentIsClampedAndAddsTheDiluentCapCode(string name, double[] inputs, FSDiluentOptions dilOp, double expected)
        {
            // Unlike a refused input, a capped diluent still yields a value computed from the
            // clamped level, and the monitor code becomes the cap code instead of good.
            FS1Value result = Compute(new RecordingRaiseMsg(), name, inputs, dilOp);

            Assert.Equal((decimal)expected, decimal.Round((decimal)result.Value, 4));
            Assert.Equal(DiluentCap, result.MonitorCode);
        }

        [Fact]
        public void AFailureInsideResultIsReportedWithTheFormulasNumberAndGivesAFailureCode()
        {
            var irm = new RecordingRaiseMsg();

            // Formula 0010adj: measured O2 equal to the O2 factor makes ([ARG4] - [ARG2]) zero.
            FS1Value result = Compute(irm, "Formula 0010adj", new double[] { 100, 15, 7, 15 }, FSDiluentOptions.FSDilOptions_None);

            // The failure is caught inside Result: the value is Null and the code is the plain
            // error code.
            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal(MonitorCodeEnum.mcError, result.MonitorCode);
            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            // Only the FS-number prefix is checked, so the rest of the message text may change.
            Assert.StartsWith("FS-318: ", message.Text);
        }
    }
}
