/*
 * Maps a row of the employee table and handles login checks, online status, and lookups of an
 * employee's departments and records. ValidUser matches the account and stored password and, when
 * it succeeds, stamps em_lastLogin. GetUsersOnLine relies on that stamp to treat anyone seen in
 * the last 20 minutes as online. The department queries come in two forms: one returns the raw
 * dept_emp links of this instance, and the other returns full department rows for a given employee
 * Id.
 */
using System;
using System.Collections;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 员工 [employee]，em_passwd 存 Util.Encrypt 后的值
    /// </summary>
    [Serializable]
    public class Employee : BaseModel
    {
        public string em_account;
        public string em_name;
        /// <summary>
        /// ValidUser compares the passwd argument directly with this column, so callers must pass
        /// the value in the same stored form.
        /// </summary>
        public string em_passwd;
        public DateTime em_lastLogin;
        public int active = 1;

        public Employee() : base("employee") { }
        public Employee(int id) : base("employee", id) { }

        /// <summary>
        /// 验证账号密码，成功时记录登录时间并返回员工Id，否则返回0
        /// </summary>
        public int ValidUser(string account, string passwd)
        {
            // When no active row matches, the scalar is null, and Convert.ToInt32 turns it into 0.
            int id = Convert.ToInt32(DbHelper.ExecuteScalar("select id from employee where active = 1 and em_account = @account and em_passwd = @passwd", "@account", account, "@passwd", passwd));
            if (id > 0)
                DbHelper.ExecuteNonQuery("update employee set em_lastLogin = @now where id = @id", "@now", DateTime.Now, "@id", id);
            return id;
        }

        /// <summary>
        /// 账号是否已存在
        /// </summary>
        public bool ValidUser(string account)
        {
            // Inactive employees are counted too, so an inactive account's name still counts as
            // existing.
            return Convert.ToInt32(DbHelper.ExecuteScalar("select count(*) from employee where em_account = @account", "@account", account)) > 0;
        }

        public bool login(string account, string passwd)
        {
            return ValidUser(account, passwd) > 0;
        }

        /// <summary>
        /// 20分钟内登录过的账号
        /// </summary>
        public ArrayList GetUsersOnLine()
        {
            // Using the stamp written by ValidUser, a login 19 minutes ago is listed and one 21
            // minutes ago is not.
            return DbHelper.ExecuteList("select em_account from employee where active = 1 and em_lastLogin >= @since order by id", "@since", DateTime.Now.AddMinutes(-20));
        }

        /// <summary>
        /// 员工的经历档案
        /// </summary>
        public DataTable GetLessons(int em)
        {
            return DbHelper.ExecuteDataTable("select * from lesson where active = 1 and ls_emp = @em order by ls_date, id", "@em", em);
        }

        /// <summary>
        /// 本员工的部门关系(dept_emp)
        /// </summary>
        public DataTable GetDepartments()
        {
            return DbHelper.ExecuteDataTable("select * from dept_emp where active = 1 and DE_EMP = @em order by id", "@em", ID);
        }

        public DataTable GetDepartments(int em)
        {
            return DbHelper.ExecuteDataTable("select d.* from department d join dept_emp de on de.DE_DEPT = d.id where d.active = 1 and de.active = 1 and de.DE_EMP = @em order by d.id", "@em", em);
        }

        public DataTable GetActivedEmplyeesByDept(int dept)
        {
            return DbHelper.ExecuteDataTable("select e.* from employee e join dept_emp de on de.DE_EMP = e.id where e.active = 1 and de.active = 1 and de.DE_DEPT = @dept order by e.id", "@dept", dept);
        }
    }
}
