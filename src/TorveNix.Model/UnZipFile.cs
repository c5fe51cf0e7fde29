/*
 * Records an extracted folder's ID, name and int resource type. FilesInUnZipFolder has no
 * initializer, so it is null until assigned.
 */
using System.Collections.Generic;

namespace TorveNix.Model
{
    /// <summary>
    /// 解压文件夹类
    /// </summary>
    public class UnZipFile
    {
       public string ID { get; set; }
       public int ResTypeID { get; set; }
       public string Name { get; set; }
       public List<string> FilesInUnZipFolder { get; set; }
    }
}
