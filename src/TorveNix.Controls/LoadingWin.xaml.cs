/*
 * Shows a full-width loading overlay with a rotating dot spinner and a status line, and closes it
 * by itself after about 15 seconds. ShowWin picks the status text by type and starts background
 * threads that post text updates and the close request to the dispatcher. It then blocks in
 * ShowDialog. When the window loads, HandleLoaded sizes it to the working area below a 48-pixel
 * top band, lays the dots out on a circle and starts the spinner thread. The text and spinner
 * loops stop through the isClosed flag, which OnClosed sets.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using TorveNix;
using System.Windows.Threading;

namespace TorveNix.Controls
{
    public partial class LoadingWin : Window
    {
        /// <summary>
        /// Holds the auto-close timer thread started by ShowWin. It is public, and each ShowWin
        /// call replaces it with a new thread.
        /// </summary>
        public System.Threading.Thread closeTH;
        // Set when the window closes; the message and spinner threads end on it.
        private volatile bool isClosed;
        /// <summary>
        /// Status lines for type 1; each list is shown in order and then starts over from its first
        /// entry.
        /// </summary>
        private string[] pageLoadingTxt = new string[] {"正在读取教学属性信息...",
                                                        "正在打开教学课本...",
                                                        "正在加载章节目录...",
                                                        "正在读取备课信息...",
                                                        "正在生成显示列表..."
                                                       };
        /// <summary>
        /// Status lines for type 2, cycled the same way as the type 1 list.
        /// </summary>
        private string[] officeLoadingTxt = new string[] {"正在检查office环境...",
                                                        "正在加载配置文件...",
                                                        "正在读取文档内容...",
                                                        "正在启动office编辑器...",
                                                        "正在准备文档展示..."
                                                       };
        /// <summary>
        /// Status lines for type 3, cycled the same way as the type 1 list.
        /// </summary>
        private string[] officeCloseLoadingTxt = new string[] {
                                                        "正在关闭文档展示...",
                                                        "正在关闭office编辑器....",
                                                        "正在还原文档内容...",
                                                        "正在退出配置文件..",
                                                        "正在关闭office环境..."
                                                       };
        public LoadingWin()
        {
            InitializeComponent();
        }

        public void ShowWin(int type)
        {
            #region 消息线程
            // Captured by the dispatched lambdas of whichever loop starts, so the list position
            // carries over from one tick to the next.
            int messageIndex = 0;
            // Type 0 shows one fixed message. Types 1, 2 and 3 cycle through the page, office-open
            // and office-close lists every 1.5 s until the window closes. Any other value leaves tb
            // empty, but the close timer still starts.
            if (type == 0)//直接加载显示--在线路线
            {
                this.tb.Text = "正在加载中，请稍等...";
            }
            else if (type == 1)
            {
                new System.Threading.Thread(new System.Threading.ThreadStart(()=>
                {
                    while (!this.isClosed)
                    {
                        // messageIndex is read and advanced only inside the dispatched action, so
                        // only the UI thread touches it. It wraps back to 0 at the end of the list.
                        this.Dispatcher.BeginInvoke(new Action(() => 
                        {
                            this.tb.Text = pageLoadingTxt[messageIndex];
                            messageIndex++;
                            if (messageIndex == pageLoadingTxt.Length)
                            {
                                messageIndex = 0;
                            }
                        }));
                        // The thread posts first and then sleeps, so the first message is queued
                        // at once and each later one about 1.5 s after it.
                        System.Threading.Thread.Sleep(1500);
                    }
                })) { IsBackground = true}.Start();
            }
            else if(type ==2)
            {
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    while (!this.isClosed)
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.tb.Text = officeLoadingTxt[messageIndex];
                            messageIndex++;
                            if (messageIndex == officeLoadingTxt.Length)
                            {
                                messageIndex = 0;
                            }
                        }));
                        System.Threading.Thread.Sleep(1500);
                    }
                }))
                { IsBackground = true }.Start();
            }
            else if (type == 3)
            {
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    while (!this.isClosed)
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.tb.Text = officeCloseLoadingTxt[messageIndex];
                            messageIndex++;
                            if (messageIndex == officeCloseLoadingTxt.Length)
                            {
                                messageIndex = 0;
                            }
                        }));
                        System.Threading.Thread.Sleep(1500);
                    }
                }))
                { IsBackground = true }.Start();
            }

            // Counts down from 15 once a second; after 15 sleeps (about 15 s) it posts Close to
            // the UI thread, because Close must run on the dispatcher thread that owns the window.
            closeTH = new System.Threading.Thread(new System.Threading.ThreadStart(() => 
            {
                try
                {
                    int secondsLeft = 15;
                    while (true)
                    {
                        if (secondsLeft == 0)
                        {
                            this.Dispatcher.BeginInvoke(new Action(() => this.Close()));
                            break;
                        }
                        secondsLeft--;
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (Exception)
                {
                    
                }
            }));
            closeTH.IsBackground = true;
            closeTH.Start();//关闭线程
            #endregion
            // ShowDialog blocks the caller until the window closes, so every thread has to be
            // started before this line. They are background threads, so they do not keep the
            // process alive, and the loops end once the window has closed.
            this.ShowDialog();
        }
        /// <summary>
        /// Drives the spinner: every 90 ms it posts one 36-degree step, so a full turn takes 10
        /// ticks, about 0.9 s. HandleLoaded starts it, and the loop ends once isClosed is set.
        /// </summary>
        private void Start()
        {
            new System.Threading.Thread(new System.Threading.ThreadStart(()=>
            {
                while (!this.isClosed)
                {
                    this.Dispatcher.BeginInvoke(new Action(() => 
                    {
                        HandleAnimationTick(null, null);
                    }));
                    System.Threading.Thread.Sleep(90);
                }
            })) { IsBackground = true }.Start();
        }
        /// <summary>
        /// The flag is set before the base call, so the text and spinner threads stop posting work
        /// after their next sleep.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            this.isClosed = true;
            base.OnClosed(e);
        }
        private void HandleAnimationTick(object sender, EventArgs e)
        {
            // The modulo keeps Angle between 0 and 324; for example 324 + 36 = 360 becomes 0. The
            // 36-degree step equals the 2π/10 spacing of the dots, so each tick moves the pattern
            // by one slot.
            SpinnerRotate.Angle = (SpinnerRotate.Angle + 36) % 360;
        }

        /// <summary>
        /// Runs queued dispatcher work that has a higher priority than Background: it queues
        /// ExitFrame at Background priority, then pushes a nested frame that keeps pumping until
        /// ExitFrame stops it.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Callback for DoEvents; setting Continue to false makes PushFrame return. It returns null
        /// because the callback delegate needs a return value.
        /// </summary>
        public object ExitFrame(object f)
        {
            ((DispatcherFrame)f).Continue = false;
            return null;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Ratio of the screen width in device pixels to its width in WPF units. For example,
            // 1920 px at 150% scaling gives 1920 / 1280 = 1.5, so the 48 px top offset becomes 32
            // units.
            double scalRate = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / SystemParameters.PrimaryScreenWidth;
            //最省事的办法
            this.Top = 48 / scalRate;
            // Width and height fill the working area, minus the 48 px band above the window,
            // converted to WPF units; bg is kept the same size as the window.
            this.Width = bg.Width = System.Windows.Forms.SystemInformation.WorkingArea.Width / scalRate;
            this.Height = bg.Height = (System.Windows.Forms.SystemInformation.WorkingArea.Height - 48) / scalRate;
            this.tb.FontSize = 14 / scalRate;
            // Places nine dots at angles π + i·2π/10 on a circle of radius 20 around (20, 20), and
            // the tenth slot, i = 9, stays empty. For example, i = 0 gives Left 20 and Top 0, the
            // top centre; i = 5 gives angle 2π, Left 20 and Top 40, the bottom centre.
            this.SetPosition(C0, Math.PI, 0, 2 * Math.PI / 10); //预留位置3.14
            this.SetPosition(C1, Math.PI, 1, 2 * Math.PI / 10);
            this.SetPosition(C2, Math.PI, 2, 2 * Math.PI / 10);
            this.SetPosition(C3, Math.PI, 3, 2 * Math.PI / 10);
            this.SetPosition(C4, Math.PI, 4, 2 * Math.PI / 10);
            this.SetPosition(C5, Math.PI, 5, 2 * Math.PI / 10);
            this.SetPosition(C6, Math.PI, 6, 2 * Math.PI / 10);
            this.SetPosition(C7, Math.PI, 7, 2 * Math.PI / 10);
            this.SetPosition(C8, Math.PI, 8, 2 * Math.PI / 10);
            // The spinner starts only after all nine dots have been placed.
            this.Start();
        }
        /// <summary>
        /// Sine drives x and cosine drives y. Each DoEvents call lets the dispatcher handle pending
        /// work for the new position before the next dot is set.
        /// </summary>
        private void SetPosition(Ellipse ellipse, double offset, double posOffSet, double step)
        {
            ellipse.SetValue(Canvas.LeftProperty, 20.00 + Math.Sin(offset + posOffSet * step) * 20);
            ellipse.SetValue(Canvas.TopProperty, 20.00 + Math.Cos(offset + posOffSet * step) * 20);
            DoEvents();
        }

        /// <summary>
        /// Mouse handler that lets the user close the overlay before the timer does; OnClosed then
        /// stops the loops.
        /// </summary>
        private void CloseLoadingTemp_Click(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
