using BrataTix.Module.CaptureScreen.ViewModel;

namespace BrataTix.Module.CaptureScreen
{
    /// <summary>
    /// The plug-in's start: the host calls Start to lay the capture overlay over the primary
    /// screen.
    /// </summary>
    public class CaptureScreenPlugin
    {
        #region Types
        /// <summary>
        /// Common draws the magnifier over the region and pins the indicator to it. Other keeps the
        /// indicator inside the screen's edges and draws no magnifier.
        /// </summary>
        public enum CaptureScreenAppType
        {
            Common,
            Other
        }
        #endregion

        #region Methods
        /// <summary>
        /// Takes the screenshot and shows the overlay over it. Returns when the overlay closes.
        /// </summary>
        public void Start(CaptureScreenAppType appType)
        {
            ClipScreenImageWindowViewModel viewModel = new ClipScreenImageWindowViewModel(appType);
            viewModel.ShowWindow();
        }
        #endregion
    }
}
