using System;
using System.Linq;
using System.IO;
using System.Numerics;
using PABCSystem;
using MLExceptions;

namespace LinearAlgebraML
{
    /// <summary>
    /// Матрица с поддержкой базовых линейных операций.
    /// </summary>
    /// <remarks>
    /// Класс хранит двумерный массив double и реализует индексатор, создание матриц,
    /// вычисление статистик по столбцам и базовые операции над матрицами.
    /// </remarks>
    public class Matrix
    {
        internal double[,] fdata;

        public void Init()
        {
        }

        /// <summary>
        /// Доступ к элементу матрицы по индексам.
        /// </summary>
        /// <remarks>
        /// Используется индексатор матрицы. Первый индекс — строка, второй — столбец.
        /// </remarks>
        public double this[int i, int j] { get { return GetElement(i, j); } set { SetData(i, j, value); } }

        /// <returns>
        /// Новая матрица размер r на c с заполнителем по умолчанию.
        /// </returns>
        /// <remarks>
        /// Конструктор создаёт матрицу указанного размера и выделяет внутренний массив.
        /// </remarks>
        public Matrix(int r, int c)
        {
            Init();
            if (r < 0 || c < 0)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Размеры матрицы должны быть неотрицательными!!Matrix size must be non-negative");
            }
            fdata = new double[r, c];
        }

        /// <returns>
        /// Матрица со скопированными значениями из массива.
        /// </returns>
        /// <remarks>
        /// Создаётся копия переданного двумерного массива. Исходный массив не связывается с внутренним буфером матрицы.
        /// </remarks>
        public Matrix(double[,] values)
        {
            Init();
            if (values == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("values не может быть nil!!values cannot be nil");
            }
            fdata = PABCSystem.PABCSystem.Copy(values);
        }

        /// <returns>
        /// Матрица, где каждый вектор образует строку.
        /// </returns>
        /// <remarks>
        /// Конструктор принимает массив векторов, все векторы должны иметь одинаковую длину.
        /// </remarks>
        public Matrix(Vector[] values)
        {
            Init();
            int rows;
            int cols;
            if (values == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("values не может быть nil!!values cannot be nil");
            }
            rows = values.Length;
            if (rows == 0)
            {
                MLExceptions.MLExceptions.ArgumentError("values не может быть пустым!!values cannot be empty");
            }
            if (values[0] == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("Вектор не может быть nil!!vector cannot be nil");
            }
            cols = values[0].Length;
            if (cols == 0)
            {
                MLExceptions.MLExceptions.ArgumentError("Вектор пуст!!Vector is empty");
            }
            for (int i = 1; i <= rows - 1; i++)
            {
                if (values[i] == null)
                {
                    MLExceptions.MLExceptions.ArgumentNullError("Вектор не может быть nil!!vector cannot be nil");
                }
                if (values[i].Length != cols)
                {
                    MLExceptions.MLExceptions.ArgumentError("Строки матрицы имеют разную длину!!matrix rows have different lengths");
                }
            }
            fdata = new double[rows, cols];
            for (int r = 0; r <= rows - 1; r++)
            {
                for (int c = 0; c <= cols - 1; c++)
                {
                    fdata[r, c] = values[r][c];
                }
            }
        }

        public static implicit operator Matrix(double[,] a) { Matrix b = new Matrix(a); return b; }

        public static implicit operator Matrix(Vector[] a) { Matrix b = new Matrix(a); return b; }

        public static implicit operator Matrix(double[][] a) { Matrix b = new Matrix(PABCSystem.PABCSystem.Matr<double>(a)); return b; }

        protected internal static double IntToDouble(int a)
        {
            double Result;

            int x = a;
            Result = x;
            return Result;
        }

        protected internal static double[] ConvertIntRow(int[] a)
        {
            double[] Result;

            int[] __tmp1 = a;
            Result = PABCSystem_implementation______.PABCSystem_implementation______.ConvertAll<int, double>(__tmp1, IntToDouble);
            return Result;
        }

        public static implicit operator Matrix(int[][] a) { Matrix b = new Matrix(PABCSystem.PABCSystem.Matr<double>(PABCSystem_implementation______.PABCSystem_implementation______.ConvertAll<int[], double[]>(a, ConvertIntRow))); return b; }

        /// <returns>
        /// Количество строк в матрице.
        /// </returns>
        /// <remarks>
        /// Свойство возвращает число строк. У пустой матрицы значение равно 0.
        /// </remarks>
        public int RowCount { get { return GetRowCount(); } }

        internal int GetColCount()
        {
            int Result;

            Result = PABCSystem_implementation______.PABCSystem_implementation______.ColCount<double>(fdata);
            return Result;
        }

        /// <returns>
        /// Количество столбцов матрицы.
        /// </returns>
        /// <remarks>
        /// Свойство возвращает число столбцов, для пустой матрицы 0.
        /// </remarks>
        public int ColCount { get { return GetColCount(); } }

        /// <returns>
        /// Внутренний массив с элементами матрицы.
        /// </returns>
        /// <remarks>
        /// Доступ предназначен для высокоуровневых операций вычислений.
        /// </remarks>
        public double[,] Data { get { return fdata; } }

        /// <returns>
        /// Пустая матрица.
        /// </returns>
        /// <remarks>
        /// Внутренний массив не выделяется.
        /// </remarks>
        protected internal Matrix() { Init(); }

        public override string ToString()
        {
            string Result = "";

            Result = System.String.Format("{0}", PABCSystem.PABCSystem.__ApplyO2S(fdata));
            return Result;
        }

        /// <returns>
        /// Значение элемента.
        /// </returns>
        /// <remarks>
        /// Используется для чтения элемента по индексам строки и столбца.
        /// </remarks>
        internal double GetElement(int i, int j)
        {
            double Result;

            Result = fdata[i, j];
            return Result;
        }

        /// <remarks>
        /// Используется для записи значения в элемент матрицы по индексам строки и столбца.
        /// </remarks>
        internal void SetData(int i, int j, double value) { fdata[i, j] = value; }

        internal int GetRowCount()
        {
            int Result;

            Result = PABCSystem_implementation______.PABCSystem_implementation______.RowCount<double>(fdata);
            return Result;
        }

        /// <returns>
        /// Вектор сумм по столбцам.
        /// </returns>
        /// <remarks>
        /// Метод суммирует элементы каждого столбца. Пустая матрица даёт пустой вектор.
        /// </remarks>
        public Vector ColumnSums()
        {
            Vector Result;

            Matrix _Self = this;
            int rows = _Self.RowCount;
            int cols = _Self.ColCount;
            Result = new Vector(cols);
            for (int c = 0; c <= cols - 1; c++)
            {
                for (int r = 0; r <= rows - 1; r++)
                {
                    Result[c] = Result[c] + fdata[r, c];
                }
            }
            return Result;
        }

        /// <returns>
        /// Вектор средних значений по столбцам.
        /// </returns>
        /// <remarks>
        /// Метод усредняет значения каждого столбца. Для пустой матрицы возникает ошибка.
        /// </remarks>
        public Vector ColumnMeans()
        {
            Vector Result;

            Matrix _Self = this;
            int n = _Self.RowCount;
            if (n == 0)
            {
                MLExceptions.MLExceptions.Error("Матрица пуста!!Matrix is empty");
            }
            Result = _Self.ColumnSums() / n;
            return Result;
        }

        /// <returns>
        /// Вектор дисперсий по столбцам.
        /// </returns>
        /// <remarks>
        /// Метод вычисляет популяционную дисперсию. Для пустой матрицы возникает ошибка.
        /// </remarks>
        public Vector ColumnVariances()
        {
            Vector Result;

            Matrix _Self = this;
            int n = _Self.RowCount;
            if (n == 0)
            {
                MLExceptions.MLExceptions.Error("Матрица пуста!!Matrix is empty");
            }
            Vector mean = _Self.ColumnMeans();
            int cols = _Self.ColCount;
            Result = new Vector(cols);
            for (int c = 0; c <= cols - 1; c++)
            {
                for (int _i0 = 0; _i0 <= n - 1; _i0++)
                {
                    int r = _i0;
                    double d = fdata[r, c] - mean[c];
                    Result[c] = Result[c] + d * d;
                }
            }
            Result /= n;
            return Result;
        }

        /// <returns>
        /// Вектор стандартных отклонений по столбцам.
        /// </returns>
        /// <remarks>
        /// Метод берёт квадратый корень из дисперсий по столбцам. Для пустой матрицы возникает ошибка.
        /// </remarks>
        public Vector ColumnStd()
        {
            Vector Result;

            Matrix _Self = this;
            Result = _Self.ColumnVariances().Sqrt();
            return Result;
        }

        /// <returns>
        /// Глубокая копия матрицы.
        /// </returns>
        /// <remarks>
        /// Метод создаёт новый Matrix с копией внутренних данных.
        /// </remarks>
        public Matrix Clone()
        {
            Matrix Result;

            Result = new Matrix(fdata);
            return Result;
        }

        /// <returns>
        /// `true`. Then the matrix is symmetric; otherwise, `false`.
        /// </returns>
        /// <remarks>
        /// Matrix A ​​is symmetric when A[i,j] approaches A[j,i] for all i,j. The mention of tolerance helps to deal with any rounding errors.
        /// </remarks>
        public bool IsSymmetric(double tol = 1e-12)
        {
            bool Result;

            Matrix _Self = this;
            if (_Self.RowCount != _Self.ColCount)
            {
                Result = false;
            }
            else
            {
                for (int r = 0; r <= _Self.RowCount - 1; r++)
                {
                    for (int c = r + 1; c <= _Self.ColCount - 1; c++)
                    {
                        if (PABCSystem.PABCSystem.Abs(fdata[r, c] - fdata[c, r]) > tol)
                        {
                            return false;
                        }
                    }
                }
                Result = true;
            }
            return Result;
        }

        /// <returns>
        /// Единичная матрица size n x n.
        /// </returns>
        /// <remarks>
        /// Метод создаёт квадрат матрицы с единичками по диагонали и нулями вокруг, то есть единичную матрицу.
        /// </remarks>
        public static Matrix Identity(int n)
        {
            Matrix Result;

            if (n < 0)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Размеры матрицы должны быть неотрицательными!!Matrix size must be non-negative");
            }
            Result = new Matrix(n, n);
            for (int i1 = 0; i1 <= n - 1; i1++)
            {
                Result[i1, i1] = 1;
            }
            return Result;
        }

        /// <returns>
        /// Кортеж из собственных значений и собственных векторов.
        /// </returns>
        /// <remarks>
        /// Метод запускает алгоритм Якоби для вычисления всех собственных значений и ортономированных собственных векторов
        /// </remarks>
        public System.Tuple<Vector, Matrix> EigenSymmetric(double tol = 1e-12, int maxIter = 100)
        {
            System.Tuple<Vector, Matrix> Result;

            Matrix wv = this;
            if (wv.RowCount != wv.ColCount)
            {
                MLExceptions.MLExceptions.ArgumentError("Матрица должна быть квадратной!!Matrix must be square");
            }
            LinearAlgebraML_implementation______.LinearAlgebraML_implementation______.CheckMatrixFinite(wv);
            if (!(tol > 0))
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр tol должен быть > 0!!tol must be > 0");
            }
            if (maxIter <= 0)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр maxIter должен быть > 0!!maxIter must be > 0");
            }
            if (!wv.IsSymmetric(tol))
            {
                MLExceptions.MLExceptions.ArgumentError("Матрица должна быть симметричной!!Matrix must be symmetric");
            }
            int n = wv.RowCount;
            Matrix A = wv.Clone();
            Matrix V = Matrix.Identity(n);
            double off = 0;
            for (int iter = 0; iter <= maxIter - 1; iter++)
            {
                off = 0;
                for (int _i1 = 0; _i1 <= n - 1; _i1++)
                {
                    int i2 = _i1;
                    for (int _i2 = i2 + 1; _i2 <= n - 1; _i2++)
                    {
                        int j = _i2;
                        off = off + A[i2, j] * A[i2, j];
                    }
                }
                if (PABCSystem.PABCSystem.Sqrt(off) < tol)
                {
                    break;
                }
                int p = 0;
                int q = 1;
                double maxOff = 0;
                for (int _i3 = 0; _i3 <= n - 1; _i3++)
                {
                    int j = _i3;
                    for (int _i4 = j + 1; _i4 <= n - 1; _i4++)
                    {
                        int l = _i4;
                        double absVal = PABCSystem.PABCSystem.Abs(A[j, l]);
                        if (absVal > maxOff)
                        {
                            maxOff = absVal;
                            p = j;
                            q = l;
                        }
                    }
                }
                double app = A[p, p];
                double aqq = A[q, q];
                double apq = A[p, q];
                if (apq == 0)
                {
                    continue;
                }
                double theta = (aqq - app) / (2 * apq);
                double t;
                if (!(theta < 0))
                {
                    t = 1.0 / (theta + PABCSystem.PABCSystem.Sqrt(1 + theta * theta));
                }
                else
                {
                    t = -1.0 / (-theta + PABCSystem.PABCSystem.Sqrt(1 + theta * theta));
                }
                double c = 1.0 / PABCSystem.PABCSystem.Sqrt(1 + t * t);
                double s = t * c;
                for (int _i5 = 0; _i5 <= n - 1; _i5++)
                {
                    int j = _i5;
                    if (j != p && j != q)
                    {
                        double ajp = A[j, p];
                        double ajq = A[j, q];
                        double newAjp = c * ajp - s * ajq;
                        double newAjq = s * ajp + c * ajq;
                        A[j, p] = newAjp;
                        A[p, j] = newAjp;
                        A[j, q] = newAjq;
                        A[q, j] = newAjq;
                    }
                }
                A[p, p] = app - t * apq;
                A[q, q] = aqq + t * apq;
                A[p, q] = 0;
                A[q, p] = 0;
                for (int _i6 = 0; _i6 <= n - 1; _i6++)
                {
                    int j = _i6;
                    double vjp = V[j, p];
                    double vjq = V[j, q];
                    V[j, p] = c * vjp - s * vjq;
                    V[j, q] = s * vjp + c * vjq;
                }
            }
            off = 0;
            for (int r2 = 0; r2 <= n - 1; r2++)
            {
                for (int c2 = r2 + 1; c2 <= n - 1; c2++)
                {
                    off = off + A[r2, c2] * A[r2, c2];
                }
            }
            double currF = PABCSystem.PABCSystem.Sqrt(off);
            if (!(currF < tol))
            {
                MLExceptions.MLExceptions.Error("EigenSymmetric: не сошлось за {0} итераций (off={1}, tol={2})!!EigenSymmetric did not converge in {0} iterations (off={1}, tol={2})", maxIter, currF, tol);
            }
            Vector eigenVals = new Vector(n);
            for (int _i7 = 0; _i7 <= n - 1; _i7++)
            {
                int l = _i7;
                eigenVals[l] = A[l, l];
            }
            for (int _i8 = 0; _i8 <= n - 2; _i8++)
            {
                int j = _i8;
                for (int _i9 = j + 1; _i9 <= n - 1; _i9++)
                {
                    int l = _i9;
                    if (eigenVals[l] > eigenVals[j])
                    {
                        double tmpVal = eigenVals[j];
                        eigenVals[j] = eigenVals[l];
                        eigenVals[l] = tmpVal;
                        for (int _i10 = 0; _i10 <= n - 1; _i10++)
                        {
                            int k = _i10;
                            double tmpVec = V[k, j];
                            V[k, j] = V[k, l];
                            V[k, l] = tmpVec;
                        }
                    }
                }
            }
            for (int j = 0; j <= n - 1; j++)
            {
                double absMax = 0;
                int maxIdx = 0;
                for (int _i11 = 0; _i11 <= n - 1; _i11++)
                {
                    int k = _i11;
                    double abs1 = PABCSystem.PABCSystem.Abs(V[k, j]);
                    if (abs1 > absMax)
                    {
                        absMax = abs1;
                        maxIdx = k;
                    }
                }
                if (V[maxIdx, j] < 0)
                {
                    for (int _i12 = 0; _i12 <= n - 1; _i12++)
                    {
                        int k = _i12;
                        V[k, j] = -V[k, j];
                    }
                }
            }
            Result = System.Tuple.Create<Vector, Matrix>(eigenVals, V);
            return Result;
        }

        /// <returns>
        /// Кортеж из матрицы главных компонент и вектора их дисперсий.
        /// </returns>
        /// <remarks>
        /// Алгоритм PCA центрирует столбцы, строит ковариационную матрицу и находит k её главных компонент.
        /// </remarks>
        public System.Tuple<Matrix, Vector> PCA(int k)
        {
            System.Tuple<Matrix, Vector> Result;

            Matrix _Self = this;
            int n = _Self.RowCount;
            int m = _Self.ColCount;
            LinearAlgebraML_implementation______.LinearAlgebraML_implementation______.CheckMatrixFinite(_Self);
            if (k < 1)
            {
                MLExceptions.MLExceptions.ArgumentError("k должно быть >= 1!!k must be >= 1");
            }
            if (k > m)
            {
                MLExceptions.MLExceptions.ArgumentError("k не может превышать число признаков!!k cannot exceed number of features");
            }
            if (n < 2)
            {
                MLExceptions.MLExceptions.ArgumentError("Требуется как минимум два объекта!!At least two samples required");
            }
            Matrix X = _Self.Clone();
            for (int j = 0; j <= m - 1; j++)
            {
                double mean = 0;
                for (int _i13 = 0; _i13 <= n - 1; _i13++)
                {
                    int i = _i13;
                    mean = mean + X[i, j];
                }
                mean = mean / n;
                for (int _i14 = 0; _i14 <= n - 1; _i14++)
                {
                    int i = _i14;
                    X[i, j] = X[i, j] - mean;
                }
            }
            Matrix C = new Matrix(m, m);
            for (int j = 0; j <= m - 1; j++)
            {
                for (int _i15 = j; _i15 <= m - 1; _i15++)
                {
                    int l = _i15;
                    double sum = 0;
                    for (int _i16 = 0; _i16 <= n - 1; _i16++)
                    {
                        int i = _i16;
                        sum = sum + X[i, j] * X[i, l];
                    }
                    sum = sum / (n - 1);
                    C[j, l] = sum;
                    C[l, j] = sum;
                }
            }
            int maxIter = PABCSystem.PABCSystem.Max(100, m * m * 10);
            System.Tuple<Vector, Matrix> ev = C.EigenSymmetric(1e-12, maxIter);
            Vector eigenVals = ev.Item1;
            Matrix eigenVecs = ev.Item2;
            Matrix W = new Matrix(m, k);
            Vector vars = new Vector(k);
            for (int j = 0; j <= k - 1; j++)
            {
                vars[j] = eigenVals[j];
                for (int _i17 = 0; _i17 <= m - 1; _i17++)
                {
                    int i = _i17;
                    W[i, j] = eigenVecs[i, j];
                }
            }
            Result = System.Tuple.Create<Matrix, Vector>(W, vars);
            return Result;
        }

        /// <summary>
        /// Проверяет совместимость размеров матриц для умножения.
        /// </summary>
        /// <remarks>
        /// Метод сообщает об ошибке размерности, если число столбцов A не равно числу строк B.
        /// </remarks>
        internal static void CheckMulSize(Matrix A, Matrix B)
        {
            if (A.ColCount != B.RowCount)
            {
                MLExceptions.MLExceptions.DimensionError("Несоответствие размеров при умножении матриц: {0}x{1} * {2}x{3}!!Matrix multiply size mismatch: {0}x{1} * {2}x{3}", A.RowCount, A.ColCount, B.RowCount, B.ColCount);
            }
        }

        /// <returns>
        /// Транспонированная матрица.
        /// </returns>
        /// <remarks>
        /// Результирующая матрица должна иметь размеры ColCount на RowCount.
        /// </remarks>
        public Matrix Transpose()
        {
            Matrix Result;

            Matrix _Self = this;
            Result = new Matrix(_Self.ColCount, _Self.RowCount);
            for (int r = 0; r <= _Self.RowCount - 1; r++)
            {
                for (int c = 0; c <= _Self.ColCount - 1; c++)
                {
                    Result.fdata[c, r] = fdata[r, c];
                }
            }
            return Result;
        }

        /// <returns>
        /// Результат произведения.
        /// </returns>
        /// <remarks>
        /// Метод выполняет умножение A на B. Размеры определяются числом строк и столбцов.
        /// </remarks>
        public static Matrix operator *(Matrix A, Matrix B)
        {
            Matrix Result;

            Matrix.CheckMulSize(A, B);
            int rowsCount = A.RowCount;
            int dim = A.ColCount;
            int colsCount = B.ColCount;
            Matrix bt = B.Transpose();
            Result = new Matrix(rowsCount, colsCount);
            for (int r = 0; r <= rowsCount - 1; r++)
            {
                for (int c = 0; c <= colsCount - 1; c++)
                {
                    double s = 0;
                    for (int k = 0; k <= dim - 1; k++)
                    {
                        s += A.fdata[r, k] * bt.fdata[c, k];
                    }
                    Result.fdata[r, c] = s;
                }
            }
            return Result;
        }

        /// <returns>
        /// Вектор минимальных значений по столбцам.
        /// </returns>
        /// <remarks>
        /// Метод определяет минимальное значение в каждом столбце. Для пустой матрицы возникает ошибка.
        /// </remarks>
        public Vector ColumnMins()
        {
            Vector Result;

            Matrix _Self = this;
            int rows = _Self.RowCount;
            int cols = _Self.ColCount;
            if (rows == 0)
            {
                MLExceptions.MLExceptions.Error("Матрица пуста!!Matrix is empty");
            }
            Result = new Vector(cols);
            for (int c = 0; c <= cols - 1; c++)
            {
                Result[c] = fdata[0, c];
                for (int _i20 = 1; _i20 <= rows - 1; _i20++)
                {
                    int r = _i20;
                    if (fdata[r, c] < Result[c])
                    {
                        Result[c] = fdata[r, c];
                    }
                }
            }
            return Result;
        }

        /// <returns>
        /// Вектор максимальных значений по столбцам.
        /// </returns>
        /// <remarks>
        /// Метод определяет максимальное значение в каждом столбце. Для пустой матрицы возникает ошибка.
        /// </remarks>
        public Vector ColumnMaxs()
        {
            Vector Result;

            Matrix _Self = this;
            int rows = _Self.RowCount;
            int cols = _Self.ColCount;
            if (rows == 0)
            {
                MLExceptions.MLExceptions.Error("Матрица пуста!!Matrix is empty");
            }
            Result = new Vector(cols);
            for (int c = 0; c <= cols - 1; c++)
            {
                Result[c] = fdata[0, c];
                for (int _i21 = 1; _i21 <= rows - 1; _i21++)
                {
                    int r = _i21;
                    if (fdata[r, c] > Result[c])
                    {
                        Result[c] = fdata[r, c];
                    }
                }
            }
            return Result;
        }

        /// <returns>
        /// Вектор выбранной строки (копия).
        /// </returns>
        /// <remarks>
        /// Метод возвращает копию строки i, где 0 &lt;= i &lt; RowCount.
        /// </remarks>
        public Vector GetRow(int i)
        {
            Vector Result;

            Matrix _Self = this;
            if (i < 0 || i >= _Self.RowCount)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Индекс строки {0} вне диапазона [0..{1})!!Row index {0} out of range [0..{1})", i, _Self.RowCount);
            }
            Result = new Vector(_Self.ColCount);
            for (int j = 0; j <= _Self.ColCount - 1; j++)
            {
                Result[j] = fdata[i, j];
            }
            return Result;
        }

        /// <summary>
        /// Проверяет совместимость размеров матрицы и вектора для умножения.
        /// </summary>
        /// <remarks>
        /// Метод сообщает об ошибке размерности, если число столбцов матрицы A не равно длине вектора x.
        /// </remarks>
        internal static void CheckVecSize(Matrix A, Vector x)
        {
            if (A.ColCount != x.Length)
            {
                MLExceptions.MLExceptions.DimensionError("Несоответствие размеров при умножении матрицы на вектор: {0}x{1} * {2}!!Matrix-vector size mismatch: {0}x{1} * {2}", A.RowCount, A.ColCount, x.Length);
            }
        }

        /// <returns>
        /// Вектор, равный A * x.
        /// </returns>
        /// <remarks>
        /// Метод выполняет линейное преобразование: для каждой строки i вычисляется сумма A[i,j] * x[j] для всех j.
        /// </remarks>
        public static Vector operator *(Matrix A, Vector x)
        {
            Vector Result;

            Matrix.CheckVecSize(A, x);
            Result = new Vector(A.RowCount);
            for (int r = 0; r <= A.RowCount - 1; r++)
            {
                double s = 0;
                for (int k = 0; k <= A.ColCount - 1; k++)
                {
                    s += A.fdata[r, k] * x[k];
                }
                Result[r] = s;
            }
            return Result;
        }

        /// <returns>
        /// Индекс столбца с максимальным значением.
        /// </returns>
        /// <remarks>
        /// Метод находит столбец, в котором расположено максимальное значение заданной строки. Для пустой матрицы возникает ошибка. Индекс i должен быть в диапазоне.
        /// </remarks>
        public int RowArgMax(int i)
        {
            int Result;

            Matrix _Self = this;
            if (_Self.RowCount == 0)
            {
                MLExceptions.MLExceptions.Error("Матрица пуста!!Matrix is empty");
            }
            if (_Self.ColCount == 0)
            {
                MLExceptions.MLExceptions.Error("Матрица пуста!!Matrix is empty");
            }
            if (i < 0 || i >= _Self.RowCount)
            {
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Индекс строки {0} вне диапазона [0..{1})!!Row index {0} out of range [0..{1})", i, _Self.RowCount);
            }
            double mx = fdata[i, 0];
            int argmax = 0;
            for (int c = 1; c <= _Self.ColCount - 1; c++)
            {
                if (fdata[i, c] > mx)
                {
                    mx = fdata[i, c];
                    argmax = c;
                }
            }
            Result = argmax;
            return Result;
        }

        /// <returns>
        /// Максимальное значение в строке.
        /// </returns>
        /// <remarks>
        /// Метод возвращает значение в выбранной строке, соответствующее результату RowArgMax.
        /// </remarks>
        public double RowMax(int i)
        {
            double Result;

            Matrix _Self = this;
            Result = fdata[i, _Self.RowArgMax(i)];
            return Result;
        }

        /// <returns>
        /// Новая матрица с заданными строками.
        /// </returns>
        /// <remarks>
        /// Метод формирует матрицу из заданных индексов строк. Индексы не обязаны быть последовательными.
        /// </remarks>
        public Matrix TakeRows(int[] indices)
        {
            Matrix Result;

            Matrix _Self = this;
            if (indices == null)
            {
                MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "indices");
            }
            int count = indices.Length;
            int cols = _Self.ColCount;
            if (_Self.RowCount == 0)
            {
                MLExceptions.MLExceptions.Error("Матрица пуста!!Matrix is empty");
            }
            for (int i2 = 0; i2 <= count - 1; i2++)
            {
                if (indices[i2] < 0 || indices[i2] >= _Self.RowCount)
                {
                    MLExceptions.MLExceptions.ArgumentOutOfRangeError("Индекс строки {0} вне диапазона [0..{1})!!Row index {0} out of range [0..{1})", indices[i2], _Self.RowCount);
                }
            }
            Result = new Matrix(count, cols);
            double[,] src = _Self.Data;
            double[,] dst = Result.Data;
            bool identity = count == _Self.RowCount;
            if (identity)
            {
                for (int i3 = 0; i3 <= count - 1; i3++)
                {
                    if (indices[i3] != i3)
                    {
                        identity = false;
                        break;
                    }
                }
            }
            if (identity)
            {
                System.Array.Copy(src, 0, dst, 0, count * cols);
            }
            else
            {
                int i = 0;
                int k = 0;
                while (i < count)
                {
                    int first = indices[i];
                    int len = 1;
                    while (i + len < count && indices[i + len] == first + len)
                    {
                        len = len + 1;
                    }
                    System.Array.Copy(src, first * cols, dst, k, len * cols);
                    k = k + len * cols;
                    i = i + len;
                }
            }
            return Result;
        }
    }
}
