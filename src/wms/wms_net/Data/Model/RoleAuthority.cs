/*
 * Maps a row of the role_authority link table and answers who can do what by joining authority,
 * role_authority, role_emp, role and employee. An employee holds an authority when an active
 * role_emp row gives them a role with an active role_authority link to an active authority.
 * EmAuthSql states that rule once and serves both GetAuthByEm and the upper-cased URL list in
 * GetAuthorityList. The public queries ignore roles and read auth_public directly.
 */
using System;
using System.Collections;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 角色权限 [role_authority]
    /// </summary>
    [Serializable]
    public class RoleAuthority : BaseModel
    {
        private const string EmAuthSql = "select distinct a.* from authority a join role_authority ra on ra.ra_auth = a.id join role_emp re on re.re_role = ra.ra_role where a.active = 1 and ra.active = 1 and re.active = 1 and re.re_emp = @em and (@warehouse = -1 or re.re_warehouse = @warehouse) order by a.id";

        public int ra_role;
        public int ra_auth;
        public int active = 1;

        public RoleAuthority() : base("role_authority") { }
        public RoleAuthority(int id) : base("role_authority", id) { }

        public DataTable GetRoleListByAuth(int auth)
        {
            return DbHelper.ExecuteDataTable("select r.* from role r join role_authority ra on ra.ra_role = r.id where r.active = 1 and ra.active = 1 and ra.ra_auth = @auth order by r.id", "@auth", auth);
        }

        public DataTable GetEmListByRole(int role)
        {
            // distinct makes an employee linked to the role more than once, for example in two
            // warehouses, appear only once.
            return DbHelper.ExecuteDataTable("select distinct e.* from employee e join role_emp re on re.re_emp = e.id where e.active = 1 and re.active = 1 and re.re_role = @role order by e.id", "@role", role);
        }

        /// <summary>
        /// 通过角色拥有该权限的员工
        /// </summary>
        public DataTable GetEmListByAuth(int auth)
        {
            // An employee reaching the authority through several roles is listed once because of
            // distinct.
            return DbHelper.ExecuteDataTable("select distinct e.* from employee e join role_emp re on re.re_emp = e.id join role_authority ra on ra.ra_role = re.re_role where e.active = 1 and re.active = 1 and ra.active = 1 and ra.ra_auth = @auth order by e.id", "@auth", auth);
        }

        public DataTable GetRoleByEm(int em)
        {
            // There is no distinct, so a role held for several warehouses gives one row per
            // re_warehouse.
            return DbHelper.ExecuteDataTable("select r.*, re.re_warehouse from role r join role_emp re on re.re_role = r.id where r.active = 1 and re.active = 1 and re.re_emp = @em order by r.id", "@em", em);
        }

        /// <summary>
        /// 员工通过角色拥有的权限，warehouse 为 -1 时不限仓库
        /// </summary>
        public DataTable GetAuthByEm(int em, int warehouse)
        {
            return DbHelper.ExecuteDataTable(EmAuthSql, "@em", em, "@warehouse", warehouse);
        }

        public DataTable GetAuthByRole(int role)
        {
            return DbHelper.ExecuteDataTable("select a.* from authority a join role_authority ra on ra.ra_auth = a.id where a.active = 1 and ra.active = 1 and ra.ra_role = @role order by a.id", "@role", role);
        }

        public DataTable GetPublicAuthority()
        {
            return DbHelper.ExecuteDataTable("select * from authority where active = 1 and auth_public = 1 order by id");
        }

        public ArrayList GetPublicAuthorityList()
        {
            // URLs come back as stored, whereas GetAuthorityList upper-cases them.
            return DbHelper.ExecuteList("select auth_url from authority where active = 1 and auth_public = 1 order by id");
        }

        /// <summary>
        /// 员工的权限地址(大写)
        /// </summary>
        public ArrayList GetAuthorityList(int em)
        {
            // Wraps EmAuthSql as a subquery with @warehouse set to -1, so roles from every
            // warehouse count, and each URL comes back upper-cased, for example "/Home/Index" as
            // "/HOME/INDEX".
            return DbHelper.ExecuteList("select upper(auth_url) from (" + EmAuthSql + ")", "@em", em, "@warehouse", -1);
        }

        /// <summary>
        /// 员工的有效角色名称
        /// </summary>
        public ArrayList GetApproveRoleList(int em)
        {
            // There is no distinct, so an employee who holds a role in two warehouses gets its
            // name twice.
            return DbHelper.ExecuteList("select r.role_name from role r join role_emp re on re.re_role = r.id where r.active = 1 and re.active = 1 and re.re_emp = @em", "@em", em);
        }
    }
}
