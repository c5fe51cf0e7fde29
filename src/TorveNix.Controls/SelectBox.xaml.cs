/*
 * Shows a drop-down list of HQ_PrepareLession_Item entries, each as a clickable row in the
 * sbItems_WP panel. Each constructor sets up one of two modes. In one the current entry is matched
 * by ID and the callback gets the chosen ID and Class. In the other it is matched by subject,
 * grade and version IDs and the callback gets the item itself. Picking a row puts its name in
 * selectedText, reports it and closes the list, and leaving the control closes the list and
 * reports 0,0 or null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Shapes;
using TorveNix.Model;
using System.Windows.Input;

namespace TorveNix.Controls
{
    /// <summary>
    /// SelectBox.xaml 的交互逻辑
    /// </summary>
    public partial class SelectBox : UserControl
    {
        /// <summary>
        /// Sets up the ID mode; only _callBack is set, so only the matching callback runs later.
        /// </summary>
        public SelectBox(double width, double height, int selectid, List<HQ_PrepareLession_Item> list, MethodsCallBack callback)
        {
            InitializeComponent();
            _callBack = callback;
            selectID = selectid;
            panelWidth = width;
            sb_BT.Width = width;
            sb_BT.Height = height;
            // SetSize must run after the header sizes are set, because it reads them, and before
            // rows are made, because rows take their sizes from DPI.
            SetSize();
            items = list;
            CreateSBButtons();
        }
        public SelectBox(double width, double height, int s_id,int g_id,int v_id, List<HQ_PrepareLession_Item> list, MethodsCallBack2 callback)
        {
            InitializeComponent();
            _callBack2 = callback;
            sID = s_id;
            gID = g_id;
            vID = v_id;
            sb_BT.Width = width;
            sb_BT.Height = height;
            SetSize();
            items = list;
            CreateTeachSBButtons();
        }

        /// <summary>
        /// The entries shown as rows, one row per item, in list order.
        /// </summary>
        private List<HQ_PrepareLession_Item> items = new List<HQ_PrepareLession_Item>();

        #region 样式设置
        /// <summary>
        /// This runs after the constructor sets sb_BT.Width and Height, so the white strip takes the
        /// button's width and sits on its bottom edge.
        /// </summary>
        private void SetSize()
        {
            System.Drawing.Rectangle rect = System.Windows.Forms.SystemInformation.WorkingArea;
            DPI = rect.Width / SystemParameters.PrimaryScreenWidth;
            cbcontent_line.Width = sb_BT.Width - 4 / DPI;
            cbcontent_line.Margin = new Thickness(2, sb_BT.Height -2/DPI, 0, 0);
            img1.Width =11 / DPI;
            img1.Height = 6 / DPI;
            selectedText.Margin = new Thickness(5 / DPI, 0, 10 / DPI, 0);
            selectedText.FontSize = 14 / DPI;
            // The drop-down has a fixed width and minimum height, scaled by DPI, independent of
            // the header width.
            sbItems_WP.Width = cbcontent.Width = 328 / DPI;
            sbItems_WP.MinHeight= cbcontent.MinHeight = 156 / DPI;
        }
        #endregion

        #region 创建Buttons

        /// <summary>
        /// 备课环境
        /// </summary>
        private void CreateTeachSBButtons()
        {
            foreach (HQ_PrepareLession_Item item in items)
            {
                // An item counts as current only if all three IDs match; if several match, the
                // last one's name stays shown.
                if ( item.SubjectID == sID && item.GradeID == gID && item.VersionID == vID)
                {
                    selectedText.Text = item.Name;
                    ToolTipService.SetToolTip(selectedText, selectedText.Text);
                }
                Border b = new Border()
                {
                    Height = 52 / DPI,
                    Width = sb_BT.Width,
                    Cursor = System.Windows.Input.Cursors.Hand,
                    Tag = item,
                    Child = (new TextBlock()
                    {
                        Text = item.Name,
                        FontSize = 14 / DPI,
                        TextTrimming = TextTrimming.WordEllipsis,
                        ToolTip = item.Name,
                        VerticalAlignment = System.Windows.VerticalAlignment.Center,
                        Margin = new Thickness(5 / DPI, 0, 10 / DPI, 0)
                    })
                };
                // Hovering tints the row light blue, and leaving it makes the row white again.
                b.MouseEnter += Mouse_In;
                b.MouseLeave += Mouse_Out;
                b.MouseLeftButtonUp += SelectTeachItem;
                sbItems_WP.Children.Add(b);
            }
        }

        private void Mouse_Out(object sender, MouseEventArgs e)
        {
            (sender as Border).Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
        }

        private void Mouse_In(object sender, MouseEventArgs e)
        {
            (sender as Border).Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 237, 246, 255));
        }

        /// <summary>
        /// 查找备课列表
        /// </summary>
        private void CreateSBButtons()
        {
            foreach (HQ_PrepareLession_Item item in items)
            {
                // The row whose ID equals the given selection ID supplies the starting text.
                if (item.ID==selectID)
                {
                    selectedText.Text = item.Name;
                    ToolTipService.SetToolTip(selectedText, selectedText.Text);
                }
                Border b = new Border()
                {
                    Height = 52 / DPI,
                    Width = sb_BT.Width,
                    Cursor = System.Windows.Input.Cursors.Hand,
                    Tag = item.ID,
                    Uid=item.Class.ToString(),
                    Child = (new TextBlock()
                    {
                        Text = item.Name,
                        FontSize = 14 / DPI,
                        TextTrimming = TextTrimming.WordEllipsis,
                        ToolTip = item.Name,
                        VerticalAlignment = System.Windows.VerticalAlignment.Center,
                        Margin = new Thickness(5 / DPI, 0, 10 / DPI, 0)
                    })
                };
                b.MouseEnter += Mouse_In;
                b.MouseLeave += Mouse_Out;
                b.MouseLeftButtonUp += SelectItem;
                sbItems_WP.Children.Add(b);
            }
        }

        /// <summary>
        /// 查找备课列表的选框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectTeachItem(object sender, MouseButtonEventArgs e)
        {
            Border b = sender as Border;
            selectedText.Text = (b.Child as TextBlock).Text;
            ToolTipService.SetToolTip(selectedText, selectedText.Text);
            // No null check is needed here, because these rows exist only in the mode where
            // _callBack2 is set.
            _callBack2((b.Tag as HQ_PrepareLession_Item));
            cbcontent.Visibility = System.Windows.Visibility.Collapsed;
            cbcontent_line.Visibility = System.Windows.Visibility.Collapsed;
            sb_BT.BorderThickness = new Thickness(1);
            sb_BT.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
        }

        /// <summary>
        /// 查找备课列表的选框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectItem(object sender, MouseButtonEventArgs e)
        {
            Border b = sender as Border;
            selectedText.Text = (b.Child as TextBlock).Text;
            ToolTipService.SetToolTip(selectedText, selectedText.Text);
            // Sends the ID and Class stored on the row, then closes the list.
            _callBack(Convert.ToInt32(b.Tag),Convert.ToInt32(b.Uid));
            cbcontent.Visibility = System.Windows.Visibility.Collapsed;
            cbcontent_line.Visibility = System.Windows.Visibility.Collapsed;
            sb_BT.BorderThickness = new Thickness(1);
            sb_BT.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
        }
        #endregion

        #region 样式设置
        /// <summary>
        /// Current selection in ID mode, matched against each item's ID.
        /// </summary>
        private int selectID;//选择ID
        /// <summary>
        /// Subject, grade and version IDs in item mode; all three must match.
        /// </summary>
        private int sID, gID, vID;//科目ID
        private MethodsCallBack _callBack;
        private MethodsCallBack2 _callBack2;
        /// <summary>
        /// Receives the chosen item's ID and Class, or 0,0 when the mouse leaves the control.
        /// </summary>
        public delegate void MethodsCallBack(int idSelect,int classSelect);
        /// <summary>
        /// Receives the chosen item, or null when the mouse leaves the control.
        /// </summary>
        public delegate void MethodsCallBack2(HQ_PrepareLession_Item item);
        #endregion

        #region 界面操作
        /// <summary>
        /// Scale factor set in SetSize; it stays at 1 until SetSize runs.
        /// </summary>
        private double DPI = 1.0;
        private double panelWidth=0;
        private void OpenContent_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The header click opens the list when it is collapsed and closes it otherwise; the
            // header background is white either way.
            if (cbcontent.Visibility == System.Windows.Visibility.Collapsed)
            {
                cbcontent.Visibility = Visibility.Visible;
                cbcontent_line.Visibility=Visibility.Visible;
                sb_BT.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
            }
            else
            {
                cbcontent.Visibility = System.Windows.Visibility.Collapsed;
                cbcontent_line.Visibility = System.Windows.Visibility.Collapsed;
                sb_BT.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
            }
        }

        private void UserControl_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            cbcontent.Visibility = System.Windows.Visibility.Collapsed;
            cbcontent_line.Visibility = System.Windows.Visibility.Collapsed;
            sb_BT.BorderThickness = new Thickness(1);
            sb_BT.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
            // Leaving the control always fires the active callback with 0,0 or null, even when
            // nothing was picked, so callers must treat those values as "no choice".
            if (_callBack != null)
                _callBack.Invoke(0,0);
            if (_callBack2 != null)
                _callBack2.Invoke(null);
        }
        #endregion


    }
}
