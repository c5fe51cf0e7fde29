namespace TorveNix.Model
{
    /// <summary>
    /// One video entry. FilePath holds the online playback path, PlayFilePath the local one, and
    /// LocalPath is filled from what the download service returns, so the three can differ for the
    /// same video.
    /// </summary>
    public class HQ_PrepareLesson_Video
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// refid
        /// </summary>
        public string RefId { get; set; }
        /// <summary>
        /// 视频标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 在线播放视频路径
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// 本地播放视频路径
        /// </summary>
        public string PlayFilePath { get; set; }
        /// <summary>
        /// 封面
        /// </summary>
        public string Cover { get; set; }
        /// <summary>
        /// 视频播放平台类型 flash/cdeo/standard
        /// </summary>
        public string VideoPlat { get; set; }
        /// <summary>
        /// 是否已添加到课件中
        /// </summary>
        public bool IsAdd { get; set; }
        /// <summary>
        /// 是否已购买
        /// </summary>
        public bool IsBuy { get; set; }
        /// <summary>
        /// 下载服务返回的本地路径
        /// </summary>
        public string LocalPath { get; set; }
        /// <summary>
        /// 加载播放时的状态
        /// 该属性只在下载中使用
        /// </summary>
        public string Status { get; set; }
    }
}
