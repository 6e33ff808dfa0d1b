/*
 * The title window: on load it starts the background music and hooks up the single-player and
 * two-player storyboards. Clicking or touching a mode image only starts that storyboard. The move
 * to the next window happens in the storyboard's Completed handler, which opens the shared
 * SelectLevelPage or a new DoublePlayPage. That handler then stops the storyboard so it can run
 * again. The remaining image closes this window.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using WPF_MatchPuzzle.Common;

namespace WPF_MatchPuzzle.View
{
    /// <summary>
    /// StartPage.xaml 的交互逻辑
    /// </summary>
    public partial class StartPage : Window
    {
        public StartPage()
        {
            this.InitializeComponent();
            this.InitSize();
            this.Loaded += new RoutedEventHandler(StartPage_Loaded);
        }

        private Storyboard sbSingleStartClick;
        private Storyboard sbDoubleStartClick;

        private void StartPage_Loaded(object sender, RoutedEventArgs e)
        {
            MusicHelper.Instance.StartPlayMusic();
            //开始单人游戏故事板
            sbSingleStartClick = this.Resources["StoryboardSingleStart"] as Storyboard;
            // Each storyboard needs its Completed handler, because the next window is opened only
            // when the animation finishes.
            sbSingleStartClick.Completed += new System.EventHandler(sbSingleStartClick_Completed);
            //双人故事板逻辑
            sbDoubleStartClick = this.Resources["StoryboardDoubleStart"] as Storyboard;
            sbDoubleStartClick.Completed += new EventHandler(sbDoubleStartClick_Completed);
        }


        /// <summary>
        /// The touch and mouse handlers both lead to StartVSGame, which only plays the animation.
        /// </summary>
        private void ImageDouble_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            this.StartVSGame();
        }

        private void ImageDouble_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.StartVSGame();
        }

        private void ImageSingle_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            this.StartSingleGame();
        }

        private void ImageSingle_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.StartSingleGame();
        }

        private void StartSingleGame()
        {
            this.sbSingleStartClick.Begin();
        }
        private void StartVSGame()
        {
            this.sbDoubleStartClick.Begin();
        }

        private void sbDoubleStartClick_Completed(object sender, EventArgs e)
        {
            DoublePlayPage page = new DoublePlayPage();
            page.Show();
            // Stopped after the new window is shown, so a later press can begin the animation
            // again.
            this.sbDoubleStartClick.Stop();
        }

        private void sbSingleStartClick_Completed(object sender, System.EventArgs e)
        {
            // The shared instance means repeated single-player starts reuse one select window
            // until its back handler clears it.
            SelectLevelPage.Instance.Show();
            this.sbSingleStartClick.Stop();
        }

        private void Image_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            this.Close();
        }

        private void Image_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Close();
        }

    }
}
