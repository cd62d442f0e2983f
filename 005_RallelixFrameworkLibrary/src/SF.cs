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
    }
}
