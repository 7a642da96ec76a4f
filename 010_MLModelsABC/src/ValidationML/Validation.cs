/*
 * Splits a dataset at random into training and test parts. Both TrainTestSplit overloads validate
 * their arguments the same way and shuffle the row indices with a seeded Random. Each sizes the
 * test part as testRatio of the rows, clamped so neither part is empty, and copies rows together
 * with their targets in shuffled order. The overloads differ only in whether y is a Vector or an
 * int[] array.
 */
namespace ValidationML {
    using LinearAlgebraML;
    using System;
    using System.Linq;
    using static PABCSystem.PABCSystem;
    using static MLExceptions.MLExceptions;

        /// <summary>
        /// Holds no state: each call builds its own Random, so calls do not affect one another.
        /// </summary>
        public static class Validation
        {
            // Случайное разделение набора данных на обучающую и тестовую части (перемешивание индексов)
            // Входные параметры:
            // X — матрица признаков (M × N).
            // y — вектор значений целевой переменной (длины M).
            // testRatio — доля тестовых данных в интервале (0,1) (по умолчанию 0.2).
            // seed — seed генератора; при отрицательном значении используется Environment.TickCount & int.MaxValue.
            // Возвращает кортеж (X_train, X_test, y_train, y_test).
            public static System.Tuple<Matrix, Matrix, Vector, Vector> TrainTestSplit(Matrix X, Vector y, double testRatio=0.2, int seed=-1)
            {
            if (X == null)
            {
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", 'X');
            }
            if (y == null)
            {
                ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", 'y');
            }
            if (X.RowCount != y.Length)
            {
                DimensionError("Несоответствие размерностей в TrainTestSplit: X.RowCount={0}, y.Length={1}!!Dimension mismatch in TrainTestSplit: X.RowCount={0}, y.Length={1}", X.RowCount, y.Length);
            }
            // The negated comparisons also reject a NaN testRatio, which fails both tests. The
            // values 0 and 1 themselves are excluded.
            if (!(testRatio > 0.0) || !(testRatio < 1.0))
            {
                ArgumentError("Параметр testRatio должен быть в интервале (0,1), получено {0}!!Parameter testRatio must be in (0,1), got {0}", testRatio);
            }
            //
            var rows = X.RowCount;
            var cols = X.ColCount;
            // Two rows are the minimum because each part receives at least one row.
            if (rows < 2)
            {
                ArgumentError("Для {0} требуется как минимум 2 объекта!!At least 2 samples are required for {0}", "TrainTestSplit");
            }
            //
            if (seed < 0) { seed = Environment.TickCount & int.MaxValue; };
            var rnd = new Random(seed);
            //создаётся перестановочный массив индексов
            var perm = Arr(InternalRange(0, rows - 1));
            // perm is shuffled in place. Its first trainRows entries pick the training rows and
            // the remaining entries pick the test rows.
            PABCSystem_implementation______.PABCSystem_implementation______.Shuffle<int>(perm, rnd);
            //
            var rawTest = (int)Round(rows * testRatio);
            // Example: 10 rows with testRatio 0.2 give 2 test and 8 training rows. With 3 rows and
            // testRatio 0.1 the raw value 0.3 rounds to 0, is clamped up to 1 test row, and leaves
            // 2 for training.
            var testRows = PABCSystem_implementation______.PABCSystem_implementation______.Clamp(rawTest, 1, rows - 1);
            var trainRows = rows - testRows;
            //
            var Xtrain = new Matrix(trainRows, cols);
            var Xtest = new Matrix(testRows, cols);
            var ytrain = new Vector(trainRows);
            var ytest = new Vector(testRows);
            for (int i = 0; i <= trainRows - 1; i++)
            {
                // Row i of Xtrain comes from source row perm[i], and its target is copied from the
                // same index so X and y stay aligned.
                var src = perm[i];
                for (int j = 0; j <= cols - 1; j++)
                {
                    Xtrain[i, j] = X[src, j];
                }
                ytrain[i] = y[src];
            }
            for (int i = 0; i <= testRows - 1; i++)
            {
                // Test rows continue in perm where the training part ended. Each source index
                // therefore lands in exactly one part, and every row is used once.
                var src2 = perm[trainRows + i];
                for (int j = 0; j <= cols - 1; j++)
                {
                    Xtest[i, j] = X[src2, j];
                }
                ytest[i] = y[src2];
            }
            return Tuple.Create(Xtrain, Xtest, ytrain, ytest);
            }

            // Случайное разделение набора данных на обучающую и тестовую части для целочисленных меток (полезно для классификации)
            // Входные параметры:
            // X — матрица признаков (M × N).
            // y — вектор целочисленных меток (длины M).
            // testRatio — доля тестовых данных в интервале (0,1) (по умолчанию 0.2).
            // seed — seed генератора; при отрицательном значении используется Environment.TickCount & int.MaxValue.
            // Возвращает кортеж (X_train, X_test, y_train, y_test).
            public static System.Tuple<Matrix, Matrix, int[], int[]> TrainTestSplit(Matrix X, int[] y, double testRatio = 0.2, int seed = -1)
            {
                if (X == null)
                {
                    ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", 'X');
                }
                if (y == null)
                {
                    ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", 'y');
                }
                if (X.RowCount != y.Length)
                {
                    DimensionError("Несоответствие размерностей в TrainTestSplit: X.RowCount={0}, y.Length={1}!!Dimension mismatch in TrainTestSplit: X.RowCount={0}, y.Length={1}", X.RowCount, y.Length);
                };
                // The same range rule as in the Vector overload applies: the ratio must lie
                // strictly inside (0,1), and NaN is rejected.
                if (!(testRatio > 0.0) || !(testRatio < 1.0))
                {
                    ArgumentError("Параметр testRatio должен быть в интервале (0,1), получено {0}!!Parameter testRatio must be in (0,1), got {0}", testRatio);
                }
                var rows = X.RowCount;
                var cols = X.ColCount;
                if (rows < 2)
                {
                    ArgumentError("Для {0} требуется как минимум 2 объекта!!At least 2 samples are required for {0}", "TrainTestSplit");
                }
                // A negative seed selects a time-based non-negative seed, while a fixed seed
                // repeats the split for the same data.
                if (seed < 0) seed = System.Environment.TickCount & int.MaxValue;
                var rnd = new System.Random(seed);
                //создаётся перестановочный массив индексов
                var perm = Arr(InternalRange(0, rows - 1));
                PABCSystem_implementation______.PABCSystem_implementation______.Shuffle<int>(perm, rnd);
                // Sizing matches the Vector overload: testRatio times rows, rounded and clamped to
                // between 1 and rows-1.
                var rawTest = (int)Round(rows * testRatio);
                var testRows = PABCSystem_implementation______.PABCSystem_implementation______.Clamp(rawTest, 1, rows - 1);
                var trainRows = rows - testRows;
                var Xtrain = new Matrix(trainRows, cols);
                var Xtest = new Matrix(testRows, cols);
                var ytrain = new int[trainRows];
                var ytest = new int[testRows];
                for (var i = 0; i <= trainRows - 1; i++)
                {
                    int src = perm[i];
                    for (var j = 0; j <= cols - 1; j++)
                    {
                        Xtrain[i, j] = X[src, j];
                    }
                    ytrain[i] = y[src];
                }
                for (var i = 0; i <= testRows - 1; i++)
                {
                    // Test rows start at perm[trainRows], and each integer label moves together
                    // with its feature row.
                    var src = perm[trainRows + i];
                    for (var j = 0; j <= cols - 1; j++)
                    {
                        Xtest[i, j] = X[src, j];
                    }
                    ytest[i] = y[src];
                }
                return Tuple.Create(Xtrain, Xtest, ytrain, ytest);
            }

        } //public static class Validation
    } //namespace ValidationML
