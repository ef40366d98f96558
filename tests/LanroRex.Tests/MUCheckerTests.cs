using C7mMsgs;
using Xunit;

namespace LanroRex.Tests
{
    /// <summary>
    /// Measurement-unit checks as a caller runs them: GetMUCheckers, units written in, CheckMUs.
    /// Expected texts are built from FormulaSvrConstants (FS1Formula0010.cs): cstrMUInputError,
    /// cstrMUInconsistencyError, cstrMUInconsistencyError2 and the F-19 / F-19V constants, each
    /// prefixed "(PID=...) " by RaiseMUProblem.
    /// </summary>
    public class MUCheckerTests
    {
        // PID 1-010-0-01-01: unit 1, group 010, time type 0; PID 1-010-1-01-01: time type 1.
        private const int PidTT0 = 101000101;
        private const int PidTT1 = 101010101;
        private const string Prefix0 = "(PID=1-010-0-01-01) ";
        private const string Prefix1 = "(PID=1-010-1-01-01) ";

        private static FS1IMUChecker Checker(string strFormula, int lngIndex = 1)
        {
            FS1IFormula formula = new FS1Main().GetFormula(new RecordingRaiseMsg(), strFormula);
            return (FS1IMUChecker)formula.GetMUCheckers(null)[lngIndex];
        }

        private static void SetUnits(FS1IMUChecker checker, string strResult, params (string Name, string Units)[] inputs)
        {
            checker.MUResult.DataSourceDesc = "Result";
            checker.MUResult.MeasUnits = strResult;
            for (int i = 0; i < inputs.Length; i++)
            {
                checker.MUInputs[i + 1].DataSourceDesc = inputs[i].Name;
                checker.MUInputs[i + 1].MeasUnits = inputs[i].Units;
            }
        }

        private static RecordingRaiseMsg Check(FS1IMUChecker checker, int lngPID = PidTT0)
        {
            var irm = new RecordingRaiseMsg();
            checker.CheckMUs(irm, lngPID);
            return irm;
        }

        [Fact]
        public void UnitsInTheExpectedListPassAndAnOtherUnitRaisesOneProblem()
        {
            FS1IMUChecker checker = Checker("Formula 0010");

            // Nothing written in yet: empty units raise nothing.
            Assert.Empty(Check(checker).Messages);

            // Other case, spaces and periods still match "ppm corr", "mg/Nm3", "%O2".
            SetUnits(checker, "PPM Corr.", ("NOx", "mg / Nm3"), ("O2", "%o2"), ("O2 ref", "% O2."));
            Assert.Empty(Check(checker).Messages);

            // cstrMUInputError with {0}=ppm, {1}=O2, {2}="%|%O2" shown as "%, %O2", {3}=name.
            SetUnits(checker, "ppm", ("NOx", "ppm"), ("O2", "ppm"), ("O2 ref", "%"));
            var message = Assert.Single(Check(checker).Messages);
            Assert.Equal(MsgTypeEnum.MUC_ProblemWithMU, message.Type);
            Assert.Equal(Prefix0 + "Formula input [O2] has unexpected measurement units (ppm). Expected measurement units: %, %O2. Formula 'Formula 0010'.", message.Text);
        }

        [Theory]
        // Formula 0170 computes in °C (17.502 * T / (242.55 + T)).
        [InlineData("Formula 0170", "mBar", "mBar", "°C")]
        // Alrorio Limit: input 1 is the base coal flow in percent.
        [InlineData("Alrorio Limit", "lb/hr", "%", "", "")]
        // Acid Dew Point-Verhoff: SO2 in ppm (divided by 10000), the dew point in kelvin.
        [InlineData("Acid Dew Point-Verhoff", "K", "ppm", "%", "%", "%")]
        public void TheUnitsAFormulaComputesInPassItsCheck(string strFormula, string strResult, params string[] inputUnits)
        {
            FS1IMUChecker checker = Checker(strFormula);
            SetUnits(checker, strResult, System.Array.ConvertAll(inputUnits, u => ("Input", u)));

            Assert.Empty(Check(checker).Messages);
        }

        [Fact]
        public void CrossChecksCompareNumeratorsDenominatorsAndOtherInputs()
        {
            // Numerator against denominator, input 2 (fuel flow) against input 3 (GCV):
            // klb does not cancel btu/lb. cstrMUInconsistencyError, numerator input named first.
            FS1IMUChecker checker = Checker("Formula 0070");
            SetUnits(checker, "scf/hr", ("O2", "%"), ("Fuel flow", "klb/hr"), ("GCV", "btu/lb"), ("Fd", "dscf/mmbtu"));
            Assert.Equal(new[] { Prefix0 + "Formula input [Fuel flow] measurement units (klb/hr) are inconsistent with input [GCV] units (btu/lb). Formula 'Formula 0070'." },
                Check(checker).Messages.ConvertAll(m => m.Text));
            SetUnits(checker, "scf/hr", ("O2", "%"), ("Fuel flow", "klb/hr"), ("GCV", "btu/klb"), ("Fd", "dscf/mmbtu"));
            Assert.Empty(Check(checker).Messages);

            // Result numerator against input 3's denominator (F-18 metric checker): GJ/hr from a
            // dscf/MJ F-factor. cstrMUInconsistencyError2 names the F-factor input.
            checker = Checker("Formula F-18", 2);
            SetUnits(checker, "GJ/hr", ("Flow", "m3/hr"), ("H2O", "%"), ("Fd", "dscf/MJ"), ("O2", "%"));
            Assert.Equal(new[] { Prefix0 + "Formula input [Fd] measurement units (dscf/MJ) are inconsistent with result units (GJ/hr). Formula 'Formula F-18'." },
                Check(checker).Messages.ConvertAll(m => m.Text));

            // Result denominator against input 1 (Part98 C-5): an hourly result from a total
            // fuel quantity; "scf" has no denominator, so "scf" is compared with "hr".
            checker = Checker("Part98 C-5");
            SetUnits(checker, "tons/hr", ("Fuel", "scf"), ("Carbon", "kgC/kg"), ("MW", ""), ("MVC", ""));
            Assert.Equal(new[] { Prefix0 + "Formula input [Fuel] measurement units (scf) are inconsistent with result units (tons/hr). Formula 'Part98 C-5'." },
                Check(checker).Messages.ConvertAll(m => m.Text));

            // Input against another input with no expected lists (Formula 0150): the alias
            // groups accept lbs/hr for lb/hr and scfh for scf/hr, not klb/hr for lb/hr; the other
            // input is named first. A unit with an empty expected list raises nothing on its own.
            checker = Checker("Formula 0150");
            SetUnits(checker, "ratio", ("Water", "lbs/hr"), ("Fuel", "lb/hr"));
            Assert.Empty(Check(checker).Messages);
            SetUnits(checker, "ratio", ("Water", "scfh"), ("Fuel", "scf/hr"));
            Assert.Empty(Check(checker).Messages);
            SetUnits(checker, "ratio", ("Water", "klb/hr"), ("Fuel", "lb/hr"));
            Assert.Equal(new[] { Prefix0 + "Formula input [Fuel] measurement units (lb/hr) are inconsistent with input [Water] units (klb/hr). Formula 'Formula 0150'." },
                Check(checker).Messages.ConvertAll(m => m.Text));
        }

        [Fact]
        public void CallbacksRunBeforeOrAfterTheStandardChecks()
        {
            // F-8 precheck: time types 1 and 2 expect rates for inputs 1 and 2, so "mmbtu" passes
            // under time type 0 and fails under time type 1 in the same CheckMUs call.
            FS1IMUChecker checker = Checker("Formula F-8");
            SetUnits(checker, "dscf/mmbtu", ("Heat", "mmbtu"), ("Total heat", "mmbtu"), ("Fd", "dscf/mmbtu"));
            Assert.Empty(Check(checker, PidTT0).Messages);
            const string strRates = "Expected measurement units: mmbtu/hr, MW, MWe, GJ/hr, lb/MW, lbs/MW. Formula 'Formula F-8'.";
            Assert.Equal(new[]
            {
                Prefix1 + "Formula input [Heat] has unexpected measurement units (mmbtu). " + strRates,
                Prefix1 + "Formula input [Total heat] has unexpected measurement units (mmbtu). " + strRates,
            }, Check(checker, PidTT1).Messages.ConvertAll(m => m.Text));

            // F-19 postcheck: volume units give the two standard messages, then its own.
            checker = Checker("Formula F-19");
            SetUnits(checker, "mmbtu/hr", ("Oil", "gal/hr"), ("GCV", "btu/gal"));
            var messages = Check(checker).Messages;
            Assert.All(messages, m => Assert.Equal(MsgTypeEnum.MUC_ProblemWithMU, m.Type));
            Assert.Equal(new[]
            {
                Prefix0 + "Formula input [Oil] has unexpected measurement units (gal/hr). Expected measurement units: lb/hr, lbs/hr. Formula 'Formula F-19'.",
                Prefix0 + "Formula input [GCV] has unexpected measurement units (btu/gal). Expected measurement units: btu/lb. Formula 'Formula F-19'.",
                Prefix0 + "Measurement units (gal/hr, btu/gal) are inconsistent with Formula F-19. Use Formula F-19V instead.",
            }, messages.ConvertAll(m => m.Text));

            // F-19V postcheck: mass units point to F-19, as the last message.
            checker = Checker("Formula F-19V");
            SetUnits(checker, "mmbtu/hr", ("Oil", "lb/hr"), ("GCV", "btu/lb"));
            Assert.Equal(Prefix0 + "Measurement units (lb/hr, btu/lb) are inconsistent with Formula F-19V. Use Formula F-19 instead.",
                Check(checker).Messages[^1].Text);
        }
    }
}
