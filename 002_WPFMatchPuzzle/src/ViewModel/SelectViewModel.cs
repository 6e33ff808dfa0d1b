/*
 * Builds the level-selection tiles from saved progress. The constructor reads CurrentLevel and
 * TotalLevel from the XML config and fills LevelCtrlList in order. First comes a numbered tile for
 * each level from 1 to CurrentLevel, then a lock tile for each remaining level up to TotalLevel.
 * Tile images come from the SelectLevelPage folder under the app image path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using WPF_MatchPuzzle.Common;

namespace WPF_MatchPuzzle.ViewModel
{
    /// <summary>
    /// Select界面的ViewModel
    /// </summary>
    public class SelectViewModel
    {
        /// <summary>
        /// Both counts are parsed from config text, so a non-numeric value makes the constructor
        /// throw FormatException.
        /// </summary>
        public int CurrentLevel;
        public int TotalLevel;
        public List<Grid> LevelCtrlList = new List<Grid>();
        /// <summary>
        /// 当前页面索引
        /// </summary>
        public int CurrentMissionPage = 1;

        /// <summary>
        /// Select界面构造函数
        /// </summary>
        public SelectViewModel()
        {
            CurrentLevel = Convert.ToInt32(XmlProcessor.GetCurrentLevel());
            TotalLevel = Convert.ToInt32(XmlProcessor.GetTotalLevel());
            GenerateMissionGrid();
        }

        /// <summary>
        /// 根据当前得分，显示的界面信息
        /// </summary>
        public void GenerateMissionGrid()
        {
            //产生当前完成关卡的节点
            for (int i = 1; i < CurrentLevel + 1; i++)
            {
                // For example, CurrentLevel 3 and TotalLevel 10 give tiles numbered 1, 2 and 3,
                // followed by seven lock tiles, ten in all.
                Image img = new Image();
                img.Margin = new System.Windows.Thickness(10);
                img.Width = 150;
                img.Source = GetBitMapImageFromLocation("bound.png");

                TextBlock tbInfo = new TextBlock();
                tbInfo.FontFamily = new System.Windows.Media.FontFamily("Wasco Sans");
                tbInfo.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tbInfo.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tbInfo.Text = i.ToString();
                tbInfo.FontSize = 68;

                Grid gd = new Grid();
                gd.Children.Add(img);
                // The image is added before the text, so the number is drawn on top of the badge
                // inside the Grid.
                gd.Children.Add(tbInfo);

                LevelCtrlList.Add(gd);
            }
            //产生没有完成关卡的节点
            for (int i = 0; i < TotalLevel - CurrentLevel; i++)
            {
                // When CurrentLevel is at or above TotalLevel, this loop runs zero times and no
                // lock tiles appear.
                Image img = new Image();
                img.Margin = new System.Windows.Thickness(10);
                img.Width = 150;
                img.Source = GetBitMapImageFromLocation("LevelLock.png");

                Grid gd = new Grid();
                gd.Children.Add(img);

                LevelCtrlList.Add(gd);
            }
        }

        /// <summary>
        /// 取得本地图像BitmapImage
        /// </summary>
        /// <param name="imageName">图片的名称</param>
        /// <returns></returns>
        public static BitmapImage GetBitMapImageFromLocation(string imageName)
        {
            BitmapImage ima = new BitmapImage();
            ima.BeginInit();
            // The image name is appended straight after the folder, and RelativeOrAbsolute accepts
            // AppImagePath whether it is a full path or a relative one.
            ima.UriSource = new Uri(string.Format(
                "{0}SelectLevelPage\\{1}"
                , Consts.AppImagePath, imageName)
                , UriKind.RelativeOrAbsolute);
            ima.EndInit();
            return ima;
        }
    }
}
