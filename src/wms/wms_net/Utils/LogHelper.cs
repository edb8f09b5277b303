/*
 * Writes a debug message to the System.Diagnostics trace listeners, using the caller's type name
 * as the category.
 */
using System;
using System.Diagnostics;

namespace ZalviRo.Utils
{
    /// <summary>
    /// 日志记录
    /// </summary>
    public class LogHelper
    {
        public static void debug(Type type, string message)
        {
            Trace.WriteLine(message, type.Name);
        }
    }
}
