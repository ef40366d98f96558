using System.Linq;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1FormulaVaporPressure")]
	public partial class FS1FormulaVaporPressure
	{
	}
}
