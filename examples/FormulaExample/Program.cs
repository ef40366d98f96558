/*
 * Runs one named formula from the command line: it looks the formula up through FS1Main with a
 * message sink that prints to the console, fills the formula's inputs from the remaining
 * arguments, computes it with no diluent option and prints its text, value and monitor code. The
 * exit code is 2 when no arguments are given, 1 when the formula is not found and 0 otherwise.
 */
using System;
using System.Globalization;
using C7mMsgs;
using LanroRex;

namespace FormulaExample
{
    /// <summary>Prints each message the library raises, with its type.</summary>
    internal class ConsoleRaiseMsg : IRaiseMsg
    {
        public void RaiseMsg(MsgTypeEnum enmType, string strMsg)
        {
            // Message types that are not listed fall back to the enum member's own name.
            string strType = enmType switch
            {
                MsgTypeEnum.mteError => "Error",
                MsgTypeEnum.mteWarning => "Warning",
                MsgTypeEnum.mteStatus => "Notice",
                _ => enmType.ToString()
            };
            Console.WriteLine(strType + ": " + strMsg);
        }
    }

    internal static class Program
    {
        /// <summary>Usage: FormulaExample "Formula 0010" 100 10 3</summary>
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: FormulaExample <formula name> [input values...]");
                return 2;
            }
            IRaiseMsg irm = new ConsoleRaiseMsg();
            FS1IFormula formula = new FS1Main().GetFormula(irm, args[0]);
            // A null formula means the lookup failed, and the library has already reported the
            // reason through irm, so nothing more is printed here.
            if (formula == null)
            {
                return 1;
            }
            // Argument i goes to input i, so Inputs is indexed from 1. Arguments beyond the input
            // count are ignored, and inputs with no argument are not set here.
            for (int i = 1; i < args.Length && i <= formula.Inputs.Count; i++)
            {
                // Text that parses as an invariant-culture number becomes a decimal, so "1e3"
                // gives 1000 and "3,5" does not parse. Any other text is passed on as the raw
                // string.
                formula.Inputs[i].Value = decimal.TryParse(args[i], NumberStyles.Float, CultureInfo.InvariantCulture, out decimal decValue) ? decValue : (object)args[i];
            }
            FS1Value result = formula.Result(irm, 0, FSDiluentOptions.FSDilOptions_None);
            Console.WriteLine(formula.Name + ": " + formula.FormulaText);
            Console.WriteLine("Value: " + Convert.ToString(result.Value, CultureInfo.InvariantCulture));
            Console.WriteLine("MonitorCode: " + (int)result.MonitorCode);
            return 0;
        }
    }
}
