using System;
using ZalviRo.Data.BaseObject;
using System.Data;
using ZalviRo.Data;

namespace ZalviRo.wms.Logical
{
    public class lbase
    {
        private BaseModel _obj = null;

        private int _operId = 0;

        public lbase() { }
        public lbase(int operId)
        {
            _operId = operId;
        }
        public DataSet Query(string querystr, int rownumStart, int rownumEnd)
        {
            _obj = getModel();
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
                string[] argarry = querystr.Split(";".ToCharArray());
                foreach (string s1 in argarry)
                {
                    if (string.IsNullOrEmpty(s1))
                        continue;
                    string[] queryarray = s1.Split("#".ToCharArray());
                    queStr += (queryarray.Length == 0 ? "" : " and ");
                    foreach (string s2 in queryarray)
                    {
                        queStr += s2;
                    }
                }
                return _obj.Query(queStr);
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
