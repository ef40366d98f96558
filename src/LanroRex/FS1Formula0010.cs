/*
 * Computes an emission value corrected to a reference oxygen level, ConC = ConM × (20.9 − O2c) /
 * (20.9 − O2M), and holds the shared message templates and accepted measurement-unit lists for the
 * formula classes. The constructor sizes the input collection to three entries, and Result reads
 * inputs 1 to 3, so their values must be set through Inputs first. GetMUCheckers states which
 * units each input and the result may carry, using the pipe-delimited lists from
 * FormulaSvrConstants. Result range-checks the inputs, evaluates the formula in decimal and merges
 * monitor codes into the value it returns.
 */
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;
using ZaltaDex;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace LanroRex {
  internal static class FormulaSvrConstants {
    public const int clngError_NotImplementedInThisClass = 48241;
    /// <summary>
    /// Templates for format calls: {0} is the units found, {1} the input number, {2} the expected
    /// units and {3} the formula. The two inconsistency messages below put the formula at {4}
    /// instead.
    /// </summary>
    public const string cstrMUInputError = "Formula input [{1}] has unexpected measurement units ({0}). Expected measurement units: {2}. Formula '{3}'.";
    public const string cstrMUResultError = "Formula result has unexpected measurement units ({0}). Expected measurement units: {2}. Formula '{3}'.";
    public const string cstrMUInconsistencyError = "Formula input [{1}] measurement units ({0}) are inconsistent with input [{3}] units ({2}). Formula '{4}'.";
    public const string cstrMUInconsistencyError2 = "Formula input [{1}] measurement units ({0}) are inconsistent with result units ({2}). Formula '{4}'.";
    /// <summary>
    /// Both F-19 messages take the two clashing unit strings as {0} and {1}.
    /// </summary>
    public const string cstrMUInconsistencyError_F19AndOilVol = "Measurement units ({0}, {1}) are inconsistent with Formula F-19. Use Formula F-19V instead.";
    public const string cstrMUInconsistencyError_F19VAndOilMass = "Measurement units ({0}, {1}) are inconsistent with Formula F-19V. Use Formula F-19 instead.";
    /// <summary>
    /// Separates the alternatives in every cstrExpectedMUs_ list, so "ppm|mg/Nm3" accepts either
    /// spelling. The character appears only between alternatives, never inside a unit.
    /// </summary>
    public const string cstrMUListDelimiter = "|";

    public const string cstrExpectedMUs_none = "";
    public const string cstrExpectedMUs_PPM = "ppm";
    public const string cstrExpectedMUs_PPM_Corr = "ppm corr|ppm corrected";
    public const string cstrExpectedMUs_PPMOrPPMCorr = "ppm|ppm corr|ppm corrected";
    public const string cstrExpectedMUs_MetricConcentration = "mg/Nm3|mg/Nm^3";
    public const string cstrExpectedMUs_PPMOrMetricConc = "ppm|mg/Nm3|mg/Nm^3";
    /// <summary>
    /// Repeats the spellings of the PPM, corrected PPM and metric lists instead of building on
    /// those constants. A changed spelling must therefore be edited in every list that carries it.
    /// </summary>
    public const string cstrExpectedMUs_PPMOrPPMCorrOrMetricConc = "ppm|mg/Nm3|mg/Nm^3|ppm corr|ppm corrected";
    /// <summary>
    /// The bare % is shared with the humidity, CO2 and Percent lists, so that unit alone does not
    /// tell an O2 input from those.
    /// </summary>
    public const string cstrExpectedMUs_O2 = "%|%O2";
    public const string cstrExpectedMUs_CO2 = "%|%CO2";
    public const string cstrExpectedMUs_lbMMbtu = "lb/mmbtu";
    public const string cstrExpectedMUs_lbHr = "lb/hr|lbs/hr";
    public const string cstrExpectedMUs_klbHr = "klb/hr|klbs/hr";
    public const string cstrExpectedMUs_tonPerHr = "ton/hr|tons/hr";
    public const string cstrExpectedMUs_MMlbHr = "mmlb/hr|mmlbs/hr";
    public const string cstrExpectedMUs_kgHr = "kg/hr";
    public const string cstrExpectedMUs_lb = "lb|lbs";
    public const string cstrExpectedMUs_klb = "klb|klbs";
    public const string cstrExpectedMUs_MetricTons = "ton|tons|metricton|metrictons|tonnes";
    /// <summary>
    /// ton/hr and tons/hr also appear in cstrExpectedMUs_tonPerHr, so those spellings satisfy
    /// either expectation.
    /// </summary>
    public const string cstrExpectedMUs_MetricTonsPerHr = "ton/hr|tons/hr|metricton/hr|metrictons/hr|tonnes/hr";
    public const string cstrExpectedMUs_lbMW = "lb/MW|lbs/MW";
    public const string cstrExpectedMUs_lbMWhr = "lb/MWh|lbs/MWh";
    public const string cstrExpectedMUs_scf = "scf";
    public const string cstrExpectedMUs_CarbonContent = "kgC/kgFuel|kgC/kg";
    public const string cstrExpectedMUs_scfPerHr = "scf/hr|scfh";
    public const string cstrExpectedMUs_dscfOrscfPerHr = "scf/hr|scfh|dscf/hr";
    public const string cstrExpectedMUs_hscfPerHr = "hscf/hr|100scf/hr|hscfh|100scfh";
    public const string cstrExpectedMUs_kscfPerHr = "kscf/hr|kscfh";
    public const string cstrExpectedMUs_dkscfOrkscfPerHr = "kscf/hr|kscfh|dkscf/hr|dkscfh";
    public const string cstrExpectedMUs_MMscfPerHr = "mmscf/hr|mmscfh";
    public const string cstrExpectedMUs_CubicMetersPerHr = "m3h|m^3h|m3hr|m^3hr|m3/h|m^3/h|m3/hr|m^3/hr|Nm3/h|Nm^3/h|Nm3/hr|Nm^3/hr";
    public const string cstrExpectedMUs_galHr = "gal/hr|gals/hr|gph";
    /// <summary>
    /// Each alternative is a flow spelling, a spaced slash and a load spelling, so the spaces
    /// around the middle slash are part of every entry.
    /// </summary>
    public const string cstrExpectedMUs_StackFlowToLoadRatio = "scf/hr / klb/hr|scf/hr / klbs/hr|scfh / klb/hr|scfh / klbs/hr";
    public const string cstrExpectedMUs_MMbtu = "mmbtu";
    public const string cstrExpectedMUs_MMbtuPerHr = "mmbtu/hr";
    public const string cstrExpectedMUs_GCV_btuPerscf = "btu/scf";
    public const string cstrExpectedMUs_GCV_btuPerhscf = "btu/hscf|btu/100scf";
    public const string cstrExpectedMUs_GCV_btuPerkscf = "btu/kscf";
    public const string cstrExpectedMUs_GCV_btuPerlb = "btu/lb";
    public const string cstrExpectedMUs_GCV_btuPerklb = "btu/klb";
    public const string cstrExpectedMUs_GCV_btuPergal = "btu/gal";
    public const string cstrExpectedMUs_GCV_btuPerkg = "btu/kg";
    public const string cstrExpectedMUs_GJ = "GJ";
    public const string cstrExpectedMUs_GJPerHr = "GJ/hr";
    public const string cstrExpectedMUs_MJ = "MJ";
    public const string cstrExpectedMUs_MJPerHr = "MJ/hr";
    public const string cstrExpectedMUs_GrainsPerHscf = "gr/hscf|grains/hscf|grain/hscf|gr/100scf|grains/100scf|grain/100scf";
    public const string cstrExpectedMUs_ngJ = "ng/J|ng/Joule|kg/GJ";
    public const string cstrExpectedMUs_FFactor = "dscf/mmbtu|scf/mmbtu";
    public const string cstrExpectedMUs_FFactorJ = "dscf/MJ|scf/MJ|m3/MJ|m^3/MJ|dsm3/GJ|dsm^3/GJ";
    public const string cstrExpectedMUs_InchesHg = "inches Hg|inch Hg|in Hg";
    public const string cstrExpectedMUs_InchesH2O = "inches H2O|inch H2O|in H2O";
    public const string cstrExpectedMUs_MillimetersHg = "mm Hg";
    public const string cstrExpectedMUs_MillimetersH2O = "mm H2O";
    public const string cstrExpectedMUs_Bars = "Bars|Bar";
    public const string cstrExpectedMUs_Millibars = "millibars|millibar|mBar";
    public const string cstrExpectedMUs_Humidity = "%|%H2O";
    /// <summary>
    /// The single letters F and C are accepted as temperature units.
    /// </summary>
    public const string cstrExpectedMUs_DegreesF = "°F|degrees F|deg F|F";
    public const string cstrExpectedMUs_DegreesC = "°C|degrees C|deg C|C";
    public const string cstrExpectedMUs_Percent = "%";
    public const string cstrExpectedMUs_Megawatts = "MW|MWe";
    public const string cstrExpectedMUs_Kilowatts = "KW";
    public const string cstrExpectedMUs_MegawattHrs = "MWh|MWhr|MWhours|MWhour|MW hours";
    public const string cstrExpectedMUs_GasMolecularDensity = "lb/lb-mole|g/g-mole";
    public const string cstrExpectedMUs_Density_lbPerscf = "lb/scf|lbs/scf";
    public const string cstrExpectedMUs_Density_lbPergal = "lb/gal|lbs/gal|lb/gallon|lbs/gallon";
    public const string cstrExpectedMUs_Feet = "ft|feet";
    public const string cstrExpectedMUs_SquareFeet = "sq ft|ft2|ft^2|square feet|square ft|sqr ft";
    public const string cstrExpectedMUs_FeetPerSec = "ft/sec|ft/s|fps|feet/sec|feet/second";
    public const string cstrExpectedMUs_SquareCm = "sq cm|cm^2|cm2|square cm|sqr cm";
    public const string cstrExpectedMUs_SquareMeter = "sq m|m^2|m2|square m|sqr m";
    public const string cstrExpectedMUs_kJPerkg = "kJ/kg";
    public const string cstrExpectedMUs_OuncesPerHour = "oz/hr";
    public const string cstrExpectedMUs_ugmPerdscm = "µgm/dscm|ugm/dscm";
    public const string cstrExpectedMUs_ugPerdscmOrugPerscm = "µg/dscm|ug/scm";

    /// <summary>
    /// Marks a limit as not given in the CheckNumericRange arguments, so that limit is not
    /// tested.
    /// </summary>
    public static readonly decimal cBogusValue = -9999.0M;
  }

  /// <summary>
  /// Implements FS1IFormula for a fixed three-input oxygen correction.
  /// </summary>
  [VB6Object("LanroRex.FS1Formula0010")]
  public class FS1Formula0010 : FS1IFormula {
    /// <summary>
    /// Created with the instance and sized by Class_Initialize_VB6. Inputs hands out this same
    /// object, so callers set values on it directly.
    /// </summary>
    FS1Inputs mcolInputs = new FS1Inputs();

    private void Class_Initialize_VB6() {
      // Three slots, indexed 1 to 3 throughout: measured emission, measured O2 and correction O2.
      this.mcolInputs.Setup(3);
    }

    // ConC = ConM x (20.9 - O2c)/(20.9 - O2M)

    public string FormulaText {
      get {
        // ARG1 to ARG3 in FormulaTextWithPlaceholders map to inputs 1 to 3 in the same roles, and
        // RESULT is the corrected value.
        return "CorrectedEmissionValue = MeasuredEmissionValue * ((20.9 - O2Correction) / (20.9 - MeasuredO2Value))";
      }
    }

    public string FormulaTextWithPlaceholders {
      get {
        return "[RESULT] = [ARG1] * ((20.9 - [ARG3]) / (20.9 - [ARG2]))";
      }
    }
    /// <summary>
    /// Builds one standard checker sized to the input count, sets the expected units of the result
    /// and of each input, and returns it as the only item of a new collection. irm is not used
    /// here.
    /// </summary>
    public Collection6/*of FS1MUChecker*/ GetMUCheckers(IRaiseMsg irm) {
      FS1IMUChecker imu = null;
      Collection6/*of FS1MUChecker*/ result;
      FS1MUCheckerStandard imu1;

      imu1 = new FS1MUCheckerStandard();
      // Receives the formula name and a count of 3, which matches the MUInputs indexes 1 to 3 used
      // below.
      imu1.Setup(Name, mcolInputs.Count);
      imu = imu1;

      // The result list adds the corrected-ppm spellings, which input 1 does not accept.
      imu.MUResult.ExpectedMeasUnits = FormulaSvrConstants.cstrExpectedMUs_PPMOrPPMCorrOrMetricConc;

      imu.MUInputs[1].ExpectedMeasUnits = FormulaSvrConstants.cstrExpectedMUs_PPMOrMetricConc;
      imu.MUInputs[2].ExpectedMeasUnits = FormulaSvrConstants.cstrExpectedMUs_O2;
      imu.MUInputs[3].ExpectedMeasUnits = FormulaSvrConstants.cstrExpectedMUs_O2;

      result = new Collection6/*of FS1MUChecker*/();
      // Added without key or position arguments.
      result.Add(imu,null,null,null);

      return result;
    }
    public FS1Inputs Inputs {
      get {
        // Returns the field itself, so changes made through it reach Result.
        return this.mcolInputs;
      }
    }
    public string Name {
      get {
        // Also passed to the checker's Setup and quoted in the status message of
        // SetVariableInputQuantity.
        return "Formula 0010";
      }
    }
    /// <summary>
    /// lngSourcePID only labels the error message, and lngDilOp only reaches the diluent range
    /// check of input 2.
    /// </summary>
    public FS1Value Result(IRaiseMsg irm, int lngSourcePID, FSDiluentOptions lngDilOp) {
      FS1Value result = null;
      try {
        // Starts as good. Any range check that fails can change it through its ref parameter.
        C7mDP.MonitorCodeEnum MonitorCodeInput = MonitorCodeEnum.mcGood;

        result = new FS1Value();

        // Uses the non-short-circuit &, so all three checks run and each can adjust
        // MonitorCodeInput even after an earlier one fails. Input 3 is given 0 and 20 as limits,
        // and the two cBogusValue positions go untested. The formula runs only when all three
        // checks return true; otherwise Value keeps whatever the new FS1Value holds.
        if (this.mcolInputs[1].CheckNumericRange(ref MonitorCodeInput, 0M)
        & this.mcolInputs[2].CheckNumericDiluentRange(lngDilOp, ref MonitorCodeInput)
        & this.mcolInputs[3].CheckNumericRange(ref MonitorCodeInput, 0M, FormulaSvrConstants.cBogusValue, FormulaSvrConstants.cBogusValue, 20.0M)
        ) {
          // For example, 100 ppm measured at 10% O2 and corrected to 3% gives 100 × (17.9 / 10.9)
          // ≈ 164.22. A measured O2 of exactly 20.9 divides by zero, and the catch below turns
          // that into a Null error value.
          result.Value = VB6Helpers.CDec(this.mcolInputs[1].Value) * ((20.9M - VB6Helpers.CDec(this.mcolInputs[3].Value)) / (20.9M - VB6Helpers.CDec(this.mcolInputs[2].Value)));
        }

        // Merges the range-check outcome with input 1's own monitor code, and the next line merges
        // in input 2's code.
        result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)MonitorCodeInput, (MCEnum)this.mcolInputs[1].MonitorCode);
        result.MonitorCode = (MonitorCodeEnum)MonitorProcessCodeFunctions.CombineMonitorCodes((MCEnum)result.MonitorCode, (MCEnum)this.mcolInputs[2].MonitorCode);


      } catch (Exception exc) {
        // Every exception in this method ends up here, not only division by zero. It is reported
        // with the FS-051 prefix, the error number and the source PID. The result then gets a Null
        // value and the mcError code.
        VB6Helpers.SetError(exc);
        // Without a message sink, the error is only recorded through SetError.
        if (irm != null) {
          irm.RaiseMsg(MsgTypeEnum.mteError, "FS-051: " + VB6Helpers.CStr(VB6Helpers.Err.Number) + ", " + VB6Helpers.Err.Description + "   PID=" + PIDFunctions.PIDToStr(lngSourcePID));
        }
        result.Value = VB6Helpers.Null;
        result.MonitorCode = MonitorCodeEnum.mcError;
      }
      return result;
    }
    /// <summary>
    /// Refuses every request. It posts a status message when irm is given and returns false,
    /// leaving the input count at three.
    /// </summary>
    public bool SetVariableInputQuantity(IRaiseMsg irm, int lngCount) {
      if (irm != null) {
        irm.RaiseMsg(MsgTypeEnum.mteStatus, "Formula '" + this.Name + "' does not support a variable input quantity. Attempt to set input quantity will be ignored");
      }
      return false;
    }
    public bool SupportsVariableInputQuantity {
      get {
        // Consistent with SetVariableInputQuantity, which rejects every request.
        return false;
      }
    }
    /// <summary>
    /// Only callable from within the assembly or from derived classes. Construction sizes the
    /// inputs before any other member can run.
    /// </summary>
    protected internal FS1Formula0010() {
      Class_Initialize_VB6();
    }
  } // End Class
} // End Namespace
