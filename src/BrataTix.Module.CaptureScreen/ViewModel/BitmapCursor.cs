using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Microsoft.Win32.SafeHandles;

namespace BrataTix.Module.CaptureScreen.ViewModel
{
    /// <summary>
    /// Draws the overlay's cross-hair cursors. A cursor made from an icon has its hot spot at the
    /// icon's centre, so the cross is always drawn at the bitmap's centre.
    /// </summary>
    public static class BitmapCursor
    {
        #region Fields
        private const int CrossArm = 12;
        private static readonly System.Drawing.Color DefaultColor = System.Drawing.Color.FromArgb(255, 49, 106, 196);
        #endregion

        #region Methods
        public static Cursor CreateCrossCursorFromStyle(Style style)
        {
            return CreateCursor(style, null);
        }

        /// <summary>
        /// The same cross with the point's "x,y" written below its right arm.
        /// </summary>
        public static Cursor GetCursorAndPoint(Style style, System.Drawing.Point point)
        {
            return CreateCursor(style, point.X + "," + point.Y);
        }

        /// <summary>
        /// Falls back to the system cross when the cursor can't be drawn.
        /// </summary>
        private static Cursor CreateCursor(Style style, string text)
        {
            try
            {
                System.Drawing.Color color = GetColor(style);
                System.Drawing.Font font = System.Drawing.SystemFonts.DefaultFont;
                System.Drawing.Size textSize = text == null ? System.Drawing.Size.Empty : System.Windows.Forms.TextRenderer.MeasureText(text, font);
                // The text starts at the right arm's end, just below the centre. The left and top
                // halves mirror the right and bottom ones, so the cross stays at the centre.
                int halfWidth = CrossArm + textSize.Width + 1;
                int halfHeight = Math.Max(CrossArm, 2 + textSize.Height) + 1;
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(halfWidth * 2, halfHeight * 2))
                {
                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(color))
                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
                    {
                        graphics.DrawLine(pen, halfWidth - CrossArm, halfHeight, halfWidth + CrossArm, halfHeight);
                        graphics.DrawLine(pen, halfWidth, halfHeight - CrossArm, halfWidth, halfHeight + CrossArm);
                        if (text != null)
                        {
                            graphics.DrawString(text, font, brush, halfWidth + CrossArm, halfHeight + 2);
                        }
                    }
                    return CursorInteropHelper.Create(new IconHandle(bitmap.GetHicon()));
                }
            }
            catch (Exception)
            {
                return Cursors.Cross;
            }
        }

        /// <summary>
        /// The colour of the style's first SolidColorBrush setter, or the default colour.
        /// </summary>
        private static System.Drawing.Color GetColor(Style style)
        {
            if (style != null)
            {
                foreach (SetterBase setterBase in style.Setters)
                {
                    Setter setter = setterBase as Setter;
                    SolidColorBrush brush = setter == null ? null : setter.Value as SolidColorBrush;
                    if (brush != null)
                    {
                        return System.Drawing.Color.FromArgb(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B);
                    }
                }
            }
            return DefaultColor;
        }
        #endregion

        #region IconHandle
        /// <summary>
        /// Owns the icon from Bitmap.GetHicon and destroys it when the cursor is collected.
        /// </summary>
        private class IconHandle : SafeHandleZeroOrMinusOneIsInvalid
        {
            [DllImport("User32.dll")]
            private static extern bool DestroyIcon(IntPtr hIcon);

            public IconHandle(IntPtr hIcon) : base(true)
            {
                this.SetHandle(hIcon);
            }

            protected override bool ReleaseHandle()
            {
                return DestroyIcon(this.handle);
            }
        }
        #endregion
    }
}
