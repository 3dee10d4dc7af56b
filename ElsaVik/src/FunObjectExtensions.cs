/*
 * Checks by reflection that named properties of an object are filled, treating blank text and
 * decimal or int zero as empty.
 */
using System.Linq;

namespace ElsaVik
{
    /// <summary>
    /// 对象取值判断
    /// </summary>
    public static class FunObjectExtensions
    {
        /// <summary>
        /// 每个名称取对象同名属性的值（没有该属性时取名称本身），全部不为空且不为0时返回true
        /// </summary>
        public static bool IsNotNullOrEmpty(this object obj, params string[] names)
        {
            return names.All(name =>
            {
                var property = name == null ? null : obj.GetType().GetProperty(name);
                // A name with no matching public property is tested as text itself, so an unknown
                // non-blank name passes. With no names at all, All returns true.
                object value = property == null ? name : property.GetValue(obj);
                return !string.IsNullOrWhiteSpace(value.NullToString()) && !(value is decimal d && d == 0) && !(value is int i && i == 0);
            });
        }

        public static bool IsNullOrEmpty(this object obj, params string[] names)
        {
            // This is the negation, so it is true as soon as any name is empty.
            return !obj.IsNotNullOrEmpty(names);
        }

        public static string NullToString(this object obj)
        {
            return FunBaseData.NullToString(obj);
        }

        /// <summary>
        /// 在字符串后接上value
        /// </summary>
        public static string RPLStr(this string s, string value)
        {
            return s + value;
        }
    }
}
