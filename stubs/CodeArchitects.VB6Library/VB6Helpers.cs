// Stand-in for the VB6 migration runtime (CodeArchitects.VB6Library): only the members that LanroRex
// calls, each doing VB6's work, handed on to Microsoft.VisualBasic where that does the same.
using System;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using VBStrings = Microsoft.VisualBasic.Strings;

namespace CodeArchitects.VB6Library
{
    /// <summary>Marks a class with the VB6 ProgID it was converted from.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class VB6ObjectAttribute : Attribute
    {
        public VB6ObjectAttribute(string progID) { ProgID = progID; }
        public string ProgID { get; }
    }

    /// <summary>A VB6 run-time error raised by number, as Err.Raise raises it.</summary>
    public sealed class VB6Exception : Exception
    {
        public VB6Exception(int number, string description) : base(description) { Number = number; }
        public int Number { get; }
    }

    /// <summary>VB6's global Err object.</summary>
    public sealed class ErrObject6
    {
        public int Number { get; private set; }
        public string Description { get; private set; } = "";

        /// <summary>VB6's own text for a run-time error number, or null where it has none.</summary>
        internal static string ErrorText(int number)
        {
            string text = Conversion.ErrorToString(number);
            return text == Conversion.ErrorToString(1) ? null : text.TrimEnd('.');
        }

        internal void Set(Exception ex)
        {
            ProjectData.SetProjectError(ex);
            if (ex is VB6Exception vb6)
            {
                Number = vb6.Number;
                Description = vb6.Message;
                return;
            }
            Number = Information.Err().Number;
            Description = ErrorText(Number) ?? ex.Message;
        }

        /// <summary>
        /// In this stub, source is ignored, and Err.Number and Err.Description stay unchanged until
        /// SetError is given the thrown exception. VB6's Err.Raise fills Number, Description and
        /// Source at once.
        /// </summary>
        public void Raise(int number, object source = null, object description = null)
        {
            throw new VB6Exception(number, description as string ?? ErrorText(number) ?? "Application-defined or object-defined error");
        }

        public void Clear()
        {
            ProjectData.ClearProjectError();
            Number = 0;
            Description = "";
        }
    }

    public static class VB6Helpers
    {
        /// <summary>VB6 Null.</summary>
        public static readonly object Null = DBNull.Value;
        /// <summary>VB6 Empty.</summary>
        public static readonly object Empty = null;
        public static readonly DateTime EmptyDate = DateTime.MinValue;
        public static readonly ErrObject6 Err = new ErrObject6();

        /// <summary>Fills Err.Number and Err.Description from an exception, as an On Error handler would.</summary>
        public static void SetError(Exception ex)
        {
            Err.Set(ex);
        }

        private static object NotNull(object value)
        {
            if (value is DBNull)
            {
                throw new VB6Exception(94, "Invalid use of Null");
            }
            return value;
        }

        public static decimal CDec(object value) => Conversions.ToDecimal(NotNull(value));
        public static double CDbl(object value) => Conversions.ToDouble(NotNull(value));
        public static int CInt(object value) => Conversions.ToInteger(NotNull(value));
        public static short CShort(object value) => Conversions.ToShort(NotNull(value));
        public static byte CByte(object value) => Conversions.ToByte(NotNull(value));
        public static bool CBool(object value) => Conversions.ToBoolean(NotNull(value));
        public static DateTime CDate(object value) => Conversions.ToDate(NotNull(value));
        public static DateTime DateConst(string value) => Conversions.ToDate(value);

        public static string CStr(object value)
        {
            switch (NotNull(value))
            {
                case null: return "";
                case bool b: return b ? "True" : "False";
                case double d: return d.ToString("G15", CultureInfo.CurrentCulture);
                case float f: return f.ToString("G7", CultureInfo.CurrentCulture);
                default: return Conversions.ToString(value);
            }
        }

        public static object V(object value) => value;

        public static bool IsNull(object value) => value is DBNull;
        public static bool IsEmpty(object value) => value == null;
        public static bool IsArray(object value) => value is Array;
        public static bool IsObject(object value) => value != null && !(value is DBNull) && Information.VarType(value) == VariantType.Object;
        public static bool IsDate(object value) => Information.IsDate(value);

        public static bool IsNumeric(object value)
        {
            if (value is DBNull || value is DateTime)
            {
                return false;
            }
            return value == null || Information.IsNumeric(value);
        }

        public static VariantType VarType(object value)
        {
            if (value == null)
            {
                return VariantType.Empty;
            }
            if (value is DBNull)
            {
                return VariantType.Null;
            }
            return Information.VarType(value);
        }

        public static decimal Abs(decimal value) => Math.Abs(value);
        public static double Abs(double value) => Math.Abs(value);
        public static long Abs(long value) => Math.Abs(value);
        /// <summary>
        /// A Null argument throws error 94 in this stub, whereas VB6's Int returns Null for Null.
        /// </summary>
        public static dynamic Int(object value) => Conversion.Int(NotNull(value));
        public static long Fix(decimal value) => (long)Conversion.Fix(value);
        public static long Fix(double value) => (long)Conversion.Fix(value);
        public static double Rnd() => VBMath.Rnd();
        public static string Hex(object value) => Conversion.Hex(value);
        public static string Oct(object value) => Conversion.Oct(value);

        /// <summary>
        /// Null gives 0 in this stub, whereas VB6's Len returns Null for a Null argument.
        /// </summary>
        public static int Len(object value) => value is DBNull || value == null ? 0 : CStr(value).Length;
        /// <summary>
        /// This and the other string functions below go through CStr, so a Null argument throws
        /// error 94 in this stub. VB6's variant forms of UCase, Trim, Left, Mid and the like return
        /// Null instead.
        /// </summary>
        public static string UCase(object value) => VBStrings.UCase(CStr(value));
        public static string Trim(object value) => VBStrings.Trim(CStr(value));
        public static string LTrim(object value) => VBStrings.LTrim(CStr(value));
        public static string Left(object value, int length) => VBStrings.Left(CStr(value), length);
        public static string Right(object value, int length) => VBStrings.Right(CStr(value), length);
        public static string Mid(object value, int start) => VBStrings.Mid(CStr(value), start);
        public static string Mid(object value, int start, int length) => VBStrings.Mid(CStr(value), start, length);
        public static string Space(int number) => VBStrings.Space(number);
        public static string String(int number, object character) => VBStrings.StrDup(number, CStr(character)[0]);
        public static string Chr(int charCode) => VBStrings.Chr(charCode).ToString();
        public static string Join(string[] values, string delimiter = " ") => VBStrings.Join(values, delimiter);
        public static string Format(object value, string format = "") => VBStrings.Format(value, format);

        public static int Instr(string string1, string string2, CompareMethod compare = CompareMethod.Binary) =>
            VBStrings.InStr(string1, string2, compare);
        public static int Instr(int start, string string1, string string2, CompareMethod compare = CompareMethod.Binary) =>
            VBStrings.InStr(start, string1, string2, compare);

        public static int StrComp(string string1, string string2, CompareMethod compare = CompareMethod.Binary) =>
            VBStrings.StrComp(string1, string2, compare);

        public static string Replace(string expression, string find, string replacement, int start = 1, int count = -1, CompareMethod compare = CompareMethod.Binary) =>
            VBStrings.Replace(expression, find, replacement, start, count, compare) ?? "";

        /// <summary>As in VB6, an empty expression gives an empty array.</summary>
        public static string[] Split(string expression, string delimiter = " ", int limit = -1, CompareMethod compare = CompareMethod.Binary) =>
            string.IsNullOrEmpty(expression) ? new string[0] : VBStrings.Split(expression, delimiter, limit, compare);

        public static int LBound(Array array, int dimension = 1) => Information.LBound(array, dimension);
        public static int UBound(Array array, int dimension = 1) => Information.UBound(array, dimension);

        /// <summary>ReDim Preserve array(lower To upper); .NET arrays start at 0, so lower must be 0.</summary>
        public static void RedimPreserve<T>(ref T[] array, int lower, int upper)
        {
            Array.Resize(ref array, upper - lower + 1);
        }

        public static string LCase(object value) => VBStrings.LCase(CStr(value));

        public static DateTime DateAdd(string interval, double number, DateTime date) => DateAndTime.DateAdd(interval, number, date);
        public static int DatePart(string interval, DateTime date) => DateAndTime.DatePart(interval, date);
        public static DateTime DateSerial(int year, int month, int day) => DateAndTime.DateSerial(year, month, day);
        public static DateTime TimeSerial(int hour, int minute, int second) => DateAndTime.TimeSerial(hour, minute, second);
        public static int Year(DateTime date) => date.Year;
        public static int Month(DateTime date) => date.Month;
        public static int Day(DateTime date) => date.Day;
        public static int Hour(DateTime date) => date.Hour;
        public static int Minute(DateTime date) => date.Minute;
        public static int Second(DateTime date) => date.Second;
        public static long DateDiff(string interval, DateTime date1, DateTime date2) => DateAndTime.DateDiff(interval, date1, date2);
    }
}
