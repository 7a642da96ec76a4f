/*
 * Checks a confusion matrix built from two label arrays, whose labels come out sorted, then the
 * plotting helpers that normalize counts and reorder a matrix together with its class names.
 */
using System.Linq;
using MetricsABC;
using Xunit;
using Plot = PlotML_implementation______.PlotML_implementation______;

namespace Compilers.Tests.ML
{
    public class ConfusionMatrixTests
    {
        [Fact]
        public void ConfusionMatrixCountsNormalizesAndSortsByClassName()
        {
            var cm = new ConfusionMatrix(new object[] { "b", "a", "b", "c", "a" }, new object[] { "b", "b", "b", "c", "a" });
            Assert.Equal(new object[] { "a", "b", "c" }, cm.Labels);
            // Rows follow the first array and columns the second: the pairs (a,a) and (a,b) make
            // row a read 1, 1, 0.
            Assert.Equal(new[,] { { 1, 1, 0 }, { 0, 2, 0 }, { 0, 0, 1 } }, cm.Matrix);
            var m = Plot.IntMatrixToReal(new[,] { { 3, 1 }, { 0, 0 } });
            Assert.Equal(new[,] { { 0.75, 0.25 }, { 0, 0 } }, Plot.NormalizeConfusionMatrix(m, MatrixNormalization.ByRow));
            // By column, 3/3 and 1/1 give 1 each, and the all-zero row stays zero instead of
            // dividing by zero.
            Assert.Equal(new[,] { { 1.0, 1.0 }, { 0, 0 } }, Plot.NormalizeConfusionMatrix(m, MatrixNormalization.ByColumn));
            Assert.Equal(new[,] { { 0.75, 0.25 }, { 0, 0 } }, Plot.NormalizeConfusionMatrix(m, MatrixNormalization.All));
            Assert.Equal(m, Plot.NormalizeConfusionMatrix(m, MatrixNormalization.None));
            var names = new[] { "dog", "cat" };
            var counts = new double[,] { { 5, 1 }, { 2, 7 } };
            Plot.SortConfusionMatrixByClassNames(ref counts, ref names);
            Assert.Equal(new[] { "cat", "dog" }, names);
            // Sorting moves rows and columns together, so the dog-dog count 5 ends bottom right
            // and cat-cat 7 top left.
            Assert.Equal(new double[,] { { 7, 2 }, { 1, 5 } }, counts);
        }
    }
}
