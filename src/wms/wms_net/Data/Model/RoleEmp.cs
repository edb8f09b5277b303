/*
 * Maps a role_emp row that grants role re_role to employee re_emp in warehouse re_warehouse, with
 * an active flag that the role queries test.
 */
using System;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 员工角色 [role_emp]，re_warehouse 为角色所属仓库
    /// </summary>
    [Serializable]
    public class RoleEmp : BaseModel
    {
        public int re_role;
        public int re_emp;
        public int re_warehouse;
        public int active = 1;

        public RoleEmp() : base("role_emp") { }
        public RoleEmp(int id) : base("role_emp", id) { }
    }
}
