/*
 * Wraps one LessonCategory record and forwards queries to it; GetLessons returns the active
 * lessons of whichever category Initialize last loaded.
 */
using System;
using System.Data;
using ZalviRo.wms.Data.Model;
namespace ZalviRo.wms.Logical
{
    [Serializable]
    public class LlessonCat
    {
        private LessonCategory _obj;
                
        public LlessonCat()
        {
            Initialize();
        }
        public LessonCategory GetLessonCat
        {
            get { return _obj; }
        }

        public DataSet GetAllData()
        {
            return _obj.Query();
        }

        public DataSet GetAllActiveData()
        {
            return _obj.QueryActived();
        }

        /// <summary>
        /// An id of 0 creates an empty category; any other id loads that one, and GetLessons then
        /// works on it.
        /// </summary>
        public void Initialize(int id)
        {
            _obj = id == 0 ? new LessonCategory() : new LessonCategory(id);
        }
        public void Initialize()
        {
            Initialize(0);
        }

        public DataTable GetLessons()
        {
            return _obj.GetActivedLessonsByCat();
        }
    }
}
