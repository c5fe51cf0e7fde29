using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BrataTix.Module.CaptureScreen.ViewModel
{
    /// <summary>
    /// Marks the selected region on the ShelterCanvas. The transparent background keeps it
    /// hit-testable, so a press on it starts a drag that moves the region.
    /// </summary>
    public class IndicatorObject : Border
    {
        #region Fields
        private ShelterCanvas owner;
        /// <summary>
        /// The press point on the canvas; a drag lasts while the indicator holds the mouse capture.
        /// </summary>
        private Point dragStartPoint;
        private Point dragStartLocation;
        #endregion

        #region Constructor
        public IndicatorObject(ShelterCanvas owner)
        {
            this.owner = owner;
            this.MinWidth = 5;
            this.MinHeight = 5;
            this.Background = Brushes.Transparent;
            this.BorderBrush = owner.selectionBorder.Stroke;
            this.BorderThickness = new Thickness(2);
            this.Cursor = Cursors.SizeAll;
        }
        #endregion

        #region Mouse events
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.owner.HandleIndicatorMouseDown(e);
            this.dragStartPoint = e.GetPosition(this.owner);
            this.dragStartLocation = new Point(Canvas.GetLeft(this), Canvas.GetTop(this));
            this.CaptureMouse();
        }

        /// <summary>
        /// Each step hands the region, moved by the distance from the press point and of the same
        /// size, to the owner, which posts it, lays out the masks and places the indicator.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.IsMouseCaptured && e.LeftButton == MouseButtonState.Pressed)
            {
                Vector offset = e.GetPosition(this.owner) - this.dragStartPoint;
                this.owner.UpdateSelectionRegion(new Rect(this.dragStartLocation + offset, new Size(this.Width, this.Height)));
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            this.ReleaseMouseCapture();
        }
        #endregion
    }
}
