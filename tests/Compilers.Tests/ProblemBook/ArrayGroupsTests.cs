/*
 * Loads three problem book groups, checks their task counts, runs their tasks through
 * Groups.RunAll, and for some tasks checks that the expected results follow from the data each run
 * shows. Data and results are Items whose Value holds a number, a string or an object array, which
 * the two helpers unpack.
 */
using System.Linq;
using ABCDatabases;
using PT4Engine;
using Xunit;

namespace Compilers.Tests.ProblemBook
{
    [Collection("Console")]
    public class ArrayGroupsTests
    {
        static int Int(Item item) => (int)item.Value;

        /// <summary>
        /// Array items hold boxed ints in an object array, so each element is cast back.
        /// </summary>
        static int[] Ints(Item item) => ((object[])item.Value).Cast<int>().ToArray();

        [Fact]
        public void PT4AArrayRegisters45TasksThatAllRun()
        {
            Groups.Load("PT4AArray");
            Assert.Equal(45, Book.Tasks.Count);
            Groups.RunAll(1, 2, 9);
            var a1 = Book.Run("A1", 3);
            var data = ((object[])a1.Data.Single().Value).Cast<double>().ToArray();
            Assert.Equal(10, data.Length);
            Assert.All(data, x => Assert.InRange(x, 0, 10));
            // A1's two results are the first and the last of the ten numbers shown.
            Assert.Equal(new[] { data[0], data[9] }, a1.Results.Select(r => (double)r.Value));
            // A8: the values that are multiples of 3.
            var a8 = Book.Run("A8", 2);
            Assert.Equal(Ints(a8.Data[1]).Where(x => x % 3 == 0), Ints(a8.Results[0]));
            // B9: the sum after the last 2, or -1 without a 2.
            for (int test = 1; test <= 5; test++)
            {
                var b9 = Book.Run("B9", test);
                int[] a = Ints(b9.Data[0]);
                int last = System.Array.LastIndexOf(a, 2);
                // For {1, 2, 3, 4} the last 2 is at index 1, so the expected sum is 3 + 4 = 7.
                Assert.Equal(last < 0 ? -1 : a.Skip(last + 1).Sum(), Int(b9.Results[0]));
            }
        }

        [Fact]
        public void PT4ArrFindResultsComeFromTheDataShown()
        {
            Groups.Load("PT4ArrFind");
            Assert.Equal(10, Book.Tasks.Count);
            Groups.RunAll(1, 2, 3, 4, 5, 6, 7, 8, 9);
            // Task 5: the second 2 becomes 5; the group changes the array after showing it.
            for (int test = 1; test <= 9; test++)
            {
                var run = Book.Run("5", test);
                int[] shown = Ints(run.Data[1]), expected = shown.ToArray();
                // Without a second 2 the array is expected back unchanged; with {2, 1, 2} it
                // becomes {2, 1, 5}.
                int first = System.Array.IndexOf(shown, 2), second = first < 0 ? -1 : System.Array.IndexOf(shown, 2, first + 1);
                if (second >= 0)
                    expected[second] = 5;
                Assert.Equal(expected, Ints(run.Results[0]));
            }
        }

        [Fact]
        public void PT4ArrObjRunsOnTheShippedDatabase()
        {
            Groups.Load("PT4ArrObj");
            Assert.Equal(30, Book.Tasks.Count);
            Groups.RunAll(1, 2, 3, 4, 5, 6);
            // Task 23: the countries whose population does not exceed N.
            var run = Book.Run("23", 4);
            int n = Int(run.Data[0]);
            // The expected countries are taken from the same database the group uses.
            var expected = ABCDatabases.ABCDatabases.GetCountries().Where(c => c.Population <= n).ToArray();
            Assert.Equal(expected.Length, Int(run.Results[0]));
            Assert.Equal(expected.Select(ABCDatabases.ABCDatabases.PrintAttributeString), ((object[])run.Results[1].Value).Cast<string>());
            var pupils = ABCDatabases.ABCDatabases.GetPupils();
            // Enumerable.Range(5, 7) covers classes 5 to 11, each needing at least one pupil.
            Assert.All(Enumerable.Range(5, 7), c => Assert.Contains(pupils, p => p.Cls == c));
            // Some pupil must read as female through both gender properties.
            Assert.Contains(pupils, p => p.Gender == ТипПола.Жен && p.Пол == ТипПола.Жен);
        }
    }
}
