/*
 * Validates every entry of the puzzle file. Each question and solution must be a single-digit
 * equation. The question must be false and the solution true. Both are then turned into match
 * patterns, and the matches lifted must equal Move and the matches placed.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using WPF_MatchPuzzle.Model;
using Xunit;

namespace WPF_MatchPuzzle.Tests
{
    public class PuzzleDataTests
    {
        // The segment patterns of NumberPuzzleViewModel: numberDic for digits, operationDic for + and -.
        static readonly string[] Digits = { "1110111", "0010010", "1011101", "1011011", "0111010", "1101011", "1101111", "1010010", "1111111", "1111011" };

        static string Matches(string equation)
        {
            // Index 3 ('=') is skipped since it never changes, giving 7+2+7+7 = 23 positions;
            // minus is "10", so it is the plus sign with one match removed.
            return Digits[equation[0] - '0'] + (equation[1] == '+' ? "11" : "10") + Digits[equation[2] - '0'] + Digits[equation[4] - '0'];
        }

        static bool IsTrue(string equation)
        {
            // With one-digit operands a negative difference such as 3-5 can never equal the result
            // digit, so such an equation counts as false.
            int first = equation[0] - '0', second = equation[2] - '0', result = equation[4] - '0';
            return (equation[1] == '+' ? first + second : first - second) == result;
        }

        [Fact]
        public void EveryShippedPuzzleIsSolvedByMovingItsMatches()
        {
            var puzzles = JsonConvert.DeserializeObject<NumberPuzzleCollection>(
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource", "GameInfo", "NumberPuzzle.json"))).Data;

            // This is only a lower bound on the entry count, not an exact number.
            Assert.True(puzzles.Length >= 200);
            foreach (NumberPuzzleDTO puzzle in puzzles)
            {
                Assert.Matches("^[0-9][+-][0-9]=[0-9]$", puzzle.Question);
                Assert.Matches("^[0-9][+-][0-9]=[0-9]$", puzzle.Solution);
                Assert.False(IsTrue(puzzle.Question), puzzle.Question);
                Assert.True(IsTrue(puzzle.Solution), puzzle.Solution);
                string question = Matches(puzzle.Question), solution = Matches(puzzle.Solution);
                // For example, "6+4=4" to "0+4=4" compares 6 "1101111" with 0 "1110111": position
                // 3 loses a match (lifted 1) and position 2 gains one (placed 1), matching Move
                // "1".
                int lifted = Enumerable.Range(0, question.Length).Count(i => question[i] == '1' && solution[i] == '0');
                int placed = Enumerable.Range(0, question.Length).Count(i => question[i] == '0' && solution[i] == '1');
                // Move is stored as a string; a non-numeric value makes Convert.ToInt32 throw and
                // fails the test.
                Assert.Equal(Convert.ToInt32(puzzle.Move), lifted);
                Assert.Equal(lifted, placed);
            }
        }
    }
}
