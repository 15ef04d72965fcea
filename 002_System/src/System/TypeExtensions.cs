/*
 * Parses an enum name case-sensitively and falls back to defaultValue on any failure: a null or
 * unknown name, or a T that is not an enum.
 */
using System;

namespace System
{
    public static class TypeExtensions
    {
        public static T ToEnum<T>(this string enumName, T defaultValue = default)
        {
            try
            {
                return (T)Enum.Parse(typeof(T), enumName);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
