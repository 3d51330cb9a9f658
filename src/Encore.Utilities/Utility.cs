using System;

namespace Encore.Utilities
{
    /// <summary>
    /// General helpers.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Gets the enum member named by the value, ignoring case, else the default value.
        /// </summary>
        public static T EnumTypeTo<T>(string value, T defaultValue) where T : struct
        {
            T result;
            return Enum.TryParse(value, true, out result) && Enum.IsDefined(typeof(T), result) ? result : defaultValue;
        }
    }
}
