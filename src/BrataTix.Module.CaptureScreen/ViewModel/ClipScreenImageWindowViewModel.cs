using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BrataTix.Module.CaptureScreen.Model;
using BrataTix.Module.CaptureScreen.Views;

namespace BrataTix.Module.CaptureScreen.ViewModel
{
    /// <summary>
    /// Owns the capture window. The window's ShelterCanvas reads eAppType and magnifierVisual
    /// from here and calls Cancel to close.
    /// </summary>
    public class ClipScreenImageWindowViewModel : NotificationObjectBase
    {
        #region Fields
        public CaptureScreenPlugin.CaptureScreenAppType eAppType;
        /// <summary>
        /// The screenshot's Image, at screen size, that the magnifier's VisualBrush draws from.
        /// </summary>
        public Visual magnifierVisual;
        private ClipScreenImageWindow window;
        #endregion

        #region Constructor
        /// <summary>
        /// The canvas's owner is set here, before the window shows: OnLoaded reads it.
        /// </summary>
        public ClipScreenImageWindowViewModel(CaptureScreenPlugin.CaptureScreenAppType appType)
        {
            this.eAppType = appType;
            this.window = new ClipScreenImageWindow();
            this.window.screenImage.Source = CaptureScreen();
            this.magnifierVisual = this.window.screenImage;
            this.window.shelterCanvas.WindowOwner = this;
        }
        #endregion

        #region Methods
        public void ShowWindow()
        {
            this.window.ShowDialog();
        }

        public void Cancel()
        {
            this.window.Close();
        }

        /// <summary>
        /// Copies the primary screen into a bitmap and hands it to WPF through a BMP stream.
        /// </summary>
        private static BitmapSource CaptureScreen()
        {
            System.Drawing.Rectangle bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height))
            using (MemoryStream stream = new MemoryStream())
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(bounds.Location, System.Drawing.Point.Empty, bounds.Size);
                }
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                stream.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                return image;
            }
        }
        #endregion
    }
}
