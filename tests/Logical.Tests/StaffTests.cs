/*
 * Checks the employee, department, role and authority logic classes against one shared set-up. The
 * set-up has three departments, two employees with memberships, authority categories with child
 * pages, and roles granted per warehouse through re_warehouse. Passwords are stored through
 * Util.Encrypt, so Login takes the plain text while validUserRole takes the encrypted form. The
 * Employee helper returns an LEmployee loaded for one id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;
using ZalviRo.Utils;
using ZalviRo.wms.Data.Model;

namespace ZalviRo.wms.Logical.Tests
{
    /// <summary>
    /// zhang 负责仓库 wh1，角色考核(wh1)、审核(wh2)；li 不负责部门，角色审核、项目维护(wh1)
    /// </summary>
    public class StaffTests : DbTest
    {
        private int _zhang, _li, _wh1, _office, _prj2, _prj5, _pick, _news, _kaoHe, _shenHe, _weiHu;

        public StaffTests()
        {
            _zhang = Add(new Employee { em_account = "zhang", em_name = "Zhang", em_passwd = Util.Encrypt("pw1") });
            _li = Add(new Employee { em_account = "li", em_name = "Li", em_passwd = Util.Encrypt("pw2") });
            _wh1 = Add(new Department { dept_name = "wh1", dept_type = enumDepartmentType.仓库, dept_mgrAddress = "SH", dept_master = _zhang });
            int wh2 = Add(new Department { dept_name = "wh2", dept_type = enumDepartmentType.仓库, dept_mgrAddress = "BJ" });
            _office = Add(new Department { dept_name = "office", dept_mgrAddress = "SH" });
            Add(new DeptEmp { DE_DEPT = _wh1, DE_EMP = _zhang });
            Add(new DeptEmp { DE_DEPT = _wh1, DE_EMP = _li });
            Add(new DeptEmp { DE_DEPT = _office, DE_EMP = _li });
            // prjCat is the parent of prj2, prj5 and news, and mobileCat of pick; "empty" has no
            // children, which makes seven authorities with the four pages.
            int prjCat = Add(new Authority { auth_name = "prj", auth_class = "c" });
            int mobileCat = Add(new Authority { auth_name = "细分权限", auth_special = "s" });
            Add(new Authority { auth_name = "empty" });
            _prj2 = Add(new Authority { auth_name = "prj2", auth_url = "~/Project/ProjectMain.aspx?authType=2", auth_uplevel = prjCat });
            _prj5 = Add(new Authority { auth_name = "prj5", auth_url = "~/Project/ProjectMain.aspx?authType=5", auth_uplevel = prjCat });
            _pick = Add(new Authority { auth_name = "pick", auth_url = "~/Pick.aspx", auth_uplevel = mobileCat });
            _news = Add(new Authority { auth_name = "news", auth_url = "~/News.aspx", auth_uplevel = prjCat, auth_public = 1 });
            _kaoHe = Add(new Role { role_name = ApproveRoles.KaoHe });
            _shenHe = Add(new Role { role_name = ApproveRoles.ShenHe });
            _weiHu = Add(new Role { role_name = ApproveRoles.项目维护 });
            Add(new RoleAuthority { ra_role = _kaoHe, ra_auth = _prj2 });
            Add(new RoleAuthority { ra_role = _kaoHe, ra_auth = _pick });
            Add(new RoleAuthority { ra_role = _shenHe, ra_auth = _prj5 });
            Add(new RoleAuthority { ra_role = _weiHu, ra_auth = _news });
            // _zhang holds KaoHe for _wh1 and ShenHe for wh2, and _li holds ShenHe and 项目维护 for
            // _wh1; these bindings decide the per-warehouse lookups below.
            Add(new RoleEmp { re_role = _kaoHe, re_emp = _zhang, re_warehouse = _wh1 });
            Add(new RoleEmp { re_role = _shenHe, re_emp = _zhang, re_warehouse = wh2 });
            Add(new RoleEmp { re_role = _shenHe, re_emp = _li, re_warehouse = _wh1 });
            Add(new RoleEmp { re_role = _weiHu, re_emp = _li, re_warehouse = _wh1 });
        }

        private static LEmployee Employee(int id)
        {
            LEmployee lem = new LEmployee();
            lem.Initialize(id);
            return lem;
        }

        /// <summary>
        /// A wrong password fails; the right one loads that employee and adds the account to
        /// OnLineUsers.
        /// </summary>
        [Fact]
        public void LoginChecksThePasswordAndMarksTheUserOnline()
        {
            LEmployee lem = new LEmployee();
            Assert.False(lem.Login("li", "pw1"));
            Assert.True(lem.Login("li", "pw2"));
            Assert.Equal(_li, lem.GetEmployee.ID);
            Assert.Equal(new ArrayList { "li" }, lem.OnLineUsers);
        }

        /// <summary>
        /// A second employee with an existing account is refused and not stored, leaving three
        /// rows.
        /// </summary>
        [Fact]
        public void AddEmployeeRefusesAnExistingAccount()
        {
            LEmployee lem = new LEmployee();
            lem.GetEmployee.em_account = "wang";
            Assert.True(lem.AddEmployee());
            lem = new LEmployee();
            lem.GetEmployee.em_account = "zhang";
            Assert.False(lem.AddEmployee());
            Assert.Equal(3, lem.GetAllData().Tables[0].Rows.Count);
        }

        /// <summary>
        /// _zhang holds ShenHe and masters _wh1, while _li holds it too but masters nothing, so
        /// only _zhang can ShenHe. Rights follow whichever employee is loaded: after signing in as
        /// li on the same object, CanShenHe turns false.
        /// </summary>
        [Fact]
        public void ApproveRightsFromRolesShenHeOnlyForADepartmentMaster()
        {
            LEmployee zhang = Employee(_zhang);
            Assert.True(zhang.CanKaoHe);
            Assert.True(zhang.CanShenHe);
            Assert.False(zhang.CanYuShen);
            Assert.False(zhang.CanManageProjects);
            Assert.True(zhang.Login("li", "pw2"));
            Assert.False(zhang.CanShenHe);
            LEmployee li = Employee(_li);
            Assert.False(li.CanShenHe);
            Assert.True(li.CanManageProjects);
        }

        /// <summary>
        /// The authType values of _zhang's project pages come back as strings, and the page with
        /// the largest is chosen; an employee with no such pages gets -1. AuthTable joins both
        /// roles, whatever their warehouse.
        /// </summary>
        [Fact]
        public void ProjectPageRightsFindTheHighestAuthType()
        {
            LEmployee zhang = Employee(_zhang);
            Assert.Equal(new ArrayList { "2", "5" }, zhang.ProjectAuthlist);
            Assert.Equal("~/Project/ProjectMain.aspx?authType=5", zhang.ProjectMaxAuthPage);
            Assert.Equal(new[] { _prj2, _prj5, _pick }, Ids(zhang.AuthTable));
            Assert.Equal(-1, new LEmployee().ProjectMaxAuth);
        }

        /// <summary>
        /// GetEmDepartments gives department ids as strings; the parameterless queries cover all
        /// three membership links and all three departments.
        /// </summary>
        [Fact]
        public void EmployeeDepartments()
        {
            LEmployee li = Employee(_li);
            Assert.Equal(new string[] { _wh1.ToString(), _office.ToString() }, (string[])li.GetEmDepartments());
            Assert.Equal(new[] { _wh1, _office }, Ids(li.GetDepartments(_li)));
            Assert.Equal(new[] { _zhang, _li }, Ids(li.GetActiveEmpByDept(_wh1)));
            Assert.Equal(3, li.GetActivedEmpDept().Rows.Count);
            Assert.Equal(3, li.GetDepartments().Rows.Count);
        }

        /// <summary>
        /// office shares the SH address but is not of type 仓库, and wh2 is at BJ, so neither is
        /// returned by getWareHouse.
        /// </summary>
        [Fact]
        public void DepartmentsWithMastersMembersAndWarehouses()
        {
            LDepartment ld = new LDepartment(_wh1);
            Assert.Equal("Zhang", ld.GetAllActiveData().Rows[0]["masterName"]);
            Assert.Equal(new[] { _zhang, _li }, Ids(ld.GetEmployees()));
            Assert.Equal(new[] { _wh1 }, Ids(ld.getWareHouse("SH")));
        }

        /// <summary>
        /// With a warehouse given, only roles bound to it count: _zhang's ShenHe role is for wh2,
        /// so prj5 is missing from GetAuthByEm. The seven authorities include both categories and
        /// the childless one, and four role-authority links exist.
        /// </summary>
        [Fact]
        public void WhoHoldsWhat()
        {
            LRoleAuthority lra = new LRoleAuthority();
            Assert.Equal(new[] { _kaoHe }, Ids(lra.GetRoleListByAuth(_prj2)));
            Assert.Equal(new[] { _zhang, _li }, Ids(lra.GetEmListByRole(_shenHe)));
            Assert.Equal(new[] { _zhang }, Ids(lra.GetEmListByAuth(_pick)));
            Assert.Equal(new[] { _kaoHe, _shenHe }, Ids(lra.GetRoleByEm(_zhang)));
            Assert.Equal(new[] { _prj2, _pick }, Ids(lra.GetAuthByEm(_zhang, _wh1)));
            Assert.Equal(new[] { _prj2, _pick }, Ids(lra.GetAuthByRole(_kaoHe)));
            Assert.Equal(3, lra.GetAllDepartments().Rows.Count);
            Assert.Equal(2, lra.GetAllEmployee().Rows.Count);
            Assert.Equal(3, lra.GetAllRoles().Rows.Count);
            Assert.Equal(7, lra.GetAllActivedAuthority().Rows.Count);
            Assert.Equal(4, lra.GetAllRaData().Tables[0].Rows.Count);
            Assert.Equal(4, lra.GetAllActiveData().Tables[0].Rows.Count);
        }

        /// <summary>
        /// Only news is public, leaving six non-public authorities; GetAuthorityList returns _li's
        /// page URLs in upper case, one from each of _li's roles.
        /// </summary>
        [Fact]
        public void PublicAuthoritiesAndAnEmployeesUrlsAndRoles()
        {
            LRoleAuthority lra = new LRoleAuthority();
            Assert.Equal(new ArrayList { "~/News.aspx" }, lra.GetPublicAuthorityList());
            Assert.Equal(new[] { _news }, Ids(lra.GetPublicAuthorityTable()));
            Assert.Equal(6, lra.QueryNonePublicAuthority().Rows.Count);
            Assert.Equal(new ArrayList { "~/PROJECT/PROJECTMAIN.ASPX?AUTHTYPE=5", "~/NEWS.ASPX" }, lra.GetAuthorityList(_li));
            Assert.Equal(new ArrayList { "审核", "项目维护" }, lra.GetApproveRoleList(_li));
        }

        /// <summary>
        /// Menus are grouped by the name of the parent authority: _zhang's three pages fall under
        /// prj and 细分权限, while _li's two lie under prj only.
        /// </summary>
        [Fact]
        public void AuthorityMenusGroupByCategory()
        {
            LAuthority la = new LAuthority();
            Assert.Equal(7, la.getAuthorities().Count);
            Assert.Equal("pick", la.getAuthorities(_zhang, _wh1)[1].auth_name);
            Dictionary<string, List<Authority>> cated = la.getCatedAuthorities(_zhang);
            Assert.Equal(new[] { "prj", "细分权限" }, cated.Keys);
            Assert.Equal(2, cated["prj"].Count);
            Assert.Equal(new[] { "prj" }, la.getMobileAuthorities(_li).Keys);
        }

        /// <summary>
        /// The employee id comes back only when the encrypted password matches and a held role
        /// grants the named page under 细分权限; prj2 is held but sits under prj, and a wrong password
        /// also gives 0.
        /// </summary>
        [Fact]
        public void MobileSignInNeedsTheRoleUnderXiFenQuanXian()
        {
            LAuthority la = new LAuthority();
            Assert.Equal(_zhang, la.validUserRole("zhang", Util.Encrypt("pw1"), "pick"));
            Assert.Equal(0, la.validUserRole("zhang", Util.Encrypt("pw1"), "prj2"));
            Assert.Equal(0, la.validUserRole("zhang", Util.Encrypt("pw2"), "pick"));
        }

        /// <summary>
        /// The role is deactivated through the model's own Update, so all three roles remain in the
        /// full list and two in the active one.
        /// </summary>
        [Fact]
        public void RolesAllAndActive()
        {
            LRole lr = new LRole();
            lr.Initialize(_weiHu);
            lr.GetRole.active = 0;
            lr.GetRole.Update();
            Assert.Equal(3, lr.GetAllData().Tables[0].Rows.Count);
            Assert.Equal(new[] { _kaoHe, _shenHe }, Ids(lr.GetAllActiveData().Tables[0]));
        }
    }
}
