/*
 * Lists the levels from SelectViewModel.LevelCtrlList in pages of 20. Choosing a level up to
 * viewModel.CurrentLevel opens a SinglePlayPage for it. One shared window is created lazily
 * through Instance, and the back handlers clear it so the next access builds a new one. Load
 * rebuilds the view model and redraws the current page, and SinglePlayPage calls it when the
 * player goes back. The Prev and Next handlers change currentPage first and then call ListItems,
 * which undoes a move that goes out of range.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF_MatchPuzzle.ViewModel;
using WPF_MatchPuzzle.Common;

namespace WPF_MatchPuzzle.View
{
    /// <summary>
    /// SelectLevelPage.xaml 的交互逻辑
    /// </summary>
    public partial class SelectLevelPage : Window
    {
        #region Data
        private int currentPage = 1;
        private SelectViewModel viewModel;
        #endregion

        private static SelectLevelPage instance;

        /// <summary>
        /// Built on first access and reused after that, so every caller works with the same select
        /// window.
        /// </summary>
        public static SelectLevelPage Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SelectLevelPage();
                }
                return instance;
            }
        }
        
        public SelectLevelPage()
        {
            this.InitializeComponent();
            this.InitSize();
            this.Loaded += new RoutedEventHandler(SelectLevelPage_Loaded);
        }



        private void SelectLevelPage_Loaded(object sender, RoutedEventArgs e)
        {
            Load();
        }
        public void Load()
        {
            // A new view model is built on each Load, so the list and CurrentLevel are read again,
            // while currentPage is kept.
            viewModel = new SelectViewModel();
            this.ListItems();
        }

        /// <summary>
        /// 列出当前页的张数
        /// </summary>
        private void ListItems()
        {
            // For example, page 3 gives startIndex 40 and shows items 40 through 59.
            int startIndex = (currentPage - 1) * 20;
            // Page 0 means Prev was pressed on page 1: the page goes back to 1 and Prev is hidden,
            // and the items already shown stay as they are.
            if (currentPage == 0)
            {
                currentPage++;
                imgPre.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (startIndex >= viewModel.LevelCtrlList.Count)
            {
                // A page that starts at or after the last item means Next went too far: Next is
                // hidden and the page steps back, with no redraw. With 60 items, Next on page 3
                // gives start 60, which is at least 60, so it goes back to page 3.
                imgNext.Visibility = System.Windows.Visibility.Collapsed;
                currentPage--;
            }
            else
            {
                listLevels.Items.Clear();
                if (currentPage > 1)
                {
                    imgPre.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    imgPre.Visibility = System.Windows.Visibility.Collapsed;
                }
                // Next shows on every successful draw and is hidden only after a move past the end
                // is tried.
                imgNext.Visibility = System.Windows.Visibility.Visible;
                for (int i = startIndex; i < currentPage * 20; i++)
                {
                    listLevels.Items.Add(viewModel.LevelCtrlList[i]);
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.PrePage();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.NextPage();
        }
        private void  PrePage()
        {
            currentPage--;
            this.ListItems();
        }
        private void NextPage()
        {
            currentPage++;
            this.ListItems();
        }

        private void listLevels_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
        }

        private void listLevels_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listLevels.SelectedIndex == -1)
            {
                return;
            }
            // Turns the row into a 1-based level number: page 2, row index 3 gives (2-1)*20+3+1 =
            // 24. Rows above viewModel.CurrentLevel do nothing.
            if ((this.currentPage - 1) * 20 + listLevels.SelectedIndex + 1 > viewModel.CurrentLevel)
            {
                return;
            }
            // A new play window is opened for each valid selection, and Level must be set before
            // Show so that its Loaded handler uses it.
            SinglePlayPage single = new SinglePlayPage();
            single.Level = (this.currentPage-1) * 20 + listLevels.SelectedIndex + 1;
            single.Show();
        }

        private void imgBack_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            // Clearing the static reference makes Instance build a new window next time, because a
            // closed WPF window cannot be shown again.
            instance = null;
            this.Close();
        }

        private void imgBack_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            instance = null;
            this.Close();
        }

        private void imgPre_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.PrePage();
        }

        private void imgNext_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.NextPage();
        }

        private void imgNext_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            this.NextPage();
        }

        private void imgPre_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            this.PrePage();
        }
    }
}
