/*
 * Exception for business rule violations, such as Project.Add rejecting inverted dates.
 */
using System;

namespace ZalviRo.Utils
{
    /// <summary>
    /// 业务规则异常
    /// </summary>
    [Serializable]
    public class MyException : Exception
    {
        public MyException(string message) : base(message) { }
    }
}
