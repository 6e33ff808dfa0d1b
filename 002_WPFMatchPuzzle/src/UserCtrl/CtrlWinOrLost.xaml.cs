/*
 * Shows the result of a level by loading win.png or lose.png into imgContent from the UserCtrl
 * folder under the app image path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using WPF_MatchPuzzle.Common;

namespace WPF_MatchPuzzle.UserCtrl
{
    /// <summary>
    /// CtrlWinOrLost.xaml 的交互逻辑
    /// </summary>
    public partial class CtrlWinOrLost : UserControl
    {
        /// <summary>
        /// WinLost控件主体
        /// </summary>
        public CtrlWinOrLost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置输赢UserControl
        /// </summary>
        /// <param name="isWin">true:Win false:Lose</param>
        public void WinOrLose(bool isWin)
        {
            string imageName = string.Empty;
            if (isWin)
            {
                imageName = "win.png";
            }
            else
            {
                imageName = "lose.png";
            }
            BitmapImage ima = new BitmapImage();
            ima.BeginInit();
            // The file name is appended straight after AppImagePath, which may be relative or
            // absolute. UriSource must be set between BeginInit and EndInit, where the image is
            // loaded.
            ima.UriSource = new Uri(string.Format("{0}UserCtrl\\{1}", Consts.AppImagePath, imageName), UriKind.RelativeOrAbsolute);
            ima.EndInit();

            imgContent.Source = ima;
        }
    }
}
