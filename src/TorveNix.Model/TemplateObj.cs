/*
 * Carries one template's ID, name, use count as a string, file path, type and thumbnail list,
 * which stays null until assigned.
 */
using System.Collections.Generic;

namespace TorveNix.Model
{
    public class TemplateObj
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string UsedNum { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
        public List<string> Thumbnails { get; set; }
    }
}
