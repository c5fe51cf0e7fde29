/*
 * Describes one upload or download entry for display. Sizes, speed and time left are strings,
 * Progress is a double, and Status is a TransferStatus value.
 */
using System;

namespace TorveNix.Model
{
    /// <summary>
    /// 上传下载类
    /// </summary>
    public class HQ_TransferFile
    {
        #region 公用属性
        public string ID { get; set; }
        public string FullFileName { get; set; }
        public string Url { get; set; }
        public string FileSize { get; set; }
        public string TransferSize { get; set; }
        public string TimeLeft { get; set; }
        public string Speed { get; set; }
        public double Progress { get; set; }
        public string FinishedDate { get; set; }
        public string FromFolder { get; set; }
        public string FileExt { get; set; }
        public string FinishedDatetime { get; set; }

        /// <summary>
        /// A new instance has Status Transfering, since that member comes first and so has value 0.
        /// </summary>
        public TransferStatus Status { get; set; }
        #endregion
    }

    public enum TransferStatus
    {
        Transfering, //表示正在上传或下载
        Pause,  //暂停，不用做下传处理
        Finished, //完成 2
        Err       //错误
    }
}
