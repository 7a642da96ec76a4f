/*
 * Runs QuestionColonTypes.Program.Main with its console output captured and checks the 12-row
 * table of type names it prints, reading fixed-width cells.
 */
using System;
using Xunit;

namespace Compilers.Tests.QuestionColonTypes
{
    [Collection("Console")]
    public class QuestionColonTypesTests
    {
        [Fact]
        public void MainPrintsTheTwelveByTwelveTable()
        {
            // Clearing first makes Main start from an empty configuration.
            PABCSystem.PABCSystem.__CONFIG__.Clear();
            string output = ConsoleCapture.Run(() => global::QuestionColonTypes.Program.Main());
            // RemoveEmptyEntries drops the empty piece after the final newline.
            string[] rows = output.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(12, rows.Length);
            // Each cell is 12 characters wide; [5,11] and [7,11] are never assigned and print blank.
            string Cell(int row, int column) => rows[row].PadRight(144).Substring(column * 12, 12).Trim();
            Assert.Equal("Int32", Cell(0, 0));
            Assert.Equal("BigInteger", Cell(0, 8));
            Assert.Equal("Int64", Cell(5, 0));
            Assert.Equal("UInt32", Cell(5, 1));
            Assert.Equal("--", Cell(8, 9));
            Assert.Equal("--", Cell(11, 7));
            Assert.Equal("Decimal", Cell(9, 11));
            Assert.Equal("", Cell(5, 11));
        }
    }
}
