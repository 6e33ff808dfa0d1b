/*
 * Plays one level at a time, starting from Level, which the caller sets before Show. When the
 * control reports a finish, Success plays the StoryboardShowSuccess animation. When the animation
 * completes, the level goes up by one, is saved if it beats the stored highest, and the control is
 * started on it. The key image shows the solution for three seconds through a timer, restart
 * starts the current level again, and back reloads the shared select page before closing.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using WPF_MatchPuzzle.Common;

namespace WPF_MatchPuzzle.View
{
    /// <summary>
    /// SinglePlayPage.xaml 的交互逻辑
    /// </summary>
    public partial class SinglePlayPage : Window
    {
        #region 初始化数据


        /// <summary>
        /// Read in the Loaded handler, so it has to be assigned between construction and Show.
        /// </summary>
        public int Level
        {
            get;
            set;
        }

        private DispatcherTimer timer;
        private Storyboard sbShowSuccess;
        #endregion

        public SinglePlayPage()
        {
            this.InitializeComponent();
            this.InitSize();
            InitTimer();
            InitStoryboard();
            this.Loaded += new RoutedEventHandler(SinglePlayPage_Loaded);
        }
        private void InitStoryboard()
        {
            // The storyboard must be in this window's resources, since otherwise the as-cast gives
            // null and the next line throws.
            sbShowSuccess = this.Resources["StoryboardShowSuccess"] as Storyboard;
            sbShowSuccess.Completed += new System.EventHandler(sbShowSuccess_Completed);
        }
        private void InitTimer()
        {
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 3);
            timer.Tick += new EventHandler(timer_Tick);
        }
        private void SinglePlayPage_Loaded(object sender, RoutedEventArgs e)
        {
            #region 初始化单行游戏
            ctrlNumberPuzzle.FinishAction = Success;
            ctrlNumberPuzzle.Init(Level);
            this.tbLevel.Text = this.Level.ToString();
            #endregion
        }

        private void Success()
        {
            #region 监听单行游戏成功
            this.sbShowSuccess.Begin();
            #endregion
        }
        private void sbShowSuccess_Completed(object sender, System.EventArgs e)
        {
            // Stopping ends the finished animation so that Begin can run it fresh on the next
            // success.
            this.sbShowSuccess.Stop();
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // For example, finishing level 5 makes Level 6, which is saved before the control
                // loads it.
                this.Level += 1;
                SaveLevelInfo();
                ctrlNumberPuzzle.Init(Level);

                this.tbLevel.Text = this.Level.ToString();
            }));
        }
        /// <summary>
        /// 保存最大关数
        /// </summary>
        private void SaveLevelInfo()
        {
            // The stored level is a string: a stored 7 with Level 8 is overwritten with "8", while
            // replaying a lower level leaves it unchanged.
            int maxLevel = Convert.ToInt32(XmlProcessor.GetCurrentLevel());
            if (maxLevel < this.Level)
            {
                XmlProcessor.SetCurrentLevel(this.Level.ToString());
            }

        }

        private void imgBack_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            // Reloading the select page first makes levels unlocked here selectable when the
            // player returns to it.
            SelectLevelPage.Instance.Load();
            this.Close();
        }

        private void imgBack_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SelectLevelPage.Instance.Load();
            this.Close();
        }

        private void imgRestart_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Starts the same level again from scratch, and Level and the saved progress stay as
            // they are.
            this.ctrlNumberPuzzle.Init(this.Level);
        }

        private void imgRestart_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            this.ctrlNumberPuzzle.Init(this.Level);
        }

        private void imgKey_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            #region 显示答案
            this.tbKey.Visibility = System.Windows.Visibility.Visible;
            this.tbKey.Text = ctrlNumberPuzzle.viewModel.LevelInfo.Solution;
            // The solution stays visible until the timer's first tick hides it.
            timer.Start();
            #endregion
        }

        private void imgKey_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            #region 显示答案
            this.tbKey.Visibility = System.Windows.Visibility.Visible;
            this.tbKey.Text = ctrlNumberPuzzle.viewModel.LevelInfo.Solution;
            timer.Start();
            #endregion
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer one-shot, so it hides the key once until
            // the next press.
            timer.Stop();
            this.tbKey.Visibility = System.Windows.Visibility.Collapsed;//隐藏
        }
    }
}
