using System.Windows;
using System.Windows.Controls;
using BrataTix.Module.CaptureScreen.ViewModel;

namespace BrataTix.Module.CaptureScreen.Views
{
    /// <summary>
    /// The menu that ShelterCanvas places beside the region. Width and Height are fixed, since
    /// the canvas lays it out from both.
    /// </summary>
    public partial class CaptureScreetMenuView : UserControl
    {
        public CaptureScreetMenuView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The menu is a child of the ShelterCanvas, whose owner closes the overlay.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            (this.Parent as ShelterCanvas).WindowOwner.Cancel();
        }
    }
}
