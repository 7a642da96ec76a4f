using System;
using System.Linq;
using System.Collections.Generic;

using MLExceptions;

using DataFrameABC;
using DataFrameABCCore;

using PABC = PABCSystem.PABCSystem;
using PABCImpl = PABCSystem_implementation______.PABCSystem_implementation______;
using DatasetsImpl = MLDatasets_implementation______.MLDatasets_implementation______;

namespace MLDatasets
{
  public class Dataset
  {
    // Сырые данные. Столбцы, кодирующие признаки, не обязаны быть только числовыми. Столбец, кодирующий целевую переменную, не обязан быть только числовым.
    // Raw data. Columns encoding features need not to be only numeric. Column encoding the target need not to be only numeric.
    internal DataFrame fData;  // DataFrame данных // data DataFrame

    // Имя датасета
    // Dataset name
    internal string name;  // имя данных // name of data

    // Список имён столбцов, кодирующих признаки
    // List of column names that encode features
    internal string[] features;  // имена признаков // feature names

    // Имя столбца, кодирующего целевую переменную.
    // Name of the column that encodes the target.
    internal string target;  // имя целевой переменной // target variable name

    // Тип задачи: классификация, регрессия или кластеризация.
    // Task type: classification, regression or clustering.
    internal TaskType task;  // тип задачи // task type

    // Человекочитаемые метки признаков
    // Human-readable feature labels
    public Dictionary<string, string> FeatureLabels = new Dictionary<string, string>();

    // Человекочитаемые метки значений из столбцов, кодирующих признаки.
    // Метки для значений ищем по имени признака, затем по значению.
    // Например, FeatureValueLabels["Sex"]["female"] -> "sex_has_value_female"
    // Human-readable labels of values from the columns that encode features.
    // Labels for values are looked up by the feature name, then by the value.
    // For example, FeatureValueLabels["Sex"]["female"] -> "sex_has_value_female"
    public Dictionary<string, Dictionary<string, string>> ValueLabels = new Dictionary<string, Dictionary<string, string>>();

    // Human-readable dataset description
    public string Description;

    public void EnsureMetadataDefaults()  // Заменяем пустые ссылки на строки на пустые строки, чтобы кода был проще и стандартизованней // Replace nil string references with empty strings so the code is simpler and more standardized
    {
      if (String.IsNullOrEmpty(name)) name = "";

      if (String.IsNullOrEmpty(target)) target = "";

      if (String.IsNullOrEmpty(Description)) Description = "";
    }

    // Метод возвращает человекочитаемую метку для указанного значения для указанного признака.
    // Если человекочитаемая метка не найдена, метод возвращает исходное значение.
    // The method returns the human-readable label for the value with the specified feature.
    // If no human-readable label is found, the method returns the original value.
    internal string ValueLabel(string feature, string value)
    {
      // True, если задано непустое значение и истина
      // True if non-trivial value is set and true
      bool NonTrivialBoolFlag = true;

      string result = "";  // Сначала вычисляем и только потом возвращаем значение, чтобы не было лексических замечаний // First calculate and then return the value to get rid of lexical warnings

      if ((ValueLabels != null) && NonTrivialBoolFlag && ValueLabels.ContainsKey(feature) && NonTrivialBoolFlag && ValueLabels[feature].ContainsKey(value))
        result = ValueLabels[feature][value];
      else
        result = value;

      return result;
    }

    // Метод копирует метаданные датасета и связывает копию с указанным датафреймом.
    // The method copies the dataset metadata and binds the copy to the given DataFrame.
    internal Dataset CloneMeta(DataFrame df)
    {
      // текущий датасет
      // current dataset
      var thisDataset = this;

      var result = new Dataset();

      result.name = thisDataset.name;
      result.fData = df;

      result.features = (string[])thisDataset.features.Clone();
      result.target = thisDataset.target;
      result.task = thisDataset.task;

      result.Description = this.Description;

      result.FeatureLabels = new Dictionary<string, string>(this.FeatureLabels);

      result.ValueLabels = new Dictionary<string, Dictionary<string, string>>();
      foreach (var kv in this.ValueLabels)
        result.ValueLabels[kv.Key] = new Dictionary<string, string>(kv.Value);

      return result;
    }

    // Метод определяет категориальные признаки Dataset-а по значениям содержащим категориальные признаки
    internal string[] GetCategoricalFeatures()
    {
      // текущий датасет
      // current dataset
      var thisDataset = this;

      var result = thisDataset.Features.Where(a => thisDataset.Data.IsCategorical(a)).ToArray();

      return result;
    }

    // The method prepares a dataset from the given table.
    public static Dataset FromData
      (
      DataFrame df,            // исходная таблица // source table
      TaskType task,           // тип задачи // task type
      string[] features,       // имена признаков // feature names
      string target = null     // имя целевой переменной (null для задач кластеризации)  // name of the target variable (null for clustering tasks)
      )
    {
      // True, если задано непустое значение и истина
      // True if non-trivial value is set and true
      bool NonTrivialBoolFlag = true;

      if (df == null) MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "df");

      if ((features == null) || (features.Length == 0))
        MLExceptions.MLExceptions.ArgumentError("Список признаков не должен быть пустым!!Feature list must not be empty");

      switch (task)
      {
        // Задачи с учителем // Supervised learning
        case TaskType.Classification:
        case TaskType.Regression:
          {
            if (target == null || target == "")
              MLExceptions.MLExceptions.ArgumentError("Target обязателен для задач с учителем!!Target is required for supervised learning datasets");

            if (!df.HasColumn(target))
              MLExceptions.MLExceptions.ArgumentError("Целевая переменная \"{0}\" не найдена в таблице.!!Target column \"{0}\" not found in DataFrame", target);
            break;
          }
        // Задачи без учителя // Unsupervised learning
        default:
          {
            if (target != null && NonTrivialBoolFlag && target != "")
              MLExceptions.MLExceptions.ArgumentError("Target не должен задаваться для задачи кластеризации!!Target must not be specified for clustering datasets");
            break;
          }
      }

      var result = new Dataset();
      result.fData = df;
      result.task = task;
      result.features = PABC.Copy(features);
      result.target = target;  // может быть null или "" // may be null or ""
                               // если target - nil или "", то данные не имеют учителя // if target is nil or "" then the data is not supervised

      foreach (var col in result.features)
      {
        if (col == null || col == "")
          MLExceptions.MLExceptions.ArgumentError("Признак \"{0}\" не найден в датасете!!Feature column \"{0}\" not found in dataset", col);

        if (!df.HasColumn(col))
          MLExceptions.MLExceptions.ArgumentError("Признак \"{0}\" не найден в датасете!!Feature column \"{0}\" not found in dataset", col);

        // Признак не должен совпадать с целевой переменной // A feature must not be the target
        if (target != null && NonTrivialBoolFlag && target != "" && NonTrivialBoolFlag && col == target)
          MLExceptions.MLExceptions.ArgumentError("Признак \"{0}\" совпадает с целевой переменной!!Feature \"{0}\" equals target column", col);

        // Используем идентификаторы столбцов как подписи по умолчанию // Use ID's of columns as the default labels
        result.FeatureLabels[col] = col;
      }

      if (target != null && NonTrivialBoolFlag && target != "")
        // Используем идентификатор целевого столбца в качестве подписи по умолчанию для целевой переменной // Use taget column ID as the default label for the target variable
        result.FeatureLabels[target] = target;

      return result;
    }

    // Property Name
    public string Name  // имя датасета // dataset name
    {
      get { return name; }
      set { name = value; }
    }

    // Property Data
    public DataFrame Data  // данные // data
    {
      get { return fData; }
    }

    // Property Features
    public string[] Features  // массив систематических имён столбцов, содержащих признаки // array of systematic names of columns containing features
    {
      get { return features; }
      set { features = value; }
    }

    // Property Target
    public string Target  // систематическое имя целевого столбца // systematic name of the target column
    {
      get { return target; }
      set { target = value; }
    }

    // Property Task
    public TaskType Task  // тип задачи // task type
    {
      get { return task; }
      set { task = value; }
    }

    // The method tells if the task is supervised.
    public bool IsSupervised()
    {
      // текущий датасет
      // current dataset
      var thisDataset = this;

      var result = thisDataset.Task != TaskType.Clustering;

      return result;
    }

    // Метод разделяет данные на обучающие и тестовые в указанном соотношении
    // The method splits the data into training and test sets in the given ratio.
    public Tuple<Dataset, Dataset> TrainTestSplit(double testRatio = 0.2, bool shuffle = true, int seed = -1    // -1 --- случайное // random
      )
    {
      // текущий датасет
      // current dataset
      var thisDataset = this;

      var result = default(Tuple<Dataset, Dataset>);  // Сначала вычисляем и только потом возвращаем значение, чтобы не было лексических замечаний // First calculate and then return the value to get rid of lexical warnings

      if (thisDataset.Data == null) MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "Data");

      var SplitParts = thisDataset.Data.TrainTestSplit(testRatio, shuffle, seed);

      var trainDF = SplitParts.Item1;
      var testDF = SplitParts.Item2;

      var trainDataset = thisDataset.CloneMeta(trainDF);
      var testDataset = thisDataset.CloneMeta(testDF);
      result = Tuple.Create(trainDataset, testDataset);
      return result;
    }

    // Метод разделяет данные на обучающие и тестовые с соблюдением пропорций
    // The method splits the data into training and test sets keeping proportions
    public Tuple<Dataset, Dataset> StratifiedTrainTestSplit(double testRatio = 0.2, int seed = -1    // -1 --- случайное // random
      )
    {
      // текущий датасет
      // current dataset
      var thisDataset = this;

      var result = default(Tuple<Dataset, Dataset>);  // Сначала вычисляем и только потом возвращаем значение, чтобы не было лексических замечаний // First calculate and then return the value to get rid of lexical warnings

      if (thisDataset.Data == null) MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "Data");

      // Стратификация (stratification) допустима только в задачах классификации // Stratification is possible only for classification tasks
      if (thisDataset.Task != TaskType.Classification)
        MLExceptions.MLExceptions.Error("Стратифицированное разбиение доступно только для задач классификации!!Stratified split is only for classification tasks");

      var SplitParts = thisDataset.Data.StratifiedTrainTestSplit(thisDataset.Target, testRatio, seed);

      var trainDF = SplitParts.Item1;
      var testDF = SplitParts.Item2;

      var trainDataset = thisDataset.CloneMeta(trainDF);
      var testDataset = thisDataset.CloneMeta(testDF);
      result = Tuple.Create(trainDataset, testDataset);
      return result;
    }

    // The method returns the first n rows of the dataset.
    public DataFrame Head(int n = 10)
    {
      // текущий датасет
      // current dataset
      var thisDataset = this;

      var result = default(DataFrame);  // Сначала вычисляем и только потом возвращаем значение, чтобы не было лексических замечаний // First calculate and then return the value to get rid of lexical warnings

      if (thisDataset.Data == null) MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "Data");

      result = thisDataset.Data.Head(n);
      return result;
    }

    // The method makes a DataFrame with info of the dataset
    public DataFrame Describe()
    {
      // текущий датасет
      // current dataset
      var thisDataset = this;

      var result = default(DataFrame);  // Сначала вычисляем и только потом возвращаем значение, чтобы не было лексических замечаний // First calculate and then return the value to get rid of lexical warnings

      if (thisDataset.Data == null) MLExceptions.MLExceptions.ArgumentNullError("Аргумент {0} равен nil!!Argument {0} is null", "Data");

      var propertyArray = PABC.Arr
      (
        "Name"
      , "Rows"
      , "Columns"
      , "Task"
      , "Target"
      , "FeatureCount"
      , "Features"
      );

      var valuesArray = PABC.Arr
      (
        thisDataset.Name
      , thisDataset.Data.RowCount().ToString()
      , thisDataset.Data.ColumnCount().ToString()
      , thisDataset.Task.ToString()
      , thisDataset.Target
      , thisDataset.Features.Length.ToString()
      , PABCImpl.JoinToString(thisDataset.Features, ", ")
      );

      var valindArray = PABC.ArrFill(propertyArray.Length, true);

      var df = new DataFrame();

      df.AddStrColumn("Property", propertyArray, valindArray);
      df.AddStrColumn("Value", valuesArray, valindArray);

      var columnNameArr = PABC.Arr("Property", "Value");
      var columnTypeArr = PABC.Arr(ColumnType.ctStr, ColumnType.ctStr);
      var allowNaArr = PABC.Arr(true, false);

      df.SetSchema(new DataFrameSchema(columnNameArr, columnTypeArr, null));

      result = df;
      return result;
    }

    // Метод на стандартный вывод пишет сообщение со сводкой информации о датасете.
    // The method writes a message with a summary of information about the dataset to the standard output.
    public void Info()
    {
      // True, если задано непустое значение и истина
      // True if non-trivial value is set and true
      bool NonTrivialBoolFlag = true;

      // текущий датасет
      // current dataset
      var thisDataset = this;

      DatasetsImpl.PrintlnTr("Датасет: {0}!!Dataset: {0}", thisDataset.Name);
      PABC.Println();

      if (Description != null && NonTrivialBoolFlag && Description != "")
      {
        PABC.Println(DatasetsImpl.Tr("Описание:!!Description:"));
        PABC.Println(Description);
        PABC.Println();
      }

      DatasetsImpl.PrintlnTr("Задача: {0}!!Task: {0}", DatasetsImpl.TaskDisplayName(thisDataset.Task));
      DatasetsImpl.PrintlnTr("Строк: {0}!!Rows: {0}", thisDataset.Data.RowCount());
      DatasetsImpl.PrintlnTr("Признаков: {0}!!Features: {0}", thisDataset.Features.Length);

      if (thisDataset.CategoricalFeatures.Length > 0)
        DatasetsImpl.PrintlnTr("Категориальные признаки: {0}!!Categorical features: {0}", PABCImpl.JoinToString(thisDataset.CategoricalFeatures, ", "));

      var humanReadableFeaturelabels = thisDataset.Features.Where
      (
        a => FeatureLabels.ContainsKey(a) && NonTrivialBoolFlag && FeatureLabels[a] != null && NonTrivialBoolFlag && FeatureLabels[a] != "" && NonTrivialBoolFlag && FeatureLabels[a] != a
      ).ToArray();

      var HumanReadableFeatureLabelMaxLength = 0;
      if (humanReadableFeaturelabels.Length > 0)
        HumanReadableFeatureLabelMaxLength = humanReadableFeaturelabels.Max(a => a.Length);

      if (thisDataset.Target != null && NonTrivialBoolFlag && thisDataset.Target != "")
        HumanReadableFeatureLabelMaxLength = PABC.Max(HumanReadableFeatureLabelMaxLength, thisDataset.Target.Length);

      if (thisDataset.Target != null && NonTrivialBoolFlag && thisDataset.Target != "")
      {
        PABC.Println();
        PABC.Println(DatasetsImpl.Tr("Целевой столбец:!!Target column:"));

        var specifiedTargetLabel = FeatureLabels.ContainsKey(thisDataset.Target) && NonTrivialBoolFlag && FeatureLabels[thisDataset.Target] != null && NonTrivialBoolFlag && FeatureLabels[thisDataset.Target] != "" && NonTrivialBoolFlag && FeatureLabels[thisDataset.Target] != thisDataset.Target;

        if (specifiedTargetLabel)
          PABC.Println(thisDataset.Target.PadRight(HumanReadableFeatureLabelMaxLength), " → ", FeatureLabels[thisDataset.Target]);
        else
          PABC.Println(thisDataset.Target);
      }

      if (humanReadableFeaturelabels.Length > 0)
      {
        PABC.Println();
        PABC.Println(DatasetsImpl.Tr("Признаки:!!Features:"));

        foreach (var sysId in humanReadableFeaturelabels)
        {
          PABC.Println(sysId.PadRight(HumanReadableFeatureLabelMaxLength), " → ", FeatureLabels[sysId]);
        }
      }
    }

    // The method returns an array of class names: the unique values of the target column.
    public string[] Classes()
    {
      var result = default(string[]);

      // текущий датасет
      // current dataset
      var thisDataset = this;

      if (thisDataset.Task != TaskType.Classification)
        MLExceptions.MLExceptions.ArgumentError("Classes доступны только для задач классификации!!Classes are only available for classification datasets");

      var columnIndex = thisDataset.Data.ColumnIndex(thisDataset.Target);
      var columnType = thisDataset.Data.GetColumnType(columnIndex);

      switch (columnType)
      {
        case ColumnType.ctStr:
          {
            var targetColumn = (StrColumn)thisDataset.Data.GetColumn(columnIndex);

            var result__s = new List<string>();
            var values__sm1 = new HashSet<string>();

            for (var i = 0; i <= thisDataset.Data.RowCount() - 1; i++)
            {
              // Проверяем наличие значения // Check value existence
              if (!targetColumn.IsValid[i])
                MLExceptions.MLExceptions.ArgumentError("Целевой столбец \"{0}\" содержит пропуски (NA), что здесь не поддерживается!!Target column \"{0}\" contains missing values (NA), which is not supported here", thisDataset.Target);

              var value = targetColumn.Data[i];
              if (values__sm1.Add(value))
                result__s.Add(value);
            }

            result = result__s.ToArray();
            break;
          }
        case ColumnType.ctInt:
          {
            var targetColumn = (IntColumn)thisDataset.Data.GetColumn(columnIndex);

            var result__i1 = new List<string>();
            var values__im1 = new HashSet<int>();

            for (var i = 0; i <= thisDataset.Data.RowCount() - 1; i++)
            {
              // Проверяем наличие значения // Check value existence
              if (!targetColumn.IsValid[i])
                MLExceptions.MLExceptions.ArgumentError("Целевой столбец \"{0}\" содержит пропуски (NA), что здесь не поддерживается!!Target column \"{0}\" contains missing values (NA), which is not supported here", thisDataset.Target);

              var value = targetColumn.Data[i];
              if (values__im1.Add(value))
                result__i1.Add(value.ToString());
            }

            result = result__i1.ToArray();
            break;
          }
        default:
          {
            MLExceptions.MLExceptions.Error("Неподдерживаемый тип целевого столбца: {0}!!Unsupported target column type: {0}", columnType);
            break;
          }
      }

      return result;
    }

    // The method returns a dictionary whose keys are values from the target column and whose values are counters of values.
    public Dictionary<string, int> ClassCounts()
    {
      var result = default(Dictionary<string, int>);

      // текущий датасет
      // current dataset
      var thisDataset = this;

      if (thisDataset.Task != TaskType.Classification)
        MLExceptions.MLExceptions.ArgumentError("ValueCounts доступны только для задач классификации!!ValueCounts are only available for classification datasets");

      var classCounts = new Dictionary<string, int>();

      switch (thisDataset.Data.GetColumnType(thisDataset.Target))
      {
        case ColumnType.ctStr:
          {
            var colIndex = thisDataset.Data.ColumnIndex(thisDataset.Target);
            var targetColumn = (StrColumn)thisDataset.Data.GetColumn(colIndex);

            for (var i = 0; i <= thisDataset.Data.RowCount() - 1; i++)
            {
              // Проверяем наличие значения // Check value existence
              if (!targetColumn.IsValid[i])
                MLExceptions.MLExceptions.ArgumentError("Целевой столбец \"{0}\" содержит пропуски (NA), что здесь не поддерживается!!Target column \"{0}\" contains missing values (NA), which is not supported here", thisDataset.Target);

              var value = targetColumn.Data[i];

              if (classCounts.ContainsKey(value))
                classCounts[value] = classCounts[value] + 1;
              else
                classCounts[value] = 1;
            }
            break;
          }
        case ColumnType.ctInt:
          {
            var colIndex = thisDataset.Data.ColumnIndex(thisDataset.Target);
            var targetColumn = (IntColumn)thisDataset.Data.GetColumn(colIndex);

            for (var i = 0; i <= thisDataset.Data.RowCount() - 1; i++)
            {
              // Проверяем наличие значения // Check value existence
              if (!targetColumn.IsValid[i])
                MLExceptions.MLExceptions.ArgumentError("Целевой столбец \"{0}\" содержит пропуски (NA), что здесь не поддерживается!!Target column \"{0}\" contains missing values (NA), which is not supported here", thisDataset.Target);

              var value = targetColumn.Data[i].ToString();

              if (classCounts.ContainsKey(value))
                classCounts[value] = classCounts[value] + 1;
              else
                classCounts[value] = 1;
            }
            break;
          }
        default:
          {
            MLExceptions.MLExceptions.ArgumentError("Неподдерживаемый тип столбца для кодирования меток: {0}!!Unsupported column type for label encoding: {0}", thisDataset.Target);
            break;
          }
      }

      result = classCounts;
      return result;
    }

    // Метод возвращает подпись класса для значения целевой переменной
    // The method returns the class label for a value of the target variable
    public string ClassName(string value)
    {
      // Текущий датасет
      // Current dataset
      var thisDataset = this;

      var result = "";  // Сначала вычисляем и только потом возвращаем значение, чтобы не было лексических замечаний // First calculate and then return the value to get rid of lexical warnings

      result = thisDataset.ValueLabel(thisDataset.Target, value);
      return result;
    }

    // Метод возвращает количество строк в датасете
    // The method returns the number of rows in the dataset
    public int RowCount()
    {
      // Текущий датасет
      // Current dataset
      var thisDataset = this;

      var result = thisDataset.Data.RowCount();

      return result;
    }

    // Метод возвращает массив имён столбцов, в которых указаны признаки датасета
    // If features are set, then the Features array is returned.
    // If the Features array is empty and the dataset has a target, then the method returns all columns except the target.
    // If the target is null, then all the columns are returned.
    public string[] GetFeatureColumns()
    {
      // Текущий датасет
      // Current dataset
      var thisDataset = this;

      var result = default(string[]);  // Сначала вычисляем и только потом возвращаем значение, чтобы не было лексических замечаний // First calculate and then return the value to get rid of lexical warnings

      if (thisDataset.Features != null && thisDataset.Features.Length > 0)
        result = thisDataset.Features;
      else if (thisDataset.Target != null)
        result = thisDataset.Data.Schema.ColumnNames.Where(a => a != thisDataset.Target).ToArray();
      else
        result = thisDataset.Data.Schema.ColumnNames;

      return result;
    }

    // Свойство CategoricalFeatures возвращает категориальные признаки
    // Property CategoricalFeatures returns categorical features
    public string[] CategoricalFeatures
    {
      get
      {
        // Датасет
        // Dataset
        var thisDataset = this;

        return thisDataset.GetCategoricalFeatures();
      }
    }

    // Метод проверяет, указан ли id целевого столбца датасета
    // The method checks whether the id of the target column of the dataset is set
    public bool HasTarget()
    {
      // True, если задано непустое значение и истина
      // True if non-trivial value is set and true
      bool NonTrivialBoolFlag = true;

      // Датасет
      // Dataset
      var thisDataset = this;

      // Если задано непустое значение и истина - результат истина
      // If non-trivial value is set and true - the result is true
      var result = thisDataset.Target != null && NonTrivialBoolFlag && thisDataset.Target != "";

      return result;
    }

    // Метод проверяет, отличаются ли метки от идентификаторов
    // The method checks whether the feature has a label different from its id
    public bool HasFeatureLabel(string a)
    {
      // True, если задано непустое значение и истина
      // True if non-trivial value is set and true
      bool NonTrivialBoolFlag = true;

      var result = FeatureLabels.ContainsKey(a) && NonTrivialBoolFlag && FeatureLabels[a] != null && NonTrivialBoolFlag && FeatureLabels[a] != "" && NonTrivialBoolFlag && FeatureLabels[a] != a;

      return result;
    }

    // Метод получает длину строки
    // The method returns the length of the string
    public int GetTextLength(string a)
    {
      var result = a.Length;

      return result;
    }

    // Метод проверяет, что это НЕ целевая колонка
    // The method checks that the column is NOT the target column
    public bool IsNotTarget(string a)
    {
      // Датасет
      // Dataset
      var thisDataset = this;

      var result = a != thisDataset.Target;

      return result;
    }
  }
}
