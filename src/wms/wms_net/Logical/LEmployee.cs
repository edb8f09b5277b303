/*
 * Holds the current employee and the approval flags derived from that employee's roles. Initialize
 * loads the Employee (id 0 gives an empty one) and at once recomputes the flags through
 * setApproveProperty. Login calls Initialize with the id returned by ValidUser, so the employee
 * and the flags change together. Authority lists are fetched from LRoleAuthority on each property
 * read, not cached. ProjectAuthlist, ProjectMaxAuth and ProjectMaxAuthPage build on AuthList to
 * find the highest project authority page, and most other methods forward to the Employee or
 * DeptEmp objects.
 */
using System;
using System.Collections;
using System.Data;
using ZalviRo.wms.Data.Model;
using ZalviRo.Utils;


namespace ZalviRo.wms.Logical
{
	/// <summary>
	/// LEmployee 摘要说明
	/// </summary>
	[Serializable]
	public class LEmployee
	{
		Employee _obj;
		/// <summary>
		/// Approval flags are set in setApproveProperty; CanYuShen can also be written from
		/// outside.
		/// </summary>
		bool _canYuShen=false;
        bool _canShenHe=false;
        bool _canKaoHe = false;
        bool _canManageProject = false;
		/// <summary>
		/// Created once per instance; Initialize replaces _obj but never this object.
		/// </summary>
		DeptEmp _deptEmpObj = new DeptEmp();
		public LEmployee()
		{
			Initialize();
		}
        public DeptEmp GetDeptEmp
        {
            get { return _deptEmpObj; }
        }

		public Employee GetEmployee
		{
			get{ return _obj;}
		}


        public ArrayList AuthList
        {
            get
            {
                // With no employee object held, an empty list is returned instead of querying.
                if(_obj!=null)
                    return new LRoleAuthority().GetAuthorityList(_obj.ID);
                else
                    return new ArrayList();
            }
        }

        public DataTable AuthTable
        {
            get
            {
                if (_obj != null)
                    return new LRoleAuthority().GetAuthByEm(_obj.ID, -1);
                else
                    return new DataTable();
            }

        }


		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <returns></returns>
		public DataSet GetAllData()
		{
			return _obj.Query();
		}

		/// <summary>
		/// 获取有效数据表
		/// </summary>
		/// <returns></returns>
		public DataSet GetAllActiveData()
		{
			return _obj.QueryActived();
		}

		/// <summary>
		/// 获取有效员工所在部门表
		/// </summary>
		/// <returns></returns>
		public DataTable GetActivedEmpDept()
		{
			return _deptEmpObj.GetActivedEmpDept();
		}

		/// <summary>
		/// 初始化实体类
		/// </summary>
		/// <param name="id"></param>
		public void Initialize(int id)
		{
			// Flags are re-derived on every call, and setApproveProperty assigns all four, so
			// loading another employee leaves none of the previous employee's flags in place.
			_obj = (id==0)?new Employee():new Employee(id);
            // 设置审核权限
            setApproveProperty(_obj.ID);
		}
		public void Initialize()
		{
			Initialize(0);
		}

		public DataTable GetDepartments()
		{
			return new Department().QueryActived().Tables[0];
		}

		/// <summary>
		/// 登录
		/// </summary>
		/// <param name="userAccount"></param>
		/// <param name="passwd"></param>
		/// <returns></returns>
		public bool Login(string userAccount,string passwd)
		{
			// ValidUser receives the encrypted password and its result is read as an employee id;
			// 0 or below counts as a failed login and leaves the current employee and flags
			// untouched.
			int rst = _obj.ValidUser(userAccount,Util.Encrypt(passwd));
			
			if (rst>0)
			{
				// Reloads with the matched id so the employee and its approval flags now belong to
				// the logged-in user.
				Initialize(rst);
				return true;
			}
			else
				return false;
		}

        protected void setApproveProperty(int empId)
        {
            LRoleAuthority lra = new LRoleAuthority();
            ArrayList emApproveRoleList = lra.GetApproveRoleList(empId);
            // KaoHe and project-maintenance rights depend only on role membership.
            _canKaoHe = emApproveRoleList.Contains(ApproveRoles.KaoHe);
            _canManageProject = emApproveRoleList.Contains(ApproveRoles.项目维护);
            // GetCanApproveDeptList reads GetEmployee.ID, which is the _obj assigned in
            // Initialize, so this must run after _obj is set.
            ArrayList deptList = GetCanApproveDeptList();
            // ShenHe and YuShen are cleared first and granted only when there is at least one
            // department to approve, even if the role itself is present.
            _canShenHe = _canYuShen = false;
            if (deptList.Count > 0)
            {
                _canShenHe = emApproveRoleList.Contains(ApproveRoles.ShenHe);
                _canYuShen = emApproveRoleList.Contains(ApproveRoles.YuShen);
            }
        }
        public ArrayList ProjectAuthlist
        {
            get
            {
                ArrayList authlist = this.AuthList;
                ArrayList prjAuthList = new ArrayList();
                for (int i = 0; i < authlist.Count; i++)
                {
                    // Entries are matched against the upper-cased page prefix and then cut at the
                    // prefix length, leaving the authType text; e.g.
                    // "~/PROJECT/PROJECTMAIN.ASPX?AUTHTYPE=3" yields "3".
                    if (authlist[i].ToString().Contains("~/Project/ProjectMain.aspx?authType=".ToUpper()))
                    {
                        prjAuthList.Add(authlist[i].ToString().Substring("~/Project/ProjectMain.aspx?authType=".Length));
                    }
                }
               return prjAuthList;
            }
        }

        public int ProjectMaxAuth
        {
            get
            {
                // Only values above 0 can be chosen, so an empty list or one holding only "0"
                // gives -1; e.g. "1","3","2" gives 3. Each entry must parse as an integer, or
                // Convert.ToInt32 throws.
                int maxAuth = 0;
                int index = -1;

                ArrayList prjAuthList = this.ProjectAuthlist;
                for (int i = 0; i < prjAuthList.Count; i++)
                {
                    if (Convert.ToInt32(prjAuthList[i].ToString()) > maxAuth)
                    {
                        maxAuth = Convert.ToInt32(prjAuthList[i].ToString());
                        index = i;
                    }
                }
                // index stays -1 when no entry exceeded 0; ProjectMaxAuthPage treats -1 as having
                // no project authority.
                return index > -1 ? Convert.ToInt32(prjAuthList[index].ToString()) : index;
               
            }
        }

        public string ProjectMaxAuthPage
        {
            get
            {
                // The highest authType becomes the query value; e.g. 3 gives
                // "~/Project/ProjectMain.aspx?authType=3", and -1 gives an empty string.
                return ProjectMaxAuth > -1 ?
                            "~/Project/ProjectMain.aspx?authType=" + ProjectMaxAuth :
                                string.Empty;
            }
        }

        /// <summary>
        /// 是否可以审核
        /// </summary>
        public bool CanShenHe
        {
            get { return _canShenHe; }
        }

        /// <summary>
        /// 是否可以评估
        /// </summary>
        public bool CanYuShen
        {
            get { return _canYuShen; }
            set { _canYuShen = value; }

        }

        /// <summary>
        /// 是否可以考核
        /// </summary>
        public bool CanKaoHe
        {
            get { return _canKaoHe; }
        }

        /// <summary>
        /// 是否可以管理项目
        /// </summary>
        public bool CanManageProjects
        {
            get { return _canManageProject; }
        }
		/// <summary>
		/// 获取经历档案
		/// </summary>
		/// <returns>经历档案表</returns>
		public DataTable GetLessons(int empId)
		{
			return _obj.GetLessons(empId);
		}

        public ArrayList GetCanApproveDeptList()
        {
            Department dep = new Department();
            // Departments are looked up by the current employee's id.
            return dep.QueryDepts(GetEmployee.ID);
        }
        public Array GetEmDepartments()
        {
            // Copies each row's DE_DEPT into a string array; when the table is null, a one-element
            // array holding null is returned instead.
            System.Data.DataTable dt = _obj.GetDepartments();
            string[] obj = new string[1];
            if (dt != null)
            {
                obj = new string[dt.Rows.Count];
                int i = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    obj[i] = dr["DE_DEPT"].ToString();
                    i++;
                }
            }
            return obj;
        }
        /// <summary>
        /// 根据员工Id获取所在部门信息(一级)
        /// </summary>
        /// <param name="empId"></param>
        /// <returns></returns>
        public DataTable GetDepartments(int empId)
        {
            return _obj.GetDepartments(empId);
        }
        public DataTable GetActiveEmpByDept(int deptId)
        {
            return _obj.GetActivedEmplyeesByDept(deptId);
        }
        public bool AddEmployee()
        {
            // Adds only when ValidUser finds no existing user for em_account; otherwise returns
            // false without writing.
            if (!_obj.ValidUser(_obj.em_account))
            {
                _obj.Add();
                return true;
            }
            else
                return false;
        }
        public ArrayList OnLineUsers
        {
            get { return _obj.GetUsersOnLine(); }
        }

        public void test()
        {

            int i = 0;
            while (i < 1000000)
            {
                i++;
                System.Console.WriteLine(string.Format("current user id is {0}", LoginInfo.UserId));
                System.Threading.Thread.Sleep(1000);
            }
        }

	}
}
