using System.Windows;

namespace BrataTix.Module.CaptureScreen.Views
{
    /// <summary>
    /// Borderless topmost window over the primary screen: the screenshot with the ShelterCanvas
    /// over it.
    /// </summary>
    public partial class ClipScreenImageWindow : Window
    {
        public ClipScreenImageWindow()
        {
            InitializeComponent();
        }
    }
}
