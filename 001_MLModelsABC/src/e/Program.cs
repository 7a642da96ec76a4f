using System.Collections.Generic;
using System.Linq;
using MLDatasets;
using DataFrameABC;
using MLModelsABC;
using LinearAlgebraML;
using static PABCSystem.PABCSystem;

namespace e
{
public class Program
{
	/// <summary>
	/// Set on the first InitializeConsoleLocale call so later calls return early and the locale
	/// keys are added to __CONFIG__ only once.
	/// </summary>
	public static bool Initialized;

	/// <summary>
	/// Главная функция
	/// </summary>
	public static void Main()
	{
		// Setup runs first, before PrintCityClusters prints anything.
		InitializeConsoleLocale();
		Idle();
		PrintCityClusters();
		PABCSystem_implementation______.PABCSystem_implementation______.qq();
	}

	public static void Noop()
	{
	}

	public static void PrintCityClusters()
	{
		// Импорт датасета
		Dataset ds = Datasets.RussianCities();

		DataFrame df = ds.Data;

		string[] features = new string[]{"lat","lon"};
		// Only the lat and lon columns go into the matrix, so cities are grouped by coordinates
		// alone.
		Matrix X = DataAdapters_implementation______.DataAdapters_implementation______.ToMatrix(df, features);

		KMeans kMeans = new KMeans(
			4,
			300,
			0.0001,
			10,
			42);
		// Fit comes before Predict, and both use the same X, so every city gets a cluster label.
		kMeans.Fit(X);

		// clusters[k] belongs to row k of df, so it lines up with citiesList and populations.
		int[] clusters = kMeans.Predict(X);

		// Города
		string[] citiesList = df.StringValues("city");

		var populations = df.FloatValues("population");

		// Вывод кластеров
		Println($"Число кластеров: {kMeans.ClustersCount()}");
		Println();
		Println($@"Примеры городов в каждом кластере (в скобках - тыс. жителей):");

		for (int i = 0; i <= kMeans.ClustersCount() - 1; i++)
		{
			Println();
			Println($"Кластер {i + 1}:");
			var citiesIndices = new List<int>();

			// Collects the rows labelled i; an empty cluster prints only its heading.
			for (int cityIndex = 0; cityIndex <= clusters.Length - 1; cityIndex++)
			{
				if ((clusters[cityIndex] == i))
				{
					citiesIndices.Add(cityIndex);
				}
			}

			// Sorting by population, largest first, makes the break at four keep the four biggest
			// cities.
			citiesIndices = System.Linq.Enumerable.ToList(citiesIndices.OrderByDescending(index => (double)populations[index]));

			int printedCities = 0;
			var _ = citiesIndices;

			foreach (var cityIndex in _)
			{
				// F0 prints the population with no decimal places.
				Println($"  {citiesList[cityIndex]} ({populations[cityIndex]:F0})");
				printedCities += 1;
				if ((printedCities == 4))
				{
					break;
				};
			};
		};
	}

	/// <summary>
	/// Вызов инициализации юнитов
	/// </summary>
	public static void InitializeConsoleLocale()
	{
		if (Initialized) return;
		Initialized = true;
		IsConsoleApplication = true;
		__CONFIG__.Add("locale", (object)"ru");
		__CONFIG__.Add("full_locale", (object)"ru-RU");
		PABCSystem_implementation______.PABCSystem_implementation______.qp();
		PABCExtensions_implementation______.PABCExtensions_implementation______.rv();
	}

	public static void Idle()
	{
	}
}
}
