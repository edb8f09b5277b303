/*
 * Holds the logged-in user's Id in one static field shared by the whole process, which is 0 until
 * it is set.
 */
using System;

namespace ZalviRo.Utils
{
    /// <summary>
    /// 当前登录信息，由宿主在用户登录后设置
    /// </summary>
    public class LoginInfo
    {
        private static int _userId = 0;

        public static int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }
}
