/*
 * Lets the user pick a screen region on a canvas. Four mask rectangles shade everything outside
 * selectionRegion, a bordered rectangle follows a drag, an IndicatorObject marks the result and a
 * CaptureScreetMenuView sits beside it. A left press records a start point and captures the mouse,
 * moves rebuild the region, and the release calls FinishShowMask to free the mouse and show the
 * indicator and menu. Each region set through UpdateSelectionRegion(Rect) is also sent as JSON by
 * WM_COPYDATA to a window found by class name. In the Common app type a magnifier rectangle
 * follows the held cursor, and Escape or a double-click asks WindowOwner to cancel.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using BrataTix.Module.CaptureScreen.ViewModel;
using BrataTix.Module.CaptureScreen.CaptureThumb;
using System.Windows.Threading;
using BrataTix.Module.CaptureScreen.Views;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Controls.Primitives;
namespace BrataTix.Module.CaptureScreen.ViewModel
{
    public class ShelterCanvas : Canvas
    {
        #region Properties

        /// <summary>
        /// Takes the target handle as an int and the payload by ref. SendMessage returns only after
        /// the receiving window has processed the message, so the caller blocks for that time.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int SendMessage(int hwnd, int msg, int wParam,ref COPYDATASTRUCT lParam);

        [DllImport("User32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Standard Win32 message number for passing a block of data to another window.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// 结构体
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;  //这个是int，但是为了和64位兼容，可以认为长度是变化的  
            public int cData; //长度  
            /// <summary>
            /// LPStr marshals lpData as a null-terminated ANSI copy. That is why SendStatusToWindow
            /// counts bytes in the system default encoding and adds one for the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData; //具体通讯的结构体  可以理解为消息内容  
        }
        /// <summary>
        /// Created in OnLoaded. The layout, mask and indicator methods dereference it and menuView,
        /// so they rely on OnLoaded having run.
        /// </summary>
        IndicatorObject indicator = null;
        public Rectangle selectionBorder = new Rectangle();
        public Rectangle maskRectLeft = new Rectangle();
        public Rectangle maskRectRight = new Rectangle();
        public Rectangle maskRectTop = new Rectangle();
        public Rectangle maskRectBottom = new Rectangle();
        /// <summary>
        /// Held in canvas coordinates. Rect.Empty means no selection and makes the left mask cover
        /// the whole canvas.
        /// </summary>
        Rect selectionRegion = Rect.Empty;
        /// <summary>
        /// Has a value only from PrepareShowMask until ClearSelectionData or a move without the
        /// left button. While it is null, mouse-driven region updates are ignored.
        /// </summary>
        private Point? selectionStartPoint = null;
        private Point? selectionEndPoint = null;
        private ClipScreenImageWindowViewModel windowOwner;
        CaptureScreetMenuView menuView = null;
        Style cursorStyle = null;
        VisualBrush magnifiervb = null;
        /// <summary>
        /// ForMouseMoving discards the start point if the left button is no longer down;
        /// ForMouseLeftButtonUp keeps it.
        /// </summary>
        private enum UpdateMaskType
        {
            ForMouseMoving,
            ForMouseLeftButtonUp,

        }
        /// <summary>
        /// Magnifier rectangle and its brush. They are created only for the Common app type and are
        /// otherwise left null.
        /// </summary>
        Rectangle rectangle;
        /// <summary>
        /// Set on a left press and cleared on left release; it gates the magnifier tracking in
        /// OnMouseMove.
        /// </summary>
        bool isPressed = false;
        VisualBrush myVisual;
        #endregion
        #region Constructor
        /// <summary>
        /// OnLoaded builds the children once the canvas has a size. The second Loaded handler gives
        /// the canvas keyboard focus, which requires Focusable, so OnKeyUp receives Escape.
        /// </summary>
        public ShelterCanvas()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Focusable = true;
            Loaded += (sender, e) =>
            {
                System.Windows.Input.Keyboard.Focus(this);
            };

        }

        #endregion

        #region Event Handlers
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // TryFindResource returns null when the key is missing, and the cursor is built
                // from whatever it found.
                cursorStyle = TryFindResource("ClipCursor") as Style;

                Cursor = BitmapCursor.CreateCrossCursorFromStyle(cursorStyle);
                this.Background = Brushes.Transparent;

                Style rectStyle = TryFindResource("RectangleStyle") as Style;
                Brush maskBrush = null;
                Brush borderBrush = null;
                if (rectStyle != null)
                {
                    // The style must list the border brush setter first and the mask brush setter
                    // second. With fewer setters these lookups throw, and with another order they
                    // pick the wrong brush.
                    maskBrush = (rectStyle.Setters[1] as Setter).Value as Brush;
                    borderBrush = (rectStyle.Setters[0] as Setter).Value as Brush;
                }
                else
                {
                    // Fallback when no style is found: white at alpha 120 of 255 for the mask, and
                    // opaque blue for the border.
                    maskBrush = new SolidColorBrush(
                        Color.FromArgb(120, 255, 255, 255));
                    borderBrush = new SolidColorBrush(Color.FromArgb(255, 49, 106, 196));
                }
                maskRectTop.Fill = maskRectBottom.Fill
                    = maskRectRight.Fill = maskRectLeft.Fill = maskBrush;
                // Each mask is pinned to its own edge. Sizes, and the horizontal offset of the top
                // and bottom strips, are filled in by UpdateShelterRectanglesLayout.
                SetLeft(maskRectLeft, 0);
                SetTop(maskRectLeft, 0);
                SetRight(maskRectRight, 0);
                SetTop(maskRectRight, 0);
                SetTop(maskRectTop, 0);
                SetBottom(maskRectBottom, 0);
                // The left strip's height is set here from the loaded size; later layouts change
                // it only when the region is empty.
                maskRectLeft.Height = this.ActualHeight;
                this.Children.Add(maskRectLeft);
                this.Children.Add(maskRectRight);
                this.Children.Add(maskRectTop);
                this.Children.Add(maskRectBottom);
                selectionBorder.Stroke = borderBrush;
                selectionBorder.StrokeThickness = 2;
                // Canvas draws later children over earlier ones. So the border sits above the
                // masks, the indicator above the border, and the menu (ZIndex 1) above every child
                // left at the default 0.
                this.Children.Add(selectionBorder);
                indicator = new IndicatorObject(this);
                this.Children.Add(indicator);
                menuView = new CaptureScreetMenuView();
                menuView.Visibility = Visibility.Collapsed;
                Panel.SetZIndex(menuView, 1);
                this.Children.Add(menuView);
                // Starts with a centred 400 by 400 region; on a 1920 by 1080 canvas that gives
                // x=760, y=340.
                double x = (this.ActualWidth - 400) / 2;
                double y = (this.ActualHeight - 400) / 2;
                this.selectionRegion = new Rect(x, y, 400, 400);
                // UpdateSelectionRegion stores and sends the region. In Common mode it returns
                // before laying out, because the magnifier does not exist yet, so the explicit
                // layout calls that follow are needed. PrepareShowMask then captures the mouse,
                // and FinishShowMask releases it, places the indicator, clears the drag data and
                // shows the menu.
                this.UpdateSelectionRegion(this.selectionRegion);
                this.PrepareShowMask(Mouse.GetPosition(this));
                UpdateShelterRectanglesLayout();
                this.FinishShowMask();
                RefreshShelterCanvas();
                // WindowOwner must already be set when Loaded fires, because its app type is read
                // here and in the layout code.
                if (WindowOwner.eAppType == CaptureScreenPlugin.CaptureScreenAppType.Common)
                {
                    rectangle = new Rectangle();
                    myVisual = new VisualBrush();
                    // A Viewport of 0..1 relative to the rectangle makes the brush fill it. The
                    // absolute 200 by 200 Viewbox is only the first view and is replaced in
                    // UpdateSelectionRegion.
                    myVisual.ViewboxUnits = BrushMappingMode.Absolute;
                    myVisual.Viewport = new Rect(0, 0, 1, 1);
                    myVisual.Viewbox = new Rect(0, 0, 200, 200);
                    myVisual.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;
                    rectangle.Visibility = Visibility.Visible;
                    rectangle.Fill = myVisual;
                    // Added last at the default ZIndex, so it is drawn over the masks, border and
                    // indicator but under the menu.
                    this.Children.Add(rectangle);
                    // Called again so the new rectangle is sized to the region and its brush is
                    // pointed at WindowOwner.magnifierVisual, which also sets magnifiervb.
                    UpdateSelectionRegion(this.selectionRegion);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lays out the border first, then the masks; neither step sends the region anywhere.
        /// </summary>
        public void RefreshShelterCanvas()
        {
            UpdateSelectionBorderLayout();
            UpdateShelterRectanglesLayout();
        }

        private void UpdateSelectionBorderLayout()
        {
            // An empty region leaves the border at its last size and position.
            if (this.selectionRegion.IsEmpty) return;

            SetLeft(selectionBorder, this.selectionRegion.Left);
            SetTop(selectionBorder, this.selectionRegion.Top);
            selectionBorder.Width = this.selectionRegion.Width;
            selectionBorder.Height = this.selectionRegion.Height;
        }

        /// <summary>
        /// Sizes four strips around selectionRegion. For a 1920 by 1080 canvas and region
        /// (760,340,400,400): left and right are 760 wide and the right strip is 1080 high. Top and
        /// bottom start at x=760 and are 400 wide, top is 340 high and bottom is 1080-740=340 high.
        /// Negative results from a region past an edge are clamped to 0.
        /// </summary>
        private void UpdateShelterRectanglesLayout()
        {
           
            double hHeight = this.ActualHeight;
            double hWidth = this.ActualWidth;

            // The left strip alone shades the whole canvas, and the other three collapse to zero
            // size.
            if (selectionRegion.IsEmpty)
            {
                SetLeft(maskRectLeft, 0);
                SetTop(maskRectLeft, 0);
                maskRectLeft.Width = hWidth;
                maskRectLeft.Height = hHeight;
                maskRectRight.Width = maskRectRight.Height
                   = maskRectTop.Width = maskRectTop.Height
                   = maskRectBottom.Width = maskRectBottom.Height = 0;
            }
            else
            {
                double temp = 0;

                temp = selectionRegion.Left;
                if (this.maskRectLeft.Width != temp)
                {
                    this.maskRectLeft.Width = (temp < 0) ? 0 : temp;
                }

                temp = this.ActualWidth - selectionRegion.Right;
                if (this.maskRectRight.Width != temp)
                {
                    this.maskRectRight.Width = (temp < 0) ? 0 : temp;
                }
                if (this.maskRectRight.Height != hHeight)
                {
                    this.maskRectRight.Height = hHeight;
                }

                // Top and bottom strips begin where the left strip ends, so they cover only the
                // column directly above and below the selection.
                SetLeft(maskRectTop, this.maskRectLeft.Width);
                SetLeft(maskRectBottom, this.maskRectLeft.Width);

                temp = hWidth - this.maskRectLeft.Width - this.maskRectRight.Width;
                if (this.maskRectTop.Width != temp)
                {
                    this.maskRectTop.Width = (temp < 0) ? 0 : temp;
                }

                temp = selectionRegion.Top;
                if (this.maskRectTop.Height != temp)
                {
                    this.maskRectTop.Height = (temp < 0) ? 0 : temp;
                }
                this.maskRectBottom.Width = this.maskRectTop.Width;

                temp = hHeight - selectionRegion.Bottom;
                if (this.maskRectBottom.Height != temp)
                {
                    this.maskRectBottom.Height = (temp < 0) ? 0 : temp;
                }
                // In Common mode the indicator's corner follows the region's corner. Otherwise
                // UpdateIndicator places it, and only edge cases are handled here. A region at or
                // past the left or top edge pins the indicator to 1. A region reaching the right
                // or bottom edge pins its far side to that edge; for example, X=1700 and width 300
                // on a 1920 canvas give Left 1620.
                if (WindowOwner.eAppType == CaptureScreenPlugin.CaptureScreenAppType.Common)
                {
                    indicator.SetValue(LeftProperty, selectionRegion.Left);
                    indicator.SetValue(TopProperty, selectionRegion.Top);
                }
                else
                {
                    if (selectionRegion.X <= 0 && selectionRegion.Width > 0)
                    {
                        indicator.SetValue(LeftProperty, 1d);
                    }
                    if (selectionRegion.Y <= 0 && selectionRegion.Height > 0)
                    {
                        indicator.SetValue(TopProperty, 1d);
                    }
                    if (selectionRegion.X + selectionRegion.Width >= this.ActualWidth)
                    {
                        indicator.SetValue(LeftProperty, this.ActualWidth - selectionRegion.Width);
                    }
                    if (selectionRegion.Y + selectionRegion.Height >= this.ActualHeight)
                    {
                        indicator.SetValue(TopProperty, this.ActualHeight - selectionRegion.Height);
                    }
                
                }

                // The menu is placed with Canvas.Right, and x is half the size difference, so the
                // menu is centred under the selection. With a 1920 canvas, region X=760 width 400
                // and a 200-wide menu: x=100 and Right=760+2+100=862. The menu then spans 858 to
                // 1058, around the selection's centre at 960.
                double x = (selectionRegion.Width - menuView.Width) / 2;
                // True when the selection's right edge is closer to the canvas's left edge than
                // the menu is wide.
                if ((this.ActualWidth - (selectionRegion.Width + selectionRegion.X) + menuView.Width) > this.ActualWidth)
                {
                    menuView.SetValue(RightProperty, this.ActualWidth - menuView.Width - 2 + x);
                }
                else if ((this.ActualWidth - (selectionRegion.Width + selectionRegion.X)) <= 2)
                {
                    menuView.SetValue(RightProperty, 2 + x);
                }
                else
                {
                    menuView.SetValue(RightProperty, this.ActualWidth - (selectionRegion.Width + selectionRegion.X) + 2 + x);
                }
                // If there is less room below the selection than the menu's height, the menu is
                // pinned 3 above the canvas bottom. Otherwise it goes 3 below the selection.
                if ((this.ActualHeight - (selectionRegion.Y + selectionRegion.Height)) < menuView.Height)
                {
                    menuView.SetValue(TopProperty, this.ActualHeight - menuView.Height - 3);
                }
                else
                    menuView.SetValue(TopProperty, selectionRegion.Y + 3 + selectionRegion.Height);
            }
        }

        /// <summary>
        /// Supplies the app type and the magnifier visual read by this canvas, and receives Cancel
        /// on Escape and double-clicks.
        /// </summary>
        public ClipScreenImageWindowViewModel WindowOwner
        {
            get
            {
                return this.windowOwner;
            }
            set
            {
                this.windowOwner = value;
            }
        }

        #region Mouse events for ShelterCanvas
        /// <summary>
        /// True only when the event came from the canvas or one of the four masks. So presses on
        /// the indicator, menu, border or magnifier do not start or reshape a selection.
        /// </summary>
        private bool IsMouseOnThis(RoutedEventArgs e)
        {
            return e.Source.Equals(this) ||
                e.Source.Equals(this.maskRectLeft) ||
                e.Source.Equals(this.maskRectRight) ||
                e.Source.Equals(this.maskRectTop) ||
                e.Source.Equals(this.maskRectBottom);
        }

        /// <summary>
        /// A press on the canvas or a mask starts a drag that draws a new region.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (this.IsMouseOnThis(e))
            {
                this.PrepareShowMask(e.GetPosition(this));
            }
        }

        /// <summary>
        /// Also runs for mouse-down events bubbling up from children, with no source check. So a
        /// double-click with the left or right button anywhere in the canvas cancels. A left press
        /// also sets isPressed before the base call.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.isPressed = true;
            }
            base.OnMouseDown(e);

          

            if (e.RightButton == MouseButtonState.Pressed ||
                (e.LeftButton == MouseButtonState.Pressed))
            {
                if (e.ClickCount >= 2)
                {
                    WindowOwner.Cancel();
                }
              
            }
        }

        /// <summary>
        /// Rebuilds the cursor from the screen position on every move. A drag on the canvas or a
        /// mask reshapes the region and refreshes the layout. The magnifier part below runs only
        /// once magnifiervb exists, the region has a size and the left button is held.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            System.Drawing.Point cursorPosition = System.Windows.Forms.Cursor.Position;
            this.Cursor = BitmapCursor.GetCursorAndPoint(cursorStyle, cursorPosition);
            if (this.IsMouseOnThis(e))
            {
                this.UpdateSelectionRegion(e, UpdateMaskType.ForMouseMoving);
                e.Handled = true;
                this.RefreshShelterCanvas();
            }
            if (magnifiervb == null || selectionRegion.Height <= 0 || selectionRegion.Width <= 0)
            {
                return;
            }
            if (this.IsHitTestVisible && this.isPressed)
            {
                
                // Keeps the brush's Viewbox size and re-centres it on the cursor: a 200 by 200 box
                // with the cursor at (500,300) becomes (400,200,200,200).
                Rect viewportrect = magnifiervb.Viewbox;
                double widthhalf = viewportrect.Width / 2;
                double heighthalf = viewportrect.Height / 2;
                viewportrect.X = cursorPosition.X - widthhalf;
                viewportrect.Y = cursorPosition.Y - heighthalf;
                magnifiervb.Viewbox = viewportrect;
                // The magnifier box keeps the size set by the last UpdateSelectionRegion(Rect). It
                // is centred on the cursor but kept inside the canvas: a 400-wide box with the
                // cursor at x=100 gives curX=-100, clamped to 0.
                double curX = cursorPosition.X - rectangle.Width / 2;
                if (curX <= 0)
                {
                    curX = 0;
                }
                if (curX + rectangle.Width >= this.ActualWidth)
                {
                    curX = this.ActualWidth - rectangle.Width;
                }
                double curY = cursorPosition.Y - rectangle.Height / 2;
                if (curY <= 0)
                {
                    curY = 0;
                }
                if (curY + rectangle.Height >= this.ActualHeight)
                {
                    curY = this.ActualHeight - rectangle.Height;
                }
                Rect rect = new Rect(curX, curY, rectangle.Width, rectangle.Height);
                // The clamped box becomes the selection, so while the button is held the region
                // moves with the cursor and is sent again on every move.
                this.selectionRegion = rect;
                this.UpdateSelectionRegion(rect);
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// FinishShowMask runs first. If the region has a size it clears the start point, so the
        /// update below acts only on a zero-size region, rebuilding it from the release point
        /// without a relayout.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
           
            this.Cursor = BitmapCursor.CreateCrossCursorFromStyle(cursorStyle);
            this.FinishShowMask();
            if (this.IsMouseOnThis(e))
            {
                this.UpdateSelectionRegion(e, UpdateMaskType.ForMouseLeftButtonUp);
            }
            this.isPressed = false;
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Right click to clear selection
        /// </summary>
        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            // An empty region makes the masks shade everything, and the collapsed border and
            // cleared points end any drag.
            if (this.IsMouseOnThis(e))
            {
                this.indicator.Visibility = Visibility.Collapsed;
                this.selectionRegion = Rect.Empty;
                this.selectionBorder.Width = this.selectionBorder.Height = 0;

                this.ClearSelectionData();
                this.UpdateShelterRectanglesLayout();
                this.FinishShowMask();
                this.RefreshShelterCanvas();
                base.OnMouseRightButtonUp(e);
                // Must come after FinishShowMask. Rect.Empty has negative-infinity width rather
                // than zero, so FinishShowMask treats it as sized and makes the menu visible
                // again.
                menuView.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region Keyboard events for ShelterCanvas
        /// <summary>
        /// Keys arrive because the canvas takes keyboard focus on Loaded. Escape cancels, and the
        /// Alt keys are matched but do nothing.
        /// </summary>
        protected override void OnKeyUp(System.Windows.Input.KeyEventArgs e)
        {
            base.OnKeyUp(e);
            switch (e.Key)
            {
                case Key.Escape:
                    WindowOwner.Cancel();
                    break;
                case Key.LeftAlt:
                case Key.RightAlt:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Public entry for forwarding indicator presses. A double-click cancels only when the
        /// event's source is the canvas or a mask, and only if an owner is set.
        /// </summary>
        public void HandleIndicatorMouseDown(MouseButtonEventArgs e)
        {
            if (e.ClickCount >= 2 && IsMouseOnThis(e))
            {
                if (this.WindowOwner != null)
                    WindowOwner.Cancel();
            }
        }
        #endregion

        #region Update Masks
        /// <summary>
        /// Begins a drag: hides the indicator, shows the border, records the start point and
        /// captures the mouse. Capture ensures moves and the release outside the canvas still
        /// arrive here.
        /// </summary>
        private void PrepareShowMask(Point mouseLoc)
        {
            this.indicator.Visibility = Visibility.Collapsed;
            this.selectionBorder.Visibility = Visibility.Visible;
            this.selectionStartPoint = mouseLoc;
            if (!IsMouseCaptured)
            {
                CaptureMouse();
            }
        }

        /// <summary>
        /// Builds a normalized region from the start point and the current position: start
        /// (500,400) and mouse (300,450) give x=300, y=400, width 200, height 50. Moves shorter
        /// than the system minimum drag distance on both axes give a zero-size region at the mouse.
        /// Only the field changes; callers refresh the layout, and nothing is sent.
        /// </summary>
        private void UpdateSelectionRegion(MouseEventArgs e, UpdateMaskType updateType)
        {

            // Once the left button has been released during a move, the drag cannot resume until a
            // new press sets a start point.
            if (updateType == UpdateMaskType.ForMouseMoving && e.LeftButton != MouseButtonState.Pressed)
            {
                this.selectionStartPoint = null;
            }
            if (selectionStartPoint.HasValue)
            {
                this.selectionEndPoint = e.GetPosition(this);
                double mouseX = ((Point)this.selectionEndPoint).X;
                double mouseY = ((Point)this.selectionEndPoint).Y;
                double startPointX = ((Point)this.selectionStartPoint).X;
                double startPointY = ((Point)this.selectionStartPoint).Y;
                double deltaX = startPointX - mouseX;
                double deltaY = startPointY - mouseY;

                if (Math.Abs(deltaX) >= SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(deltaY) >= SystemParameters.MinimumVerticalDragDistance)
                {
                    double x = mouseX < startPointX ? mouseX : startPointX;
                    double y = mouseY < startPointY ? mouseY : startPointY;
                    double width = deltaX < 0 ? -deltaX : deltaX;
                    double height = deltaY < 0 ? -deltaY : deltaY;

                    this.selectionRegion = new Rect(
                            x,
                            y,
                            width,
                            height);
                }
                else {
                    this.selectionRegion = new Rect(
                            ((Point)this.selectionEndPoint).X,
                            ((Point)this.selectionEndPoint).Y,
                            0,
                            0);
                }
            }
        }

      

        /// <summary>
        /// Does nothing when no top-level window with that class name exists. cmd travels in wParam
        /// and the text in the copied data block. cData is the byte length in the system default
        /// encoding plus one for the terminator, so a 40-character ASCII message gives 41.
        /// </summary>
        private void SendStatusToWindow(int cmd,string msg)
        {
            int windowHandle = FindWindow("wnd_websocket", null);
            if (windowHandle != 0)
            {
                int len = System.Text.Encoding.Default.GetBytes(msg).Length;
                COPYDATASTRUCT copyData;
                copyData.dwData = (IntPtr)100;
                copyData.lpData = msg;
                copyData.cData = len+1;
                SendMessage(windowHandle, WM_COPYDATA, cmd, ref copyData);
            }
        }

        System.Drawing.Point lastpoint;

        /// <summary>
        /// A region that is zero in both width and height is ignored; one zero in only one
        /// dimension still goes through. Otherwise the region is stored and serialized as, for
        /// example, {"rect":{"x":760,"y":340,"w":400,"h":400}}. Invariant culture ensures decimals
        /// use a dot whatever the locale.
        /// </summary>
        internal void UpdateSelectionRegion(Rect region)
        {
            if (region.Width==0&&region.Height==0)
            {
                return;
            }
            this.selectionRegion = region;
            string msg = "";
            msg += "{";
            msg += "\"rect\":";
            msg += "{";
            msg += "\"x\":" + selectionRegion.X.ToString(System.Globalization.CultureInfo.InvariantCulture);
            msg += ",";
            msg += "\"y\":" + selectionRegion.Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
            msg += ",";
            msg += "\"w\":" + selectionRegion.Width.ToString(System.Globalization.CultureInfo.InvariantCulture);
            msg += ",";
            msg += "\"h\":" + selectionRegion.Height.ToString(System.Globalization.CultureInfo.InvariantCulture);
            msg += "}";
            msg += "}";
            SendStatusToWindow(3215, msg);
            // Sizes the magnifier rectangle to the region and aims the brush at the region's
            // lower-right quarter. Region (760,340,400,400) gives Viewbox (960,540,200,200),
            // stretched over 400 by 400, i.e. shown at twice its size. Assigning magnifiervb here
            // is what enables the magnifier branch in OnMouseMove.
            if (WindowOwner.eAppType == CaptureScreenPlugin.CaptureScreenAppType.Common)
            {
                // Until OnLoaded has created the rectangle, the method returns here and skips the
                // relayout below.
                if (rectangle == null)
                {
                    return;
                }
                rectangle.Width = region.Width;
                rectangle.Height = region.Height;
                SetLeft(rectangle, region.X);
                SetTop(rectangle, region.Y);
                System.Drawing.Point cursorPosition = System.Windows.Forms.Cursor.Position;
                if (lastpoint.X==0&&lastpoint.Y==0)
                {
                    lastpoint = cursorPosition;
                }
                myVisual.Viewbox = new Rect(region.X + (region.Width / 2), region.Y + (region.Height / 2), region.Width / 2, region.Height / 2);
                rectangle.Fill = myVisual;
                magnifiervb = rectangle.Fill as VisualBrush;
                magnifiervb.Visual = WindowOwner.magnifierVisual;

            }
            // After the relayout, FinishShowMask releases any mouse capture. For a sized region it
            // also places the indicator, ends the drag and shows the menu, so a region set this
            // way ends a drag in progress.
            this.UpdateShelterRectanglesLayout();
            this.FinishShowMask();
            this.RefreshShelterCanvas();
        }

        /// <summary>
        /// Releases capture. When the region has non-zero width and height, it places the
        /// indicator, clears the drag data and shows the menu.
        /// </summary>
        public void FinishShowMask()
        {
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }

            if (this.selectionRegion.Width != 0 && this.selectionRegion.Height != 0)
            {
                this.UpdateIndicator(this.selectionRegion);
                this.ClearSelectionData();
            }
            if (this.selectionRegion.Width != 0 && this.selectionRegion.Height != 0)
            {
                menuView.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region Common

        /// <summary>
        /// Hides the border and forgets both drag points, so later moves no longer reshape the
        /// region until a new press.
        /// </summary>
        public void ClearSelectionData()
        {
            this.selectionBorder.Visibility = Visibility.Collapsed;
            this.selectionStartPoint = null;
            this.selectionEndPoint = null;
        }

        #endregion

        #region indicator
        /// <summary>
        /// Regions below the indicator's MinWidth or MinHeight leave it unchanged, possibly still
        /// collapsed from PrepareShowMask.
        /// </summary>
        private void UpdateIndicator(Rect region)
        {
            if (region.Width < this.indicator.MinWidth || region.Height < this.indicator.MinHeight)
            {
                return;
            }
            this.indicator.Width = region.Width;
            this.indicator.Height = region.Height;
            SetLeft(this.indicator, region.Left);
            SetTop(this.indicator, region.Top);
            this.indicator.Visibility = Visibility.Visible;
        }

        #endregion

        /// <summary>
        /// Scales the indicator's canvas bounds by the ratio of primary-screen pixel size to canvas
        /// size. A 1920 by 1080 screen under a 1536 by 864 canvas gives a factor of 1.25, turning
        /// an indicator at (100,100) sized 400 by 200 into (125,125,500,250). A canvas with no size
        /// yet divides by zero and yields infinite or NaN values.
        /// </summary>
        public Rect GetIndicatorRegion()
        {
            double vBoundsWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            double vBoundsHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            double vWindowWidth = this.ActualWidth;
            double vWindowHeight = this.ActualHeight;

            double vNewX = vBoundsWidth / vWindowWidth * Canvas.GetLeft(indicator);
            double vNewY = vBoundsHeight / vWindowHeight * Canvas.GetTop(indicator);
            double vNewWidth = vBoundsWidth / vWindowWidth * indicator.ActualWidth;
            double vNewHeight = vBoundsHeight / vWindowHeight * indicator.ActualHeight;

            return new Rect(vNewX, vNewY, vNewWidth, vNewHeight);
        }
    }
}
