/*
 * Draws a pager with up to five numbered page buttons (bt1 to bt5) between previous and next
 * arrows. It keeps the current page number, the total page count and the button shown as current.
 * The arrow handlers move the highlight one button or, in longer lists, renumber the buttons so
 * the current page stays in the middle one. A click on a numbered button jumps through
 * TurnNewPage, which reads the page number from that button's Uid. Each move reports the page to
 * the caller's callback as a zero-based index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TorveNix.Controls
{
    /// <summary>
    /// Pager.xaml 的交互逻辑
    /// </summary>
    public partial class Pager : UserControl
    {
        public Pager(int pageNum,MethodsCallBack callback)
        {
            InitializeComponent();
            System.Drawing.Rectangle rect = System.Windows.Forms.SystemInformation.WorkingArea;
            // The working-area width, divided by the primary screen width in device-independent
            // units, gives a scale factor, and every size below is divided by it; at 1.25, 14
            // becomes 11.2.
            DPI = rect.Width / SystemParameters.PrimaryScreenWidth;
            pageNextTB.FontSize = pagePrevTB.FontSize = 14 / DPI;
            bt1.Width = bt1.Height = bt2.Width = bt2.Height = bt3.Width = bt3.Height = bt4.Width = bt4.Height = bt5.Width = bt5.Height = 10 / DPI;
            bt5.Margin = bt4.Margin = bt3.Margin = bt2.Margin = bt1.Margin = new Thickness(10 / DPI, 0, 0, 0);
            bt5.CornerRadius = bt4.CornerRadius = bt3.CornerRadius = bt2.CornerRadius = bt1.CornerRadius = new CornerRadius(15 / DPI);
            b1.Width = b2.Width = 75 / DPI;
            b1.Height = b2.Height= 30 / DPI;
            // Both arrows start greyed with an arrow cursor, since page 1 is current; Next is
            // re-enabled below only when there is more than one page.
            pagePrevTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 214, 214, 214));
            b1.Cursor = Cursors.Arrow;
            pageNextTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 214, 214, 214));
            b2.Cursor = Cursors.Arrow;
            _callback = callback;
            _allPageCount = pageNum;
            // bt1 is taken as the current page's button, to match the starting page of 1.
            _lastPageBorder = bt1;
            if (_allPageCount > 1)
            {
                pageNextTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                b2.Cursor = Cursors.Hand;
            }
            // Shows one button per page up to five; for zero or negative counts none of these
            // branches runs.
            if (_allPageCount == 1)
            { bt1.Visibility = Visibility.Visible; }
            else if (_allPageCount == 2)
            {  bt1.Visibility = Visibility.Visible; bt2.Visibility = Visibility.Visible; }
            else if (_allPageCount == 3)
            {  bt1.Visibility = Visibility.Visible; bt2.Visibility = Visibility.Visible; bt3.Visibility = Visibility.Visible; }
            else if (_allPageCount == 4)
            {  bt1.Visibility = Visibility.Visible; bt2.Visibility = Visibility.Visible; bt3.Visibility = Visibility.Visible; bt4.Visibility = Visibility.Visible; }
            else if (_allPageCount >= 5)
            {  bt1.Visibility = Visibility.Visible; bt2.Visibility = Visibility.Visible; bt3.Visibility = Visibility.Visible; bt4.Visibility = Visibility.Visible; bt5.Visibility = Visibility.Visible; }
        }

        /// <summary>
        /// Total number of pages; NextPage_Click stops once _pageNow reaches it.
        /// </summary>
        private int _allPageCount=1;
        /// <summary>
        /// Current page, counted from 1.
        /// </summary>
        private int _pageNow=1;
        /// <summary>
        /// The button currently highlighted as the current page; the arrow handlers move the
        /// highlight relative to it.
        /// </summary>
        private Border _lastPageBorder;
        /// <summary>
        /// Receives the new page as a zero-based index, i.e. _pageNow - 1.
        /// </summary>
        private MethodsCallBack _callback;
        private double DPI=1;

        /// <summary>
        /// Called with the zero-based index of the page just shown.
        /// </summary>
        public delegate void MethodsCallBack(int pageNow);

        /// <summary>
        /// 查找下一个按钮
        /// </summary>
        /// <param name="lastBorder"></param>
        /// <param name="prev"></param>
        private Border FindNextBorder(Border lastBorder, bool prev)
        {
            // At either end of the row (Tag 1 going back, Tag 5 going forward) or for any other
            // Tag, a new Border that is not on screen is returned, so highlighting it changes
            // nothing visible.
            Border neighbour=new Border();
            // Tag holds the button's position in the row, 1 to 5; Tag 3 with prev gives bt2.
            switch (Convert.ToInt32(lastBorder.Tag))
            {
                case 1:
                    if (!prev)
                        neighbour = bt2;
                    break;
                case 2:
                    neighbour = prev ? bt1 : bt3;
                    break;
                case 3:
                    neighbour = prev ? bt2: bt4;
                    break;
                case 4:
                    neighbour = prev ? bt3 : bt5;
                    break;
                case 5:
                    if (prev)
                        neighbour = bt4;
                    break;
            }
            return neighbour;
        }

        /// <summary>
        /// 改变底色
        /// </summary>
        /// <param name="b"></param>
        /// <param name="now"></param>
        private void ChangeButtonStatus(Border b, bool now)
        {
            // Dark grey marks the current page and white the others.
            if (now)
                b.Background = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            else
                b.Background = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// 更换页码数
        /// </summary>
        private void ButtonTextChange()
        {
            // Numbers the five buttons around the current page so bt3 always holds it: page 6
            // gives Uids 4, 5, 6, 7, 8; TurnNewPage reads these Uids back as page numbers.
            bt1.Uid = Convert.ToString(_pageNow-2);
            bt2.Uid = Convert.ToString(_pageNow-1);
            bt3.Uid = Convert.ToString(_pageNow);
            bt4.Uid = Convert.ToString(_pageNow+1);
            bt5.Uid = Convert.ToString(_pageNow+2);
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PrevPage_Click(object sender,MouseButtonEventArgs e)
        {
            // Page 1 is the first page, so stepping back stops here.
            if (_pageNow == 1)
                return;
            pageNextTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            b2.Cursor = Cursors.Hand;
            // In lists longer than five pages, a page in the middle range slides the numbering
            // down by one while bt3 stays highlighted; with 10 pages, going back from 6 gives 5
            // and Uids 3 to 7.
            if (_allPageCount > 5 && _pageNow > 3 && _pageNow < _allPageCount - 1)
            {
                _pageNow--;
                ButtonTextChange();
                _lastPageBorder = bt3;
            }
            else if((_allPageCount>5&&(_pageNow>=_allPageCount-1 || _pageNow<=3))||_allPageCount<=5)
            {
                // Near either end, or with five pages or fewer, the highlight moves one button
                // left instead; with 10 pages, going back from 9 (on bt4) gives 8 on bt3.
                _pageNow--;
                Border nextB = FindNextBorder(_lastPageBorder, true);
                ChangeButtonStatus(nextB, true);
                ChangeButtonStatus(_lastPageBorder, false);
                _lastPageBorder = nextB;
            }
            // A null sender moves the pager without calling the callback.
            if (sender != null)
                _callback(_pageNow-1);
            if (_pageNow == 1)
            {
                pagePrevTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 214, 214, 214));
                b1.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void NextPage_Click(object sender, MouseButtonEventArgs e)
        {
            // Stepping forward from the last page is ignored, and so is every step when there are
            // no pages at all.
            if (_pageNow >= _allPageCount)
                return;
            pagePrevTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            b1.Cursor = Cursors.Hand;
            // The forward middle range is 3 to count minus 3; with 10 pages, page 7 slides to 8
            // with Uids 6 to 10 on bt3.
            if (_allPageCount > 5 && _pageNow >= 3 && _pageNow < _allPageCount - 2)
            {
                _pageNow++;
                ButtonTextChange();
                _lastPageBorder = bt3;
            }
            else if ((_allPageCount > 5 && (_pageNow >= _allPageCount - 2 || _pageNow < 3)) || _allPageCount <= 5)
            {
                // From page 1 or 2, or in the last two pages, the highlight moves one button
                // right; with 10 pages, page 8 on bt3 becomes 9 on bt4.
                _pageNow++;
                Border nextB = FindNextBorder(_lastPageBorder, false);
                ChangeButtonStatus(nextB, true);
                ChangeButtonStatus(_lastPageBorder, false);
                _lastPageBorder = nextB;
            }
            if (sender != null)
                _callback(_pageNow-1);
            if (_pageNow == _allPageCount)
            {
                pageNextTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 214, 214, 214));
                b2.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// 转入新页
        /// </summary>
        /// <param name="nextB"></param>
        private void TurnNewPage(Border nextB)
        {
            // The old highlight is cleared first, because every branch below paints the new
            // current button.
            ChangeButtonStatus(_lastPageBorder, false);
            // The clicked button's Uid is its page number, as set by ButtonTextChange or the fixed
            // numbering below.
            int pageNumber = Convert.ToInt32(nextB.Uid);
            if (pageNumber == 1)
            {
                pagePrevTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 214, 214, 214));
                b1.Cursor = Cursors.Arrow;
                pageNextTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                b2.Cursor = Cursors.Hand;
            }
            else if (pageNumber == _allPageCount)
            {
                pagePrevTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                b1.Cursor = Cursors.Hand;
                pageNextTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 214, 214, 214));
                b2.Cursor = Cursors.Arrow;
            }
            else
            {
                pagePrevTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                b1.Cursor = Cursors.Hand;
                pageNextTB.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                b2.Cursor = Cursors.Hand;
            }
            // _pageNow must be set before ButtonTextChange, which numbers the buttons from it.
            _pageNow = pageNumber;
            // A middle page goes onto bt3 with the numbering centred on it; with 10 pages, a click
            // on Uid 7 gives Uids 5 to 9.
            if (_allPageCount > 5 && pageNumber >= 3 && pageNumber <= _allPageCount-2)
            {
                ChangeButtonStatus(bt3, true);
                _lastPageBorder = bt3;
                ButtonTextChange();
            }
            else if (_allPageCount > 5 && pageNumber == 2)
            {
                // Page 2 in a long list gets the first window, Uids 1 to 5, with bt2 highlighted.
                ChangeButtonStatus(bt2, true);
                _lastPageBorder = bt2;
                bt1.Uid = "1";
                bt2.Uid = "2";
                bt3.Uid = "3";
                bt4.Uid = "4";
                bt5.Uid = "5";
            }
            else if (_allPageCount > 5 && pageNumber == _allPageCount - 1)
            {
                // The page before the last gets the final window; with 10 pages, Uids 6 to 10 with
                // bt4 highlighted.
                ChangeButtonStatus(bt4, true);
                _lastPageBorder = bt4;
                bt1.Uid = Convert.ToString(_allPageCount-4);
                bt2.Uid = Convert.ToString(_allPageCount-3);
                bt3.Uid = Convert.ToString(_allPageCount-2);
                bt4.Uid = Convert.ToString(_allPageCount-1);
                bt5.Uid = Convert.ToString(_allPageCount);
            }
            else if(_allPageCount<=5 || pageNumber==1 || pageNumber==_allPageCount)
            {
                // With five pages or fewer, or on the first or last page, the numbering stays and
                // the clicked button itself becomes current.
                ChangeButtonStatus(nextB, true);
                _lastPageBorder = nextB;
            }
        }

        /// <summary>
        /// 直接跳转页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GotoBTPage_Click(object sender, MouseButtonEventArgs e)
        {
            // The clicked button's Tag is compared with the current button's; a click on the page
            // already shown does nothing and does not call the callback.
            if (_lastPageBorder.Tag == (sender as Border).Tag)
                return;
            TurnNewPage(sender as Border);
            // Unlike the arrows, a numbered-button click always reports the new page.
            _callback(_pageNow-1);
        }
    }
}
