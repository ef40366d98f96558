/*
 * Formulas 49 to 64 are run the way a caller would run them. Each test looks a formula up by its
 * number on a fresh FS1Main, fills its inputs through Caller.SetInputs, and calls Result with row
 * 0 and no diluent option. The two Run overloads differ in who owns the message recorder. The
 * overload without a recorder also asserts that Result raised nothing, so tests that expect a
 * warning or error pass their own recorder and inspect it afterwards. Expected values are worked
 * out by hand in the comment above each case and compared after rounding, usually to four places.
 */
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using Xunit;

namespace LanroRex.Tests
{
    /// <summary>Formulas 49 to 64, looked up by number through FS1Main as a caller does.</summary>
    public class Formulas49To64Tests
    {
        /// <summary>
        /// Both codes are cast from integers so they can be compile-time constants, which
        /// InlineData attribute arguments must be; InputOOR is used that way further down.
        /// </summary>
        private const MonitorCodeEnum ProcessDown = (MonitorCodeEnum)13;   // MC_ProcessDown
        private const MonitorCodeEnum InputOOR = (MonitorCodeEnum)28;      // MC_FormulaInputOOR

        /// <summary>Looks the formula up and sets its inputs (a double is given as the decimal it reads as).</summary>
        private static FS1IFormula WithInputs(string number, params object[] inputs)
        {
            // GetFormula gets its own throwaway recorder, so a message raised during lookup never
            // reaches the tests; only messages raised by Result land in the recorder given to Run.
            return Caller.SetInputs(new FS1Main().GetFormula(new RecordingRaiseMsg(), number), inputs);
        }

        /// <summary>
        /// Every formula here is evaluated at row 0 with FSDilOptions_None, and whatever Result
        /// raises goes to the caller's recorder.
        /// </summary>
        private static FS1Value Run(string number, RecordingRaiseMsg irm, params object[] inputs)
        {
            return WithInputs(number, inputs).Result(irm, 0, FSDiluentOptions.FSDilOptions_None);
        }

        /// <summary>
        /// Used by tests that expect a clean run: a single raised message of any type fails the
        /// test before the value is checked.
        /// </summary>
        private static FS1Value Run(string number, params object[] inputs)
        {
            var irm = new RecordingRaiseMsg();
            FS1Value result = Run(number, irm, inputs);
            Assert.Empty(irm.Messages);
            return result;
        }

        /// <summary>
        /// Only the actual value is rounded, so each expected literal must be written at no more
        /// than decimals places; for example, 2.65933 is checked with decimals = 5. The code must
        /// also be mcGood, so flagged results are checked by hand instead.
        /// </summary>
        private static void AssertValue(decimal expected, FS1Value result, int decimals = 4)
        {
            Assert.Equal(expected, decimal.Round((decimal)result.Value, decimals));
            Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
        }

        [Fact]
        public void PlantMCCreationPassesTheValueWithAnOKCode()
        {
            // [RESULT] = [ARG1]; flags: input 2 true, inputs 3 and 4 false, so the code is OK.
            AssertValue(12.5m, Run("49", 12.5m, 1m, 0m, 0m));
        }

        /// <summary>
        /// The value always stays 12.5 whatever the flags are; the flags set only the monitor code,
        /// read in the order input 2, then 3, then 4.
        /// </summary>
        [Theory]
        // Input 2 false wins before inputs 3 and 4 are read.
        [InlineData(0, 1, 1, MonitorCodeEnum.FS_MONITORCODE_DAD02)]
        // Input 3 true wins over input 4.
        [InlineData(1, 1, 1, MonitorCodeEnum.FS_MONITORCODE_DAD02_NODIL)]
        [InlineData(1, 0, 1, MonitorCodeEnum.FS_MONITORCODE_DAD02_FAILED)]
        // No numeric flag at all: the code stays at ERROR.
        [InlineData(null, null, null, MonitorCodeEnum.FS_MONITORCODE_ERROR)]
        public void PlantMCCreationTakesItsCodeFromTheFirstFlagThatDecides(object flag2, object flag3, object flag4, MonitorCodeEnum expected)
        {
            // InlineData can only carry null, so each null is replaced by VB6Helpers.Null before
            // it reaches the formula, giving an input with no numeric value.
            FS1Value result = Run("49", 12.5m, flag2 ?? VB6Helpers.Null, flag3 ?? VB6Helpers.Null, flag4 ?? VB6Helpers.Null);

            Assert.Equal(12.5m, (decimal)result.Value);
            Assert.Equal(expected, result.MonitorCode);
        }

        /// <summary>
        /// Inputs are A, B, C, X, low and high in that order, so the first row evaluates 2*3^2 +
        /// (-3)*3 + 5 with the bounds 0 and 10 leaving X untouched.
        /// </summary>
        [Theory]
        // 2*3^2 - 3*3 + 5 = 14 (X inside 0..10)
        [InlineData(3, 0, 10, 14)]
        // X = 6 clamped to the upper bound 4: 2*16 - 12 + 5 = 25
        [InlineData(6, 0, 4, 25)]
        // X = -2 raised to the lower bound 1: 2 - 3 + 5 = 4
        [InlineData(-2, 1, 4, 4)]
        public void QuadraticEqLimitedClampsXBeforeEvaluating(int x, int low, int high, int expected)
        {
            AssertValue(expected, Run("50", 2m, -3m, 5m, (decimal)x, (decimal)low, (decimal)high));
        }

        [Fact]
        public void DuctBurnerMWComputesAndWarnsThatItIsObsolete()
        {
            // Obsolete formulas still return a good value, but their warning would fail the
            // asserting Run overload, so this test supplies its own recorder and checks the
            // warning itself.
            var irm = new RecordingRaiseMsg();

            // 100 * 0.3413 / 3.413 = 34.13 / 3.413 = 10
            AssertValue(10m, Run("51", irm, 100m, 0.3413m));
            // Assert.Single also proves the warning is raised once per Result call, not once per
            // input.
            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteWarning, message.Type);
            Assert.StartsWith("FS-099: DUCTBURNERMW FORMULA IS OBSOLETE", message.Text);
        }

        [Fact]
        public void DuctBurnerMW2ComputesAndWarnsThatItIsObsolete()
        {
            var irm = new RecordingRaiseMsg();

            // 0.293 * 0.5 * ((1 - 0.25) * 200 + 40) = 0.1465 * 190 = 27.835
            AssertValue(27.835m, Run("52", irm, 200m, 0.25m, 40m, 0.5m));
            // The code is FS-615 here against FS-099 for formula 51, so each obsolete formula
            // carries its own message number.
            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteWarning, message.Type);
            Assert.StartsWith("FS-615: DUCTBURNERMW2 FORMULA IS OBSOLETE", message.Text);
        }

        /// <summary>
        /// Inputs are temperature, load and a selector; the temperature picks the table row and the
        /// selector picks the column of the M and K constants used in the trace.
        /// </summary>
        [Theory]
        // Temp 60 (row 1), selector 2: M100 -0.01525, M75 -0.0365, K100 5.97, K75 14.6, load 90:
        // 10*-0.01525 + 5.97 - ((10*0.02125 + 5.97 - 14.6) / 25) * 10 = 5.8175 + 3.367 = 9.1845
        [InlineData(60, 90, 2, 9.1845)]
        // Temp 40 (row 0), selector 4: M100 -0.007333, M75 -0.005333, K100 3.05, K75 2.49, load 80:
        // -10*-0.007333 + 3.05 - ((-10*-0.002 + 0.56) / 25) * 20 = 3.12333 - 0.464 = 2.65933
        [InlineData(40, 80, 4, 2.65933)]
        public void DightonLimitUsesTheTemperatureRowOfItsTables(int temp, int load, int selector, double expected)
        {
            // Compared at five places because results such as 2.65933 carry five, which four-place
            // rounding would hide.
            AssertValue((decimal)expected, Run("53", (decimal)temp, (decimal)load, (decimal)selector), 5);
        }

        /// <summary>
        /// The case name is matched without regard to letter case, as 'NOx lb/hr', 'NOX LB/HR' and
        /// 'co lb/hr' show. A name the formula does not know is covered by the failure test near
        /// the end of the file.
        /// </summary>
        [Theory]
        // 0.00001*40^3 - 0.0018*40^2 - 0.1541*40 + 101.55 = 0.64 - 2.88 - 6.164 + 101.55 = 93.146
        [InlineData(0, "NOx lb/hr", 93.146)]
        // 0.00002*64000 - 0.003*1600 - 0.2425*40 + 152.06 = 1.28 - 4.8 - 9.7 + 152.06 = 138.84
        [InlineData(1, "NOX LB/HR", 138.84)]
        // 0.00007*1600 - 0.0315*40 + 20.379 = 0.112 - 1.26 + 20.379 = 19.231
        [InlineData(0, "co lb/hr", 19.231)]
        // (...) * 0 = 0
        [InlineData(1, "Partial Load MW", 0)]
        public void AlrorioLimitGivesTheLimitOfTheCaseAtBaseCoal40(int fgr, string limitCase, double expected)
        {
            AssertValue((decimal)expected, Run("54", 40m, (decimal)fgr, limitCase));
        }

        /// <summary>
        /// Inputs are load, temperature, partial flag, ammonia flag and limit name. Each threshold
        /// is rounded to one decimal before the temperature is compared with it, so 26.2503 becomes
        /// 26.3 and decides the branch.
        /// </summary>
        [Theory]
        // Full load: Round(-0.10833*90 + 36, 1) = Round(26.2503, 1) = 26.3; temp 30 > 26.3;
        // full load with ammonia: Round(-0.16667*90 + 101, 1) = Round(85.9997, 1) = 86.0
        [InlineData(90, 30, 0, 1, "NOx lb/hr", 86.0)]
        // Same, temp 20 <= 26.3: Round(-0.1*90 + 84, 1) = 75.0
        [InlineData(90, 20, 0, 1, "NOX LB/HR", 75.0)]
        // Partial: Round(-0.10833*50 + 36.5, 1) = Round(31.0835, 1) = 31.1; temp 10 <= 31.1;
        // load <= 60, no ammonia: Round(0.014167*50 + 9.15, 1) = Round(9.85835, 1) = 9.9
        [InlineData(50, 10, 1, 0, "CO ppm@15%", 9.9)]
        // Full load at 100: Round(-10.833 + 36, 1) = Round(25.167, 1) = 25.2
        [InlineData(100, 10, 0, 0, "75% MW", 25.2)]
        [InlineData(100, 10, 1, 0, "NOx ppm@15%", 65)]
        public void ObvibexNassauLimitGivesTheNamedLimit(int load, int temp, int partial, int ammonia, string limit, double expected)
        {
            AssertValue((decimal)expected, Run("55", (decimal)load, (decimal)temp, (decimal)partial, (decimal)ammonia, limit));
        }

        /// <summary>
        /// The O2 input 10.45 is half of 20.9, so the correction factor is exactly 2 and the
        /// expected ppm comes out whole.
        /// </summary>
        [Fact]
        public void NH3PpmDividesTheNH3RateByTheO2CorrectedFFactor()
        {
            // (0.35224 / 100) / (8000 * (20.9 / (20.9 - 10.45)) * 17 * 2.59E-9)
            // = 0.0035224 / (8000 * 2 * 17 * 2.59E-9) = 0.0035224 / 0.00070448 = 5
            AssertValue(5m, Run("56", 0.35224m, 100m, 8000m, 10.45m));
        }

        [Fact]
        public void NH3LbHrSubtractsTheNH3UsedOnTheNOxReduction()
        {
            // 30 - 1.2 * (15 - 5) = 18
            AssertValue(18m, Run("57", 30m, 1.2m, 15m, 5m));
        }

        /// <summary>
        /// Input 6's monitor code, not its value, chooses the constants: with code 0 the formula
        /// uses LTML 29.3 and threshold 0.95, and with code 13 it uses 29.17 and 0.934.
        /// </summary>
        [Theory]
        // Input 6 up: LTML 29.3, threshold 0.95; 32.3589 * 29.3 / (2 * 0.95 * 17.031) = 29.3,
        // minus (5 - 2) gives 26.3 ppm
        [InlineData("ppm", 32.3589, 2, 0, 26.3)]
        // lb/hr: 26.3 * 17.031 * 2 * 0.95 / 29.3 = 851.03907 / 29.3 = 29.0457
        [InlineData("LB/HR", 32.3589, 2, 0, 29.0457)]
        // Input 6 down: LTML 29.17, threshold 0.934; 15.906954 * 29.17 / (1 * 0.934 * 17.031)
        // = 29.17, minus 3 gives 26.17 ppm
        [InlineData("PPM", 15.906954, 1, 13, 26.17)]
        public void NorneroNH3GivesPpmOrLbHr(string units, double nh3, int input3, int input6Code, double expected)
        {
            // Inputs go in as doubles here, and the units string comes first; its case does not
            // matter, since 'ppm' and 'PPM' both give ppm.
            FS1IFormula formula = WithInputs("58", units, nh3, (double)input3, 5.0, 2.0, 0.0);
            // Set after SetInputs so that it overrides whatever code SetInputs gave input 6.
            formula.Inputs[6].MonitorCode = (MonitorCodeEnum)input6Code;

            AssertValue((decimal)expected, formula.Result(new RecordingRaiseMsg(), 0, FSDiluentOptions.FSDilOptions_None));
        }

        [Fact]
        public void NorneroSO2LbHrAddsTheGasAndTheMassTerms()
        {
            // ((100 + 250) * 20 / 7000 * 2) + (40 * 2 * (2.5 / 100)) = 2 + 2 = 4
            AssertValue(4m, Run("59", 100m, 250m, 20m, 40m, 2.5m));
        }

        [Fact]
        public void NorneroSO2PpmDividesTheLbPerMmbtuByTheO2CorrectedFFactor()
        {
            // heat = (20 + 10) * 1000 * 0.001 + 500 * 140000 * 0.000001 = 30 + 70 = 100 mmbtu/hr
            // 2.65216 / 100 = 0.0265216 lb/mmbtu; 8000 * (20.9 / 10.45) * 64 * 2.59E-9 = 0.00265216
            // 0.0265216 / 0.00265216 = 10
            AssertValue(10m, Run("60", 2.65216m, 20m, 10m, 1000m, 500m, 140000m, 8000m, 10.45m));
        }

        /// <summary>
        /// The 340 / 17 term is 20, so the NH3 part is 2*17*20 / 200 = 3.4 before it is scaled by
        /// 50.
        /// </summary>
        [Fact]
        public void NH3PpmFromRatioTakesTheNOxReductionFromTheNH3Term()
        {
            // ((2 * 17 * (340 / 17)) / (4 * 50)) * 50 - 1.0165 * (50 - 30) = 3.4 * 50 - 20.33 = 149.67
            AssertValue(149.67m, Run("61", 17m, 30m, 50m, 2m, 4m, 1.0165m, 340m));
        }

        /// <summary>
        /// Inputs are temperature, load, substitution flag, oil flag and pollutant name. The load
        /// is clamped to the table's range and the temperature is capped at 105 before the lookup,
        /// as the SO2 and NH3 rows trace.
        /// </summary>
        [Theory]
        // NOX, 100% load, 30 F: (32.7 - 37.0) / 60 * (30 - 60) + 32.7 = 2.15 + 32.7 = 34.85
        [InlineData(30, 100, 0, 0, "NOx", 34.85)]
        // CO, 80 F: at 100%: (22.1 - 25.3) / 45 * (80 - 105) + 22.1 = 23.87778;
        // at 75%: (18.9 - 20.8) / 45 * (80 - 105) + 18.9 = 19.95556; load 87.5 is halfway: 21.91667
        [InlineData(80, 87.5, 0, 0, "CO", 21.91667)]
        // SO2, 30 F, load 50 raised to 62: (3.5 - 3.9) / 60 * (30 - 60) + 3.5 = 3.7
        [InlineData(30, 50, 0, 0, "SO2", 3.7)]
        // NH3 with the substitution flag, 110 F capped at 105: the 75% limit at the 105 point, 31.6
        [InlineData(110, 90, 1, 0, "NH3", 31.6)]
        public void MillenniumLimitInterpolatesItsTable(int temp, double load, int substitution, int oil, string pollutant, double expected)
        {
            // Compared at five places because the interpolated limits, such as 21.91667, are
            // traced to five.
            AssertValue((decimal)expected, Run("62", (decimal)temp, (decimal)load, (decimal)substitution, (decimal)oil, pollutant), 5);
        }

        /// <summary>
        /// This formula corrects to a reference O2 of 20.95, not the 20.9 that formulas 56 and 60
        /// use.
        /// </summary>
        [Fact]
        public void BrisatiatNH3PpmCorrectsToTheReferenceO2()
        {
            // (2 * 5 * 10641580000) * (20.95 - 10.95) / (8000 * 1000 * 1000)
            // = 1064158000000 / 8000000000 = 133.01975
            AssertValue(133.01975m, Run("63", 2m, 5m, 8000m, 1000m, 1000m, 10.95m), 5);
        }

        /// <summary>
        /// Each band's value is its start plus the load above the band's lower bound times that
        /// band's slope. Results are compared at six places, the precision of the slopes.
        /// </summary>
        [Theory]
        [InlineData(600, 100)]            // 493 and above: 100
        [InlineData(433, 92.5)]           // 90 + (433 - 413) * 0.125
        [InlineData(300, 73.174604)]      // 70 + (300 - 280) * 0.1587302 (10 / 63)
        [InlineData(80, 17.214286)]       // 14 + (80 - 65) * 0.2142857 (6 / 28)
        [InlineData(65, 14)]              // the 65-93 band starts where 65 * 0.2153846 (14 / 65) ends
        [InlineData(183.5, 45)]           // 40 + (183.5 - 183) * 10
        [InlineData(30, 6.461538)]        // 30 * 0.2153846
        public void ObdarioChillerLoadReadsItsTable(double load, double expected)
        {
            AssertValue((decimal)expected, Run("64", (decimal)load), 6);
        }

        /// <summary>
        /// These rows use the asserting Run overload, so an unknown case name or a non-numeric
        /// input gives a Null value without raising any message. Formulas 54, 55 and 58 return the
        /// out-of-range code, while 62 returns mcError.
        /// </summary>
        [Theory]
        [InlineData("54", new object[] { 40.0, 0.0, "SO2 LB/HR" }, InputOOR)]
        [InlineData("55", new object[] { 90.0, 30.0, 0.0, 1.0, "SO2 LB/HR" }, InputOOR)]
        [InlineData("58", new object[] { "kg/hr", 32.3589, 2.0, 5.0, 2.0, 0.0 }, InputOOR)]
        [InlineData("62", new object[] { 30.0, 100.0, 0.0, 0.0, "PM" }, MonitorCodeEnum.mcError)]
        // Millennium Limit: input 1 not numeric, with a good code of its own.
        [InlineData("62", new object[] { "n/a", 100.0, 0.0, 0.0, "NOX" }, MonitorCodeEnum.mcError)]
        public void AnUnknownCaseNameOrAMissingInputGivesNoValueAndAFailureCode(string number, object[] inputs, MonitorCodeEnum expected)
        {
            FS1Value result = Run(number, inputs);

            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal(expected, result.MonitorCode);
        }

        /// <summary>
        /// Only the listed inputs are set to the down code; the others still hold ordinary values,
        /// yet the formula returns zero rather than Null and passes the down code on.
        /// </summary>
        [Theory]
        // Duct Burner MW2: input 3 (HRSG heat input) down gates the formula.
        [InlineData("52", new object[] { 200.0, 0.25, 40.0, 0.5 }, new[] { 3 })]
        // Nornero SO2 lb/hr: inputs 1, 2 and 4 all down.
        [InlineData("59", new object[] { 100.0, 250.0, 20.0, 40.0, 2.5 }, new[] { 1, 2, 4 })]
        // Nornero SO2 ppm: the three flows (inputs 2, 3 and 5) all down.
        [InlineData("60", new object[] { 2.65216, 20.0, 10.0, 1000.0, 500.0, 140000.0, 8000.0, 10.45 }, new[] { 2, 3, 5 })]
        public void DownFlowInputsGiveZeroWithTheDownCode(string number, object[] inputs, int[] downInputs)
        {
            FS1IFormula formula = WithInputs(number, inputs);
            foreach (int i in downInputs)
            {
                formula.Inputs[i].MonitorCode = ProcessDown;
            }

            // Recorder messages are not checked here, so a down-flow result may raise messages
            // without failing the test.
            FS1Value result = formula.Result(new RecordingRaiseMsg(), 0, FSDiluentOptions.FSDilOptions_None);

            Assert.Equal(0m, (decimal)result.Value);
            Assert.Equal(ProcessDown, result.MonitorCode);
        }

        /// <summary>
        /// Unlike the unknown-name failures, a division by zero raises exactly one error message
        /// whose text starts with the formula's FS number, while the value is Null and the code is
        /// mcError.
        /// </summary>
        [Theory]
        // Nornero NH3 with input 3 = 0 divides by zero.
        [InlineData("58", "FS-144: ", new object[] { "ppm", 32.3589, 0.0, 5.0, 2.0, 0.0 })]
        // Nornero SO2 ppm with no flow at all divides by zero.
        [InlineData("60", "FS-146: ", new object[] { 2.65216, 0.0, 0.0, 1000.0, 0.0, 140000.0, 8000.0, 10.45 })]
        public void ADivisionByZeroIsReportedAndGivesNoValueAndAFailureCode(string number, string fsNumber, object[] inputs)
        {
            var irm = new RecordingRaiseMsg();

            FS1Value result = Run(number, irm, inputs);

            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal(MonitorCodeEnum.mcError, result.MonitorCode);
            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            Assert.StartsWith(fsNumber, message.Text);
        }
    }
}
