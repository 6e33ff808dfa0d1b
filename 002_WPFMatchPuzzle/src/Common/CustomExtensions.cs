/*
 * Sizes windows and pages for full-screen display. The Window extension stretches a borderless,
 * non-resizable window over the primary screen from its top-left corner. The Page overload fixes a
 * 1920 by 1080 size, sets the title and paints the background with bg.jpg from the app image path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WPF_MatchPuzzle.Common
{
    public static class CustomExtensions
    {
        public static void InitSize(this Window windows)
        {
            windows.Width = SystemParameters.PrimaryScreenWidth;
            windows.Height = SystemParameters.PrimaryScreenHeight;
            windows.WindowState = WindowState.Normal;
            windows.WindowStyle = WindowStyle.None;
            windows.ResizeMode = ResizeMode.NoResize;
            windows.ShowInTaskbar = false;
            windows.Left = 0;
            windows.Top = 0;
        }

        /// <summary>
        /// 初始化窗口尺寸
        /// </summary>
        /// <param name="windows"></param>
        public static void InitSize(Page windows)
        {
            windows.Width = 1920;
            windows.Height = 1080;
            windows.Title = "火柴杆智力游戏";

            var ib = new ImageBrush();
            // bg.jpg is appended straight after AppImagePath, so that path must be absolute and
            // end with a separator.
            ib.ImageSource = new BitmapImage(new Uri(string.Format("{0}bg.jpg", Consts.AppImagePath), UriKind.Absolute));
            windows.Background = ib;
        }
    }
}
