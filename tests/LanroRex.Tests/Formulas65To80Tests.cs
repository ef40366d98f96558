/*
 * Formulas are looked up by name through FS1Main.GetFormula, filled through Caller.SetInputs, and
 * evaluated by Result at row 0. Unlike the numbered-formula tests, the same recorder serves both
 * the lookup and Result, and the diluent option can be chosen, which the O2-cap case needs. Most
 * expected values are passed as strings and parsed to decimal, because attribute arguments cannot
 * be decimal literals. AssertGood rounds both sides, so an expected string may carry more places
 * than the comparison uses.
 */
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using Xunit;
using ZaltaDex;

namespace LanroRex.Tests
{
    /// <summary>Formulas 65 to 80, looked up through FS1Main as a caller does.</summary>
    public class Formulas65To80Tests
    {
        private static FS1Value Run(string name, FSDiluentOptions dilOp, RecordingRaiseMsg irm, params object[] inputs)
        {
            // Because the recorder is shared with GetFormula, a message raised during lookup would
            // also fail the asserting overload below.
            FS1IFormula formula = Caller.SetInputs(new FS1Main().GetFormula(irm, name), inputs);
            return formula.Result(irm, 0, dilOp);
        }

        private static FS1Value Run(string name, params object[] inputs)
        {
            var irm = new RecordingRaiseMsg();
            FS1Value result = Run(name, FSDiluentOptions.FSDilOptions_None, irm, inputs);
            Assert.Empty(irm.Messages);
            return result;
        }

        private static void AssertGood(decimal expected, FS1Value result, int decimals = 4)
        {
            // Both sides are rounded, so an expected value such as 261.4472221 still matches a
            // result that differs only beyond the requested place.
            Assert.Equal(decimal.Round(expected, decimals), decimal.Round((decimal)result.Value, decimals));
            Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
        }

        /// <summary>
        /// Inputs are the chiller discharge flag, the evaporative flag and the temperature. The
        /// flags choose a curve, and a point on the curve is the band's start value minus the
        /// degrees above the band's lower bound times that band's slope, except at 104 or more with
        /// input 1 off, where the cap applies.
        /// </summary>
        [Theory]
        // input 1 off: 294.385 - 40 * 0.5135577 = 294.385 - 20.542308
        [InlineData(0, 0, 40, "273.842692")]
        // input 1 off, 104 or more: the cap 240.975
        [InlineData(0, 0, 110, "240.975")]
        // inputs 1 and 2 on: 267.745 - (100 - 90) * 0.6428571 = 267.745 - 6.428571
        [InlineData(1, 1, 100, "261.316429")]
        // input 1 on, 2 off, 59..104: 268.475 - (70 - 59) * 0.6388889 = 268.475 - 7.0277779
        [InlineData(1, 0, 70, "261.4472221")]
        // input 1 on, 2 off, 40..59: 277.795 - (50 - 40) * 0.4905263
        [InlineData(1, 0, 50, "272.889737")]
        // input 1 on, 2 off, 20..40: 287.425 - (30 - 20) * 0.4815
        [InlineData(1, 0, 30, "282.61")]
        // input 1 on, 2 off, 0..20: 294.105 - 10 * 0.334
        [InlineData(1, 0, 10, "290.765")]
        public void ObdarioMWMaxFollowsItsTemperatureCurves(int chillerDischarge, int evap, int tempF, string expected)
        {
            // Compared at seven places because slopes such as 0.6388889 are given to seven.
            AssertGood(decimal.Parse(expected), Run("Obdario MW Max", chillerDischarge, evap, tempF), 7);
        }

        [Theory]
        [InlineData(60, 90, "3")]      // 50..75 %: 3 whatever the temperature
        [InlineData(80, 90, "2.2")]    // 75..99 %: 2.2
        [InlineData(100, 50, "3")]     // 99 % or more, below 61 F
        [InlineData(100, 65, "3.2")]   // below 71 F
        [InlineData(100, 75, "3.7")]   // below 81 F
        [InlineData(100, 90, "7.5")]   // 81 F or more
        [InlineData(40, 90, null)]     // below 50 %: no limit applies, Null with a good code
        public void ObdarioVOCLimitLooksUpItsTable(int percent, int tempF, string expected)
        {
            FS1Value result = Run("Obdario VOC Limit", percent, tempF);
            // A null expected marks the below-50% row, where the value is Null but the code stays
            // mcGood, which AssertGood cannot check.
            if (expected == null)
            {
                Assert.True(VB6Helpers.IsNull(result.Value));
                Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
            }
            else
            {
                AssertGood(decimal.Parse(expected), result);
            }
        }

        [Fact]
        public void PolynomialSumsItsCoefficientsTimesPowersOfX()
        {
            // x = 2, a0..a5 = 1..6: 1 + 2*2 + 3*4 + 4*8 + 5*16 + 6*32 = 1 + 4 + 12 + 32 + 80 + 192
            AssertGood(321m, Run("Polynomial", 2, 1, 2, 3, 4, 5, 6));
        }

        [Fact]
        public void NH3SlipConvertsTheMassRateToPpm()
        {
            // (1.7 * 10000000 * 385) / (17 * 3850000) = 6.545e9 / 6.545e7 = 100; (100 - 20 + 5) * 2
            AssertGood(170m, Run("NH3 Slip", 1.7m, 3850000, 20, 5, 2));
        }

        [Fact]
        public void ModestoNH3SlipFollowsItsFormulaText()
        {
            // 51/17 = 3, 290/29 = 10, 30 - 10 = 20: (3 - 10 * 20 / 1000000) * 1000000 / 10 = 299980; * 0.5
            AssertGood(149990m, Run("Modesto NH3 Slip", 51, 290, 30, 10, 0.5m));
        }

        [Fact]
        public void NH3SlipO2CorrectionCorrectsToTheReferenceO2()
        {
            // O2Corr = (20.9 - 15) / (20.9 - 10.9) = 0.59; C = ((3.4/17) / (290/29)) * 1000000 * 0.59 * 1
            // = 0.02 * 1000000 * 0.59 = 11800; 11800 - (20 * 0.59 - 10 * 0.59) = 11800 - 5.9
            AssertGood(11794.1m, Run("NH3 Slip O2 Correction", 3.4m, 290, 20, 10, 1, 10.9m, 15));
        }

        [Fact]
        public void RelativeHumidityFollowsItsFormulaText()
        {
            // altitude 0 ft: AirPress = 101.325; wet 20 C, dry 25 C: ConvFactor = 0.00066 * 1.023 = 0.00067518
            // SatVP(20) = Exp(218.7 / 257.3) = 2.339601; VP = 2.339601 - 0.00067518 * 101.325 * 5 = 1.997538
            // SatVP(25) = Exp(302.6 / 262.3) = 3.169712; 100 * 1.997538 / 3.169712 = 63.0195
            AssertGood(63.0195m, Run("Relative Humidity", 0, 20, 25));
        }

        [Fact]
        public void NH3SlipGenericFollowsItsFormulaText()
        {
            // NH3 = 1 * 34 * 1000000 / 17 = 2000000; Stack = 1 * 100000 / 29; NH3 / Stack = 580
            // NOx = 2 * (25 - 5) = 40; MAX(0, (580 - 40) * 0.5)
            AssertGood(270m, Run("NH3 Slip Generic", 34, 17, 1, 100000, 29, 1, 5, 25, 2, 0.5m));
        }

        [Fact]
        public void ThermalEfficiencyTorontoFollowsItsPlaceholderText()
        {
            // HPCalc = (3300 - 700) * 1500 = 3900000; LPCalc = (2700 - 400) * 500 = 1150000
            // (4000 + 5050000 * 0.0002778) / (1000 * 45000 * 0.0002778) * 100 = 5402.89 / 12501 * 100
            AssertGood(43.2197m, Run("Thermal Efficiency Toronto", 4000, 1000, 45000, 3300, 700, 1500, 2700, 400, 500));
        }

        [Fact]
        public void Formula0020aGivesTheAbsoluteHumidity()
        {
            // HP = 40 * 31.7 = 1268; 18 * 1268 / (29 * (100 * 1013 - 1268)) = 22824 / 2900928
            AssertGood(0.00786783m, Run("Formula 0020a", 1013, 40, 31.7m), 8);
        }

        [Theory]
        // 50 * 2 * 0.25 * 20.9 / (20.9 - 5.9) = 522.5 / 15
        [InlineData(FSDiluentOptions.FSDilOptions_None, "5.9", "34.8333")]
        // O2 15 capped at 14: 522.5 / (20.9 - 14) = 522.5 / 6.9, with the diluent-cap code
        [InlineData(FSDiluentOptions.FSDilOptions_O2Cap14, "15", "75.7246")]
        public void Formula0050FactorCorrectsToZeroO2(FSDiluentOptions dilOp, string o2, string expected)
        {
            var irm = new RecordingRaiseMsg();
            // The caller's diluent option goes straight to Result; with FSDilOptions_O2Cap14, an
            // O2 of 15 is replaced by 14 before the correction.
            FS1Value result = Run("Formula 0050 Factor", dilOp, irm, 50, 2, 0.25m, decimal.Parse(o2));

            Assert.Equal(decimal.Parse(expected), decimal.Round((decimal)result.Value, 4));
            // The cap changes only the code, to MC_DiluentCap, and the result still carries a
            // value. The cast to MCEnum lets the expected codes be named from that enum.
            Assert.Equal(dilOp == FSDiluentOptions.FSDilOptions_None ? MCEnum.MC_Normal : MCEnum.MC_DiluentCap, (MCEnum)result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        [Fact]
        public void DuctBurnerMW3FollowsItsFormulaText()
        {
            // 0.293 * (1 - 0.4) * 200
            AssertGood(35.16m, Run("Duct Burner MW3", 200, 0.4m));
        }

        [Fact]
        public void FormulaF2ByFactorFollowsItsFormulaText()
        {
            // 0.5 * 20 * 3000 * (100 - 10) / 100
            AssertGood(27000m, Run("Formula F-2 By Factor", 0.5m, 20, 3000, 10));
        }

        [Fact]
        public void DBMWCompleteFollowsItsFormulaText()
        {
            // 0.293 * 0.9 * ((1 - 0.35) * 150 + 40) = 0.2637 * 137.5
            AssertGood(36.25875m, Run("DBMW Complete", 150, 0.35m, 40, 0.9m), 5);
        }

        /// <summary>
        /// At 29.92 inHg, 60 % humidity and 59 F the factor is near 1 but not exactly 1, so
        /// 1.000604 is fixed at six places.
        /// </summary>
        [Fact]
        public void ISOCorrectionIsAboutOneAtISOConditions()
        {
            // DegR = 518.67; Patm = 33.86 * 29.92 / 68.943 = 14.694620; Pws(518.67) = 0.247354
            // Pw = 0.6 * Pws = 0.148413; Mam = 53.35 * (518.67 / (14.694620 * 144)) * (1 + 1.6078 * 0.62198 * 0.148413 / 14.546208)
            // = 13.210321; 1 / (0.02537 + 12.8672 / 13.210321) = 1.000604
            AssertGood(1.000604m, Run("ISO Correction", 29.92m, 60, 59), 6);
        }

        [Fact]
        public void StackFlowMetricFollowsItsPlaceholderText()
        {
            // TSA = 27 + 273 = 300; PS = 1 + 0 = 1; 66.839 * 0.8 * 500 * Sqrt(12 * 1 / (1 * 300)) = 26735.6 * 0.2
            AssertGood(5347.12m, Run("Stack Flow Metric", 27, 12, 1, 0, 500, 0.8m, 1));
        }

        [Fact]
        public void StackFlowMetricNeedsStaticPlusAmbientPressureAboveZero()
        {
            // Input 4 must be above minus input 3 (here -1): -1 fails as out of range.
            FS1Value result = Run("Stack Flow Metric", 27, 12, 1, -1, 500, 0.8m, 1);

            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal(MCEnum.MC_FormulaInputOOR, (MCEnum)result.MonitorCode);
        }

        /// <summary>
        /// An input flagged as down but still holding an in-range value does not stop the
        /// calculation: the value is computed and that input's code becomes the result's code.
        /// </summary>
        [Theory]
        // 0020a: the relative humidity (input 2)
        [InlineData("Formula 0020a", 2, 1013, 40, 31.7)]
        // D-1h: the GCV (input 2)
        [InlineData("Formula D-1h", 2, 7, 1000)]
        // 61, NH3 ppm from ratio: the gas constant (input 7)
        [InlineData("61", 7, 17, 30, 50, 2, 4, 1.0165, 340)]
        public void AnInRangeInputsOwnCodeReachesTheResult(string name, int index, params object[] inputs)
        {
            FS1IFormula formula = Caller.SetInputs(new FS1Main().GetFormula(new RecordingRaiseMsg(), name), inputs);
            // The ProcessDown code is set only on the input named by index; all other inputs keep
            // the codes SetInputs gave them.
            formula.Inputs[index].MonitorCode = (MonitorCodeEnum)MCEnum.MC_ProcessDown;

            FS1Value result = formula.Result(new RecordingRaiseMsg(), 0, FSDiluentOptions.FSDilOptions_None);

            Assert.False(VB6Helpers.IsNull(result.Value));
            Assert.Equal(MCEnum.MC_ProcessDown, (MCEnum)result.MonitorCode);
        }

        /// <summary>
        /// Each row reaches a term the formula guards, so Result returns a good zero with no
        /// message instead of failing.
        /// </summary>
        [Theory]
        // Modesto: input 2 of 0 would divide by zero
        [InlineData("Modesto NH3 Slip", 51, 0, 30, 10, 1)]
        // 0020a: 100 * 10 equals 50 * 20, so the denominator would be zero
        [InlineData("Formula 0020a", 10, 50, 20)]
        // NH3 Slip Generic: input 6 of 0 makes the stack term zero
        [InlineData("NH3 Slip Generic", 34, 17, 1, 100000, 29, 0, 5, 25, 2, 1)]
        // NH3 Slip Generic: 580 - 2 * (500 - 5) = -410 is held at 0
        [InlineData("NH3 Slip Generic", 34, 17, 1, 100000, 29, 1, 5, 500, 2, 1)]
        public void GuardedTermsGiveZeroInsteadOfFailing(string name, params object[] inputs)
        {
            AssertGood(0m, Run(name, inputs));
        }

        /// <summary>
        /// A non-numeric input or a zero divisor reached inside Result raises exactly one error
        /// message starting with that formula's FS number, and gives a Null value with mcError.
        /// </summary>
        [Theory]
        [InlineData("Obdario MW Max", "FS-179: ", "abc", 0, 50)]
        [InlineData("Polynomial", "FS-194: ", "abc", 1, 1, 1, 1, 1, 1)]
        [InlineData("NH3 Slip", "FS-285: ", 1, 0, 0, 0, 1)]
        [InlineData("Relative Humidity", "FS-557: ", 0, "abc", 25)]
        [InlineData("NH3 Slip O2 Correction", "FS-562: ", 1, 0, 0, 0, 1, 10, 15)]
        [InlineData("NH3 Slip Generic", "FS-611: ", 34, 0, 1, 100000, 29, 1, 5, 25, 2, 1)]
        [InlineData("Stack Flow Metric", "FS-616: ", 27, 12, 1, 0, 500, 0.8, 0)]
        public void AFailureInsideResultIsReportedAndGivesNoValue(string name, string fsNumber, params object[] inputs)
        {
            var irm = new RecordingRaiseMsg();
            FS1Value result = Run(name, FSDiluentOptions.FSDilOptions_None, irm, inputs);

            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            Assert.StartsWith(fsNumber, message.Text);
            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal(MonitorCodeEnum.mcError, result.MonitorCode);
        }
    }
}
