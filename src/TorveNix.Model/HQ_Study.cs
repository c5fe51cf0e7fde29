namespace TorveNix.Model
{
    /// <summary>
    /// 需要进行到的步骤参数
    /// </summary>
    public class HQ_Study
    {
        /// <summary>
        /// 学科ID
        /// </summary>
        public int SubjectID { get; set; }
        /// <summary>
        /// 年级ID
        /// </summary>
        public int GradeID { get; set; }
        /// <summary>
        /// 版本ID
        /// </summary>
        public int VersionID { get; set; }
        /// <summary>
        /// 章节ID
        /// </summary>
        public int ChapterID { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 正在编辑的LessonID和课时数组
        /// </summary>
        public string LessonDetailIDs { get; set; }
        /// <summary>
        /// 划分的班级名称
        /// </summary>
        public string ClassNames { get; set; }
    }
}
