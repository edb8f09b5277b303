/*
 * Gives pages one object for role, employee and authority lookups. It holds a RoleAuthority,
 * through which most queries are forwarded unchanged, and a RoleEmp that is only handed out
 * through GetRoleEmp. The department, employee, role and authority lists instead build a fresh
 * model on each call and return the first table of its active-data query.
 */
using System;
using System.Data;
using ZalviRo.wms.Data.Model;
namespace ZalviRo.wms.Logical
{
    [Serializable]
    public class LRoleAuthority
    {
        private RoleAuthority _raObj;
        private RoleEmp _reObj;
        public LRoleAuthority()
        {
            Initialize();
        }
        public RoleAuthority GetRoleAuthority
        {
            get { return _raObj; }
        }

        public RoleEmp GetRoleEmp
        {
            get { return _reObj; }
        }
        public DataSet GetAllRaData()
        {
            return _raObj.Query();
        }

        public DataSet GetAllActiveData()
        {
            return _raObj.QueryActived();
        }

        /// <summary>
        /// Each id is handled on its own: 0 gives a new empty object and any other value loads that
        /// record, so Initialize(5, 0) pairs a loaded RoleAuthority with an empty RoleEmp.
        /// </summary>
        public void Initialize(int raId, int reId)
        {
            _raObj = raId == 0  ? new RoleAuthority() : new RoleAuthority(raId);
            _reObj = reId == 0? new RoleEmp() : new RoleEmp(reId);
        }

        public void Initialize()
        {
            Initialize(0,0);
        }

        public DataTable GetAllDepartments()
        {
            return new Department().QueryActived().Tables[0];
        }

        public DataTable GetAllEmployee()
        {
            return new Employee().QueryActived().Tables[0]; 
        }

        public DataTable GetAllRoles()
        {
            return new Role().QueryActived().Tables[0];
        }

        public DataTable GetRoleListByAuth(int author)
        {
            return _raObj.GetRoleListByAuth(author);
        }

        public DataTable GetEmListByRole(int role)
        {
            return _raObj.GetEmListByRole(role);
        }


        public DataTable GetEmListByAuth(int auth)
        {
            return _raObj.GetEmListByAuth(auth);
        }

        public DataTable GetRoleByEm(int emid)
        {
            return _raObj.GetRoleByEm(emid);
        }

        /// <summary>
        /// A warehouse of -1 is the default and is the value LAuthority passes when it builds
        /// mobile and category authority lists.
        /// </summary>
        public DataTable GetAuthByEm(int emid, int warehouse = -1)
        {
            return _raObj.GetAuthByEm(emid, warehouse);
        }

        public DataTable GetAuthByRole(int roleId)
        {
            return _raObj.GetAuthByRole(roleId);
        }

        /// <summary>
        /// Reads from a new Authority on each call, so the result does not depend on which record
        /// Initialize loaded.
        /// </summary>
        public DataTable GetAllActivedAuthority()
        {
            return new Authority().QueryActived().Tables[0];
        }
        public System.Collections.ArrayList GetPublicAuthorityList()
        {
            return _raObj.GetPublicAuthorityList();
        }

        public DataTable GetPublicAuthorityTable()
        {
            return _raObj.GetPublicAuthority();
        }

        public System.Collections.ArrayList GetAuthorityList(int emId)
        {
            return _raObj.GetAuthorityList(emId);
        }

        public DataTable QueryNonePublicAuthority()
        {
            return new Authority().QueryNonePublicAuthority();
        }

        public System.Collections.ArrayList GetApproveRoleList(int empId)
        {
            return _raObj.GetApproveRoleList(empId);
        }
    }
}
