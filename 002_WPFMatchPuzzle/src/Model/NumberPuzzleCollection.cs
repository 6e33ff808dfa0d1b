namespace WPF_MatchPuzzle.Model
{
    /// <summary>
    /// The puzzle document, {"Data":[...]}; Data is indexed by level number.
    /// </summary>
    public class NumberPuzzleCollection
    {
        public NumberPuzzleDTO[] Data { get; set; }
    }
}
