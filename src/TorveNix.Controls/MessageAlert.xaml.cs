/*
 * Shows a confirmation box that fills the working area, with its parts scaled from pixel design
 * sizes to WPF units, and reports the user's choice through two public fields. The type argument
 * picks which buttons are visible, and text and button handlers are attached when the window
 * loads. Yes, the Return key and the three type buttons set YesBtnSelected to true; No, Escape and
 * Button_Click set it to false. The type buttons also set TurnToType, and the caller reads these
 * fields after the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Forms;

namespace TorveNix.Controls
{
    public partial class MessageAlert : Window
    {
        /// <summary>
        /// Only loads the XAML; the scaling, texts and button handlers of the three-argument
        /// constructor are not applied.
        /// </summary>
        public MessageAlert()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stays false when the window closes in a way that does not set it, such as the web-page
        /// or program buttons.
        /// </summary>
        public bool YesBtnSelected = false;
        /// <summary>
        /// -1 means no type button was chosen; otherwise it holds 1, 3 or 4.
        /// </summary>
        public int TurnToType = -1;
        public MessageAlert(int type, string title, string msg)
        {
            this.InitializeComponent();
            // Working-area width in device pixels divided by the primary screen width in WPF
            // units. For example, 1920 / 1280 = 1.5, so the 370 px box becomes about 246.7 units
            // wide.
            var scalRate = SystemInformation.WorkingArea.Width / SystemParameters.PrimaryScreenWidth;
            this.Height = SystemInformation.WorkingArea.Height / scalRate;
            this.Width = SystemInformation.WorkingArea.Width / scalRate;
            this.b1.Width = 370 / scalRate;
            this.b1.Height = 190 / scalRate;
            
            this.gridRowButton.Height = new GridLength(32 / scalRate);
            this.gridRowEnd.Height = new GridLength(35 / scalRate);
            this.img.Width = this.img.Height = 18 / scalRate;
            this.img.Margin = new Thickness(20 / scalRate, 30 / scalRate, 0, 0);

            this.txtMsg.FontSize = 16 / scalRate;
            this.txtMsg.Padding = new Thickness(0, 0, 20 / scalRate, 0);
            this.txtMsg.Margin = new Thickness(45 / scalRate, 28 / scalRate, 0, 0);

            #region 
            this.btnFix.Width = this.btnUnAuto.Width = 72 / scalRate;
            this.btnYes.Width = this.btnNo.Width = 72 / scalRate;
            this.cbxAutoRepair.Width = 100 / scalRate;
            this.btnType3.Width = this.btnType2.Width = this.btnType1.Width = 50 / scalRate;

            this.btnNo.Margin = new Thickness(20 / scalRate, 0, 0, 0);
            this.btnYes.Margin = this.btnNo.Margin = this.btnUnAuto.Margin = this.btnFix.Margin = this.btnType1.Margin = this.btnType3.Margin = this.btnType2.Margin = new Thickness(20 / scalRate, 0, 0, 0);

            this.tbAuto1.FontSize = this.tb1.FontSize = this.tb2.FontSize = this.tb3.FontSize = this.tbt1.FontSize = this.tbt2.FontSize = this.tbt3.FontSize = cbxAutoRepair.FontSize = 14 / scalRate;
            gridButton.Margin = new Thickness(0, 0, 30 / scalRate, 0);
            #endregion

            // These three start hidden; among the cases below, only type 2 shows one of them,
            // btnUnAuto.
            this.btnFix.Visibility=Visibility.Collapsed;
            this.btnUnAuto.Visibility = Visibility.Collapsed;
            this.cbxAutoRepair.Visibility = Visibility.Collapsed;

            // Type 0 shows a single centred Yes button, type 2 swaps Yes for btnUnAuto, and type 3
            // swaps Yes for the three type buttons. Any other value keeps Yes and No.
            switch (type)
            {
                case 0:
                    this.btnNo.Visibility = Visibility.Collapsed;
                    this.btnYes.Margin = new Thickness(0, 0, 0, 0);
                    this.btnYes.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    break;
                case 2:
                    this.btnYes.Visibility = Visibility.Collapsed;
                    this.btnUnAuto.Visibility = Visibility.Visible;
                    this.btnFix.Visibility = Visibility.Collapsed;
                    break;
                case 3:
                    btnType1.Visibility = Visibility.Visible;
                    btnType2.Visibility = Visibility.Visible;
                    btnType3.Visibility = Visibility.Visible;
                    btnYes.Visibility = Visibility.Collapsed;
                    break;
            }

            // Texts and click handlers are set in Loaded, so they take effect once the window has
            // been shown.
            this.Loaded += (sl, el) =>
            {
                this.txtMsg.Text = msg;
                this.txtTitle.Text = title;
                this.btnYes.MouseLeftButtonUp += (sender, e) =>
                {
                    this.YesBtnSelected = true;
                    this.Close();
                };
                this.btnNo.MouseLeftButtonUp += (sender, e) =>
                {
                    this.YesBtnSelected = false;
                    this.Close();
                };
                this.btnFix.MouseLeftButtonUp += (sender, e) =>
                {
                    // Removes the plugins\prepare\ segment from the base directory so the
                    // executable is looked up in the folder above it, and passes a JSON argument
                    // with type 3.
                    System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory.Replace("plugins\\prepare\\", "") + "Framework.exe", "{\"type\":\"3\"}");
                    Close();
                };
                this.btnUnAuto.MouseLeftButtonUp += (sender, e) =>
                {
                    // Opens a web page through the shell's default handler, then closes without
                    // setting a result.
                    System.Diagnostics.Process.Start("http://saas.lessonvendor.example/Views/Msek/eRepair.html");
                    Close();
                };
                // The three type buttons map to TurnToType 1, 3 and 4, in that order.
                this.btnType1.MouseLeftButtonUp += (sender, e) =>
                {
                    TurnToType = 1;
                    this.YesBtnSelected = true;
                    this.Close();
                };
                this.btnType2.MouseLeftButtonUp += (sender, e) =>
                {
                    TurnToType = 3;
                    this.YesBtnSelected = true;
                    Close(); 
                };
                this.btnType3.MouseLeftButtonUp += (sender, e) =>
                {
                    TurnToType = 4;
                    this.YesBtnSelected = true;
                    this.Close();
                };
            };
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is down, so presses of other buttons
            // are ignored.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Closes the window with a No result.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.YesBtnSelected = false;
            Close();
        }

        /// <summary>
        /// Return answers Yes and Escape answers No, whichever buttons the type shows.
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.YesBtnSelected = true;
                Close();
            }
            else if (e.Key == Key.Escape)
            {
                this.YesBtnSelected = false;
                Close();
            }
        }
    }
}
