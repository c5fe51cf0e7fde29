/*
 * Carries eight font sizes as doubles. Each reads 0.0 until assigned, and the class computes none
 * of them.
 */
namespace TorveNix.Model
{
    /// <summary>
    /// 字体大小
    /// </summary>
    public class HQ_TextBlockFontSize
    {
        public double Font26 { get; set; }

        public double Font20 { get; set; }

        public double Font18 { get; set; }

        public double Font16 { get; set; }

        public double Font14 { get; set; }

        public double Font12 { get; set; }

        public double Font10 { get; set; }

        public double Font8 { get; set; }
    }
}
