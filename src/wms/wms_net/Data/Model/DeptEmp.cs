/*
 * Maps a row of the dept_emp link table between a department (DE_DEPT) and an employee (DE_EMP).
 * GetActivedEmpDept lists active links whose employee and department are both active, and adds the
 * account, name and department name.
 */
using System;
using System.Data;
using ZalviRo.Data;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 部门员工 [dept_emp]
    /// </summary>
    [Serializable]
    public class DeptEmp : BaseModel
    {
        public int DE_DEPT;
        public int DE_EMP;
        public int active = 1;

        public DeptEmp() : base("dept_emp") { }

        /// <summary>
        /// 有效员工及所在部门
        /// </summary>
        public DataTable GetActivedEmpDept()
        {
            return DbHelper.ExecuteDataTable("select de.*, e.em_account, e.em_name, d.dept_name from dept_emp de join employee e on e.id = de.DE_EMP join department d on d.id = de.DE_DEPT where de.active = 1 and e.active = 1 and d.active = 1 order by de.id");
        }
    }
}
