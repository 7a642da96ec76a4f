/*
 * Trains and applies the k-nearest-neighbour classifier. Fit validates X and y, stores a clone of
 * X, re-encodes labels into class indices and sizes the scratch buffers. Predict and PredictProba
 * then compute the squared Euclidean distance from each query row to every training row. Training
 * rows at squared distance below 1e-12 decide the result by themselves; otherwise the first fK
 * neighbour entries left by QuickSelect vote, either uniformly or with weight 1/distance.
 * Per-class tallies reuse fVotes, fMark, fTouched and fEpoch across rows and calls, so each call
 * overwrites them. The single-object and label methods are thin wrappers over Predict or
 * PredictProba.
 */
namespace MLModelsABC {
    using System;
    using System.Diagnostics.CodeAnalysis;

    using static PABCSystem.PABCSystem;
    using static MLUtilsABC.MLUtilsABC;
    using static MLExceptions.MLExceptions;
    using LinearAlgebraML;
    using MLCoreABC;
    
    // KNN-классификатор: классифицирует наблюдение голосованием k ближайших соседей среди обучающих выборок,
    // опционально взвешенным по расстоянию до них (Uniform – голосование большинства, Distance – голосование 1 / d)
    public partial class KNNClassifier : KNNBase, IProbabilisticClassifier {
        
        // Создаёт классификатор с числом соседей k и способом взвешивания голосов
        public KNNClassifier(int k = 3, KNNWeighting weighting = KNNWeighting.Uniform) : base(k, weighting) {
        }
        
        // Обучение KNNClassifier: запоминает обучающие данные и перекодирует метки классов в индексы
        // Входные параметры:
        // X — обучающая матрица N x F (double).
        // y — вектор меток классов длины N.
        // Возвращает обученный классификатор
        public IClassifier Fit(Matrix X, int[] y) {
            // All argument checks run before fXTrain or any buffer is replaced.
            if (X == null) {
                ArgumentNullError("X не может быть nil!!X cannot be nil");
            }
            if (y == null) {
                ArgumentNullError("y не может быть nil!!y cannot be nil");
            }
            if (X.RowCount != y.Length) {
                DimensionError("Размеры X и y не совпадают: X={0}, y={1}!!X and y size mismatch: X={0}, y={1}", X.RowCount, y.Length);
            }
            if (X.RowCount == 0) {
                ArgumentError("Набор данных пуст!!Dataset is empty");
            }
            // k may not exceed N because each vote reads the first fK entries of fNeighbors, and
            // that array has exactly N slots.
            if (fK > X.RowCount) {
                ArgumentOutOfRangeError("k превышает число обучающих объектов!!k exceeds number of training samples");
            }
            
            // Checking X for non-finite values is optional and is switched by the global
            // MLConfig.ValidateFiniteInputs flag.
            if (MLConfig.ValidateFiniteInputs) {
                MLModelsABC_implementation______.MLModelsABC_implementation______.CheckXForFit(X);
            }
            
            var n = X.RowCount;
            
            // Predict and PredictProba scan this stored clone row by row as the training set.
            fXTrain = X.Clone();
            int[] classValues = null;
            // yEnc gets one class index per sample, and classValues receives the distinct original
            // labels, whose count becomes fClassCount. The prediction code uses these indices
            // directly as positions in the fClassCount-long arrays fVotes, fMark and fTouched.
            var yEnc = EncodeLabelsInt(y, ref classValues);
            this.fClassCount = classValues.Length;
            if (this.fClassCount < 2) {
                ArgumentError("Необходимо как минимум два различных класса!!At least two distinct classes are required");
            }
            // A helper created earlier by SetClassLabels is reused. It gets the class values so
            // that prediction can call ClassValueAt on a class index to obtain the label value it
            // returns.
            if (this.fLabels == null) { this.fLabels = new ClassifierLabelHelper(); }
            this.fLabels.SetClassValues(classValues);
            this.fLabels.BuildDefaultClassLabels();
            var oldLength1 = 0;
            if (this.fYEnc != null)oldLength1 = this.fYEnc.Length;
            // Array.Resize creates the array when the field is null. Otherwise it resizes the
            // reused buffer to match the current training set.
            Array.Resize(ref this.fYEnc, n);
            for (int i = 0; i <= n - 1; i++) {
                this.fYEnc[i] = yEnc[i];
            }
            
            var oldLength2 = 0;
            if (fNeighbors != null) oldLength2 = fNeighbors.Length;
            // There is one neighbour slot per training row. Every query overwrites all N slots
            // with a (dist, idx) pair.
            Array.Resize(ref fNeighbors, n);
            
            var oldLength3 = 0;
            if (fVotes != null) oldLength3 = fVotes.Length;
            // fVotes and fTouched need one slot per class. A class enters fTouched at most once
            // per query, so touchedCount never exceeds fClassCount.
            Array.Resize(ref fVotes, fClassCount);
            
            var oldLength4 = 0;
            if (fMark != null) oldLength4 = fMark.Length;
            // Clearing fMark and resetting fEpoch to 0 work together. The first query raises
            // fEpoch to 1, which no cleared mark equals, so every class starts as unseen after a
            // refit.
            Array.Resize(ref fMark, fClassCount);
            Array.Clear(fMark, 0, fMark.Length);
            
            var oldLength5 = 0;
            if (fTouched != null) oldLength5 = fTouched.Length;
            Array.Resize(ref fTouched, fClassCount);
            
            this.fEpoch = 0;
            this.fFitted = true;
            return this;
        }
        
        // Предсказание меток классов для KNNClassifier
        // Входные параметры:
        // X — матрица объектов M x F (double).
        // Возвращает вектор меток классов (int[])
        public int[] Predict(Matrix X) {
            if (!fFitted) {
                NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }
            if (X == null) {
                ArgumentNullError("X не может быть nil!!X cannot be nil");
            }
            
            // Dimension and content checks on X are delegated here, after the fitted and null
            // checks.
            ValidatePredictInput(X);
            
            var rows = X.RowCount;
            var trainRows = fXTrain.RowCount;
            var cols = fXTrain.ColCount;
            var trainData = PABCSystem_implementation______.PABCSystem_implementation______.Rows<double>(fXTrain.Data);
            var newData = PABCSystem_implementation______.PABCSystem_implementation______.Rows<double>(X.Data);
            var @out = new int[rows];
            for (var i = 0; i <= rows - 1; i++) {
                var q = newData[i];
                // Computes the squared Euclidean distance to every training row, with no square
                // root. Example: rows (1,2) and (4,6) give 9+16=25. The distance-weighted vote
                // applies Sqrt itself later.
                for (var t = 0; t <= trainRows - 1; t++) {
                    var xt = trainData[t];
                    double d = 0.0;
                    for (var m = 0; m <= cols - 1; m++) {
                        var diff = xt[m] - q[m];
                        d = d + diff * diff;
                    }
                    this.fNeighbors[t].dist = d;
                    this.fNeighbors[t].idx = t;
                }
                
                // Raising the epoch marks every class as unseen for this query without clearing
                // fVotes. A class's tally is reset only when that class first receives a vote in
                // this row.
                this.fEpoch++;
                {
                    var touchedCount = 0;
                    var exactCount = 0;
                    // Training rows with squared distance below 1e-12 (Euclidean below 1e-6) count
                    // as exact matches. Every such row votes once, however many there are and
                    // regardless of fK.
                    for (var t = 0; t <= trainRows - 1; t++) {
                        if (fNeighbors[t].dist < 1e-12) {
                            var cls = fYEnc[fNeighbors[t].idx];
                            // On the first vote for cls in this epoch, its tally is zeroed and cls
                            // is appended to fTouched. Later loops then visit only the classes
                            // that received votes.
                            if (this.fMark[cls] != this.fEpoch) {
                                this.fMark[cls] = this.fEpoch;
                                this.fVotes[cls] = 0.0;
                                this.fTouched[touchedCount] = cls;
                                touchedCount = touchedCount + 1;
                            }
                            this.fVotes[cls] = this.fVotes[cls] + 1.0;
                            exactCount = exactCount + 1;
                        }
                    }
                    
                    // Exact matches replace the k-neighbour vote entirely. Because the scan runs
                    // in training-row order and only a strictly larger count wins, a tie keeps the
                    // class of the lowest-index matching row.
                    if (exactCount > 0) {
                        var bestCls = this.fTouched[0];
                        var bestVote = this.fVotes[bestCls];
                        for (var j = 1; j <= touchedCount - 1; j++) {
                            var t = this.fTouched[j];
                            var v = this.fVotes[t];
                            if (v > bestVote) { 
                                bestVote = v; 
                                bestCls = t; 
                            }
                        }
                        // ClassValueAt converts the winning class index back into the original
                        // label value.
                        @out[i] = this.fLabels.ClassValueAt(bestCls);
                    }
                    else {
                        // After QuickSelect(fK - 1), the loops below take the first fK entries of
                        // fNeighbors as the neighbours that vote. Example: k=3 with neighbour
                        // classes 0, 1, 1 gives tallies 1 and 2, so class 1 wins.
                        this.QuickSelect(this.fK - 1);
                        if (this.fWeighting == KNNWeighting.Uniform) {
                            for (var s = 0; s <= fK - 1; s++) {
                                var xx = this.fNeighbors[s].idx;
                                var cls = this.fYEnc[xx];
                                if (this.fMark[cls] != this.fEpoch) {
                                    this.fMark[cls] = this.fEpoch;
                                    this.fVotes[cls] = 0.0;
                                    this.fTouched[touchedCount] = cls;
                                    touchedCount = touchedCount + 1;
                                }
                                this.fVotes[cls] = this.fVotes[cls] + 1.0;
                            }
                        }
                        else {
                            for (var s = 0; s <= fK - 1; s++) {
                                var xx = fNeighbors[s].idx;
                                var cls = fYEnc[xx];
                                var dd = fNeighbors[s].dist;
                                if (fMark[cls] != fEpoch) {
                                    fMark[cls] = fEpoch;
                                    fVotes[cls] = 0.0;
                                    fTouched[touchedCount] = cls;
                                    touchedCount = touchedCount + 1;
                                }
                                // dd is a squared distance, so 1/Sqrt(dd) is one over the
                                // Euclidean distance. Example: dd=4 gives weight 0.5 and dd=1
                                // gives weight 1. Exact matches were already handled, so dd here
                                // is at least 1e-12.
                                var w = 1.0 / Sqrt(dd);
                                fVotes[cls] = fVotes[cls] + w;
                            }
                        }
                        // The highest total wins. On equal totals the lower class index wins, so
                        // the outcome does not depend on the order in which neighbours were
                        // touched.
                        var best = fTouched[0];
                        var bestVote2 = fVotes[best];
                        for (var j = 1; j <= touchedCount - 1; j++) {
                            var t = fTouched[j];
                            var v = fVotes[t];
                            if ((v > bestVote2) || (v == bestVote2 && t < best)) { 
                                best = t; 
                                bestVote2 = v; 
                            }
                        }
                        @out[i] = fLabels.ClassValueAt(best);
                    }
                }

            }
            
            return @out;
        }

        // Предсказание метки класса для одного объекта
        // Входные параметры:
        // X — вектор объекта (размерности F)
        public int PredictOne(Vector X) {
            // Wrapping the vector as a one-row matrix routes it through every check and the voting
            // logic of Predict. The returned array has a single element.
            var m = MLModelsABC_implementation______.MLModelsABC_implementation______.SingleRowMatrix(X);
            var p = Predict(m);
            return p[0];
        }

        // Предсказание текстовых меток классов для KNNClassifier
        // Входные параметры:
        // X — матрица объектов M x F (double).
        // Возвращает массив текстовых меток классов, соответствующих предсказанным классам
        public string[] PredictLabels(Matrix X) {
            var result = new string[0];
            // Predict runs before the label check, so an unfitted model fails first with the
            // not-fitted error.
            var ind = Predict(X);
            if (fLabels == null) {
                ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set");
            }
            var oldLength1 = 0;
            if (result != null) oldLength1 = result.Length;
            // result starts empty, so every slot is new. Each slot is first set to an empty string
            // and then overwritten with ClassLabelOfValue of its predicted value.
            Array.Resize(ref result, ind.Length);
            while (oldLength1 < ind.Length) {
                if (result[oldLength1] == null || result[oldLength1] == "") {
                    result[oldLength1] = "";
                }
                oldLength1++;
            }
            for (var i = 0; i <= ind.Length - 1; i++) {
                result[i] = fLabels.ClassLabelOfValue(ind[i]);
            }
            return result;
        }

        // Возвращает матрицу относительных долей голосов k ближайших соседей (для Uniform) или их весов (для Distance) для каждого объекта по классам
        // Входные параметры:
        // X — матрица объектов M x F (double).
        // Возвращает матрицу долей (строки по объектам X, столбцы по классам).
        public Matrix PredictProba(Matrix X) {
            if (!fFitted) {
                NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }
            
            // Distances, epochs and exact-match detection follow Predict step for step. Only the
            // final step differs: instead of picking a winner, it writes per-class shares into the
            // columns named by class index.
            ValidatePredictInput(X);
            
            var rows = X.RowCount;
            var trainRows = fXTrain.RowCount;
            var cols = fXTrain.ColCount;
            var trainData = PABCSystem_implementation______.PABCSystem_implementation______.Rows<double>(fXTrain.Data);
            var newData = PABCSystem_implementation______.PABCSystem_implementation______.Rows<double>(X.Data);
            // There is one column per class index. For each row only the touched classes are
            // written.
            var @out = new Matrix(rows, fClassCount);
            for (var i = 0; i <= rows - 1; i++) {
                var q = newData[i];
                for (var t = 0; t <= trainRows - 1; t++) {
                    var xt = trainData[t];
                    double d = 0.0;
                    for (var m = 0; m <= cols - 1; m++) {
                        var diff = xt[m] - q[m];
                        d = d + diff * diff;
                    }
                    fNeighbors[t].dist = d;
                    fNeighbors[t].idx = t;
                }
                
                fEpoch++;
                {
                    var touchedCount = 0;
                    var exactCount = 0;
                    for (var t = 0; t <= trainRows - 1; t++) {
                        if (fNeighbors[t].dist < 1e-12) {
                            var cls = fYEnc[fNeighbors[t].idx];
                            if (fMark[cls] != fEpoch) {
                                fMark[cls] = fEpoch;
                                fVotes[cls] = 0.0;
                                fTouched[touchedCount] = cls;
                                touchedCount = touchedCount + 1;
                            }
                            fVotes[cls] = fVotes[cls] + 1.0;
                            exactCount = exactCount + 1;
                        }
                    }
                    
                    // For exact matches, a class's share is its count divided by the number of
                    // matching rows. Example: 3 matches, 2 of them class A, give A a share of 2/3.
                    if (exactCount > 0) {
                        for (var j = 0; j <= touchedCount - 1; j++) {
                            var t = fTouched[j];
                            @out[i, t] = fVotes[t] / exactCount;
                        }
                    }
                    else {
                        QuickSelect(fK - 1);
                        if (fWeighting == KNNWeighting.Uniform) {
                            for (var s = 0; s <= fK - 1; s++) {
                                var xx = fNeighbors[s].idx;
                                var cls = fYEnc[xx];
                                if (fMark[cls] != fEpoch) {
                                    fMark[cls] = fEpoch;
                                    fVotes[cls] = 0.0;
                                    fTouched[touchedCount] = cls;
                                    touchedCount = touchedCount + 1;
                                }
                                fVotes[cls] = fVotes[cls] + 1.0;
                            }
                            for (var j = 0; j <= touchedCount - 1; j++) {
                                var t = fTouched[j];
                                // Uniform shares are vote counts divided by fK. Example: with k=5
                                // and 3 neighbours of class A, A gets 0.6.
                                @out[i, t] = fVotes[t] / fK;
                            }
                        }
                        else {
                            var wsum = 0.0;
                            for (var s = 0; s <= fK - 1; s++) {
                                var xx = fNeighbors[s].idx;
                                var cls = fYEnc[xx];
                                var dd = fNeighbors[s].dist;
                                if (fMark[cls] != fEpoch) {
                                    fMark[cls] = fEpoch;
                                    fVotes[cls] = 0.0;
                                    fTouched[touchedCount] = cls;
                                    touchedCount = touchedCount + 1;
                                }
                                var w = 1.0 / Sqrt(dd);
                                fVotes[cls] = fVotes[cls] + w;
                                // wsum collects all fK weights so that the written shares add up
                                // to 1. Example: squared distances 1 and 4 for classes A and B
                                // give weights 1 and 0.5, hence shares 2/3 and 1/3.
                                wsum = wsum + w;
                            }
                            if (wsum > 0.0) {
                                for (var j = 0; j <= touchedCount - 1; j++) {
                                    var t = fTouched[j];
                                    @out[i, t] = fVotes[t] / wsum;
                                }
                            }
                            else {
                                // When wsum is not greater than zero, each class that received a
                                // vote gets an equal share of 1/touchedCount.
                                var uv = 1.0 / touchedCount;
                                for (var j = 0; j <= touchedCount - 1; j++) {
                                    var t = fTouched[j];
                                    @out[i, t] = uv;
                                }
                            }
                        }
                    }
                }

            }
            
            return @out;
        }
        
        // Возвращает вектор долей по классам для одного объекта
        // Входные параметры:
        // X — вектор объекта размерности F.
        public Vector PredictProbaOne(Vector X) {
            // Row 0 of the one-row result holds one share per class index.
            var result = PredictProba(MLModelsABC_implementation______.MLModelsABC_implementation______.SingleRowMatrix(X)).GetRow(0);
            return result;
        }
        
        // Возвращает новый необученный классификатор с теми же параметрами (k, weighting)
        public override IModel Clone() {
            // Training data, labels and buffers are not carried over, so the new instance must be
            // fitted before prediction.
            var m = new KNNClassifier(this.fK, this.fWeighting);
            return m;
        }
        
        // Возвращает имя типа классификатора (KNNClassifier)
        public string Name() {
            var Name = "";
            // GetType() returns the runtime type, so a derived class reports its own name.
            Name = this.GetType().Name;
            return Name;
        }

        // Установка меток классов
        // Входные параметры: 
        // classes — позиционно-ассоциированные метки классов
        public void SetClassLabels(string[] classes) {
            // This may run before Fit, and Fit then reuses the helper created here rather than
            // making a new one.
            if (this.fLabels == null) {
                this.fLabels = new ClassifierLabelHelper();
            }
            this.fLabels.SetClassLabels(classes);
        }

        // Возвращает позиционно-ассоциированные метки классов или ошибку, если метки недоступны
        public string[] GetClassLabels() {
            // A model that has never been fitted and never had labels set has no helper, so this
            // reports an error.
            if (this.fLabels == null) {
                ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set");
            }
            var result = this.fLabels.GetClassLabels();
            return result;
        }

    } // partial class KNNClassifier
    
} //namespace MLModelsABC
