/*
 * Exercises the machine learning libraries on small hand-made data: a clustering console program,
 * CSV loading into data frames, datasets and label encoding, matrix algebra, clusterers,
 * classifiers, regressors, data pipelines with date encoders, and the library's error types. Most
 * tests share the two-blob matrix and its class vector, whose groups lie far enough apart that
 * each model tried is expected to split them cleanly.
 */
using System;
using System.IO;
using System.Linq;
using DataFrameABC;
using DataFrameABCCore;
using LinearAlgebraML;
using MLCoreABC;
using MLDatasets;
using MLExceptions;
using MLModelsABC;
using MLPipelineABC;
using PreprocessorABC;
using Xunit;

namespace Compilers.Tests.ML
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so the console capture below does not
    /// interleave with other Console tests.
    /// </summary>
    [Collection("Console")]
    public class MLTests
    {
        // Two well separated groups of points: rows 0..3 near (0,0), rows 4..7 near (10,10).
        static readonly Matrix Blobs = new double[,] { { 0, 0 }, { 0, 1 }, { 1, 0 }, { 1, 1 }, { 10, 10 }, { 10, 11 }, { 11, 10 }, { 11, 11 } };
        static readonly int[] BlobClasses = { 0, 0, 0, 0, 1, 1, 1, 1 };

        [Fact]
        public void CityClustersProgramPrintsFourClustersLargestFirst()
        {
            // Clears the shared runtime configuration so the program starts empty whatever an
            // earlier test in the process left there.
            PABCSystem.PABCSystem.__CONFIG__.Clear();
            string output = ConsoleCapture.Run(() => e.Program.Main());
            // Splitting on '\n' and trimming '\r' makes the comparisons hold for both line-ending
            // styles.
            var lines = output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
            Assert.Equal("Число кластеров: 4", lines[0]);
            Assert.Equal(4, lines.Count(l => l.StartsWith("Кластер ")));
            Assert.Contains("  Москва (13010)", lines);
            int first = Array.IndexOf(lines, "Кластер 1:");
            // Counts the member lines of the first cluster: everything after its heading up to the
            // first blank line.
            Assert.True(lines.Skip(first + 1).TakeWhile(l => l != "").Count() <= 4);
        }

        [Fact]
        public void DataFrameLoadsCsvInfersTypesAndSplits()
        {
            string file = Path.GetTempFileName();
            // The file mixes a quoted name holding a comma, an NA score, yes/no flags and ISO
            // dates, one per inferred column type.
            File.WriteAllText(file, "id,name,score,ok,day\n1,\"Smith, J\",2.5,yes,2024-01-02\n2,Lee,NA,no,2024-01-03\n3,Kim,4.5,yes,2024-01-04\n4,Ann,1,no,2024-01-05\n");
            var df = DataFrame.FromCsv(file, categoricalColumns: new[] { "name" });
            Assert.Equal(new[] { ColumnType.ctInt, ColumnType.ctStr, ColumnType.ctFloat, ColumnType.ctBool, ColumnType.ctDateTime }, df.Schema.Types);
            Assert.True(df.IsCategorical("name"));
            Assert.Equal("Smith, J", df.StringValues("name")[0]);
            Assert.Equal(1, df["score"].MissingCount());
            // The NA row is skipped: (2.5 + 4.5 + 1) / 3 = 8 / 3, compared to 9 decimal places.
            Assert.Equal((2.5 + 4.5 + 1) / 3, df["score"].Mean(), 9);
            Assert.Equal(2, df.Head(2).RowCount());
            // A fraction of 0.25 on four rows puts one row in the second part and three in the
            // first.
            var split = df.TrainTestSplit(0.25, true, 1);
            Assert.Equal(3, split.Item1.RowCount());
            Assert.Equal(1, split.Item2.RowCount());
            var cursor = df.GetCursor();
            Assert.True(cursor.MoveNext());
            Assert.Equal(1, cursor.Int("id"));
            // Reading an int column as a string throws rather than converting the value.
            Assert.Throws<MLException>(() => cursor.Str("id"));
            // Quoted numbers load as numbers.
            File.WriteAllText(file, "n,x\n\"1\",\"2.5\"\n3,4\n");
            var quoted = DataFrame.FromCsv(file);
            Assert.Equal(new[] { ColumnType.ctInt, ColumnType.ctFloat }, quoted.Schema.Types);
            Assert.Equal(0, quoted["x"].MissingCount());
            // The quoted values were parsed as numbers, so n averages (1 + 3) / 2 = 2.
            Assert.Equal(2, quoted["n"].Mean(), 9);
        }

        [Fact]
        public void CsvRowShorterThanTheHeaderLoadsWithNA()
        {
            string file = Path.GetTempFileName();
            // Bob's row stops after the age, so only his score is missing.
            File.WriteAllText(file, "name,age,score\nAnn,31,4.5\nBob,27\nCid,45,3.0\n");
            var df = DataFrame.FromCsv(file);
            Assert.Equal(3, df.RowCount());
            Assert.Equal(1, df["score"].MissingCount());
            // All three ages load: (31 + 27 + 45) / 3 = 103 / 3.
            Assert.Equal((31 + 27 + 45) / 3.0, df["age"].Mean(), 9);
        }

        [Fact]
        public void DatasetFromDataSplitsDescribesAndEncodesLabels()
        {
            var df = new DataFrame();
            df.AddFloatColumn("x", new double[] { 1, 2, 3, 4, 5, 6 });
            df.AddStrColumn("cls", new[] { "b", "a", "b", "a", "b", "a" });
            var ds = Dataset.FromData(df, TaskType.Classification, new[] { "x" }, "cls");
            // The two parts together must hold all six rows, so no row is lost or repeated by the
            // stratified split.
            var split = ds.StratifiedTrainTestSplit(0.34, 3);
            Assert.Equal(6, split.Item1.RowCount() + split.Item2.RowCount());
            Assert.False(ds.Describe().Schema.CategoricalFlags.Any(f => f));
            var enc = new LabelEncoder().Fit(ds);
            // Encoding then decoding the first two rows gives back their labels in row order, b
            // then a.
            Assert.Equal(new[] { "b", "a" }, enc.Decode(enc.Transform(ds).Take(2).ToArray()));
        }

        [Fact]
        public void LinearAlgebraArithmeticEigenPcaAndSplit()
        {
            Matrix a = new double[,] { { 2, 1 }, { 1, 2 } };
            // Row 0 of a times column 0 of a is 2*2 + 1*1 = 5.
            Assert.Equal(5, (a * a)[0, 0]);
            Assert.Equal(1, a.Transpose()[0, 1]);
            var eig = a.EigenSymmetric();
            // The eigenvalues of [[2,1],[1,2]] are 1 and 3; rounding to 6 digits and sorting
            // ignores the order and tiny errors.
            Assert.Equal(new[] { 1.0, 3.0 }, eig.Item1.Data.Select(v => Math.Round(v, 6)).OrderBy(v => v));
            // One rotation diagonalises a 2x2 matrix, so one iteration is enough.
            Assert.Equal(3, a.EigenSymmetric(1e-12, 1).Item1.Data.Max(), 9);
            var pca = Blobs.PCA(1);
            // One component over two features; the blobs spread along the diagonal.
            Assert.Equal(2, pca.Item1.RowCount);
            // Equal absolute loadings put the component on the diagonal (1,1)/√2, up to sign, as
            // the symmetric blobs require.
            Assert.Equal(Math.Abs(pca.Item1[0, 0]), Math.Abs(pca.Item1[1, 0]), 6);
            Vector v1 = new double[] { 1, 2 };
            v1 += new Vector(new double[] { 1, 1 });
            v1 *= 2;
            // (1,2) + (1,1) = (2,3), then doubled in place to (4,6).
            Assert.Equal(new double[] { 4, 6 }, v1.Data);
            // With 0.25 of eight rows held out, the first item keeps 6 rows and the fourth has 2
            // entries.
            var tt = ValidationML.Validation.TrainTestSplit(Blobs, new Vector(BlobClasses), 0.25, 1);
            Assert.Equal(6, tt.Item1.RowCount);
            Assert.Equal(2, tt.Item4.Length);
        }

        [Fact]
        public void ClusterersFindTheTwoGroups()
        {
            var km = new KMeans(2, 300, 1e-4, 5, 42);
            km.Fit(Blobs);
            var labels = km.Predict(Blobs);
            Assert.All(labels.Take(4), l => Assert.Equal(labels[0], l));
            Assert.NotEqual(labels[0], labels[4]);
            // (10.5, 10.5) is the mean of the four points of the upper blob.
            Assert.Contains(km.Centers(), c => Math.Abs(c[0] - 10.5) < 1e-9 && Math.Abs(c[1] - 10.5) < 1e-9);
            // Within a blob points lie at most √2 ≈ 1.41 apart while the blobs are about 12.7
            // apart, so a radius of 1.5 joins each blob and keeps them apart.
            var db = new DBSCAN(1.5, 2).FitPredict(Blobs);
            Assert.Equal(2, db.Distinct().Count());
        }

        [Fact]
        public void ClassifiersSeparateTheGroups()
        {
            Matrix probe = new double[,] { { 0.5, 0.5 }, { 10.5, 10.5 } };
            IClassifier[] models =
            {
                new KNNClassifier(3), new LogisticRegression(), new DecisionTreeClassifier(),
                new RandomForestClassifier(10, seed: 1), new ClassificationMatrixPipeline(new KNNClassifier(1)).Add(new StandardScaler()) as IClassifier
            };
            foreach (var m in models)
                Assert.Equal(new[] { 0, 1 }, m.Fit(Blobs, BlobClasses).Predict(probe));
            var tree = new DecisionTreeClassifier();
            tree.Fit(Blobs, BlobClasses);
            // Class 1 is named "high" here, so finding it shows the view prints the leaf for that
            // class.
            string view = new DecisionTreeView(tree.fCore.fRoot, new[] { "x", "y" }, new[] { "low", "high" }).ToString();
            Assert.Contains("high", view);
            // A copy's fit, or a refit, on more classes than the first fit had.
            int[] four = { 0, 0, 1, 1, 2, 2, 3, 3 };
            // Four classes, two rows each, so predicting the training rows must return the labels
            // unchanged, for the copy and then for a refit of the original.
            Assert.Equal(four, ((IClassifier)tree.Clone()).Fit(Blobs, four).Predict(Blobs));
            Assert.Equal(four, tree.Fit(Blobs, four).Predict(Blobs));
        }

        [Fact]
        public void RegressorsFitALine()
        {
            // y = 2 * x0 + 1
            Matrix X = new double[,] { { 0 }, { 1 }, { 2 }, { 3 }, { 4 }, { 5 }, { 6 }, { 7 } };
            var y = new Vector(new double[] { 1, 3, 5, 7, 9, 11, 13, 15 });
            Matrix probe = new double[,] { { 2 } };
            // A penalty of 1e-9 leaves each penalised model at the least-squares line, so x = 2
            // predicts 2*2 + 1 = 5 to 3 decimals.
            IRegressor[] exact = { new LinearRegression(), new RidgeRegression(1e-9), new LassoRegression(1e-9), new ElasticNet(1e-9, 1e-9) };
            foreach (var m in exact)
                Assert.Equal(5, m.Fit(X, y).Predict(probe)[0], 3);
            // These models only approximate the line, so a prediction within 1.5 of 5 is accepted.
            IRegressor[] near = { new KNNRegressor(1), new DecisionTreeRegressor(), new RandomForestRegressor(20, seed: 1), new GradientBoostingRegressor(200), new RegressionMatrixPipeline(new LinearRegression()) };
            foreach (var m in near)
                Assert.InRange(m.Fit(X, y).Predict(probe)[0], 3.5, 6.5);
            var scaled = new StandardScaler().Fit(X).Transform(X);
            // After scaling, the single column averages 0 to 9 decimal places.
            Assert.Equal(0, scaled.ColumnMeans()[0], 9);
        }

        [Fact]
        public void GradientBoostingWithSubsampleFitsAndPredicts()
        {
            Matrix X = new double[,] { { 0 }, { 1 }, { 2 }, { 3 }, { 4 }, { 5 }, { 6 }, { 7 } };
            var y = new Vector(new double[] { 1, 3, 5, 7, 9, 11, 13, 15 });
            // Predicting on the training inputs, each value must lie within 2 of its target.
            var pred = new GradientBoostingRegressor(200, subsample: 0.7, seed: 1).Fit(X, y).Predict(X);
            for (int i = 0; i < y.Length; i++)
                Assert.InRange(pred[i], y[i] - 2, y[i] + 2);
        }

        [Fact]
        public void DataPipelinesWithDateEncodersFitAndPredict()
        {
            var df = new DataFrame();
            var days = Enumerable.Range(0, 8).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray();
            df.AddDateTimeColumn("day", days);
            df.AddFloatColumn("x", new double[] { 0, 0, 0, 0, 10, 10, 10, 10 });
            df.AddStrColumn("cls", new[] { "lo", "lo", "lo", "lo", "hi", "hi", "hi", "hi" });
            df.AddFloatColumn("y", new double[] { 1, 1, 1, 1, 21, 21, 21, 21 });
            // One nearest neighbour on training rows returns their own labels, so rows 0 and 7
            // give lo and hi.
            var cls = DataPipeline.BuildClassification("cls", new[] { "day", "x" }, new DateTimeOrdinalEncoder("day"), new KNNClassifier(1)).Fit(df);
            Assert.Equal(new[] { "lo", "hi" }, cls.PredictLabels(df.TakeRows(new[] { 0, 7 })));
            // The day of week is encoded cyclically beside x, and the linear fit must reproduce
            // row 7's target 21 to 6 decimals.
            var reg = DataPipeline.BuildRegression("y", new[] { "day", "x" }, new DateTimeCyclicEncoder("day", DatePartKind.dpDayOfWeek)).With(new LinearRegression()).Fit(df);
            Assert.Equal(21, reg.Predict(df).Data[7], 6);
            var clu = DataPipeline.BuildClustering(new[] { "x" }, new KMeans(2, seed: 1));
            var labels = clu.FitPredict(df);
            Assert.NotEqual(labels[0], labels[7]);
            // Predict after FitPredict must give the same labels for the same frame.
            Assert.Equal(labels, clu.Predict(df));
        }

        [Fact]
        public void ErrorPathsRaiseTheLibrarysErrors()
        {
            // Predicting before any Fit raises the not-fitted error.
            Assert.Throws<MLNotFittedException>(() => new LinearRegression().Predict(Blobs));
            // Eight rows against two labels raise the dimension error.
            Assert.Throws<MLDimensionException>(() => new KNNClassifier(1).Fit(Blobs, new[] { 0, 1 }));
            Matrix bad = new double[,] { { double.NaN, 1 } };
            // A NaN in the input is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => new KMeans(1).Fit(bad));
            // A test fraction of 2 is out of range; the message must not carry the marker checked
            // below.
            var ex = Assert.Throws<ArgumentException>(() => new DataFrame().TrainTestSplit(2));
            Assert.DoesNotContain("!!", ex.Message);
            string file = Path.GetTempFileName();
            // The second row opens a quote that never closes, which strict loading reports.
            File.WriteAllText(file, "a,b\n1,\"open\n");
            Assert.Throws<MLException>(() => CsvLoader.Load(file, strict: true));
            // The fresh temporary file is empty, and loading it raises MLException even without
            // strict.
            Assert.Throws<MLException>(() => CsvLoader.Load(Path.GetTempFileName()));
        }
    }
}
