/*
 * Checks how FS1Main finds formulas. A lookup by name ignores case and differences in spacing, and
 * it also accepts a formula's number. Each formula that is found is cached, so a second lookup
 * returns the same object. An unknown name gives null and exactly one error message, and it leaves
 * nothing cached.
 */
using System.Collections.Generic;
using C7mMsgs;
using Xunit;

namespace LanroRex.Tests
{
    public class FS1MainLookupTests
    {
        [Fact]
        public void LooksUpByNameNumberAndAliasAndCachesWhatItFinds()
        {
            var irm = new RecordingRaiseMsg();
            var main = new FS1Main();

            FS1IFormula byName = main.GetFormula(irm, "formula 0010");
            Assert.Equal("Formula 0010", byName.Name);
            Assert.Same(byName, main.GetFormula(irm, "FORMULA 0010"));
            Assert.Equal("Formula 0010", main.GetFormula(irm, "  FormULA0010 ").Name);
            // The number "1" finds the same formula as the name "Formula 0010".
            Assert.Equal("Formula 0010", main.GetFormula(irm, "1").Name);
            Assert.IsType<FS1FormulaF6NOx>(main.GetFormula(irm, "Formula F-6"));
            Assert.Empty(irm.Messages);

            // A fixed-count formula is kept under its name and under "NAME:count".
            Assert.Equal(8, main.Count);
            var seen = new List<FS1IFormula>();
            foreach (FS1IFormula formula in main)
            {
                seen.Add(formula);
            }
            // Enumerating the cache yields as many items as Count reports, and the cached Formula
            // 0010 object is among them.
            Assert.Equal(8, seen.Count);
            Assert.Contains(byName, seen);
        }

        [Fact]
        public void TheMetricFormula0060dryIsFoundByItsOwnName()
        {
            var irm = new RecordingRaiseMsg();

            FS1IFormula formula = new FS1Main().GetFormula(irm, "84");

            // A fresh FS1Main, looked up by the name of the formula found as number 84, must give
            // the same metric class back.
            Assert.IsType<FS1Formula0060dryMetric>(new FS1Main().GetFormula(irm, formula.Name));
            Assert.Empty(irm.Messages);
        }

        [Fact]
        public void AnUnknownNameGivesNullAndOneError()
        {
            var irm = new RecordingRaiseMsg();
            var main = new FS1Main();

            Assert.Null(main.GetFormula(irm, "Formula 9999"));

            var message = Assert.Single(irm.Messages);
            Assert.Equal(MsgTypeEnum.mteError, message.Type);
            Assert.Equal("FS-0630: Formula 'Formula 9999' could not be found", message.Text);
            // The failed lookup adds nothing to the cache.
            Assert.Equal(0, main.Count);
        }
    }
}
