/*
 * Rounds a number, or a numeric string, to a given count of decimal places, or for negative
 * precision to tens, hundreds and so on, with halves going up. The sign is removed first and
 * restored at the end, so every rounding step works on a non-negative magnitude. Floating and
 * decimal types take one path and small integer types another, and the result is then converted
 * back to a string or to the variant type read before rounding.
 */
using CodeArchitects.VB6Library;
using Microsoft.VisualBasic;
using System;

namespace ZaltaDex
{
    static partial class UtilityFunctions
    {
        public static object Round( dynamic varValue, int lngPrecision )
        {
            bool blnNegative = false;
            bool blnString = false;
            VariantType varType = VariantType.Empty;
            dynamic varReturn = null;
            dynamic varInteger = null;

            // Round an item to a specified number of digits of precision

            if (lngPrecision < -9 || lngPrecision > 9)
            {
                // Precision outside -9..9 is pinned to ±9, so 12 becomes 9 and -15 becomes -9,
                // which keeps 10^9 within Int32 below.
                lngPrecision = CodeArchitects.VB6Library.VB6Helpers.CInt(System.Math.Sign((float)(lngPrecision))) * 9;
            }

            if (VB6Helpers.IsNumeric( varValue ))
            {
                if (VB6Helpers.VarType( varValue ) == VariantType.String)
                {
                    blnString = true;
                    // The string is made a Decimal so the sign test and rounding work on a number,
                    // and the flag turns the result back into a string at the end.
                    varValue = VB6Helpers.CDec( varValue );
                }
                if (System.Math.Sign( VB6Helpers.CDec( varValue ) ) == -1)
                {
                    blnNegative = true;
                    // CDec runs before Abs, so the type read next is that of the converted value,
                    // not the caller's original one.
                    varValue = VB6Helpers.Abs( VB6Helpers.CDec( varValue ) );
                }
                varType = (VariantType)VB6Helpers.VarType( varValue );

                switch (varType)
                {
                    case VariantType.Single:
                    case VariantType.Double:
                    case VariantType.Currency:
                    case VariantType.Decimal:
                        if (lngPrecision >= 0)
                        {
                            // With the sign already removed, 2.345 at precision 2 gives 2.35.
                            varReturn = System.Math.Round( varValue, lngPrecision, System.MidpointRounding.AwayFromZero );
                        }
                        else
                        {
                            // The fraction is dropped before dividing: 1250.7 at -2 gives 1250/100
                            // = 12.5, its 0.5 fraction adds 1, and Int(13.5)*100 = 1300, while
                            // 1249.9 gives 12.49 and so 1200.
                            varInteger = VB6Helpers.Int( varValue );

                            // lngPrecision is reused here as the divisor 10^|precision|.
                            lngPrecision = ((int)(System.Math.Pow( 10, (double)(VB6Helpers.Abs( lngPrecision )) )));
                            varReturn = VB6Helpers.CDec( varInteger ) / lngPrecision;
                            if (VB6Helpers.CDec( varReturn ) - VB6Helpers.Int( varReturn ) >= 0.5m)
                            {
                                varReturn = VB6Helpers.CDec( varReturn ) + 1;
                            }
                            varReturn = VB6Helpers.Int( varReturn ) * lngPrecision;
                        }
                        if (blnNegative)
                        {
                            varReturn = VB6Helpers.CDec( varReturn ) * -1;
                        }
                        break;
                    case VariantType.Short:
                    case VariantType.Integer:
                    case VariantType.Boolean:
                    case VariantType.Byte:
                        if (lngPrecision < 0)
                        {
                            // The divisor is one power of ten smaller and the last digit left is
                            // rounded by hand: 1250 at -2 gives 1250/10 = 125, digit 5 adds 10 to
                            // make 135, and Int(13.5)*10*10 = 1300, while 1234 gives 123, digit 3,
                            // and 1200.
                            lngPrecision = ((int)(System.Math.Pow( 10, (double)(VB6Helpers.Abs( lngPrecision + 1 )) )));
                            varReturn = VB6Helpers.CInt( varValue ) / lngPrecision;
                            if (VB6Helpers.CDec( varReturn ) % 10 >= 5)
                            {
                                varReturn = VB6Helpers.CDec( varReturn ) + 10;
                            }
                            varReturn = VB6Helpers.Int( varReturn / 10 ) * 10 * lngPrecision;
                        }
                        else
                        {
                            varReturn = varValue;
                        }
                        if (blnNegative)
                        {
                            varReturn = VB6Helpers.CDec( varReturn ) * -1;
                        }
                        break;
                    // Other variant types leave varReturn null, so null is returned, as for
                    // non-numeric input.
                    default:
                        break;
                }
                if (blnString)
                {
                    varReturn = VB6Helpers.CStr( varReturn );
                }
                else
                {
                    // CDec in the arithmetic or sign restore can change the type, so the result is
                    // converted back, with Currency coming back as Decimal.
                    if ((VariantType)VB6Helpers.VarType( varReturn ) != varType)
                    {
                        switch (varType)
                        {
                            case VariantType.Currency:
                                varReturn = VB6Helpers.CDec( varReturn );
                                break;
                            case VariantType.Decimal:
                                varReturn = VB6Helpers.CDec( varReturn );
                                break;
                            case VariantType.Double:
                                varReturn = (double)varReturn;
                                break;
                            case VariantType.Single:
                                varReturn = (float)varReturn;
                                break;
                            case VariantType.Integer:
                                varReturn = VB6Helpers.CInt( varReturn );
                                break;
                            case VariantType.Short:
                                varReturn = VB6Helpers.CShort( varReturn );
                                break;
                            case VariantType.Byte:
                                varReturn = VB6Helpers.CByte( varReturn );
                                break;
                            case VariantType.Boolean:
                                varReturn = VB6Helpers.CBool( varReturn );
                                break;
                        }
                    }
                }
            }
            return varReturn ;
        }
    }
}
