/*
 * Turns a semicolon-separated filter string into a parameterised query on a model that subclasses
 * supply by overriding getModel. The base getModel returns null, so Query needs an override to
 * run.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using ZalviRo.Data.BaseObject;
using System.Data;
using ZalviRo.Data;

namespace ZalviRo.wms.Logical
{
    public class lbase
    {
        private BaseModel _obj = null;

        private int _operId = 0;

        private static readonly string[] _operators = { "=", "<>", ">", ">=", "<", "<=", "like" };

        public lbase() { }
        public lbase(int operId)
        {
            _operId = operId;
        }
        public DataSet Query(string querystr, int rownumStart, int rownumEnd)
        {
            _obj = getModel();
            // Paging is set only when both bounds make sense: (1, 20) sets rows 1 to 20, while (0,
            // 20) or (20, 20) leaves the model's own paging.
            if (rownumEnd > rownumStart && rownumStart > 0)
            {
                _obj.rownumStart = rownumStart;
                _obj.rownumEnd = rownumEnd;
            }
            if (string.IsNullOrEmpty(querystr))
            {
                return _obj.Query("");
            }
            else
            {
                string queStr = "";
                ArrayList parms = new ArrayList();
                string[] argarry = querystr.Split(";".ToCharArray());
                foreach (string s1 in argarry)
                {
                    if (string.IsNullOrEmpty(s1))
                        continue;
                    // 条件形如 字段#运算符#值，值作为参数传入
                    string[] queryarray = s1.Split("#".ToCharArray(), 3);
                    // The field must be an identifier, and the operator, checked trimmed and
                    // lowercased, must be one of _operators; the value never enters the SQL text.
                    // Splitting with a limit of 3 lets the value contain '#'.
                    if (queryarray.Length < 3 || !Regex.IsMatch(queryarray[0], "^[A-Za-z_][A-Za-z0-9_]*$") || Array.IndexOf(_operators, queryarray[1].Trim().ToLower()) < 0)
                        throw new ArgumentException("查询条件应为 字段#运算符#值：" + s1);
                    queStr += (queryarray.Length == 0 ? "" : " and ");
                    // Parameter names are taken from parms.Count before the name/value pair is
                    // added, so they step by two: "a#=#1;b#>#5" gives " and a = @p0 and b > @p2"
                    // with parms [@p0, 1, @p2, 5].
                    queStr += queryarray[0] + " " + queryarray[1].Trim() + " @p" + parms.Count;
                    parms.Add("@p" + parms.Count);
                    parms.Add(queryarray[2]);
                }
                return _obj.Query(queStr, parms.ToArray());
            }
        }
        protected virtual BaseModel getModel()
        {
            return null;
        }

        public int operId
        {
            get { return _operId; }
            set { _operId = value; }
        }
    }
}
