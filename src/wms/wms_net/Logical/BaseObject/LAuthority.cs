/*
 * Turns authority rows into Authority objects and groups them under their parent category for an
 * employee. The constructor fills _obj through Initialize, so every member can be called straight
 * away. getAuthorities(empId, warehouse) feeds both grouping methods, and validUserRole combines a
 * login check with a lookup in the mobile grouping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalviRo.wms.Data.Model;
namespace ZalviRo.wms.Logical
{
    [Serializable]
    public class LAuthority
    {
        private Authority _obj;
        public LAuthority()
        {
            Initialize();
        }
        public Authority GetAuthority
        {
            get { return _obj; }
        }

        public DataSet GetAllData()
        {
            return _obj.Query();
        }

        public DataSet getAllActiveData()
        {
            return _obj.QueryActived();
        }

        /// <summary>
        /// An id of 0 yields a new empty Authority; any other id loads that record, and later
        /// queries run against it.
        /// </summary>
        public void Initialize(int id)
        {
            _obj = id == 0 ? new Authority() : new Authority(id);
        }

        public void Initialize()
        {
            Initialize(0);
        }

        public List<Authority> getAuthorities()
        {
            List<Authority> auths = new List<Authority>();
            DataTable dt = getAllActiveData().Tables[0];
            foreach(DataRow r in dt.Rows){
                int row_id = Convert.ToInt32(r["id"].ToString());
                Authority auth = new Authority(row_id);
                auths.Add(auth);
            }
            return auths;
        }

        /// <summary>
        /// Ids come from RoleAuthority.GetAuthByEm, and each row's id column builds one Authority;
        /// an empty table gives an empty list.
        /// </summary>
        public List<Authority> getAuthorities(int empId, int warehouse)
        {
            List<Authority> auths = new List<Authority>();
            RoleAuthority roleAuthority = new RoleAuthority();
            DataTable dt = roleAuthority.GetAuthByEm(empId, warehouse);
            foreach (DataRow r in dt.Rows)
            {
                int row_id = Convert.ToInt32(r["id"].ToString());
                Authority auth = new Authority(row_id);
                auths.Add(auth);
            }
            return auths;
        }

        public Dictionary<string, List<Authority>> getMobileAuthorities(int empId)
        {
            Dictionary<string, List<Authority>> res = new Dictionary<string,List<Authority>>();
            // The same view is refiltered for each authority to the category whose id equals its
            // auth_uplevel, and the authority is appended under that category's auth_name. An
            // authority whose parent matches no row is left out. Warehouse -1 is passed for the
            // lookup.
            DataView dv = _obj.queryCateAuths().DefaultView;
            List<Authority> auths = getAuthorities(empId, -1);
            foreach (Authority auth in auths)
            {
                dv.RowFilter = "id =" + auth.auth_uplevel;
                foreach(DataRowView r in dv){
                    string k = r["auth_name"].ToString();
                    if (res.ContainsKey(k)) {
                        res[k].Add(auth);
                    }
                    else {
                        List<Authority> tmp = new List<Authority>();
                        tmp.Add(auth);
                        res.Add(k,tmp);
                    }
                }
            }
            return res;
        }

        public Dictionary<string, List<Authority>> getCatedAuthorities(int empId, int warehouse = -1)
        {
            Dictionary<string, List<Authority>> res = new Dictionary<string, List<Authority>>();
            DataView dv = _obj.queryCateAuths().DefaultView;
            List<Authority> auths = getAuthorities(empId, warehouse);
            foreach (DataRowView r in dv){
                string auth_cl = r["auth_class"].ToString();
                string auth_sp = r["auth_special"].ToString();
                // Categories with both auth_class and auth_special empty never become keys.
                if (string.IsNullOrEmpty(auth_cl) && string.IsNullOrEmpty(auth_sp)) continue;
                string k = r["auth_name"].ToString();
                // The key is added before matching, so a kept category with no authorities maps to
                // an empty list; a repeated auth_name makes Dictionary.Add throw
                // ArgumentException.
                res.Add(k, new List<Authority>());
                foreach (Authority auth in auths)
                {
                    // Convert.ToInt16 throws OverflowException for a category id above 32767.
                    if (auth.auth_uplevel == Convert.ToInt16(r["id"].ToString()))
                    {
                        if (res.ContainsKey(k))
                        {
                            res[k].Add(auth);
                        }
                    }
                }
            }
            return res;
        }

        private bool validUser(string userId, string passwd)
        {
            Employee emp = new Employee();
            return emp.login(userId, passwd);
        }

        public int validUserRole(string userId, string passwd,string role)
        {
            Employee emp = new Employee();
            // A positive ValidUser result serves as the employee id and, on success, as the return
            // value.
            int stat = emp.ValidUser(userId, passwd);
            if (stat > 0)
            {
                Dictionary<string,List<Authority>> auths = getMobileAuthorities(stat);
                // Only an exact, case-sensitive match of role against an auth_name in the "细分权限"
                // group succeeds: stat 7 with a match returns 7, and anything else returns 0.
                if (auths.ContainsKey("细分权限"))
                {
                    foreach(Authority auth in auths["细分权限"]){
                        if (auth.auth_name == role)
                        {
                            return stat;
                        }
                    }
                }
            }
            return 0;
        }
    }
}
