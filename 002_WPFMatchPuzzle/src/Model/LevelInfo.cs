/*
 * Holds the state of one puzzle level. Only the AlreadyMove setter raises PropertyChanged, so
 * bindings refresh when the move count changes. For any other property, NotifyPropertyChanged must
 * be called by hand with its name.
 */
using System.ComponentModel;

namespace WPF_MatchPuzzle.Model
{
    public class LevelInfo : INotifyPropertyChanged
    {
        public int Level { get; set; }
        public string Question { get; set; }

        /// <summary>
        /// 需要移动的火柴
        /// </summary>
        public int TotalMove { get; set; }
        public string Solution { get; set; }
        /// <summary>
        /// Counts matches taken off the board and not yet put back. MoveMatch raises it on each
        /// removal, lowers it on each placement, and refuses a placement at zero.
        /// </summary>
        public int FreeMatch { get; set; }
        /// <summary>
        /// 游戏中已经移动了的火柴数量
        /// </summary>
        int alreadyMove;
        public int AlreadyMove
        {
            get
            {
                return alreadyMove;
            }
            set
            {
                alreadyMove = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AlreadyMove"));
                }
            }
        }
        public string Description { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            
        }
    }
}
