using System.Linq;
using System.Text.RegularExpressions;
using PT4Engine;
using Xunit;

namespace Compilers.Tests.ProblemBook
{
    [Collection("Console")]
    public class ExamTests
    {
        static int Int(Item item) => (int)item.Value;

        [Fact]
        public void GroupRegisters147Tasks()
        {
            Groups.Load("xPT4AExam");
            Assert.Equal("Exam tasks", Book.Subtitle);
            Assert.Equal(147, Book.Tasks.Count);
            Assert.Equal("A01", Book.Tasks[0]);
            Assert.Equal("K15", Book.Tasks[146]);
            Assert.DoesNotContain(Book.Tasks, t => t.StartsWith("F") || t == "C10" || t == "C11" || t == "C12");
        }

        [Fact]
        public void EveryTaskRunsItsNineTests()
        {
            Groups.Load("xPT4AExam");
            foreach (var task in Book.Tasks)
                for (int test = 1; test <= 9; test++)
                {
                    var run = Book.Run(task, test);
                    Assert.Equal(9, run.TestCount);
                    Assert.NotEmpty(run.Data);
                    Assert.NotEmpty(run.Results);
                }
        }

        [Fact]
        public void ExpectedResultsComeFromTheShownData()
        {
            Groups.Load("xPT4AExam");
            // B01 (div and mod): the tens and the units digit of a two-digit number.
            var b01 = Book.Run("B01", 4);
            int x = Int(b01.Data[0]);
            Assert.Equal(new[] { x / 10, x % 10 }, b01.Results.Select(Int));
            // D06 (progression): 1, 4, 7, ... of N terms.
            var d06 = Book.Run("D06", 2);
            int n = Int(d06.Data[0]);
            Assert.Equal(Enumerable.Range(0, n).Select(i => 1 + 3 * i), ((object[])d06.Results[0].Value).Cast<int>());
            // G01 (sums): the sum of the first N odd numbers is N squared.
            var g01 = Book.Run("G01", 7);
            Assert.Equal(Int(g01.Data[0]) * Int(g01.Data[0]), Int(g01.Results[0]));
            // H09: the first of A, A-4.1, ... that lies below B.
            var h09 = Book.Run("H09", 1);
            double a = (double)h09.Data[0].Value, b = (double)h09.Data[1].Value, first = (double)h09.Results[0].Value;
            Assert.True(first < b && first + 4.1 >= b - 1e-9 && first <= a);
            // J05 to J07: the count of three-digit numbers, the sum of the even ones, the count of
            // multiples of 3.
            void J(string task, System.Func<int[], int> answer)
            {
                var run = Book.Run(task, 3);
                Assert.Equal(answer(((object[])run.Data[1].Value).Cast<int>().ToArray()), Int(run.Results[0]));
            }
            J("J05", v => v.Count(i => i >= 100 && i <= 999));
            J("J06", v => v.Where(i => i % 2 == 0).Sum());
            J("J07", v => v.Count(i => i % 3 == 0));
            // G08: 2*1 + 4*9 + 6*25 + ... of N terms.
            var g08 = Book.Run("G08", 5);
            Assert.Equal(Enumerable.Range(1, Int(g08.Data[0])).Sum(k => 2 * k * (2 * k - 1) * (2 * k - 1)), Int(g08.Results[0]));
            // C05: the number of digits of the number shown. C06: a pulse of 120 to 160 is medium,
            // 161 to 180 low, and above that high.
            for (int test = 1; test <= 9; test++)
            {
                var c05 = Book.Run("C05", test);
                Assert.Equal(Int(c05.Data[0]).ToString().Length, Int(c05.Results[0]));
                var c06 = Book.Run("C06", test);
                int pulse = Int(c06.Data[0]);
                Assert.Equal(pulse <= 160 ? "средний" : pulse <= 180 ? "низкий" : "высокий", (string)c06.Results[0].Value);
            }
            // H10: what the program shown prints, the largest and then the smallest s[i] outside [A; B].
            var h10 = Book.Run("H10", 2);
            var outside = Enumerable.Range(1, 100).Select(i => 2 * i * i - 9 * i + 1).Where(v => v < Int(h10.Data[0]) || v > Int(h10.Data[1]));
            Assert.Equal(new[] { System.Math.Max(0, outside.Max()), System.Math.Min(999, outside.Min()) }, h10.Results.Select(Int));
            // K01: the algorithm shown, run on the N shown with the B that it sets.
            var k01 = Book.Run("K01", 1);
            int divisor = int.Parse(Regex.Match(k01.Text, @"B = (\d+)").Groups[1].Value), odd = 0;
            for (int v = Int(k01.Data[0]); v > 0; v /= divisor)
                if (v % 10 % 2 == 1)
                    odd++;
            Assert.Equal(odd, Int(k01.Results[0]));
        }
    }
}
