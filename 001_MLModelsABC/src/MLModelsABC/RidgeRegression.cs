/*
 * Fits ridge regression by centring the columns of X and the targets y, solving the L2-penalised
 * least-squares problem on the centred data, and recovering the intercept from the means. Fit
 * stores the coefficients, intercept and a fitted flag that Predict checks first; PredictOne
 * routes a single vector through Predict. Clone carries over only lambda, so a clone must be
 * fitted again.
 */
using LinearAlgebraML;
using MLCoreABC;
using MLExceptions;
using static MLModelsABC_implementation______.MLModelsABC_implementation______;

namespace MLModelsABC;

/// <summary>
/// L2-регуляризация: ||Xc*w - yc||^2 + lambda*||w||^2.
/// lambda >= 0; интерфейс совпадает с линейной регрессией.
///
/// EN: Ridge regression with lambda; same interface as linear regression.
/// </summary>
public class RidgeRegression : IRegressor
{
    /// <summary>
    /// Penalty strength, fixed at construction and checked to be non-negative; zero removes the
    /// penalty term.
    /// </summary>
    internal double fLambda;
    internal Vector fCoef;
    internal double fIntercept;
    /// <summary>
    /// Set only at the end of a successful Fit; Predict raises an error while it is false.
    /// </summary>
    internal bool fFitted;

    public Vector Coefficients => fCoef;
    public double Intercept => fIntercept;
    public double Lambda => fLambda;

    /// <summary>True если метод Fit уже выполнен.</summary>
    public bool IsFitted => fFitted;

    /// <summary>Конструктор с lambda; неотрицательный lambda.</summary>
    public RidgeRegression(double lambda = 1.0)
    {
        if (lambda < 0)
            MLExceptions.MLExceptions.ArgumentError("Параметр lambda должен быть >= 0!!Lambda parameter must be >= 0", lambda);
        fLambda = lambda;
        fFitted = false;
    }

    /// <summary>Обучение с L2-регуляризацией, Fit(Matrix,Vector).</summary>
    public IRegressor Fit(Matrix X, Vector y)
    {
        if (X == null) MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
        if (y == null) MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil");
        // Finite-value checks run only when the global configuration switch is on.
        if (MLConfig.ValidateFiniteInputs)
        {
            CheckXForFit(X);
            CheckYForFit(y);
        }

        if (X.RowCount == 0)
            MLExceptions.MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty");
        if (X.RowCount != y.Length)
            MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", X.RowCount, y.Length);

        var n = X.RowCount;
        var m = X.ColCount;

        var means = X.ColumnMeans();
        var my = y.Mean();

        var xc = X.Clone();
        var yc = y.Clone();
        // Centring keeps the intercept out of the penalised solve; e.g. a column 1, 2, 3 has mean
        // 2 and becomes -1, 0, 1.
        for (var j = 0; j < m; j++)
            for (var i = 0; i < n; i++)
                xc[i, j] = xc[i, j] - means[j];

        for (var i = 0; i < n; i++)
            yc[i] = yc[i] - my;

        fCoef = LinearAlgebraML.LinearAlgebraML.SolveRidge(xc, yc, fLambda);
        // The intercept undoes the centring: with column mean 2, mean(y) 5 and w = 1.5, b = 5 - 3
        // = 2.
        fIntercept = my - means.Dot(fCoef);
        fFitted = true;
        var res = this;
        return res;
    }

    /// <summary>
    /// Предсказание после Fit; возвращает n×1.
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
        // The column count must equal the number of fitted coefficients.
        if (X.ColCount != fCoef.Length)
            MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", X.ColCount, fCoef.Length);

        // Each row's prediction is its dot product with w, then the intercept is added element by
        // element.
        res = X * fCoef;
        for (var i = 0; i < res.Length; i++)
            res[i] += fIntercept;
        return res;
    }
    public double PredictOne(Vector X) => Predict(SingleRowMatrix(X))[0];

    /// <summary>Name в ToString класса.</summary>
    public override string ToString()
    {
        var res = "";
        res = PABCSystem.PABCSystem.qh("RidgeRegression(lambda=", fLambda) + ")";
        return res;
    }

    /// <summary>Клон модели (через IModel); состояние Fit не копируется.</summary>
    public IModel Clone()
    {
        // Only lambda is passed on, so the clone starts with no coefficients and an unfitted flag.
        IModel res = new RidgeRegression(fLambda);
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
