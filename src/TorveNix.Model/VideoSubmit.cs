using System;

namespace TorveNix.Model
{
    /// <summary>
    /// Payload sent when a video is submitted. Its Number and IndexNumber are ints, unlike the
    /// string fields on the lesson detail.
    /// </summary>
    public class VideoSubmit
    {
        public string ContentType { get; set; }
        public string Title { get; set; }
        public string FilePath { get; set; }
        public string RefID { get; set; }
        /// <summary>
        /// 视频播放格式 standard : 视频日互动 flash : 优芽 edu : 网易 cdeo : 未来成长教室
        /// </summary>
        public string VideoPlat { get; set; }
        public int Type { get; set; }
        public int Number { get; set; }
        public int IndexNumber { get; set; }
    }
}
