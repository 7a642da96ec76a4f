using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace PT4LinqXml
{
    [SecuritySafeCritical()]
    internal static class AddExtensions
    {
        #region String[]
        ///<summary>
        ///字符串迭代器，Collection扩展，可以指定分隔符
        ///</summary>
        ///<param name="src">字符串迭代器，Collection</param>
        ///<param name="separator">指定分隔符</param>
        [SecuritySafeCritical()]
        public static string Combine<T>(this IEnumerable<T> src, string separator)
        {
            return src.Aggregate("", (seed, s) => seed + s.ToString() + separator, s => { return separator.Length > 0 && s.Length >= separator.Length ? s.Remove(s.Length - separator.Length) : s; });
        }
        ///<summary>
        ///字符串迭代器，Collection扩展 ("ABC" => "A B C")
        ///</summary>
        [SecuritySafeCritical()]
        public static string Combine<T>(this IEnumerable<T> src)
        {
            return Combine<T>(src, " ");
        }
        ///<summary>
        ///字符串扩展， ("A B C" => ["A","B","C"])
        ///</summary>
        ///<param name="separator">分隔符</param>
        ///<param name="src">原始数据</param>
        ///<param name="removeEmptyEntries">移除空白项</param>
        [SecuritySafeCritical()]
        public static string[] Split(this string src, string separator, bool removeEmptyEntries)
        {
            return src.Split(new string[] {separator}, removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }
        ///<summary>
        ///字符串扩展， ("A B C" => ["A","B","C"])
        ///</summary>
        [SecuritySafeCritical()]
        public static string[] Split(this string src, string separator)
        {
            return src.Split(separator, true);
        }
        ///<summary>
        ///字符串扩展， ("A B C" => ["A","B","C"])
        ///</summary>
        [SecuritySafeCritical()]
        public static string[] Split(this string src)
        {
            return src.Split(" ", true);
        }
        #endregion
    }
}
