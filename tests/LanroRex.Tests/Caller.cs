using Xunit;

namespace LanroRex.Tests
{
    internal static class Caller
    {
        /// <summary>
        /// Sets a looked-up formula's inputs in order, as a caller does; one value is given for
        /// each input the formula has, and a null leaves that input unset.
        /// </summary>
        public static FS1IFormula SetInputs(FS1IFormula formula, params object[] inputs)
        {
            Assert.Equal(inputs.Length, formula.Inputs.Count);
            for (int i = 0; i < inputs.Length; i++)
            {
                if (inputs[i] != null)
                {
                    formula.Inputs[i + 1].Value = inputs[i];
                }
            }
            return formula;
        }
    }
}
