using System.Collections.Generic;

namespace Rain.Lesson
{
    /// <summary>
    /// One entry per cloned classroom, keyed by user, environment index and source classroom ID
    /// together.
    /// </summary>
    public class CloneRecord
    {
        /// <summary>
        /// 用戶身份
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 環境類型
        /// </summary>
        public int EnvIndex { get; set; }
    
        /// <summary>
        /// 被克隆的教室
        /// </summary>
        public string ClassroomID { get; set; }

        /// <summary>
        /// 由此教室克隆生成的新教室ID列表
        /// </summary>
        public List<string> CloneClassroomIDs { get; set; }
    }
}
