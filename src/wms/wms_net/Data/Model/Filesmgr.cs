/*
 * Maps a filesmgr row holding a file's name, path and active flag, and adds no queries of its own.
 */
using System;
using ZalviRo.Data.BaseObject;

namespace ZalviRo.wms.Data.Model
{
    /// <summary>
    /// 文件 [filesmgr]
    /// </summary>
    [Serializable]
    public class Filesmgr : BaseModel
    {
        public string fm_name;
        public string fm_path;
        public int active = 1;

        public Filesmgr() : base("filesmgr") { }
        public Filesmgr(int id) : base("filesmgr", id) { }
    }
}
