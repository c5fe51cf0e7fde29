/*
 * Holds the lists, chapter tree, file records, videos and selections that a lesson-preparation
 * screen reads and fills, along with a user ID and a resource ID. HQ_PrepareLession is the
 * container. HQ_PrepareLession_Chapter nests to any depth through its ChildChapter list, while
 * HQ_PrepareLession_DocumentFile and HQ_PrepareLession_Item are flat records kept in the
 * container's lists. No member runs any logic, so there is no call order to keep. Every collection
 * in the container, and the chapter's child list, starts empty rather than null.
 */
using System.Collections.Generic;

namespace TorveNix.Model
{
    /// <summary>
    /// Only the field initializers build the collections, since the constructor body is empty. A
    /// new instance therefore has empty lists and dictionaries, a null UserId and a ResourceId of
    /// 0.
    /// </summary>
    public class HQ_PrepareLession
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public HQ_PrepareLession()
        {
        }

        private List<HQ_PrepareLession_Item> _books = new List<HQ_PrepareLession_Item>();
        private List<HQ_PrepareLession_Item> _resources = new List<HQ_PrepareLession_Item>();
        /// <summary>
        /// Books, Resources and ResourcesType share the HQ_PrepareLession_Item element type, so the
        /// same record can sit in any of them. Nothing in the record itself marks which list it
        /// came from.
        /// </summary>
        private List<HQ_PrepareLession_Item> _resourcesType = new List<HQ_PrepareLession_Item>();
        private List<HQ_PrepareLession_Chapter> _chapters = new List<HQ_PrepareLession_Chapter>();
        private List<HQ_PrepareLession_DocumentFile> _documentFiles = new List<HQ_PrepareLession_DocumentFile>();
        private List<HQ_PrepareLession_DocumentFile> _chapterFiles = new List<HQ_PrepareLession_DocumentFile>();
        /// <summary>
        /// DocumentFiles, ChapterFiles and DocumentSelectedFiles are three separate list objects of
        /// the same element type. Adding a record to one does not add it to the others.
        /// </summary>
        private List<HQ_PrepareLession_DocumentFile> _documentSelectedFiles = new List<HQ_PrepareLession_DocumentFile>();

        private List<HQ_PrepareLession_Item> _classList = new List<HQ_PrepareLession_Item>();
        private List<HQ_PrepareLession_Item> _lessonFileList = new List<HQ_PrepareLession_Item>();
        private List<HQ_PrepareLession_Item> _lessonDetailFileList = new List<HQ_PrepareLession_Item>();

        private string _userID;
        private int _resourceID;
        /// <summary>
        /// Each key needs its own inner list. The indexer throws KeyNotFoundException for a key
        /// that is not yet present, so add a new List&lt;string&gt; under a new key before
        /// appending to it.
        /// </summary>
        private Dictionary<int, List<string>> _documentSelectedFilesTypes = new Dictionary<int, List<string>>();
        private List<HQ_PrepareLession_Item> _teachStatus = new List<HQ_PrepareLession_Item>(); //教学进度类型



        /// <summary>
        /// Keys use the default string comparer, so they are case-sensitive. As with
        /// DocumentSelectedFilesTypes, each value list must be created when its key is first added.
        /// </summary>
        private Dictionary<string, List<HQ_PrepareLesson_Video>> _lessonSelectedVideoDic = new Dictionary<string, List<HQ_PrepareLesson_Video>>();
        private List<HQ_PrepareLesson_Video> _lessonVideoList = new List<HQ_PrepareLesson_Video>();
        private List<string> _videoTypeList = new List<string>();

        /// <summary>
        /// 教学进度信息
        /// </summary>
        public List<HQ_PrepareLession_Item> TeachStatus
        {
            get { return _teachStatus; }
            // The setter stores whatever it is given, with no null check. Assigning null makes
            // later reads return null instead of an empty list, and the same holds for every
            // collection property below.
            set { _teachStatus = value; }
        }

        /// <summary>
        /// 登陆人的ID
        /// </summary>
        public string UserId
        {
            get { return _userID; }
            set { _userID = value; }
        }

        /// <summary>
        /// 资源分类信息
        /// </summary>
        public List<HQ_PrepareLession_Item> Resources
        {
            get { return _resources; }
            // Assigning swaps the list reference. Code still holding the old list keeps working on
            // that object, and its changes no longer show through Resources.
            set { _resources = value; }
        }
        /// <summary>
        /// 资源ID
        /// </summary>
        public int ResourceId
        {
            get { return _resourceID; }
            // Plain int with no range check; it reads 0 until set.
            set { _resourceID = value; }
        }
        /// <summary>
        /// 章节信息
        /// </summary>
        public List<HQ_PrepareLession_Chapter> Chapters
        {
            get { return _chapters; }
            set { _chapters = value; }
        }
        /// <summary>
        /// 文件列表信息
        /// </summary>
        public List<HQ_PrepareLession_DocumentFile> DocumentFiles
        {
            get { return _documentFiles; }
            set { _documentFiles = value; }
        }
        /// <summary>
        /// 用户已选中的文件信息
        /// </summary>
        public List<HQ_PrepareLession_DocumentFile> DocumentSelectedFiles
        {
            get { return _documentSelectedFiles; }
            set { _documentSelectedFiles = value; }
        }

        /// <summary>
        /// 教材版本信息
        /// </summary>
        public List<HQ_PrepareLession_Item> Books
        {
            get { return _books; }
            set { _books = value; }
        }
        /// <summary>
        /// 课件资源分类信息
        /// </summary>
        public List<HQ_PrepareLession_Item> ResourcesType
        {
            get { return _resourcesType; }
            set { _resourcesType = value; }
        }
        /// <summary>
        /// 章节文件信息
        /// </summary>
        public List<HQ_PrepareLession_DocumentFile> ChapterFiles
        {
            get { return _chapterFiles; }
            set { _chapterFiles = value; }
        }
        /// <summary>
        /// 班级信息
        /// </summary>
        public List<HQ_PrepareLession_Item> ClassList
        {
            get { return _classList; }
            set { _classList = value; }
        }
        /// <summary>
        /// 课时课件资源信息
        /// </summary>
        public List<HQ_PrepareLession_Item> LessonFileList
        {
            get { return _lessonFileList; }
            set { _lessonFileList = value; }
        }
        /// <summary>
        /// 课时课件资源信息
        /// </summary>
        public List<HQ_PrepareLession_Item> LessonDetailFileList
        {
            // Shares its description with LessonFileList, but the two properties are backed by
            // separate fields and so by separate lists.
            get { return _lessonDetailFileList; }
            set { _lessonDetailFileList = value; }
        }



        /// <summary>
        /// The selected file types, keyed by an int.
        /// </summary>
        public Dictionary<int, List<string>> DocumentSelectedFilesTypes
        {
            get { return _documentSelectedFilesTypes; }
            set { _documentSelectedFilesTypes = value; }
        }

        public Dictionary<string, List<HQ_PrepareLesson_Video>> LessonSelectedVideoDic
        {
            get { return _lessonSelectedVideoDic; }
            set { _lessonSelectedVideoDic = value; }
        }

        public List<HQ_PrepareLesson_Video> LessonVideoList
        {
            get { return _lessonVideoList; }
            set { _lessonVideoList = value; }
        }

        /// <summary>
        /// The video type list.
        /// </summary>
        public List<string> VdeoTypeList
        {
            get { return _videoTypeList; }
            set { _videoTypeList = value; }
        }
    }




    /// <summary>
    /// 备课章节
    /// </summary>
    public class HQ_PrepareLession_Chapter
    {
        private List<HQ_PrepareLession_Chapter> m_ChildChapter = new List<HQ_PrepareLession_Chapter>();

        /// <summary>
        /// The body is empty, so a new chapter has ID, ParentID, Nstar and Status at 0, IsNext
        /// false and null strings. Only ChildChapter is non-null, as an empty list from the field
        /// initializer.
        /// </summary>
        public HQ_PrepareLession_Chapter()
        {
            
        }
        /// <summary>
        /// 章节ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 预设教案ID
        /// </summary>
        public string PrepareID { get; set; }
        /// <summary>
        /// 父章节ID
        /// </summary>
        public int ParentID { get; set; }
        /// <summary>
        /// 章节名称
        /// </summary>
        public string Name { get; set; }
        public int Nstar { get; set; }
        /// <summary>
        /// 状态
        /// 0：默认
        /// 3:已选中
        /// 4：未选
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 是否列子或下级章节
        /// 当该章节下还有子章节时，该属性为true
        /// </summary>
        public bool IsNext { get; set; }
        /// <summary>
        /// 上下级章节信息
        /// </summary>
        public List<HQ_PrepareLession_Chapter> ChildChapter
        {
            // ParentID and IsNext are set apart from this list, so nothing here keeps them in step
            // with the children it holds.
            get { return m_ChildChapter; } 
            set { m_ChildChapter = value; }
        }
        /// <summary>
        /// 选中时在页面上显示的名称
        /// </summary>
        public string ReName { get; set; }
        /// <summary>
        /// web路径
        /// </summary>
        public string WebPath { get; set; }
    }

    /// <summary>
    /// ViewNum, DownloadNum and SizeNum are strings, so sorting them as text puts "10" before "9".
    /// Parse them before comparing or adding them.
    /// </summary>
    public class HQ_PrepareLession_DocumentFile
    {
        public string ID { get; set; }
        public string ClassID { get; set; }
        public string ComeTo { get; set; }
        public string Name { get; set; }
        public string FileType { get; set; }
        public string ViewNum { get; set; }
        public string DownloadNum { get; set; }
        public string SizeNum { get; set; }
        public string WebPath { get; set; }
        /// <summary>
        /// 分享类型
        /// 0:所有人可见
        /// 1:公开
        /// </summary>
        public int ShareType{get;set;}
        /// <summary>
        /// 是否是自己的
        /// </summary>
        public bool IsSelf { get; set; }
        public string Author { get; set; }
    }


    /// <summary>
    /// 备课资源元素
    /// </summary>
    public class HQ_PrepareLession_Item
    {
        /// <summary>
        /// 资源ID
        /// </summary>
        public int ID { get; set; }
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
        /// 班级ID
        /// </summary>
        public string ClassID { get; set; }
        /// <summary>
        /// 班级授课时间
        /// </summary>
        public string ClassTime { get; set; }
        /// <summary>
        /// 班级类型资源
        /// 1:授课班
        /// 2:上课资料班级
        /// 4:备课协助班级
        /// </summary>
        public string ClassType { get; set; }
        /// <summary>
        /// 资源类型
        /// 课件:Document
        /// 视频:Video
        /// 图片:Picture
        /// 音频:Audio
        /// 试卷:Paper
        /// 教案:Plan
        /// 文本：ORTEXT
        /// </summary>
        public string FileType { get; set; }
        /// <summary>
        /// 资源名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 0:不分班
        /// 1:分班
        /// </summary>
        public int Class { get; set; }
 
    }
}
