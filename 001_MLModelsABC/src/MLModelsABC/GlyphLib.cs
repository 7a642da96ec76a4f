/*
 * Fits a linear regression by cyclic coordinate descent on mean-centered data. An L1 penalty is
 * applied through soft-thresholding and an L2 penalty is added to each coordinate's denominator. A
 * residual vector is updated in place as each coefficient moves, so no pass recomputes predictions
 * from scratch. LassoRegression wraps an ElasticNet whose L2 weight is zero and forwards fitting,
 * prediction and accessors to it. Predict checks that Fit has finished, and Clone gives back an
 * unfitted model with the same settings.
 */
using System;
using LinearAlgebraML;
using MLCoreABC;
using MLExceptions;
using ModelHelpers = MLModelsABC_implementation______.MLModelsABC_implementation______;

namespace MLModelsABC
{
    public class ElasticNet : IRegressor
    {
        /// <summary>
        /// fLambda1 is the soft-threshold level for each coordinate, and fLambda2 is added to that
        /// coordinate's sum of squares.
        /// </summary>
        internal double fLambda1;
        internal double fLambda2;
        internal int fMaxIter;
        internal double fTol;
        /// <summary>
        /// Cleared at the start of Fit and set only once coefficients and intercept are final.
        /// </summary>
        internal bool fFitted;

        /// <summary>
        /// Stays null until the first Fit, which is why Predict checks fFitted before reading
        /// fCoef.Length.
        /// </summary>
        internal Vector fCoef;
        internal double fIntercept;
        
        public ElasticNet(double lambda1, double lambda2, int maxIter = 1000, double tol = 1e-6)
        {
            if (lambda1 < 0 || lambda2 < 0)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр lambda должен быть >= 0!!Lambda parameter must be >= 0");
            
            if (maxIter <= 0)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("maxIter должен быть положительным. Получено {0}.!!maxIter must be positive. Received {0}.", maxIter);
            
            if (tol <= 0)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("tol должен быть положительным. Получено {0}.!!tol must be positive. Received {0}.", tol);

            fLambda1 = lambda1;
            fLambda2 = lambda2;
            fMaxIter = maxIter;
            fTol = tol;
            fFitted = false;
        }
        
        /// <summary>
        /// Shrinks z toward zero by gamma and clamps the band [-gamma, gamma] to exactly zero. For
        /// gamma=1, z=3 gives 2, z=-3 gives -2 and z=-0.5 gives 0, which is how coefficients become
        /// exactly zero.
        /// </summary>
        internal double SoftThreshold(double z, double gamma)
        {
            if (z > gamma)
                return z - gamma;
            if (z < -gamma)
                return z + gamma;
            return 0;
        }

        public IRegressor Fit(Matrix X, Vector y)
        {
            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
            
            if (y == null)
                MLExceptions.MLExceptions.ArgumentNullError("y не может быть nil!!y cannot be nil");
            
            if (MLConfig.ValidateFiniteInputs)
            {
                ModelHelpers.CheckXForFit(X);
                ModelHelpers.CheckYForFit(y);
            }
            
            if (X.RowCount == 0)
                MLExceptions.MLExceptions.ArgumentError("Набор данных пуст!!Dataset is empty");
            
            if (X.RowCount != y.Length)
                MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", X.RowCount, y.Length);
            
            // Repeats the constructor checks because the parameterless constructor and the
            // internal fields let values skip those checks.
            if (fLambda1 < 0 || fLambda2 < 0)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("Параметр lambda должен быть >= 0!!Lambda parameter must be >= 0");
            
            if (fMaxIter <= 0)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("maxIter должен быть положительным. Получено {0}.!!maxIter must be positive. Received {0}.", fMaxIter);
            
            if (fTol <= 0)
                MLExceptions.MLExceptions.ArgumentOutOfRangeError("tol должен быть положительным. Получено {0}.!!tol must be positive. Received {0}.", fTol);

            int m = X.RowCount;
            int n = X.ColCount;

            // Means come from the uncentered X and y and are reused at the end to recover the
            // intercept.
            Vector means = X.ColumnMeans();
            double yMean = y.Mean();

            Matrix XCopy = X.Clone();
            Vector yr = y.Clone();
            // Centering lets the loop ignore the intercept; a column [1, 3] with mean 2 becomes
            // [-1, 1].
            for (int j = 0; j <= n - 1; j++)
                for (int i = 0; i <= m - 1; i++)
                    XCopy[i, j] = XCopy[i, j] - means[j];
            for (int i = 0; i <= m - 1; i++)
                yr[i] = yr[i] - yMean;

            fFitted = false;
            // A fresh zero vector on every Fit, so the search always starts from all-zero
            // coefficients.
            fCoef = new Vector(n);

            // r is kept equal to yr minus XCopy times fCoef; with zero coefficients that is just
            // the centered target.
            Vector r = yr.Clone();
            double prevObj = Double.PositiveInfinity;

            for (int iter = 0; iter <= fMaxIter - 1; iter++)
            {
                double maxChange = 0;

                for (int j = 0; j <= n - 1; j++)
                {
                    double oldW = fCoef[j];
                    double rho = 0;
                    double denom = 0;
                    for (int i = 0; i <= m - 1; i++)
                    {
                        // Adds coordinate j's own contribution back into the residual, giving the
                        // correlation of column j with the partial residual.
                        rho += XCopy[i, j] * (r[i] + XCopy[i, j] * oldW);
                        denom += XCopy[i, j] * XCopy[i, j];
                    }

                    // denom can only be zero when the centered column is all zeros and fLambda2 is
                    // 0; that coefficient is then left unchanged.
                    denom += fLambda2;
                    if (denom <= 0)
                        continue;

                    // Example: rho=5, fLambda1=1, column sum of squares 2, fLambda2=2 gives
                    // (5-1)/4 = 1.
                    double wNew = SoftThreshold(rho, fLambda1) / denom;
                    double change = wNew - oldW;

                    // Shifting r by the change keeps the residual invariant for the next
                    // coordinate without a full recompute.
                    if (change != 0)
                        for (int i = 0; i <= m - 1; i++)
                            r[i] = r[i] - XCopy[i, j] * change;

                    if (Math.Abs(change) > maxChange)
                        maxChange = Math.Abs(change);

                    fCoef[j] = wNew;
                }
                
                if (Double.IsNaN(maxChange) || Double.IsInfinity(maxChange))
                    MLExceptions.MLExceptions.ArgumentError("ElasticNet расходится. Увеличьте регуляризацию или уменьшите tol.ElasticNet diverged. Increase regularization or reduce tol.");

                // The objective is evaluated only on passes 0, 10, 20 and so on. prevObj starts at
                // infinity, so pass 0 can never stop on the objective test.
                if (iter % 10 == 0)
                {
                    double mse = 0;
                    for (int i = 0; i <= m - 1; i++)
                        mse += r[i] * r[i];

                    double l1 = 0, l2 = 0;
                    for (int j = 0; j <= n - 1; j++)
                    {
                        l1 += Math.Abs(fCoef[j]);
                        l2 += fCoef[j] * fCoef[j];
                    }

                    // mse here is the residual sum of squares; dividing by m gives the mean
                    // squared error.
                    double objective = mse / m + fLambda1 * l1 + fLambda2 * l2;
                    
                    if (Double.IsNaN(objective) || Double.IsInfinity(objective))
                        MLExceptions.MLExceptions.ArgumentError("Функция потерь ElasticNet стала NaN или Infinity.ElasticNet loss became NaN or Infinity.");
                    
                    if (Math.Abs(prevObj - objective) < fTol)
                        break;
                    
                    prevObj = objective;
                }

                // Stops once no coefficient moved by tol or more during this pass.
                if (maxChange < fTol)
                    break;
            }

            // Maps the centered fit back to raw inputs. With yMean=5, means=(1,2) and
            // coef=(2,0.5), the intercept is 5-(2+1)=2.
            fIntercept = yMean - means.Dot(fCoef);
            fFitted = true;
            return this;
        }

        public Vector Predict(Matrix X)
        {
            if (!fFitted)
                MLExceptions.MLExceptions.NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            
            if (X == null)
                MLExceptions.MLExceptions.ArgumentNullError("X не может быть nil!!X cannot be nil");
            
            if (MLConfig.ValidateFiniteInputs)
                ModelHelpers.CheckXForPredict(X);
            
            // Column count must match the number of fitted coefficients.
            if (X.ColCount != fCoef.Length)
                MLExceptions.MLExceptions.DimensionError("Размерности не совпадают: {0} и {1}!!Dimension mismatch: {0} and {1}", X.ColCount, fCoef.Length);

            Vector result = X * fCoef;
            for (int i = 0; i <= result.Length - 1; i++)
                result[i] = result[i] + fIntercept;
            return result;
        }

        public double PredictOne(Vector X)
        {
            // Wraps the vector as a one-row matrix and takes the single prediction.
            return Predict(ModelHelpers.SingleRowMatrix(X))[0];
        }

        public Vector Coefficients => fCoef;

        public double Intercept => fIntercept;

        public bool IsFitted => fFitted;

        /// <summary>
        /// Leaves every setting at its default, including maxIter and tol of 0, which Fit's
        /// repeated checks reject.
        /// </summary>
        protected internal ElasticNet() { }

        public override string ToString()
        {
            string result = "";
            result = "ElasticNet(lambda1=" + fLambda1 + ", lambda2=" + fLambda2 + ", maxIter=" + fMaxIter + ", tol=" + fTol + ")";
            return result;
        }

        /// <summary>
        /// Only hyperparameters carry over; the clone has no coefficients and reports IsFitted
        /// false.
        /// </summary>
        public IModel Clone()
        {
            IModel result = new ElasticNet(fLambda1, fLambda2, fMaxIter, fTol);
            return result;
        }

        public string Name()
        {
            string result = "";
            result = GetType().Name;
            return result;
        }
    }
    
    /// <summary>
    /// alpha becomes ElasticNet's lambda1 with lambda2 fixed at 0, so argument checks happen in
    /// ElasticNet's constructor.
    /// </summary>
    public class LassoRegression : IRegressor
    {
        internal ElasticNet fModel;
        internal double fAlpha;
        internal int fMaxIter;
        internal double fTol;

        public LassoRegression(double alpha = 1.0, int maxIter = 1000, double tol = 1e-6) 
        {
            fAlpha = alpha;
            fMaxIter = maxIter;
            fTol = tol;
            fModel = new ElasticNet(fAlpha, 0.0, fMaxIter, fTol);
        }

        public IRegressor Fit(Matrix X, Vector y)
        {
            // Returns the wrapper rather than the inner model, so chained calls keep the Lasso
            // type.
            fModel.Fit(X, y);
            return this;
        }

        public double PredictOne(Vector X)
        {
            return fModel.PredictOne(X);
        }

        public Vector Predict(Matrix X)
        {
            return fModel.Predict(X);
        }

        public IModel Clone()
        {
            // Builds a new inner ElasticNet, so the clone shares no fitted state.
            IModel result = new LassoRegression(fAlpha, fMaxIter, fTol);
            return result;
        }

        public string Name()
        {
            string result = "";
            result = GetType().Name;
            return result;
        }

        /// <summary>
        /// Null before the first Fit, since the inner model's coefficient vector is not yet
        /// created.
        /// </summary>
        public Vector Coefficients => GetCoefficients();

        internal Vector GetCoefficients()
        {
            Vector result = fModel.Coefficients;
            return result;
        }

        public double Intercept => GetIntercept();
        internal double GetIntercept()
        {
            double result = fModel.Intercept;
            return result;
        }

        public double Alpha => fAlpha;

        public bool IsFitted => GetIsFitted();
        internal bool GetIsFitted()
        {
            // result is always true here, so IsFitted depends only on the inner model existing and
            // being fitted.
            bool result = default(bool);
            result = true;
            return fModel != null && result && fModel.IsFitted;
        }
    }
}
