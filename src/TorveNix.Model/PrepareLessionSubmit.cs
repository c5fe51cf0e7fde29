using System.Collections.Generic;

namespace TorveNix.Model
{
    /// <summary>
    /// Payload sent when a lesson plan is submitted. The lists are not initialised, so they are
    /// null until the caller assigns them.
    /// </summary>
    public class PrepareLessonSubmit
    {
        public int SubjectID { get; set; }
        public int GradeID { get; set; }
        public int VersionID { get; set; }
        public int ChapterID { get; set; }
        public string Name { get; set; }
        public int Status { get; set; }
        public int LessonCount { get; set; }
        /// <summary>
        /// AlowDown is kept under this spelling, so serialised names depend on it.
        /// </summary>
        public int AlowDown { get; set; }
        public int Platform { get; set; }
        /// <summary>
        /// 课时
        /// </summary>
        public List<PrepareLessonSubmit_Detail> Details { get; set; }
        /// <summary>
        /// 授课时间
        /// </summary>
        public List<PrepareLessonSubmit_Day> Days { get; set; }
        /// <summary>
        /// 课时对应的资源文件
        /// </summary>
        public List<PrepareLessonSubmit_LessonFile> LessonFiles { get; set; }
    }

    /// <summary>
    /// Its fields match PrepareLessionSubmit_Day field for field, but the two are separate types
    /// and cannot be assigned to each other.
    /// </summary>
    public class PrepareLessonSubmit_Day
    {
        /// <summary>
        /// 授课日期
        /// </summary>
        public string LessonDate { get; set; }
        /// <summary>
        /// 授课周次
        /// </summary>
        public string WeekID { get; set; }
        /// <summary>
        /// 对应课时ID
        /// </summary>
        public string SectionID { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { get; set; }
    }

    /// <summary>
    /// IndexNumber and Number are strings here, whereas VideoSubmit holds them as ints.
    /// </summary>
    public class PrepareLessonSubmit_Detail
    {
        /// <summary>
        /// 课时名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 作者
        /// </summary>
        public string Author { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public string FileSize { get; set; }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// 课时位置
        /// </summary>
        public string IndexNumber { get; set; }
        /// <summary>
        /// 节数
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// 课件类型
        /// </summary>
        public string ContentType { get; set; }
    }


    /// <summary>
    /// One resource file tied to a lesson.
    /// </summary>
    public class PrepareLessonSubmit_LessonFile
    {
        public string RefID { get; set; }
        public string ClassID { get; set; }
        public string Title { get; set; }
         /// <summary>
        /// 来自
        /// </summary>
        public string ComtoType { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public string FileSize { get; set; }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// File extension, kept apart from the path.
        /// </summary>
        public string FileExt { get; set; }
    }
}
