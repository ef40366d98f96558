/*
 * Tests formulas 33 to 48 of FS1Main. The inputs are passed as objects of whatever type each case
 * gives (ints, doubles, a string or Null), so the formulas' own conversions are exercised. The
 * cases cover good values against the worked formula text, the CO2 diluent floor under two
 * options, Load Range's bin-count rule, failures inside Result, and MC Creation's choice of the
 * first failing flag, which also depends on the parameter id passed to Result.
 */
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using ZaltaDex;
using Xunit;

namespace LanroRex.Tests
{
    public class Formulas33To48Tests
    {
        /// <summary>
        /// pid defaults to 0, and only the MC Creation flag cases pass another, because that value
        /// decides between reject and disposition codes.
        /// </summary>
        private static FS1Value Run(string name, FSDiluentOptions dilOp, object[] inputs, RecordingRaiseMsg irm, int pid = 0)
        {
            FS1IFormula formula = Caller.SetInputs(new FS1Main().GetFormula(irm, name), inputs);
            return formula.Result(irm, pid, dilOp);
        }

        /// <summary>
        /// Each case gives the expected value followed by the inputs in order. InlineData delivers
        /// whole numbers as boxed ints and the text as a string, not as decimals.
        /// </summary>
        [Theory]
        // 0.0000001195 * 100 * 10000 * (20.9 / (20.9 - 9.9)) = 0.1195 * 1.9
        [InlineData("Formula F-5 SCAQMD", 0.22705, 100, 10000, 9.9)]
        // 0.0000001194 * 100 * 10000 * (100 / 10) = 0.1194 * 10
        [InlineData("Formula F-6 NOx", 1.194, 100, 10000, 10)]
        // 0.000000166 * 50 * 2000 * (100 / 5) = 0.0166 * 20
        [InlineData("Formula F-6 SO2", 0.332, 50, 2000, 5)]
        // 30 / 120 * 1800 = 0.25 * 1800
        [InlineData("Formula F-8", 450, 30, 120, 1800)]
        // 50000 * (1 / 1600) * (8 / 100) = 31.25 * 0.08
        [InlineData("Formula F-15", 2.5, 50000, 1600, 8)]
        // 2000000 * ((100 - 20) / (100 * 1600)) * (10 / 100) = 2000000 * 0.0005 * 0.1
        [InlineData("Formula F-16", 100, 2000000, 20, 1600, 10)]
        // 1000000 * ((100 - 10) / (100 * 9000)) * ((20.9 - 9.9) / 20.9) = 100 * 11 / 20.9 = 52.63157...
        [InlineData("Formula F-18", 52.63158, 1000000, 10, 9000, 9.9)]
        // 2500 * 18000 / 10^6
        [InlineData("Formula F-19", 45, 2500, 18000)]
        // 250 * 140000 / 10^6
        [InlineData("Formula F-19V", 35, 250, 140000)]
        // 600 * 1020 / 10000
        [InlineData("Formula F-20", 61.2, 600, 1020)]
        // (1750 * 100 * (1 / 385) * 44) / 2000 = (175000 * 44 / 385) / 2000 = 20000 / 2000
        [InlineData("Formula G-4", 10, 1750, 100)]
        // 0.0000001194 * 40 * 500000 = 0.0000001194 * 20000000
        [InlineData("Formula N-1", 2.388, 40, 500000)]
        // 20 bins: 137 / 200 * 100 = 68.5 % -> bin 14 (68.5 lies in 65-70 %); text: 137 DIV (200 / 20) + 1 = 14
        [InlineData("Load Range", 14, 137, 200, 20)]
        // 181 / 200 * 100 = 90.5 % -> bin 10; text: 181 DIV (200 / 10) + 1 = 10
        [InlineData("Load Range", 10, 181, 200, 10)]
        // 60 / 200 * 100 = 30 % exactly: the comments put an exact edge in the lower bin -> 3
        [InlineData("Load Range", 3, 60, 200, 10)]
        // 10 + 2.5 * (8 - 4) = 10 + 10
        [InlineData("Linear Eq", 20, 4, 10, 2.5, 8)]
        // X = MIN(MAX(15, 0), 10) = 10; 2 + 3 * (10 - 1) = 29 (new x given as text, as a caller may)
        [InlineData("Linear Eq Limited", 29, 1, 2, 3, "15", 0, 10)]
        // X = MIN(MAX(-5, 0), 10) = 0; 2 + 3 * (0 - 1) = -1
        [InlineData("Linear Eq Limited", -1, 1, 2, 3, -5, 0, 10)]
        // [RESULT] = [ARG1]; flags 2 and 3 pass when true, 4 to 12 pass when false
        [InlineData("MC Creation", 42.5, 42.5, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0)]
        public void ComputesTheFormulaTextOnGoodInputs(string name, double expected, params object[] inputs)
        {
            var irm = new RecordingRaiseMsg();

            FS1Value result = Run(name, FSDiluentOptions.FSDilOptions_None, inputs, irm);

            // Rounding to five places lets a repeating result such as F-18's 52.6315789... match
            // 52.63158.
            Assert.Equal((decimal)expected, decimal.Round((decimal)result.Value, 5));
            Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        [Theory]
        // CO2 is a floor: a capped option raises 4 to 5 and adds the cap code:
        // 0.0000001194 * 100 * 10000 * (100 / 5) = 0.1194 * 20
        [InlineData(FSDiluentOptions.FSDilOptions_CO2Cap5, 4, 2.388, (int)MCEnum.MC_DiluentCap)]
        // With no option the CO2 level is 1 and not capped: 1 % fails the input.
        [InlineData(FSDiluentOptions.FSDilOptions_None, 1, null, (int)MCEnum.MC_FormulaInputOOR)]
        public void ACO2DiluentFollowsTheDiluentOption(FSDiluentOptions dilOp, double co2, double? expected, int code)
        {
            var irm = new RecordingRaiseMsg();

            // CO2 is passed as a double while the other two inputs are ints, so one call mixes
            // input types.
            FS1Value result = Run("Formula F-6 NOx", dilOp, new object[] { 100, 10000, co2 }, irm);

            // A null expected value marks the case where the input is refused, so the value must
            // be Null instead of a number.
            if (expected.HasValue)
            {
                Assert.Equal((decimal)expected.Value, decimal.Round((decimal)result.Value, 4));
            }
            else
            {
                Assert.True(VB6Helpers.IsNull(result.Value));
            }
            Assert.Equal((MonitorCodeEnum)code, result.MonitorCode);
        }

        [Fact]
        public void LoadRangeRefusesABinCountOtherThan10Or20()
        {
            var irm = new RecordingRaiseMsg();

            // 137 and 200 are valid, as in the good cases, and only the bin count 15 is out. It is
            // refused without a message, unlike the failures inside Result.
            FS1Value result = Run("Load Range", FSDiluentOptions.FSDilOptions_None, new object[] { 137, 200, 15 }, irm);

            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal((MonitorCodeEnum)MCEnum.MC_FormulaInputOOR, result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        [Theory]
        // Max 0.4 passes its > 0 check, then CInt makes it 0: 10 / 0 throws.
        [InlineData("Load Range", "FS-075: ", 10, 0.4, 10)]
        // 7.9E28 / 0.5 overflows Decimal.
        [InlineData("Formula F-8", "FS-073: ", 7.9E28, 0.5, 1)]
        // 7.9E28 * (100 / (100 * 1E-20)) overflows Decimal.
        [InlineData("Formula F-18", "FS-070: ", 7.9E28, 0, 1E-20, 3)]
        public void AFailureInsideResultIsReportedAndGivesNoValueAndAFailureCode(string name, string prefix, params object[] inputs)
        {
            var irm = new RecordingRaiseMsg();

            // params makes the inputs the values after the prefix, for example 10, 0.4 and 10 for
            // Load Range.
            FS1Value result = Run(name, FSDiluentOptions.FSDilOptions_None, inputs, irm);

            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            Assert.StartsWith(prefix, message.Text);
            // In these cases Result still returns an object after an internal failure, carrying a
            // Null value.
            Assert.NotNull(result);
            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal(MonitorCodeEnum.mcError, result.MonitorCode);
        }

        /// <summary>
        /// Each row of flags gives inputs 2 to 12 in order. A null entry becomes VB6 Null, and the
        /// first row shows that a Null flag selects no reject on its own.
        /// </summary>
        [Theory]
        // No numeric flag at all: the default error code stays.
        [InlineData(0, MonitorCodeEnum.mccErrorBasicFormula, null, null, null, null, null, null, null, null, null, null, null)]
        // Input 2 false rejects; a true input 8 turns that reject into a disposition.
        [InlineData(0, MonitorCodeEnum.mccReject_BBMC_OvrBatchMatComb, 0, null, null, null, null, null, null, null, null, null, null)]
        [InlineData(0, MonitorCodeEnum.mccDisposition_BBMC_OvrBatchMatComb, 0, null, null, null, null, null, 1, null, null, null, null)]
        // Input 8 true on its own (input 2 passes) is the SWBMC limits reject.
        [InlineData(0, MonitorCodeEnum.mccReject_SWBMCLimits, 1, null, null, null, null, null, 1, null, null, null, null)]
        // The first failing flag wins: input 3 false before input 4 true.
        [InlineData(0, MonitorCodeEnum.mccReject_SampleMC_OvrBatchQualOver, null, 0, 1, null, null, null, null, null, null, null, null)]
        // Input 11 is checked before inputs 9 and 10.
        [InlineData(0, MonitorCodeEnum.mccReject_MRQMCLimits, null, null, null, null, null, null, null, 1, null, 1, null)]
        [InlineData(0, MonitorCodeEnum.mccReject_ATTMRQMC, null, null, null, null, null, null, null, null, 1, null, null)]
        // Parameter group 240 (PID 1-240-0-00-01 = 124000001) turns the MRQ / ATT rejects into dispositions.
        [InlineData(124000001, MonitorCodeEnum.mccDisposition_ATTMRQMC, null, null, null, null, null, null, null, null, 1, null, null)]
        [InlineData(0, MonitorCodeEnum.mccReject_MRQMCOverall, null, null, null, null, 1, null, null, null, null, null, null)]
        [InlineData(124000001, MonitorCodeEnum.mccDisposition_MRQMCOverall, null, null, null, null, 1, null, null, null, null, null, null)]
        [InlineData(0, MonitorCodeEnum.mccReject_MaterialChemMCOverall, null, null, null, null, null, null, null, null, null, null, 1)]
        public void MCCreationReportsTheFirstFailingFlag(int pid, MonitorCodeEnum expected, params object[] flags)
        {
            var irm = new RecordingRaiseMsg();
            // Input 1 is the value 7, which MC Creation passes through as the result, and inputs 2
            // to 12 are the eleven flags.
            var inputs = new object[12];
            inputs[0] = 7;
            for (int i = 0; i < 11; i++)
            {
                // A missing flag becomes VB6Helpers.Null (DBNull) rather than C# null, which the
                // formula would see as VB6 Empty.
                inputs[i + 1] = flags[i] ?? VB6Helpers.Null;
            }

            // pid goes to Result, so the same flags can give a reject or a disposition depending
            // on it.
            FS1Value result = Run("MC Creation", FSDiluentOptions.FSDilOptions_None, inputs, irm, pid);

            // The value passes through as 7 even when a flag fails, so a failure shows only in the
            // monitor code.
            Assert.Equal(7m, (decimal)result.Value);
            Assert.Equal(expected, result.MonitorCode);
            // Every row, including the one that keeps the default error code, must give a code
            // that is not good.
            Assert.False(MonitorProcessCodeFunctions.IsMonitorCodeGood((MCEnum)result.MonitorCode));
        }
    }
}
