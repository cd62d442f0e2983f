using System;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// Shared value checks.
    /// </summary>
    public static class SF
    {
        /// <summary>
        /// null, DBNull and an empty text are empty.
        /// </summary>
        public static bool IsNullOrEmpty(object value)
        {
            return value == null || value is DBNull || value.ToString() == "";
        }

        /// <summary>
        /// Equal values, or values of other types with the same text: an unedited number reads back
        /// as another type (a NumericBoxDev's 250m for the row's 250).
        /// </summary>
        public static bool IsSameValue(object a, object b)
        {
            return object.Equals(a, b) || Convert.ToString(a) == Convert.ToString(b);
        }
    }
}
