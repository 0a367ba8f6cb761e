/*
 * Classifies a string as the narrowest fitting type among bool, short, int, long, float and
 * string, and offers helpers around System.Type: numeric and primitive checks by TypeCode, the
 * element type of an array type, and string conversion through Convert.ChangeType.
 * IsTotallyDigitString signals a decimal point by throwing FloatingPointDetectException, and
 * DetermineType catches that to answer float, so the exception is part of the normal control flow
 * between the two.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RegistrationServerLibrary.Core.REST.Util
{
    /// <summary>
    /// Thrown only by IsTotallyDigitString to report exactly one decimal point; DetermineType turns
    /// it into typeof(float).
    /// </summary>
    class FloatingPointDetectException : Exception
    {
        string msg;
        public FloatingPointDetectException()
        {
            msg = "FLOATING POINT DETECTED";
        }

        public override string Message
        {
            get
            {
                return msg;
            }
        }
    }

    class TypeHelper
    {
        /// <summary>
        /// True only for a non-empty string of digits; with processFloatingDots a single '.' is
        /// allowed, a second returns false, and exactly one makes the method throw instead of
        /// return: "12" is true, "1.2.3" is false, "12.5" throws.
        /// </summary>
        static bool IsTotallyDigitString(string value, bool processFloatingDots)
        {
            char c;
            bool hasFloatPoint = false;
            if (string.IsNullOrEmpty(value))
                return false;
            for (int i = 0; i < value.Length; i++)
            {
                c = value[i];
                if (processFloatingDots && c == '.')                
                {
                    if (hasFloatPoint)
                        return false;                
                    hasFloatPoint = true;                
                }
                else if (!char.IsDigit(c))                                    
                    return false;                
            }
            if (hasFloatPoint)
                throw new FloatingPointDetectException();
            return true;
        }

        /// <summary>
        /// Accepts only lower-case a-f besides digits, which is why DetermineType lowers the text
        /// first; an empty string returns true, so the caller checks the length.
        /// </summary>
        static bool IsHexDigitString(string value)
        {
            char c;            
            for (int i = 0; i < value.Length; i++)
            {
                c = value[i];
                if (!char.IsDigit(c) && !"abcdef".Contains(c.ToString()))
                    return false;
            }            
            return true;
        }

        public static Type DetermineType(string value)
        {
            bool isHexMode = false;
            bool sigNegative = false;
            if (string.IsNullOrEmpty(value))
                return typeof(string);
            // Trimming and lowering make " TRUE " count as Boolean and "0X1F" count as hex.
            value = value.ToLower().Trim();
            int vLength = value.Length;
            if (value == "true" || value == "false")
                return typeof(Boolean);
            isHexMode = value.StartsWith("0x");
            sigNegative = value.StartsWith("-") || value.StartsWith("+");
            char sig = '+';
            if (sigNegative)
                sig = value[0];
            if (isHexMode)
            {
                value = value.Remove(0, 2);
                vLength = value.Length;
                // The hex type comes from the digit count after "0x": "0x1ff" has 3 digits and is
                // short, "0x12345" has 5 and is int, "0x123456789" has 9 and is long; "0x" alone
                // or "0xzz" is string.
                if (vLength > 0 && IsHexDigitString(value))
                {
                    if (vLength <= 4)
                        return typeof(short);
                    else if (vLength > 8)
                        return typeof(long);
                    else
                        return typeof(int);
                }
                else
                    return typeof(string);
            }
            // The sign is dropped before the digit check, so "+42" is judged on "42".
            if (sigNegative)
                value = value.Remove(0, 1);
            try
            {
                if (IsTotallyDigitString(value, true))
                {
                    // The size is judged by the hex length of the value: "65535" is FFFF, 4
                    // digits, short; "65536" is 10000, 5 digits, int; "4294967296" is 100000000, 9
                    // digits, long.
                    string hVal = string.Format("{0:X}", Convert.ToInt64(value));
                    if (hVal.Length <= 4)
                        return typeof(short);
                    else if (hVal.Length <= 8)
                        return typeof(int);
                    else
                        return typeof(long);
                }
            }
            catch (FloatingPointDetectException)
            {
                return typeof(float);
            }
            catch (OverflowException)
            {
                // Digits beyond the Int64 range, e.g. twenty nines, make Convert.ToInt64 overflow,
                // and the value is treated as text.
                return typeof(string);
            }
            return typeof(string);
        }

        public static bool IsNumericType(Type t)
        {
            // Covers the eleven integral and floating TypeCodes; Boolean, Char and String are not
            // numeric. An enum reports its underlying TypeCode, so it counts as numeric too.
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        public static Type GetTypeOfArrayItem(Type t)
        {
            if (!t.IsArray)
                return null;
            // The element type is found by name: typeof(int[]) has FullName "System.Int32[]",
            // which becomes "System.Int32" and resolves to Int32. A jagged int[][] gives int[],
            // while a multi-dimensional int[,] ends in "[,]" and returns null.
            string tArray = t.FullName;
            if (!tArray.EndsWith("[]"))
                return null;
            string tName;
            tName = tArray.Substring(0,tArray.Length-2);            
            try
            {
                // Type.GetType with a name that has no assembly part looks only in the calling
                // assembly and the core library, and returns null when the type is not found
                // there.
                t = Type.GetType(tName);
            }
            catch 
            {
                return null;
            }
            return t;           
        }

        public static bool IsAssignable(Type t1, Type implType)
        {
            if (t1.IsArray)
                t1 = GetTypeOfArrayItem(t1);
            if (implType.IsArray)
                implType = GetTypeOfArrayItem(implType);
            
            TypeCode dcType,scType;
            dcType = Type.GetTypeCode(t1);
            scType = Type.GetTypeCode(implType);
            if (scType == TypeCode.String)
                return true;
            return true; 
        }

        public static object ConvertType(string value,Type t)
        {
            object rObj = null;
            bool isExceptionOccured = false;
            Exception cause = null;
            Type vType = DetermineType(value);
            try
            {
                // Convert.ChangeType parses with the current culture, so converting "1.5" to
                // double depends on that culture's decimal separator.
                rObj = Convert.ChangeType(value, t);
            }
            catch (Exception ex)
            {
                isExceptionOccured = true;            
                cause = ex;
            }
            if(isExceptionOccured)
            {
                try
                {
                    // The new exception names the value and target type and keeps the original
                    // failure as InnerException.
                    throw new Exception(
                        string.Format("Conversation exception: \"{0}\" to type: {1}", value, t.ToString()), cause
                    );
                }
                catch (Exception ex)
                {
                    throw ex; 
                }             
            }
            return rObj;
        }
        
        public static T ConvertType<T>(string value)
        {
            Type t = typeof(T);
            // ConvertType<int>("42") returns 42; a failed conversion throws the exception built in
            // ConvertType.
            return (T)TypeHelper.ConvertType(value, t);
        }

        public static bool IsPrimitive(Type t)
        {
            // The same TypeCodes as IsNumericType, plus Boolean, Char and String.
            TypeCode tc = Type.GetTypeCode(t);
            switch (tc)
            {
                case TypeCode.Boolean:
                case TypeCode.Char:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                case TypeCode.String:
                    return true;
                default:
                    return false;
            }
        }
    }
}
