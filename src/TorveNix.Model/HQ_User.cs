namespace TorveNix.Model
{
    /// <summary>
    /// A logged-in user.
    /// </summary>
    public class HQ_User
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string WebID { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RealName { get; set; }
        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// 学科名称
        /// </summary>
        public string SubjectName { get; set; }
        /// <summary>
        /// 年级名称
        /// </summary>
        public string GradeName { get; set; }
        /// <summary>
        /// 版本名称
        /// </summary>
        public string VersionName { get; set; }
        /// <summary>
        /// 学校名称
        /// </summary>
        public string SchoolName { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 县
        /// </summary>
        public string County { get; set; }
        /// <summary>
        /// 用户类型
        /// 小学:1
        /// 初中:2
        /// 高中:3
        /// 非价格学科:4
        /// </summary>
        public int Phase { get; set; }
        /// <summary>
        /// UserType is kept apart from Phase and should not be confused with it.
        /// </summary>
        public int UserType { get; set; }
    }
}
