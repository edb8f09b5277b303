/*
 * Maps a row of the department table, where dept_type separates kinds of department and
 * dept_master holds the employee Id of the responsible approver. Its queries return only active
 * departments. Member lookups go through Employee and the dept_emp link table.
 */
using System;
using System.Collections;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 部门 [department]，dept_master 为部门负责人(审批人)
    /// </summary>
    [Serializable]
    public class Department : BaseModel
    {
        public string dept_name;
        public enumDepartmentType dept_type;
        public string dept_mgrAddress;
        public int dept_master;
        public int active = 1;

        public Department() : base("department") { }
        public Department(int id) : base("department", id) { }

        /// <summary>
        /// 有效部门及负责人姓名
        /// </summary>
        public DataTable QuerywithMaster()
        {
            // The left join keeps departments that have no master, and masterName is then null.
            return DbHelper.ExecuteDataTable("select d.*, e.em_name as masterName from department d left join employee e on e.id = d.dept_master where d.active = 1 order by d.id");
        }

        public DataTable QueryMembers()
        {
            // Uses the ID of this instance, so the instance must refer to an existing department.
            return new Employee().GetActivedEmplyeesByDept(ID);
        }

        public DataTable getDepts(string address, enumDepartmentType type)
        {
            // Address and type must both match exactly, and the enum value is passed as a
            // parameter.
            return DbHelper.ExecuteDataTable("select * from department where active = 1 and dept_type = @type and dept_mgrAddress = @address order by id", "@type", type, "@address", address);
        }

        /// <summary>
        /// 员工负责(可审批)的部门Id
        /// </summary>
        public ArrayList QueryDepts(int em)
        {
            // Returns an ArrayList of department ids, which is empty when the employee masters no
            // active department.
            return DbHelper.ExecuteList("select id from department where active = 1 and dept_master = @em order by id", "@em", em);
        }
    }
}
