using LinearAlgebraML;
using MLCoreABC;
using MLExceptions;
using static MLModelsABC_implementation______.MLModelsABC_implementation______;

namespace MLModelsABC;

/// <summary>
/// Обычная линейная регрессия с точкой пересечения с осью ординат (b).
/// Метод наименьших квадратов решается через QR-разложение.
///
/// EN: Plain linear regression with intercept (b).
/// Least squares via QR decomposition.
/// </summary>
public class LinearRegression : IRegressor
{
    internal Vector fCoef;
    internal double fIntercept;
    internal bool fFitted;

    public Vector Coefficients => fCoef;
    public double Intercept => fIntercept;

    /// <summary>True если метод Fit уже выполнен.</summary>
    public bool IsFitted => fFitted;

    public LinearRegression()
    {
        fFitted = false;
    }

    /// <summary>
    /// Обучение, Fit(Matrix,Vector).
    ///
    /// Внутри: центрирование столбцов, решение задачи наименьших квадратов через QR,
    /// восстановление смещения b = (mean(y) - mean(x)·w).
    ///
    /// EN: Centering, QR least squares, bias recovery from means.
    /// </summary>
    public IRegressor Fit(Matrix X, Vector y)
    {
        if (X == null) MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
        if (y == null) MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil");
        if (MLConfig.ValidateFiniteInputs)
        {
            CheckXForFit(X);
            CheckYForFit(y);
        }

        var n = X.RowCount;

        if (n == 0)
            MLExceptions.MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty");
        if (y.Length != n)
            MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", y.Length, n);

        var m = X.ColCount;

        var means = X.ColumnMeans();
        var my = y.Mean();

        var Xc = new Matrix(n, m);
        for (var r = 0; r < n; r++)
            for (var c = 0; c < m; c++)
                Xc[r, c] = X[r, c] - means[c];

        var yc = new Vector(n);
        for (var r = 0; r < n; r++)
            yc[r] = y[r] - my;

        fCoef = LinearAlgebraML.LinearAlgebraML.SolveLeastSquaresQR(Xc, yc);
        fIntercept = my - means.Dot(fCoef);

        fFitted = true;
        var res = this;
        return res;
    }

    /// <summary>
    /// Предсказание, Predict возвращает n×1.
    ///
    /// EN: Predict: y = X·w + b for each row.
    /// </summary>
    public Vector Predict(Matrix X)
    {
        Vector res;
        if (!fFitted)
            MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
        if (X == null)
            MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
        if (MLConfig.ValidateFiniteInputs)
            CheckXForPredict(X);
        if (X.ColCount != fCoef.Length)
            MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", X.ColCount, fCoef.Length);

        res = X * fCoef + fIntercept;
        return res;
    }
    public double PredictOne(Vector X) => Predict(SingleRowMatrix(X))[0];

    /// <summary>Name в ToString класса.</summary>
    public override string ToString()
    {
        var res = "";
        res = "LinearRegression";
        return res;
    }

    /// <summary>Клон модели (через IModel); состояние Fit не копируется.</summary>
    public IModel Clone()
    {
        IModel res = new LinearRegression();
        return res;
    }

    /// <summary>Имя класса для отчётов.</summary>
    public string Name()
    {
        var res = "";
        res = GetType().Name;
        return res;
    }
}
