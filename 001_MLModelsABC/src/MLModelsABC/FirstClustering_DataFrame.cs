using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using LinearAlgebraML;
using MLCoreABC;
using MLModelsABC;
using MLExceptions;
using PABCSystem;
using static MLExceptions.MLExceptions;
using static MLModelsABC_implementation______.MLModelsABC_implementation______;


namespace MLModelsABC
{
    /// <summary>Модель машинного обучения с последовательным Pipeline для обработки и дальнейшей обработки матриц</summary>
    public class MatrixPipeline : IModel, IMatrixStep, IPipelineStep
    {
        /// <summary>Список трансформеров в Pipeline (устанавливается в конструкторах)</summary>
        protected internal List<ITransformer> fTransformers;
        /// <summary>Итоговая модель Pipeline (устанавливается в конструкторах)</summary>
        protected internal IModel fModel;
        /// <summary>Флаг обучения Pipeline (устанавливается в конструкторах)</summary>
        protected internal bool fFitted;
        
        /// <summary>Инициализация членов класса MatrixPipeline</summary>
        public void InitializeMatrixPipeline()
        {
        }
        
        /// <summary>Возвращает флаг обучения Pipeline</summary>
        /// <returns>True - Pipeline обучен, False - Pipeline не обучен</returns>
        public bool IsFitted { get { return fFitted;} 
        }
        
        /// <summary>Создает пустой Pipeline</summary>
        public MatrixPipeline() {
            InitializeMatrixPipeline();
            fTransformers = new List<ITransformer>();
            fModel = null;
            fFitted = false;
        }
        
        /// <summary>Создает Pipeline с указанной моделью</summary>
        /// <param name="model">Модель машинного обучения для добавления в Pipeline</param>
        public MatrixPipeline(IModel model) : this()
        {
            if (model == null) {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }

            fModel = model;
        }
        
        /// <summary>Преобразует Pipeline в строковое представление со всеми шагами и их параметрами, включая вложенные объекты</summary>
        /// <returns>Многострочное строковое описание Pipeline, включая тип модели, параметры, все трансформеры с их параметрами, статус обучения и состояние итоговой модели</returns>
        public override string ToString()
        {
            string result = "";
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("MatrixPipeline ({0}):", fFitted ? "trained" : "not trained") + Environment.NewLine);
            
            int index = 1;
            foreach (var transformer in fTransformers)
            {
                sb.AppendLine($"  [{index++}] {transformer.ToString()}");
            }
            
            if (fModel != null) {
                sb.Append($"  [{index}] {fModel.ToString()}");
            }
            result = sb.ToString();
            return result;
        }
        
        /// <summary>Добавляет трансформер в конец Pipeline</summary>
        /// <param name="t">Трансформер для добавления в Pipeline</param>
        /// <returns>Ссылка на текущий объект для цепочечных вызовов</returns>
        public MatrixPipeline Add(ITransformer t)
        {
            MatrixPipeline result;
            
            if (t == null) {
                ArgumentError("Трансформер не может быть nil!!Transformer cannot be nil");
            }

            fTransformers.Add(t);
            result = this;
            return result;
        }
        
        /// <summary>Устанавливает итоговую модель Pipeline</summary>
        /// <param name="m">Модель для установки в Pipeline</param>
        /// <returns>Ссылка на текущий объект для цепочечных вызовов</returns>
        public MatrixPipeline SetModel(IModel m)
        {
            MatrixPipeline result;
            
            if (m == null) {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }

            fModel = m;
            result = this;
            return result;
        }
        
        /// <summary>Создает глубокую копию Pipeline с клонированием всех трансформеров и модели</summary>
        /// <returns>Копия текущего Pipeline со всеми клонированными шагами</returns>
        public IModel Clone() {
            IModel result;
            MatrixPipeline copy;
            
            if (fModel == null) {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            
            copy = new MatrixPipeline();
            
            foreach (var t in fTransformers)
            {
                copy.Add(t.Clone());
            }

            IModel cloned = fModel.Clone();
            if (!(cloned is IModel))
            {
                Error("Внутренняя ошибка: Clone модели вернул несовместимый тип!!Internal error: model Clone returned incompatible type");
            }

            copy.SetModel(cloned as IModel);
            result = copy;
            return result;
        }

        public string Name()
        {
            var @this = this;
            string result = "";
            result = @this.GetType().Name;
            return result;
        }

        public Matrix Transform(Matrix X)
        {
            Matrix result;
            Matrix currentX;
            
            if (!fFitted) {
                NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }
            
            if (X == null) {
                ArgumentNullError("X не может быть nil!!X cannot be nil");
            }
            
            currentX = X;
            
            foreach (var transformer in fTransformers)
            {
                if (transformer == null) {
                    ArgumentError("Шаг Pipeline с индексом {0} равен nil.!!Pipeline step at index {0} is nil.");
                }

                currentX = transformer.Transform(currentX);

                if (currentX == null) {
                    ArgumentError("Шаг Pipeline вернул nil из Transform. Проверьте реализацию трансформера.!!Pipeline step returned nil from Transform. Check transformer implementation.");
                }
            }
            
            result = currentX;
            
            return result;
        }

        public IModel Fit(Matrix X, Vector y)
        {
            IModel result;
            Matrix currentX;
            
            if (fModel == null) {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            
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
            
            // Преобразование через трансформеры
            currentX = X;

            for (int _step = 0, _stepSource = fTransformers.Count - 1; _step <= _stepSource; _step += 1)
            {
                var transformer = fTransformers[_step];
                if (transformer == null)
                {
                    ArgumentError("Шаг Pipeline с индексом {0} равен nil.!!Pipeline step at index {0} is nil.");
                }

                if (transformer is ISupervisedTransformer supervisedTransformer)
                {
                    fTransformers[_step] = (ITransformer)supervisedTransformer.Fit(currentX, y);
                }
                else if (transformer is IUnsupervisedTransformer unsupervisedTransformer)
                {
                    fTransformers[_step] = (ITransformer)unsupervisedTransformer.Fit(currentX);
                }
                else
                {
                    ArgumentError("Трансформер с индексом {0} (тип: {1}) не поддерживает Fit!!Transformer at index {0} (type: {1}) does not support Fit", _step, transformer.GetType().Name);
                }
                
                currentX = fTransformers[_step].Transform(currentX);

                if (currentX == null) {
                    ArgumentError("Шаг Pipeline вернул nil из Transform. Проверьте реализацию трансформера.!!Pipeline step returned nil from Transform. Check transformer implementation.");
                }
            }
            
            // Обучение итоговой модели
            if (fModel is IRegressor regModel)
            {
                fModel = regModel.Fit(currentX, y);
            }
            else
            {
                ArgumentError("Модель (тип: {0}) не поддерживает Fit!!Model (type: {0}) does not support Fit", fModel.GetType().Name);
            }
            
            fFitted = true;
            result = this;
            return result;
        }

        public Vector Predict(Matrix X)
        {
            var @this = this;
            Vector result;
            Matrix processedX;
            
            if (!fFitted) {
                NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }
            
            if (fModel == null) {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            
            if (!(fModel is IRegressor)) {
                Error("Модель не поддерживает операцию Predict!!Model does not support Predict operation");
            }
            
            // Трансформация
            processedX = @this.Transform(X);
            
            // Предсказание
            result = (fModel as IRegressor).Predict(processedX);
            
            return result;
        }
    }
    
    /// <summary>Базовый класс для unsupervised Pipeline</summary>
    public class UnsupervisedMatrixPipelineBase : IUnsupervisedModel, IModel, IMatrixStep, IPipelineStep
    {

        /// <summary>Список трансформеров в Pipeline (устанавливается в конструкторах)</summary>
        protected internal List<ITransformer> fTransformers;
        /// <summary>Итоговая модель Pipeline (устанавливается в конструкторах)</summary>
        protected internal IModel fModel;
        /// <summary>Флаг обучения Pipeline (устанавливается в конструкторах)</summary>
        protected internal bool fFitted;
        
        /// <summary>Инициализация членов класса UnsupervisedMatrixPipelineBase</summary>
        public void InitializeUnsupervisedPipeline()
        {
        }
        
        /// <summary>Возвращает флаг обучения</summary>
        /// <returns>True - Pipeline обучен, False - Pipeline не обучен</returns>
        public bool IsFitted { get { return fFitted; } }
        
        /// <summary>Создает пустой Pipeline</summary>
        public UnsupervisedMatrixPipelineBase()
        {
            InitializeUnsupervisedPipeline();
            fTransformers = new List<ITransformer>();
            fModel = null;
            fFitted = false;
        }
        
        /// <summary>Создает Pipeline с указанной моделью</summary>
        /// <param name="model">Модель машинного обучения для добавления в Pipeline</param>
        public UnsupervisedMatrixPipelineBase(IModel model) : this()
        {
            if (model == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            fModel = model;
        }
        
        /// <summary>Обучает Pipeline на данных без учителя</summary>
        /// <param name="X">Матрица признаков для обучения</param>
        /// <returns>Объект UnsupervisedMatrixPipelineBase, реализующий интерфейс IUnsupervisedModel (обученный Pipeline)</returns>
        public IUnsupervisedModel Fit(Matrix X)
        {
            IUnsupervisedModel result;
            Matrix currentX;
            
            if (fModel == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            if (X == null)
            {
                ArgumentNullError("X не может быть nil!!X cannot be nil");
            }
            if (X.RowCount == 0)
            {
                ArgumentError("Набор данных пуст!!Dataset is empty");
            }
            
            currentX = X;
            
            for (int _step = 0, _stepSource = fTransformers.Count - 1; _step <= _stepSource; _step += 1)
            {
                var transformer = fTransformers[_step];
                if (transformer == null)
                {
                    ArgumentError("Шаг Pipeline с индексом {0} равен nil.!!Pipeline step at index {0} is nil.");
                }

                if (transformer is IUnsupervisedTransformer unsupervisedTransformer)
                {
                    fTransformers[_step] = (ITransformer)unsupervisedTransformer.Fit(currentX);
                }
                else
                {
                    ArgumentError("Трансформер с индексом {0} (тип: {1}) не поддерживает Fit!!Transformer at index {0} (type: {1}) does not support Fit", _step, transformer.GetType().Name);
                }
                
                currentX = fTransformers[_step].Transform(currentX);

                if (currentX == null)
                {
                    ArgumentError("Шаг Pipeline вернул nil из Transform. Проверьте реализацию трансформера.!!Pipeline step returned nil from Transform. Check transformer implementation.");
                }
            }
            
            if (fModel is IUnsupervisedModel model)
            {
                fModel = model.Fit(currentX);
            }
            else
            {
                ArgumentError("Модель (тип: {0}) не является моделью без учителя!!Model (type: {0}) is not an unsupervised model", fModel.GetType().Name);
            }
            
            fFitted = true;
            result = this;
            
            return result;
        }

        /// <summary>Преобразует Pipeline в строковое представление со всеми шагами и их параметрами, включая вложенные объекты</summary>
        /// <returns>Многострочное строковое описание Pipeline, включая тип модели, параметры, все трансформеры с их параметрами, статус обучения и состояние итоговой модели</returns>
        public override string ToString()
        {
            string result = "";
            StringBuilder sb = new StringBuilder();
            
            sb.Append(String.Format("UnsupervisedMatrixPipelineBase ({0}):", fFitted ? "trained" : "not trained") + Environment.NewLine);
            
            int index = 1;
            foreach (var transformer in fTransformers)
            {
                sb.AppendLine("  [" + index + "] " + transformer.ToString());
                index++;
            }
            
            if (fModel != null)
            {
                sb.Append("  [" + index + "] " + fModel.ToString());
            }
            
            result = sb.ToString();
            return result;
        }
        
        /// <summary>Добавляет трансформер в конец Pipeline</summary>
        /// <param name="t">Трансформер для добавления в Pipeline</param>
        /// <returns>Ссылка на текущий объект для цепочечных вызовов</returns>
        public UnsupervisedMatrixPipelineBase Add(ITransformer t)
        {
            UnsupervisedMatrixPipelineBase result;
            
            if (t == null)
            {
                ArgumentError("Трансформер не может быть nil!!Transformer cannot be nil");
            }
            
            fTransformers.Add(t);
            result = this;
            return result;
        }
        
        /// <summary>Устанавливает итоговую модель Pipeline</summary>
        /// <param name="m">Модель для установки в Pipeline</param>
        /// <returns>Ссылка на текущий объект для цепочечных вызовов</returns>
        public UnsupervisedMatrixPipelineBase SetModel(IModel m)
        {
            UnsupervisedMatrixPipelineBase result;
            
            if (m == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            
            // Проверяем, является ли модель совместимой по типу для класса ClusteringMatrixPipeline
            if ((this is ClusteringMatrixPipeline) && !(m is IClusterer))
            {
                ArgumentError("Модель (тип: {0}) не является алгоритмом кластеризации!!Model (type: {0}) is not a clustering algorithm", m.GetType().Name);
            }
            
            fModel = m;
            result = this;
            return result;
        }
        
        /// <summary>Создает глубокую копию Pipeline с клонированием всех трансформеров и модели</summary>
        /// <returns>Копия текущего Pipeline со всеми клонированными шагами</returns>
        public IModel Clone()
        {
            IModel result;
            UnsupervisedMatrixPipelineBase copy;
            
            if (fModel == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            
            // Создание копии
            copy = (UnsupervisedMatrixPipelineBase)MemberwiseClone();
            copy.fTransformers = new List<ITransformer>();
            copy.fModel = null;
            copy.fFitted = false;
            
            // Клонирование трансформеров
            foreach (var t in fTransformers)
            {
                copy.Add(t.Clone());
            }

            // Клонирование модели
            copy.SetModel(fModel.Clone());
            result = copy;
            return result;
        }

        public string Name()
        {
            var @this = this;
            string result = "";
            result = @this.GetType().Name;
            return result;
        }
    }
}
namespace MLModelsABC
{
    /// <summary>Pipeline для задач классификации.</summary>
    /// <remarks>Важное отличие от MatrixPipeline заключается в том, что этот класс реализует интерфейс IClassifier.</remarks>
    public class ClassificationMatrixPipeline : MatrixPipeline, IProbabilisticClassifier, IClassifier, IClassifierInternal
    {
        /// <summary>Инициализация членов класса ClassificationMatrixPipeline</summary>
        public void InitializeClassificationPipeline()
        {
        }
        
        /// <summary>Обучает Pipeline на данных (текущая модель должна быть IClassifier)</summary>
        /// <param name="X">Матрица признаков для обучения</param>
        /// <param name="y">Вектор целевых значений для обучения</param>
        /// <returns>Объект ClassificationMatrixPipeline, реализующий интерфейс IClassifier (обученный Pipeline)</returns>
        public new IClassifier Fit(Matrix X, int[] y)
        {
            IClassifier result;
            Matrix currentX;
            Vector yVector; // Внутренний кэш для Supervised трансформеров
            
            if (fModel == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            if (!(fModel is IClassifier))
            {
                ArgumentError("Модель (тип: {0}) не поддерживает Fit!!Model (type: {0}) does not support Fit", fModel.GetType().Name);
            }
            
            if (X == null)
            {
                ArgumentNullError("X не может быть nil!!X cannot be nil");
            }
            if (y == null)
            {
                ArgumentNullError("y не может быть nil!!y cannot be nil");
            }
            if (X.RowCount != y.Length)
            {
                DimensionError("Размеры X и y не совпадают: X={0}, y={1}!!X and y size mismatch: X={0}, y={1}", X.RowCount, y.Length);
            }
            if (X.RowCount == 0)
            {
                ArgumentError("Набор данных пуст!!Dataset is empty");
            }
            
            currentX = X;
            yVector = null;
            
            for (int _step = 0, _stepSource = fTransformers.Count - 1; _step <= _stepSource; _step += 1)
            {
                var transformer = fTransformers[_step];
                if (transformer == null)
                {
                    ArgumentError("Шаг Pipeline с индексом {0} равен nil.!!Pipeline step at index {0} is nil.");
                }

                if (transformer is ISupervisedTransformer supervisedTransformer)
                {
                    if (yVector == null)
                    {
                        yVector = new Vector(y);
                    }
                    
                    fTransformers[_step] = (ITransformer)supervisedTransformer.Fit(currentX, yVector);
                }
                else if (transformer is IUnsupervisedTransformer unsupervisedTransformer)
                {
                    fTransformers[_step] = (ITransformer)unsupervisedTransformer.Fit(currentX);
                }
                else
                {
                    ArgumentError("Трансформер с индексом {0} (тип: {1}) не поддерживает Fit!!Transformer at index {0} (type: {1}) does not support Fit", _step, transformer.GetType().Name);
                }
                
                currentX = fTransformers[_step].Transform(currentX);

                if (currentX == null)
                {
                    ArgumentError("Шаг Pipeline вернул nil из Transform. Проверьте реализацию трансформера.!!Pipeline step returned nil from Transform. Check transformer implementation.");
                }
            }
            
            // Обучение итоговой модели (IClassifier.Fit)
            fModel = (fModel as IClassifier).Fit(currentX, y);
            fFitted = true;
            result = this;
            
            return result;
        }

        /// <summary>Предсказывает классы для матрицы признаков</summary>
        /// <param name="X">Матрица признаков для предсказания</param>
        /// <returns>Вектор предсказанных классов</returns>
        public new int[] Predict(Matrix X)
        {
            var @this = this;
            int[] result;
            Matrix processedX;
            
            if (!fFitted)
            {
                NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }
            if (fModel == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            if (!(fModel is IClassifier))
            {
                Error("Модель не поддерживает операцию Predict!!Model does not support Predict operation");
            }
            
            // Трансформация
            processedX = @this.Transform(X);
            
            // Предсказание (IClassifier.Predict)
            result = (fModel as IClassifier).Predict(processedX);
            
            return result;
        }
        
        /// <summary>Предсказывает класс для одного вектора признаков</summary>
        /// <param name="X">Вектор признаков для предсказания</param>
        /// <returns>Предсказанный класс</returns>
        public int PredictOne(Vector X)
        {
            int result = Predict(SingleRowMatrix(X))[0];
            return result;
        }
        
        /// <summary>Предсказывает метки классов для матрицы признаков</summary>
        /// <param name="X">Матрица признаков для предсказания</param>
        /// <returns>Массив предсказанных меток классов</returns>
        public string[] PredictLabels(Matrix X)
        {
            var @this = this;
            string[] result;
            Matrix processedX;
            
            if (!fFitted)
            {
                NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }
            if (fModel == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            if (!(fModel is IClassifier))
            {
                Error("Модель не поддерживает операцию Predict!!Model does not support Predict operation");
            }
            
            // Трансформация
            processedX = @this.Transform(X);
            
            // Предсказание (IClassifier.PredictLabels)
            result = (fModel as IClassifier).PredictLabels(processedX);
            
            return result;
        }
        
        /// <summary>Предсказывает вероятности классов для матрицы признаков</summary>
        /// <param name="X">Матрица признаков для предсказания</param>
        /// <returns>Матрица вероятностей классов</returns>
        /// <exception cref="NotFittedError">Вызывается автоматически, если метод Fit() не был вызван перед вызовом этого метода</exception>
        /// <exception cref="ArgumentError">Вызывается автоматически, если модель не является вероятностным классификатором</exception>
        public Matrix PredictProba(Matrix X)
        {
            var @this = this;
            Matrix result, processedX;
            
            if (!fFitted)
            {
                NotFittedError("Метод Fit() не вызван!!Fit() must be called first");
            }
            if (fModel == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            if (!(fModel is IProbabilisticClassifier))
            {
                ArgumentError("Модель не поддерживает предсказание вероятностей!!Model does not support probability prediction");
            }
            
            // Трансформация
            processedX = @this.Transform(X);
            
            // Предсказание вероятностей
            result = (fModel as IProbabilisticClassifier).PredictProba(processedX);
            
            return result;
        }
        
        /// <summary>Предсказывает вероятности классов для одного вектора признаков</summary>
        /// <param name="X">Вектор признаков для предсказания</param>
        /// <returns>Вектор вероятностей классов</returns>
        public Vector PredictProbaOne(Vector X)
        {
            Vector result = PredictProba(SingleRowMatrix(X)).GetRow(0);
            return result;
        }
        
        /// <summary>Устанавливает метки классов в модели</summary>
        /// <param name="classes">Массив меток классов</param>
        public new void SetClassLabels(string[] classes)
        {
            if ((fModel == null) || !(fModel is IClassifierInternal)) {
                ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set");
            }
            (fModel as IClassifierInternal).SetClassLabels(classes);
        }
        
        /// <summary>Возвращает метки классов</summary>
        /// <returns>Массив меток классов</returns>
        public new string[] GetClassLabels()
        {
            string[] result;
            if ((fModel == null) || !(fModel is IClassifier)) {
                ArgumentError("Метки классов недоступны. Убедитесь, что модель обучена и метки установлены!!Class labels are not available. Ensure the model is fitted and class labels are set");
            }
            result = (fModel as IClassifier).GetClassLabels();
            return result;
        }
        
        /// <summary>Создает Pipeline с указанным классификатором</summary>
        public ClassificationMatrixPipeline(IModel model) : base(model)
        {
            InitializeClassificationPipeline();
        }
        
        /// <summary>Создает глубокую копию Pipeline с клонированием всех трансформеров и классификатора</summary>
        /// <returns>Копия текущего Pipeline со всеми клонированными шагами</returns>
        public new IModel Clone()
        {
            IModel result;
            ClassificationMatrixPipeline copy;
            
            if (fModel == null)
            {
                ArgumentError("Модель не может быть nil!!Model cannot be nil");
            }
            
            // Создание копии с клонированным классификатором
            copy = new ClassificationMatrixPipeline(fModel.Clone() as IClassifier);
            
            // Клонирование трансформеров
            foreach (var t in fTransformers)
            {
                copy.Add(t.Clone());
            }
            
            result = copy;
            return result;
        }
        
        public ClassificationMatrixPipeline() : base()
        {
            InitializeClassificationPipeline();
        }
        
        public new string Name()
        {
            return base.Name();
        }
        
        // Реализация IClassifier.IsFitted
        public new bool IsFitted { get { return base.IsFitted; } 
        }
    }
}
