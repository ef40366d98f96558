/*
 * GetFormula2 builds a variable-count formula with the requested number of inputs and keeps one
 * instance per count on the same FS1Main. GetFormula, which takes no count, refuses such formulas.
 * A fixed-count formula is returned only for its own count. Every refusal returns null and raises
 * one error message with a fixed text.
 */
using C7mDP;
using C7mMsgs;
using Xunit;

namespace LanroRex.Tests
{
    public class VariableInputCountTests
    {
        [Fact]
        public void FlareVocWithACountHasThatManyInputsAndSumsOneTermPerTriple()
        {
            var irm = new RecordingRaiseMsg();
            var main = new FS1Main();
            FS1IFormula formula = main.GetFormula2(irm, "Flare VOC", 8);

            Assert.Equal(8, formula.Inputs.Count);
            Assert.Equal("[RESULT] = (0.000001 * [ARG3] * ([ARG1] * [ARG4] / [ARG2]) * (1 - [ARG5]))"
                + "+ (0.000001 * [ARG6] * ([ARG1] * [ARG7] / [ARG2]) * (1 - [ARG8]))", formula.FormulaTextWithPlaceholders);
            // Asking again for the same count returns the same instance, while a different count
            // builds a separate one and leaves the first at eight inputs.
            Assert.Same(formula, main.GetFormula2(irm, "Flare VOC", 8));
            FS1IFormula five = main.GetFormula2(irm, "Flare VOC", 5);
            Assert.NotSame(formula, five);
            Assert.Equal(5, five.Inputs.Count);
            Assert.Equal(8, formula.Inputs.Count);

            // Flow 1000, conversion factor 400; triples (conc, MW, DRE) = (100, 40, 0.5), (200, 20, 0.9).
            object[] values = { 1000m, 400m, 100m, 40m, 0.5m, 200m, 20m, 0.9m };
            // Inputs are numbered from 1, so values[0] goes to input 1. Eight inputs are the two
            // shared ones, flow and conversion factor, plus two triples.
            for (int i = 0; i < values.Length; i++)
            {
                formula.Inputs[i + 1].Value = values[i];
            }
            FS1Value result = formula.Result(irm, 0, FSDiluentOptions.FSDilOptions_None);

            // 1e-6 * 100 * (1000 * 40 / 400) * (1 - 0.5) = 0.005
            // 1e-6 * 200 * (1000 * 20 / 400) * (1 - 0.9) = 0.001;  sum 0.006
            Assert.Equal(0.006m, decimal.Round((decimal)result.Value, 6));
            Assert.Equal(MonitorCodeEnum.mcGood, result.MonitorCode);
            Assert.Empty(irm.Messages);
        }

        [Fact]
        public void FlareVocWithoutACountGivesNullAndFS0631()
        {
            var irm = new RecordingRaiseMsg();

            Assert.Null(new FS1Main().GetFormula(irm, "Flare VOC"));

            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            Assert.Equal("FS-0631: Formula 'Flare VOC' supports a variable number of inputs, but input count was not provided", message.Text);
        }

        [Fact]
        public void AFixedCountFormulaAcceptsOnlyItsOwnCountAndOtherwiseGivesFS0633()
        {
            var irm = new RecordingRaiseMsg();
            var main = new FS1Main();
            FS1IFormula formula = main.GetFormula(irm, "Formula F-19");

            // Asking GetFormula2 for the formula's own count, 2, returns the instance already
            // cached by GetFormula.
            Assert.Same(formula, main.GetFormula2(irm, "Formula F-19", 2));
            Assert.Empty(irm.Messages);

            // A wrong count at lookup is an error, FS-0633, but on an existing formula
            // SetVariableInputQuantity only raises a status message, returns false and keeps the
            // two inputs.
            Assert.Null(main.GetFormula2(irm, "Formula F-19", 3));
            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            Assert.Equal("FS-0633: Formula 'Formula F-19' does not support variable input quantity, and incorrect input quantity was provided", message.Text);

            // The recorder is cleared so that Assert.Single below sees only the status message.
            irm.Messages.Clear();
            Assert.False(formula.SetVariableInputQuantity(irm, 3));
            message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteStatus, message.Type);
            Assert.Equal("Formula 'Formula F-19' does not support a variable input quantity. Attempt to set input quantity will be ignored", message.Text);
            Assert.Equal(2, formula.Inputs.Count);
        }

        [Fact]
        public void FlareVocWithACountItRefusesGivesNullAndFS0634()
        {
            var irm = new RecordingRaiseMsg();

            // Valid counts are 2 + 3n (n >= 1): 6 is refused.
            Assert.Null(new FS1Main().GetFormula2(irm, "Flare VOC", 6));

            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            Assert.Equal("FS-0634: Formula 'Flare VOC' supports a variable input quantity, but does not accept 6 inputs", message.Text);
        }
    }
}
