/*
 * Hosts one matchstick equation level. The constructor hands the seven segment images of each
 * digit and the two operator images to the view model in a fixed order. Init passes on the finish
 * callback, loads the level and shows its move limit. Clicks or touches toggle a match between
 * shown (opacity 1) and faded (0.05), updating the free-match and moved counts in LevelInfo. After
 * each placement the view model checks whether the equation holds, and FinishAction is called if
 * it does.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace WPF_MatchPuzzle.UserCtrl
{
    /// <summary>
    ///数学公式题型UserControl控件
    /// </summary>
    public partial class CtrlNumberPuzzle : UserControl
    {
        /// <summary>
        /// 数学公式题型的ViewModel
        /// </summary>
        public ViewModel.NumberPuzzleViewModel viewModel;
        
        public CtrlNumberPuzzle()
        {
            InitializeComponent();
            viewModel = new ViewModel.NumberPuzzleViewModel();
            //放到VM里面，而不是直接操作View的Image


            AddImageToViewModel();
        }

        /// <summary>
        /// Init copies this into the view model, but MoveMatch invokes this field itself, so it
        /// must be set before the player solves a level.
        /// </summary>
        public Action FinishAction;

        /// <summary>
        /// 关卡初始化
        /// </summary>
        /// <param name="level">关卡数</param>
        public void Init(int level)
        {
            // The callback is copied before viewModel.Init so the view model already holds it when
            // the level loads.
            viewModel.FinishedAction = FinishAction;
            viewModel.Init(level);
            // Shows TotalMove, the number of original matches the player may move.
            tbLevelContent.Text = viewModel.LevelInfo.TotalMove.ToString();
        }

        #region 按钮灭掉掉

        /// <summary>
        /// Order within each list matters. Index i must be the image that character i of the view
        /// model's seven-character patterns controls, so img11 to img17 are positions 0 to 6 of the
        /// first digit.
        /// </summary>
        private void AddImageToViewModel()
        {
            viewModel.FirstNumberImageList.Add(img11);
            viewModel.FirstNumberImageList.Add(img12);
            viewModel.FirstNumberImageList.Add(img13);
            viewModel.FirstNumberImageList.Add(img14);
            viewModel.FirstNumberImageList.Add(img15);
            viewModel.FirstNumberImageList.Add(img16);
            viewModel.FirstNumberImageList.Add(img17);

            viewModel.SecondNumberImageList.Add(img21);
            viewModel.SecondNumberImageList.Add(img22);
            viewModel.SecondNumberImageList.Add(img23);
            viewModel.SecondNumberImageList.Add(img24);
            viewModel.SecondNumberImageList.Add(img25);
            viewModel.SecondNumberImageList.Add(img26);
            viewModel.SecondNumberImageList.Add(img27);

            viewModel.ResultImageList.Add(img31);
            viewModel.ResultImageList.Add(img32);
            viewModel.ResultImageList.Add(img33);
            viewModel.ResultImageList.Add(img34);
            viewModel.ResultImageList.Add(img35);
            viewModel.ResultImageList.Add(img36);
            viewModel.ResultImageList.Add(img37);

            viewModel.OperationImageList.Add(imgOperator1);
            viewModel.OperationImageList.Add(imgOperator2);
        }

        /// <summary>
        /// 火柴移除或添加点击事件(使用Touch)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_ManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            // Touch and mouse both route into MoveMatch, and only Image senders are acted on.
            if (sender != null && sender is Image)
            {
                MoveMatch(sender as Image);
            }
        }

        /// <summary>
        /// 火柴移除或添加点击事件(使用mouse up)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (sender != null && sender is Image)
            {
                MoveMatch(sender as Image);
            }
        }
        
        /// <summary>
        /// 移动火柴
        /// </summary>
        /// <param name="image">火柴对象</param>
        public void MoveMatch(Image image)
        {
            // A shown match is picked up and a faded one is placed. Only placing can complete the
            // equation, so the finish check sits in the placing branch.
            if (image.Opacity == 1)
            {
                // Taking an original match (Tag true) counts as a move, capped at TotalMove. For
                // example, with TotalMove 1 and AlreadyMove 0, picking up an original sets
                // AlreadyMove to 1 and FreeMatch to 1.
                if (viewModel.LevelInfo.AlreadyMove < viewModel.LevelInfo.TotalMove)
                {
                    image.Opacity = 0.05;
                    viewModel.LevelInfo.FreeMatch += 1;
                    // 除非移动的多，这快玩不到尽头，还是没加上的火柴
                    if (Convert.ToBoolean(image.Tag))
                    {
                        viewModel.LevelInfo.AlreadyMove += 1;
                    }
                }
                else if (!Convert.ToBoolean(image.Tag))
                {
                    image.Opacity = 0.05;
                    viewModel.LevelInfo.FreeMatch += 1;
                    return;
                }
            }
            else
            {
                // With FreeMatch at zero there is no match in hand to place, so the click is
                // ignored.
                if (viewModel.LevelInfo.FreeMatch == 0)
                {
                    return;
                }
                viewModel.LevelInfo.FreeMatch -= 1;
                image.Opacity = 1;
                // Putting an original match back refunds its move, so AlreadyMove goes from 1 back
                // to 0.
                if (Convert.ToBoolean(image.Tag))
                {
                    viewModel.LevelInfo.AlreadyMove -= 1;
                }

                if (viewModel.IsFinished())
                {
                    FinishAction.Invoke();
                }
            }
        }

        #endregion
    }
}
