/*
 * Exercises several bundled library types directly: fixed-bound grids and arrays (index ranges,
 * copying on assignment, Clone, and == and != comparing contents), a sorted segment collection
 * that orders and merges segments, an MPI send, receive and reduce in a single process, and the
 * equality of parser tokens and stack items. The class joins the Console collection because the
 * segment test swaps Console.Out through ConsoleCapture.
 */
using System;
using System.Drawing;
using System.Linq;
using DMCollect;
using GOLDParserEngine;
using RobotField;
using Xunit;
using static MPI.MPI;

namespace Compilers.Tests.Libraries
{
    /// <summary>
    /// The Console collection disables parallel runs, so no other test writes to the swapped
    /// console.
    /// </summary>
    [Collection("Console")]
    public class LibrariesTests
    {
        [Fact]
        public void RobotFieldGridsIndexFromOneCloneAndCompareByValue()
        {
            var grid = new CellGrid();
            var lane = new IntLine();
            // IntLine indexes 1 to 100, so 100 is its last valid slot and 101 throws below.
            lane[100] = 7;
            grid[1] = lane;
            lane[100] = 8; // the grid stored a copy
            Assert.Equal(7, grid[1][100]);
            // The copy must be independent: changing copy[1][1] leaves grid unchanged, which is
            // why the != check holds.
            var copy = grid.Clone();
            // == compares contents, so a fresh clone equals the original.
            Assert.True(copy == grid);
            copy[1][1] = 1;
            Assert.True(copy != grid);
            // Grid rows start at 1, so index 0 throws.
            Assert.Throws<IndexOutOfRangeException>(() => grid[0]);
            Assert.Throws<IndexOutOfRangeException>(() => grid[1][101]);
            var zero = new ZeroBasedBoolGrid();
            zero[0][1] = true; // rows 0..100, each a 1-based line
            Assert.True(zero[0][1]);
            Assert.Throws<IndexOutOfRangeException>(() => zero[101]);
        }

        [Fact]
        public void FixedArraysKeepTheirBounds()
        {
            // int, 1-based
            var ints = new App.Arrays.OneBasedArray();
            // Reading index 100 from the copy below means UpperIndex is expected to be 100.
            ints[App.Arrays.OneBasedArray.UpperIndex] = 5;
            var intsCopy = ints.Clone();
            // Changing the original after Clone must leave the copy holding 5, so the two differ.
            ints[1] = 9;
            Assert.Equal(5, intsCopy[100]);
            Assert.True(ints != intsCopy);
            Assert.Throws<IndexOutOfRangeException>(() => ints[0]);
            var task = new PT4TaskMakerNET_implementation______.OneBasedIntArray();
            // 205 is the last valid index here, so 206 throws.
            task[205] = 1;
            Assert.Throws<IndexOutOfRangeException>(() => task[206]);
            // bool, 1-based
            var flags = new OneBasedFlagArray();
            flags[100] = true;
            Assert.True(flags.Clone() == flags);
            Assert.Throws<IndexOutOfRangeException>(() => flags[101]);
            // bool, 0-based
            var zero = new FlagArray();
            zero[0] = true;
            zero[100] = true;
            // FlagArray is enumerable over all of its slots, and only the two slots set to true
            // are counted.
            Assert.Equal(2, zero.Count(b => b));
            Assert.Throws<IndexOutOfRangeException>(() => zero[-1]);
        }

        [Fact]
        public void SortedSegmentsStayOrderedAndMergeCollinearOverlaps()
        {
            var set = new SortedCollection();
            // Endpoints are put in order and duplicates dropped, so this segment and the InsertAB
            // one are stored once as "0,0,5,0".
            set.Insert(5, 0, 0, 0);
            set.InsertAB(new Point(0, 0), new Point(5, 0)); // the same segment
            set.Insert(9, 3, 9, 1);
            set.Insert(3, 0, 8, 0); // overlaps the first one on the same line
            set.Insert(1, 1, 1, 1); // a point: ignored
            // Each string is the start point followed by the offset: (3,0)-(8,0) prints 3,0,5,0,
            // and (9,3)-(9,1) prints 9,1,0,2. Entries are sorted by start point.
            Assert.Equal(new[] { "0,0,5,0", "3,0,5,0", "9,1,0,2" }, Enumerable.Range(0, set.Count).Select(i => set[i].ToString()));
            // Normalize merges the overlapping collinear segments 0..5 and 3..8 on y = 0 into
            // 0,0,8,0.
            set.Normalize();
            string printed = ConsoleCapture.Run(set.Print);
            // Print writes one segment per line, and empty entries from the trailing newline are
            // removed.
            Assert.Equal(new[] { "0,0,8,0", "9,1,0,2" }, printed.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public unsafe void MpiExampleRunsOnTheStandIn()
        {
            int argc = 0;
            char** argv = null;
            int rank = -1, size = 0;
            // Initializes with no arguments and a null argv.
            Assert.Equal(MPI_SUCCESS, MPI_Init(ref argc, ref argv));
            MPI_Comm_rank(MPI_COMM_WORLD, ref rank);
            MPI_Comm_size(MPI_COMM_WORLD, ref size);
            int[] data = { rank + 1, 20, 300 };
            int[] back = new int[3];
            int sum = 0, mine = 42;
            var status = new MPI.MPI_Status();
            // Pins both arrays so their addresses stay fixed while the send and receive use the
            // pointers.
            fixed (int* d = data, b = back)
            {
                // Sends to rank 0, which is this process, with tag 7, and the receive below takes
                // it from any source.
                MPI_Send(d, 3, MPI_INT, 0, 7, MPI_COMM_WORLD);
                Assert.Equal(MPI_SUCCESS, MPI_Recv(b, 3, MPI_INT, MPI_ANY_SOURCE, 7, MPI_COMM_WORLD, ref status));
            }
            // With a single process, the sum over all ranks is just this process's 42.
            MPI_Reduce(&mine, &sum, 1, MPI_INT, MPI_SUM, 0, MPI_COMM_WORLD);
            MPI_Finalize();
            // A single process gives rank 0 and size 1, so data holds 1, 20, 300.
            Assert.Equal((0, 1), (rank, size));
            Assert.Equal(data, back);
            Assert.Equal(7, status.MPI_TAG);
            Assert.Equal(42, sum);
        }

        [Fact]
        public void TokensAndStackItemsCompareTableEntriesByReference()
        {
            var symbol = new Symbol();
            var a = new Token { m_symbol = symbol, m_text = "x" };
            var b = new Token { m_symbol = symbol, m_text = "x" };
            // The tokens are equal because they share the same Symbol instance and have equal
            // text.
            Assert.True(a == b);
            // A new Symbol makes the tokens unequal even with the same text, so symbols are
            // compared by reference.
            b.m_symbol = new Symbol();
            Assert.True(a != b);
            var state = new LRState();
            var s1 = new LRStackItem { m_token = a, m_state = state };
            var s2 = new LRStackItem { m_token = a, m_state = state };
            Assert.True(s1 == s2);
            // One item now has a Rule and the other none, which makes the two items unequal.
            s2.m_rule = new Rule();
            Assert.True(s1 != s2);
        }
    }
}
