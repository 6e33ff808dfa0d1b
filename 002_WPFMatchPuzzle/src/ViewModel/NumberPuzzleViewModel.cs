/*
 * Runs the rules of a single-digit matchstick equation of the form a+b=c. Init loads the level
 * list, picks the entry for the level, and draws each digit by showing or fading its seven segment
 * images according to a pattern table; the operator uses two images. IsFinished reads the segments
 * back from image opacity, maps each pattern to a digit through the same table, and checks the sum
 * or difference. The owning control must fill the image lists, in pattern order, before Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using WPF.SphinX.Utility.Data;
using WPF.SphinX.Utility.Ioc;
using WPF_MatchPuzzle.Common;
using WPF_MatchPuzzle.Model;
using PriroRo;

namespace WPF_MatchPuzzle.ViewModel
{
    /// <summary>
    /// 数字谜题的ViewModel
    /// </summary>
    public class NumberPuzzleViewModel
    {
        #region
        /// <summary>
        /// Indexed directly by level number, so entry 0 serves level 0.
        /// </summary>
        NumberPuzzleDTO[] numberPuzzleList;
        #endregion
        /// <summary>
        /// 当前关卡的整体信息
        /// </summary>
        public LevelInfo LevelInfo;
        /// <summary>
        /// 游戏完成后的回调
        /// </summary>
        public Action FinishedAction;
        /// <summary>
        /// 第一个数的火柴列表
        /// </summary>
        public List<Image> FirstNumberImageList = new List<Image>();

        /// <summary>
        /// 第二个数的火柴列表
        /// </summary>
        public List<Image> SecondNumberImageList = new List<Image>();

        /// <summary>
        /// 结果的火柴列表
        /// </summary>
        public List<Image> ResultImageList = new List<Image>();

        /// <summary>
        /// 运算符的火柴列表
        /// </summary>
        public List<Image> OperationImageList = new List<Image>();

        /// <summary>
        /// 数字是否激活（确定过决什么符合要求，这个数字可以满足题解的条件）的字典 key is number ，value is number pic is activited array "111111"
        /// </summary>
        List<string> numberDic = new List<string>() { "1110111", "0010010", "1011101", "1011011", "0111010", "1101011", "1101111", "1010010", "1111111", "1111011" };
        /// <summary>
        /// Operator patterns, where index 0 is used for '+' and index 1 for any other operator.
        /// Digit patterns in numberDic sit at the index of the digit they draw, so IndexOf turns a
        /// read-back pattern into its value.
        /// </summary>
        List<string> operationDic = new List<string>() { "11", "10" };

        /// <summary>
        /// 数学公式题目的构造函数
        /// </summary>
        public NumberPuzzleViewModel()
        {
        }

        public void Init(int level)
        {
            // The order matters. The list must load before a level can be picked, and LevelInfo
            // must exist before drawing reads its Question.
            LoadPuzzleCollection();
            LoadCurrentLevelInfo(level);
            DrawNumberMatch();
        }

        /// <summary>
        /// 读取所有的关卡信息
        /// </summary>
        void LoadPuzzleCollection()
        {
            IocManager<IJsonReader>.Instance.
                Read(
                string.Format("{0}\\Resource\\GameInfo\\NumberPuzzle.json",
                Consts.AppStartupPath)
                );

            CloudantHelper cloudantHelper = new CloudantHelper("matchpuzzle", "example-user", "<password>");

            NumberPuzzleCollection puzzleCollection = cloudantHelper.ReadTable<NumberPuzzleCollection>("puzzles");

            this.numberPuzzleList = puzzleCollection.Data;
        }

        /// <summary>
        /// 取得当前关卡的信息
        /// </summary>
        /// <param name="level">关卡号</param>
        public void LoadCurrentLevelInfo(int level)
        {
            // Level is a zero-based array index, so a level past the end of the list throws
            // IndexOutOfRangeException.
            NumberPuzzleDTO dto = numberPuzzleList[level];

            LevelInfo = new LevelInfo();

            LevelInfo.Question = dto.Question;
            LevelInfo.Solution = dto.Solution;
            // TotalMove caps how many original matches MoveMatch lets the player take off.
            LevelInfo.TotalMove = Convert.ToInt32(dto.Move);
            LevelInfo.Level = level;
            // No match is in hand at the start, and the new LevelInfo also starts with AlreadyMove
            // at 0.
            LevelInfo.FreeMatch = 0;
            LevelInfo.Description
                = string.Format("移动{0}根火柴，来纠正这个等式", LevelInfo.TotalMove);
        }

        /// <summary>
        /// 根据数学公式画火柴图（被初始化的时候掉用）
        /// </summary>
        private void DrawNumberMatch()
        {
            // Question is read by character position, with digits at 0, 2 and 4 and the operator
            // at 1, so only single-digit equations such as "3+5=8" fit. In that example, '3'
            // selects numberDic[3] for the first digit and '+' selects operationDic[0].
            char[] arrQuestion = LevelInfo.Question.ToCharArray();
            SetNumber(FirstNumberImageList, numberDic[Convert.ToInt32(arrQuestion[0].ToString())]);
            SetNumber(SecondNumberImageList, numberDic[Convert.ToInt32(arrQuestion[2].ToString())]);
            SetNumber(ResultImageList, numberDic[Convert.ToInt32(arrQuestion[4].ToString())]);
            SetOperation(OperationImageList, operationDic[arrQuestion[1] == '+' ? 0 : 1]);
        }

        /// <summary>
        /// 判断哪些位置的火柴是可用的
        /// </summary>
        /// <param name="positionImageList">指定数字的许多image集合</param>
        /// <param name="number">当前数字的几个标志位如果是1表示那个位置火柴可用</param>
        private void SetNumber(List<Image> positionImageList, string number)
        {
            // Character i controls image i. A '1' shows the image at full opacity and tags it true
            // as an original match. A '0' fades it to 0.05 and tags it false, marking an empty
            // slot that a free match may fill.
            char[] array_number = number.ToCharArray();
            for (int i = 0; i < array_number.Length; i++)
            {
                if (array_number[i].ToString() == "1")
                {
                    positionImageList[i].Opacity = 1;
                    positionImageList[i].Tag = true;
                }
                else
                {
                    positionImageList[i].Opacity = 0.05;
                    positionImageList[i].Tag = false;
                }
            }
        }

        /// <summary>
        /// 设置运算符的火柴状态
        /// </summary>
        /// <param name="operationImageList"></param>
        /// <param name="operation"></param>
        private void SetOperation(List<Image> operationImageList, string operation)
        {
            char[] arrOper = operation.ToCharArray();
            for (int i = 0; i < arrOper.Length; i++)
            {
                // Operator images are faded to 0.1 rather than 0.05, and no Tag is set here.
                operationImageList[i].Opacity = arrOper[i].ToString() == "1" ? 1 : 0.1;
            }
        }

        /// <summary>
        /// 判断游戏是否成功
        /// </summary>
        /// <returns></returns>
        public bool IsFinished()
        {
            var firstNumber = GetNumber(FirstNumberImageList);
            var secondNumber = GetNumber(SecondNumberImageList);
            var resultNumber = GetNumber(ResultImageList);

            // A digit whose visible segments match no pattern reads as -1, which fails the check
            // before any arithmetic.
            if (firstNumber == -1 || secondNumber == -1 || resultNumber == -1)
            {
                return false;
            }
            //解的公式
            //第一个数字＋第二个数字
            if (GetOperation() == "+")
            {
                // For example, 3, 5 and 8 with '+' hold. With '-', 9, 5 and 4 hold. The result is
                // a single digit, so 5+7 can never pass.
                if (firstNumber + secondNumber == resultNumber)
                {
                    return true;
                }
            }
            //第一个数字-第二个数字
            else
            {
                if (firstNumber - secondNumber == resultNumber)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        ///int类型的加号减号 转化为string类型的字符
        /// </summary>
        /// <returns></returns>
        private string GetOperation()
        {
            System.Text.StringBuilder array_temp = new StringBuilder();
            foreach (Image i in this.OperationImageList)
            {
                // Opacity is appended as text, so the string is "11" only when both images sit at
                // exactly 1. A faded image gives something like "10.1", which reads as minus.
                array_temp.Append(i.Opacity.ToString() ?? "1");
            }
            if (array_temp.ToString() == "11")
            {
                return "+";
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// 根据火柴UI信息得倒对应的数字 
        /// <param name="positionImageList">传递火柴图片列表</param>
        /// </summary>
        /// <returns></returns>
        private int GetNumber(List<Image> positionImageList)
        {
            StringBuilder array_temp = new StringBuilder();
            foreach (Image i in positionImageList)
            {
                // The 0.5 threshold separates full opacity from the 0.05 faded state. Bits are
                // built in list order so they can be compared with numberDic.
                if (i.Opacity > 0.5)
                {
                    array_temp.Append("1");
                }
                else
                {
                    array_temp.Append("0");
                }
            }
            if (numberDic.Contains(array_temp.ToString()))
            {
                // For example, visible bits equal to numberDic[7] return 7, and an unknown shape
                // falls through to -1.
                return numberDic.IndexOf(array_temp.ToString());
            }
            return -1;
        }
    }
}
