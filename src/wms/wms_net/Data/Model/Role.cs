/*
 * Maps a role row with its name and active flag; its links to employees and authorities are kept
 * in role_emp and role_authority.
 */
using System;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 角色 [role]
    /// </summary>
    [Serializable]
    public class Role : BaseModel
    {
        public string role_name;
        public int active = 1;

        public Role() : base("role") { }
        public Role(int id) : base("role", id) { }
    }
}
