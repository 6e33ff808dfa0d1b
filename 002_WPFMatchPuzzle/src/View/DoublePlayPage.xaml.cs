/*
 * Runs a two-player race in which both panels get the same randomly chosen level. A panel's
 * FinishAction, or a tap on the other side's give-up image, reaches ShowResult. ShowResult reveals
 * both solutions and the win/lose overlays and starts a three-second timer. When the timer ticks
 * it hides them again and loads a new shared level. While the timer is running ShowResult returns
 * at once, so only the first result of a round is shown.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using WPF_MatchPuzzle.Common;

namespace WPF_MatchPuzzle.View
{
    public partial class DoublePlayPage : Window
    {
        private DispatcherTimer timer;
        public DoublePlayPage()
        {
            this.InitializeComponent();
            this.InitSize();
            this.Loaded += new System.Windows.RoutedEventHandler(DoublePlayPage_Loaded);
            timer = new DispatcherTimer();
            // The three-second pause keeps the result on screen, and the running timer is the
            // round-over flag that ShowResult checks.
            timer.Interval = new TimeSpan(0, 0, 3);
            timer.Tick += new EventHandler(timer_Tick);
        }

        private void DoublePlayPage_Loaded(object sender, RoutedEventArgs e)
        {
            LoadGame();
        }
        private void LoadGame()
        {
            Random ran = new Random();
            // Gives a value from 0 to 199, and both panels get this same value, so the two players
            // solve the same puzzle.
            int level = ran.Next(200);
            ctrlNumberPuzzle1.FinishAction = LeftSuccess;
            ctrlNumberPuzzle1.Init(level);
            // The solution is filled in every round, but it is made visible only by ShowResult and
            // is collapsed again by timer_Tick.
            tbKey1.Text = ctrlNumberPuzzle1.viewModel.LevelInfo.Solution;//显示答案
            ctrlNumberPuzzle2.FinishAction = RightSuccess;
            ctrlNumberPuzzle2.Init(level);
            tbKey2.Text = ctrlNumberPuzzle2.viewModel.LevelInfo.Solution;//显示答案
        }
        private void LeftSuccess()
        {
            #region 监测到交换
            // Queues ShowResult on this window's dispatcher instead of running it inside the
            // control's finish callback.
            this.Dispatcher.BeginInvoke(new Action(()=>
            {
                ShowResult(true);
            }));
            #endregion
            
        }
        private void RightSuccess()
        {
            #region 监测到交换
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ShowResult(false);
            }));
            #endregion
        }

        /// <summary>
        /// true means the left player won; the right panel always gets the opposite result.
        /// While a result is on screen the round is over, so a later finish or give-up is ignored.
        /// </summary>
        public void ShowResult(bool result)
        {
            if (timer.IsEnabled)
                return;
            this.tbKey1.Visibility = System.Windows.Visibility.Visible;
            this.tbKey2.Visibility = System.Windows.Visibility.Visible;
            this.ctrlResultLeft.Visibility = System.Windows.Visibility.Visible;
            this.ctrlResultRight.Visibility = System.Windows.Visibility.Visible;
            ctrlResultLeft.WinOrLose(result);
            ctrlResultRight.WinOrLose(!result);
            // Starting the timer schedules the next round and also blocks any further ShowResult
            // call until timer_Tick stops it.
            timer.Start();
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per round and lets ShowResult accept
            // results again.
            timer.Stop();
            this.ctrlResultLeft.Visibility = System.Windows.Visibility.Collapsed;
            this.ctrlResultRight.Visibility = System.Windows.Visibility.Collapsed;
            this.tbKey1.Visibility = System.Windows.Visibility.Collapsed;
            this.tbKey2.Visibility = System.Windows.Visibility.Collapsed;
            LoadGame();
        }

        /// <summary>
        /// The right player giving up counts as a win for the left player.
        /// </summary>
        private void imgRightGG_ManipulationStarted_1(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {

            ShowResult(true);
        }

        /// <summary>
        /// The left player giving up counts as a win for the right player, the same as
        /// imgLeftGG_MouseDown_1.
        /// </summary>
        private void imgLeftGG_ManipulationStarted_1(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {

            ShowResult(false);
        }

        private void imgLeftGG_MouseDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            ShowResult(false);
        }

        private void imgRightGG_MouseDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            ShowResult(true);
        }

        /// <summary>
        /// Touch and mouse handlers both close the window, and any pending result timer is left
        /// behind with it.
        /// </summary>
        private void imgBack_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            this.Close();
        }

        private void imgBack_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
