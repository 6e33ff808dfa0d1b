namespace WPF_MatchPuzzle.Model
{
    /// <summary>
    /// One puzzle as stored in the puzzle document, e.g. {"Question":"3+5=9","Solution":"3+6=9","Move":"1"}.
    /// </summary>
    public class NumberPuzzleDTO
    {
        public string Question { get; set; }
        public string Solution { get; set; }
        /// <summary>
        /// 需要移动的火柴数量
        /// </summary>
        public string Move { get; set; }
    }
}
