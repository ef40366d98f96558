using System;
using C7mDP;
using C7mMsgs;
using CodeArchitects.VB6Library;
using Xunit;

namespace LanroRex.Tests
{
    public class Formulas81To96Tests
    {
        /// <summary>Looks the formula up as a caller does, sets the inputs (null leaves one unset) and runs Result.</summary>
        private static FS1Value Run(RecordingRaiseMsg irm, string name, int count, object[] inputs)
        {
            FS1IFormula formula = count == 0 ? new FS1Main().GetFormula(irm, name) : new FS1Main().GetFormula2(irm, name, count);
            return Caller.SetInputs(formula, inputs).Result(irm, 0, FSDiluentOptions.FSDilOptions_None);
        }

        [Theory]
        // 100 * (20.9 - 11) / (20.9 - 15) = 990 / 5.9 = 167.79661
        [InlineData("Formula 0010 negative O2", 0, 167.7966, 4, new object[] { 100.0, 15.0, 11.0 })]
        // 1e-6 * 20.9 / (20.9 - 5) * 1000 * 1000 * 8710 = 8710 * 20.9 / 15.9 = 11448.99371
        [InlineData("Formula 0070 negative O2", 0, 11448.9937, 4, new object[] { 5.0, 1000.0, 1000.0, 8710.0 })]
        // 9.984e-10 * 5 * 1e6 * (1 - 0.1) = 4.992e-3 * 0.9 = 0.0044928
        [InlineData("Formula F-29", 0, 0.0044928, 7, new object[] { 5.0, 1000000.0, 0.1 })]
        // BSW 0.1, TSA 293.15, PS 760, GasDensityWet 29*0.9 + 18*0.1 = 27.9;
        // 3600 * 0.9 * 34.97 * 0.84 * sqrt(25) * sqrt(293.15 / 21204) * 2 * (293.3 / 293.15) * (760 / 760)
        // = 951743.52 * 0.1175807 * 1.0005117 = 111963.93270
        [InlineData("Formula 0060 dry metric", 0, 111963.9327, 4, new object[] { 20.0, 25.0, 10.0, 750.0, 10.0, 2.0, 0.84, 29.0 })]
        // 1e-6 * 100 * (10000 * 64 / 1000) / 0.02406 = 0.064 / 0.02406 = 2.6600166
        [InlineData("Formula 0090 metric", 0, 2.660017, 6, new object[] { 100.0, 10000.0, 64.0 })]
        // PSO2VW 0.1 %, PConv 2: pSO3b = 0.001 * 0.02 * 760 = 0.0152, pH2O = 76;
        // 1 / (0.002276 - 2.943e-5 * ln 76 - 8.58e-5 * ln 0.0152 + 6.2e-6 * ln 76 * ln 0.0152) = 417.47796
        [InlineData("Acid Dew Point-Verhoff", 0, 417.4780, 4, new object[] { 1000.0, 4.0, 10.0, 2.0 })]
        // No PConv: KP = exp(12.12 / 1.273 * (1 - 0.942*1.273 + 0.0702*1.273^2 - 0.0108*1.273*ln 1273 - 0.0013/1.273)) = 0.1722791,
        // PConv = KP * (4 / 100)^0.5 * 100 = 3.445582; pSO3b = 0.001 * 0.03445582 * 760 = 0.0261864; dew point 423.14238
        [InlineData("Acid Dew Point-Verhoff", 0, 423.1424, 4, new object[] { 1000.0, 4.0, 10.0, null })]
        // 44 / 12 * 1000 * 0.7 * (16 / 385) * 0.001 = 2566.667 * 0.0415584 * 0.001 = 0.1066667
        [InlineData("Part 98 C-5", 0, 0.106667, 6, new object[] { 1000.0, 0.7, 16.0, 385.0 })]
        // 10 ^ (8.07131 - 1730.63 / 333.426) = 10 ^ (8.07131 - 5.1904471) = 10 ^ 2.8808629 = 760.08637
        [InlineData("Vapor Pressure", 0, 760.0864, 4, new object[] { 100.0 })]
        // DegC 15, DegK 288.15, RelHum 0.6: DPTemp = 15 - 16.26*0.4 - (2.605*0.4)^3 - 17.655*0.4^14 = 7.3645865;
        // VPress = 6.11 * 10^(55.234399 / 245.06459) = 10.266640; PSI 14.6608;
        // AHum = 6.3858501 / (1010.8182 - 3.8808) = 0.0063418540;
        // PressCF 1 * HumCF 2.718^(19 * 0.0000118540) = 1.0002252 * TempCF (288/288.15)^1.53 = 0.9992036 -> 0.9994287
        [InlineData("Bluegrass ISO Correction", 0, 0.999429, 6, new object[] { 29.92, 60.0, 59.0 })]
        // MW 0 (not running), 50 F: 307.385 - 50 * 0.4814904 = 283.31048
        [InlineData("Obdario MW Max2", 0, 283.31048, 5, new object[] { 0.0, 0.0, 50.0 })]
        // running, duct firing, 97 F: 277.745 - (97 - 90) * 0.8882143 = 271.5274999
        [InlineData("Obdario MW Max2", 0, 271.5274999, 7, new object[] { 1.0, 1.0, 97.0 })]
        // running, no duct firing, 30 F: 303 - (30 - 20) * 0.4 = 299
        [InlineData("Obdario MW Max2", 0, 299.0, 4, new object[] { 1.0, 0.0, 30.0 })]
        // 10 ^ ((1000 + 1212) / 850) = 10 ^ 2.6023529 = 400.26991
        [InlineData("Flare Max Velocity", 0, 400.2699, 4, new object[] { 1000.0 })]
        // 100 * (385.3 / 29) = 1328.62069
        [InlineData("Formula 0080a", 0, 1328.6207, 4, new object[] { 100.0, 385.3 })]
        // 1e-6 * 100 * (50 * 1000 * 64) / 385.3 = 320 / 385.3 = 0.8305217
        [InlineData("Formula 0090a", 0, 0.830522, 6, new object[] { 100.0, 50.0, 64.0, 385.3 })]
        // two triples: 1e-6 * 100 * (1e6 * 44 / 385.3) * (1 - 0.98) + 1e-6 * 50 * (1e6 * 58 / 385.3) * (1 - 0.9)
        // = 88 / 385.3 + 290 / 385.3 = 378 / 385.3 = 0.9810537
        [InlineData("Flare VOC", 8, 0.981054, 6, new object[] { 1000000.0, 385.3, 100.0, 44.0, 0.98, 50.0, 58.0, 0.9 })]
        // TSA 423.15, PS 760, GasDensityWet 27.9: 34.97 * 0.84 * sqrt(25) * sqrt(423.15 / 21204)
        // = 146.874 * 0.1412666 = 20.748332
        [InlineData("Stack Velocity Dry Metric", 0, 20.7483, 4, new object[] { 150.0, 25.0, 10.0, 750.0, 10.0, 0.84, 29.0 })]
        // The pressure that bounds the static pressure from below is given as numeric text.
        // TSA 528, PS 29.92, BSW 0.1: 3600 * 0.9 * 85.49 * 0.84 * Sqrt(528 / (29.92 * 29)) * 10 = 1815000.6
        [InlineData("Formula 0060", 0, 1815000.6, 1, new object[] { 68.0, 1.0, 10.0, "29.92", 0.0, 10.0, 0.84, 29.0 })]
        // as above with GasDensWet 27.9: 232669.6 * Sqrt(528 / (29.92 * 27.9)) * 10 = 1850434.3
        [InlineData("Formula 0060dry", 0, 1850434.3, 1, new object[] { 68.0, 1.0, 10.0, "29.92", 0.0, 10.0, 0.84, 29.0 })]
        // TSA 700, PS 29.5: 3600 * 85.49 * 0.84 * 0.8 * Sqrt(700 / (29.5 * 28.5)) * 12 * (528 / 700) * (29.5 / 29.92) = 1684147.9
        [InlineData("Formula 0060Wet", 0, 1684147.9, 1, new object[] { 240.0, 0.64, "30", -0.5, 12.0, 0.84, 28.5 })]
        // TSA 760, PS 30: 85.49 * 0.84 * 0.9 * Sqrt(760 / (30 * 28.5)) = 60.9342
        [InlineData("StackVelocity", 0, 60.9342, 4, new object[] { 300.0, 0.81, "29.5", 0.5, 0.84, 28.5 })]
        // TSA 300, PS 1: 66.839 * 0.8 * 500 * Sqrt(12 * 1 / (1 * 300)) = 26735.6 * 0.2 = 5347.12
        [InlineData("Stack Flow Metric", 0, 5347.12, 2, new object[] { 27.0, 12.0, "1", 0.0, 500.0, 0.8, 1.0 })]
        // worked in the rows above with the pressure as a number
        [InlineData("Formula 0060 dry metric", 0, 111963.9327, 4, new object[] { 20.0, 25.0, 10.0, "750", 10.0, 2.0, 0.84, 29.0 })]
        [InlineData("Stack Velocity Dry Metric", 0, 20.7483, 4, new object[] { 150.0, 25.0, 10.0, "750", 10.0, 0.84, 29.0 })]
        public void ComputesWhatItsFormulaTextSays(string name, int count, double expected, int places, object[] inputs)
        {
            var irm = new RecordingRaiseMsg();

            FS1Value result = Run(irm, name, count, inputs);

            Assert.Equal((decimal)expected, decimal.Round((decimal)result.Value, places));
            Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        [Theory]
        // The negative-O2 formulas allow an O2 reading below zero.
        // 100 * (20.9 - 3) / (20.9 + 1) = 1790 / 21.9 = 81.73516
        [InlineData("Formula 0010 negative O2", 81.7352, new object[] { 100.0, -1.0, 3.0 })]
        // 8710 * 20.9 / (20.9 + 2) = 182039 / 22.9 = 7949.30131
        [InlineData("Formula 0070 negative O2", 7949.3013, new object[] { -2.0, 1000.0, 1000.0, 8710.0 })]
        public void ANegativeO2ReadingIsAllowed(string name, double expected, object[] inputs)
        {
            var irm = new RecordingRaiseMsg();

            FS1Value result = Run(irm, name, 0, inputs);

            Assert.Equal((decimal)expected, decimal.Round((decimal)result.Value, 4));
            Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
        }

        [Theory]
        // PLCF 1; monitors (20 %, flow 100), (10 %, flow 200), (0 %, flow 100).
        // All up: OD = (-log10 0.8 * 100 - log10 0.9 * 200 + 0) / 400 = (9.691001 + 9.151498) / 400 = 0.0471062;
        // (1 - 10^-0.0471062) * 100 = 10.27907
        [InlineData(0, 0, "10", 10.2791, MonitorCodeEnum.mcGood)]
        // Monitor 2 down (13, process down): only monitors 1 and 3 count: OD = 9.691001 / 200 = 0.0484550;
        // (1 - 10^-0.0484550) * 100 = 10.55728, and the up monitors' good code
        [InlineData(0, 13, "10", 10.5573, MonitorCodeEnum.mcGood)]
        // All three down: the down sums give the same 10.27907, with the down code 13
        [InlineData(13, 13, "10", 10.2791, (MonitorCodeEnum)13)]
        // Monitor 2's opacity not numeric while its code is good: it adds nothing (10.55728 as above) and
        // its code becomes the failure code
        [InlineData(0, 0, "abc", 10.5573, MonitorCodeEnum.mcError)]
        public void CombinedOpacityLeavesOutDownMonitorsAndFlagsMissingOnes(int otherCode, int monitor2Code, string monitor2Opacity, double expected, MonitorCodeEnum expectedCode)
        {
            var irm = new RecordingRaiseMsg();
            FS1IFormula formula = new FS1Main().GetFormula(irm, "Combined Opacity");
            object[] values = { 1.0, 20.0, 100.0, monitor2Opacity, 200.0, 0.0, 100.0 };
            for (int i = 1; i <= 7; i++)
            {
                formula.Inputs[i].Value = values[i - 1];
            }
            formula.Inputs[2].MonitorCode = formula.Inputs[3].MonitorCode = (MonitorCodeEnum)otherCode;
            formula.Inputs[6].MonitorCode = formula.Inputs[7].MonitorCode = (MonitorCodeEnum)otherCode;
            formula.Inputs[4].MonitorCode = formula.Inputs[5].MonitorCode = (MonitorCodeEnum)monitor2Code;

            FS1Value result = formula.Result(irm, 0, FSDiluentOptions.FSDilOptions_None);

            Assert.Equal((decimal)expected, decimal.Round((decimal)result.Value, 4));
            Assert.Equal(expectedCode, result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        [Fact]
        public void AnOutOfRangeInputOfPart98C5GivesNoValueAndTheOutOfRangeCode()
        {
            var irm = new RecordingRaiseMsg();

            // Input 4 (MVC) must be above 0.
            FS1Value result = Run(irm, "Part 98 C-5", 0, new object[] { 1000.0, 0.7, 16.0, 0.0 });

            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal((MonitorCodeEnum)28, result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        [Fact]
        public void ADivisionByZeroIsReportedAndGivesNoValueAndAFailureCode()
        {
            var irm = new RecordingRaiseMsg();

            // Formula 0090a's conversion factor (input 4) passes its check at 0 and is then divided by.
            FS1Value result = Run(irm, "Formula 0090a", 0, new object[] { 100.0, 50.0, 64.0, 0.0 });

            Assert.True(VB6Helpers.IsNull(result.Value));
            Assert.Equal(MonitorCodeEnum.mcError, result.MonitorCode);
            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            Assert.StartsWith("FS-626: ", message.Text);
        }
    }
}
