namespace TorveNix.Model
{
    /// <summary>
    /// Same fields as PrepareLessonSubmit_Day, but a distinct type, and the class name uses the
    /// "Lession" spelling.
    /// </summary>
    public class PrepareLessionSubmit_Day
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
}
