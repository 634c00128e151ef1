/*
 * Implements IParsing by turning strings or other objects into bool, reporting success instead of
 * throwing.
 */
using System;

namespace Brivitro.Helpers.Extensions.SQL
{
    /// <summary>
    /// Wraps select parse processes to make possibility of unit testing
    /// </summary>
    public class Parsing : IParsing
    {
        public bool BoolTryParse(string value, out bool result)
        {
            return Boolean.TryParse(value, out result);
        }

        /// <summary>
        /// Strings go through Boolean.TryParse, so only forms such as 'true' or 'False' succeed;
        /// other values go through Convert.ToBoolean, where a thrown exception becomes false. A
        /// null value reaches Convert.ToBoolean, which returns false, so the call reports success.
        /// </summary>
        public bool BoolTryParse(object value, out bool result)
        {
            if (value is string)
                return Boolean.TryParse(value as string, out result);

            try
            {
                result = Convert.ToBoolean(value);
                return true;
            }
            catch (Exception)
            {
            }

            result = false;
            return false;
        }
    }
}
