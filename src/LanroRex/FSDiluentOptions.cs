/*
 * Lists the diluent choices that FS1IFormula.Result accepts, numbered 0 through 14 with no gaps: 0
 * is none, 1 to 11 are O2 settings, and 12 to 14 are CO2 settings.
 */
using CodeArchitects.VB6Library;

namespace LanroRex
{
    [VB6ObjectAttribute("LanroRex.FSDiluentOptions")]
    public enum FSDiluentOptions
    {
        FSDilOptions_None = 0,
        FSDilOptions_O2Max208 = 1,
        FSDilOptions_O2Max205 = 2,
        FSDilOptions_O2Max20 = 3,
        FSDilOptions_O2Max195 = 4,
        FSDilOptions_O2Max19 = 5,
        FSDilOptions_O2Max185 = 6,
        FSDilOptions_O2Max18 = 7,
        FSDilOptions_O2Cap208 = 8,
        FSDilOptions_O2Cap19 = 9,
        FSDilOptions_O2Cap14 = 10,
        FSDilOptions_O2NoCap = 11,
        FSDilOptions_CO2Cap1 = 12,
        FSDilOptions_CO2Cap5 = 13,
        FSDilOptions_CO2NoCap = 14
    }
}
