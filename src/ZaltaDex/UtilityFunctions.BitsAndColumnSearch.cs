/*
 * Provides a binary search over one row of a two-dimensional array, plus helpers that set, clear
 * or read single bits in 8-, 16- and 32-bit values. The search walks the array's second dimension
 * and works out from the first and last elements whether that row is in ascending or descending
 * order. Each bit helper checks the bit number against its type's width and raises error 5 when it
 * is out of range.
 */
using CodeArchitects.VB6Library;
using C7mMsgs;
using C7mDP;

namespace ZaltaDex
{
    static partial class UtilityFunctions
    {
        public static int BinarySearch2DColByRow(dynamic var2DArray, dynamic varValueToSearchFor)
        {
            // Searches row 0 of the first dimension.
            // regular version uses col 0
            return BinarySearch2DColByRow(var2DArray, varValueToSearchFor, 0);
        }

        /// <summary>
        /// Returns the second-dimension index of a match, or LBound minus one when nothing matches.
        /// For example, a row holding 1, 3, 5, 7 at indexes 0 to 3, searched for 5: middle 1 holds
        /// 3, which is less, so low becomes 2; middle 2 then matches and 2 is returned.
        /// </summary>
        public static int BinarySearch2DColByRow(dynamic var2DArray, dynamic varValueToSearchFor, int lng1DIndex)
        {
            int intMiddle = 0;
            int intLow = 0;
            int intHigh = 0;

            intLow = VB6Helpers.LBound(var2DArray, 2);
            intHigh = VB6Helpers.UBound(var2DArray, 2);

            // Equal end values count as ascending. The row must already be sorted, or the halving
            // can skip past a match.
            bool blnDescending = var2DArray[lng1DIndex, intLow] > var2DArray[lng1DIndex, intHigh];

            int BinarySearch2DColByRowRet = intLow - 1;
            do
            {
                intMiddle = (intHigh + intLow) / 2;
                if (var2DArray[lng1DIndex, intMiddle] == varValueToSearchFor)
                {
                    BinarySearch2DColByRowRet = intMiddle;
                    break;
                }
                else if ((var2DArray[lng1DIndex, intMiddle] < varValueToSearchFor) ^ blnDescending)
                {
                    intLow = intMiddle + 1;
                }
                else
                {
                    intHigh = intMiddle - 1;
                }
            }
            while (intLow <= intHigh);
            return BinarySearch2DColByRowRet;
        }


        public static short SetOrClearBitInByte(byte byteValue, int lngBitNumber, bool blnBitValue)
        {

            byte bytBitValue = 0;

            if (lngBitNumber < 0 || lngBitNumber > 7)
            {
                VB6Helpers.Err.Raise(5, "SetOrClearBitInByte");
            }

            // Shifting 1 left by the bit number gives a mask with only that bit set, so bit 3
            // gives 8.
            bytBitValue = (byte)(1 << lngBitNumber);

            if (blnBitValue)
            {
                byteValue |= bytBitValue;
            }
            else
            {
                // For example, with value 10 and bit 1, the OR leaves 10 and the XOR with 2 gives
                // 8; bits that are already clear stay clear.
                byteValue = (byte)((byteValue | bytBitValue) ^ bytBitValue); // Or first, xor after. get bit off w.o. changing others
            }

            return byteValue;

        }

        public static short SetOrClearBitInInteger(short intValue, int lngBitNumber, bool blnBitValue)
        {

            short intBitValuePTU = 0;

            if (lngBitNumber < 0 || lngBitNumber > 15)
            {
                VB6Helpers.Err.Raise(5, "SetOrClearBitInInteger");
            }

            // Bit 15 gives the short's sign bit, so the mask is negative but still marks only that
            // bit.
            intBitValuePTU = (short)(1 << lngBitNumber);


            if (blnBitValue)
            {
                intValue = (short)((intValue | intBitValuePTU)); // set bit on
            }
            else
            {
                intValue = (short)((intValue | intBitValuePTU) ^ intBitValuePTU); // Or first, xor after. get bit off w.o. changing others
            }

            return intValue;
        }

        public static int SetOrClearBitInLong(int lngValue, int lngBitNumber, bool blnBitValue)
        {
            int SetOrClearBitInLongRet = 0;
            int lngBitValuePTU = 0;

            if (lngBitNumber < 0 || lngBitNumber > 31)
            {
                VB6Helpers.Err.Raise(5, "SetOrClearBitInLong");
            }

            lngBitValuePTU = 1 << lngBitNumber;

            if (blnBitValue)
            {
                SetOrClearBitInLongRet = lngValue | lngBitValuePTU; // set bit on
            }
            else
            {
                SetOrClearBitInLongRet = (lngValue | lngBitValuePTU) ^ lngBitValuePTU;  // Or first, xor after. get bit off w.o. changing others
            }

            return SetOrClearBitInLongRet;
        }

        public static bool ExtractBitFromInteger(short intValue, int lngBitNumber)
        {
            short intBitValuePTU = 0;

            if (lngBitNumber < 0 || lngBitNumber > 15)
            {
                VB6Helpers.Err.Raise(5, "ExtractBitFromInteger");
            }

            // Bits 0 to 14 are tested with a mask; CBool turns any nonzero AND result into true.
            if (lngBitNumber < 15)
            {
                intBitValuePTU = (short)(1 << lngBitNumber);
                return VB6Helpers.CBool(intValue & intBitValuePTU);
            }
            else
            {
                // Bit 15 is the sign bit of a two's-complement short, so it is set exactly when
                // the value is negative.
                return intValue < 0;
            }
        }

        public static bool ExtractBitFromLong(int lngValue, int lngBitNumber)
        {
            int lngBitValuePTU = 0;

            if (lngBitNumber < 0 || lngBitNumber > 31)
            {
                VB6Helpers.Err.Raise(5, "ExtractBitFromLong");
            }

            if (lngBitNumber < 31)
            {
                lngBitValuePTU = 1 << lngBitNumber;
                return VB6Helpers.CBool(lngValue & lngBitValuePTU);
            }
            else
            {
                // Bit 31 is the sign bit of a 32-bit int, so a negative value means it is set.
                return lngValue < 0;
            }
        }
        /// <summary>
        /// The answer comes from the two-argument overload, which this passes true as its second
        /// argument.
        /// </summary>
        public static bool IsNumeric_US(string strValue)
        {
            return IsNumeric_US(strValue, true);
        }
    }
}
