/*
 * Builds the task generators for a problem set on arrays of objects. Task21 to Task30 query the
 * country array from ABCDatabases.GetCountries, and Taska01 to Taska20 query the pupil array from
 * GetPupils. Each generator runs in the same order: pt.NewTask with the task text, random
 * parameters, pt.Data for the inputs, a LINQ query, then pt.Res for the expected answers, with
 * every country or pupil written as the string PrintAttributeString returns. Several generators
 * redraw their parameters in a loop until the answer has a chosen shape, such as a given count or
 * an empty selection. The generators share the two topic strings and the pair buffers that
 * JoinPair17 and JoinPair18 reuse on every Zip step.
 */
using PABCSystem;
using PT4MakerNetX;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ABCDatabases;


namespace PT4ArrObj
{
	/// <summary>
	/// Every member is static. Each Task or Taska method takes no arguments, builds one complete
	/// task from fresh random data, and holds no state between calls except the topic strings and
	/// the pair buffers.
	/// </summary>
	public class PT4ArrObj
	{
		/// <summary>
		/// topic1 is the topic heading for the country tasks (Task21 to Task30), and topic is the
		/// heading for the pupil tasks (Taska01 to Taska20). Both are set once, in the static
		/// constructor.
		/// </summary>
		public static string topic1;
		public static string topic;
		public static string[] PairBuffer1;
		public static string[] PairBuffer2;
		public static string[] PairBuffer3;
		public static string[] PairBuffer4;
		public static string[] PairBuffer5;
		/// <summary>
		/// Two-slot scratch array that JoinPair17 fills on each Zip step. It starts null, and the
		/// first JoinPair17 call sizes it to length 2.
		/// </summary>
		public static string[] PairBuffer17;
		public static string[] PairBuffer6;
		public static string[] PairBuffer7;
		public static string[] PairBuffer8;
		public static string[] PairBuffer9;
		public static string[] PairBuffer10;
		/// <summary>
		/// Two-slot scratch array for JoinPair18, handled the same way as PairBuffer17 but kept
		/// separate, so Taska17 and Taska18 never write into each other's buffer.
		/// </summary>
		public static string[] PairBuffer18;

		/// <summary>
		/// The runtime runs this once, before any static member is first used, so topic and topic1
		/// already hold their headings by the time any generator passes them to pt.NewTask.
		/// </summary>
		static PT4ArrObj()
		{
			topic1 = "Массивы объектов (страны)";
			topic = "Массивы объектов (ученики)";
			PABCSystem.PABCSystem.gh();
		}

		/// <summary>
		/// Passes the group title, an author string and the value 0 to pt.NewGroup. No task is
		/// created here.
		/// </summary>
		public static void inittaskgroup()
		{
			pt.NewGroup("Массивы объектов", "И. П. Сидоров, 2018", 0);
		}
		
		/// <summary>
		/// Forwards the string S unchanged to pt.ActivateNET.
		/// </summary>
		public static void activate(string S)
		{
			pt.ActivateNET(S);
		}
		
		/// <summary>
		/// Picks one random country and gives its name as input S. The expected result is that
		/// country's PrintAttributeString description, so the solver must find the country by name.
		/// </summary>
		public static void Task21()
		{
			pt.NewTask(46, topic1, "Дан массив стран и строка {S} \\= название одной из стран.\rДля получения массива стран следует вызвать функцию\rЗаполнитьМассивСтран (английский вариант названия \\= GetCountries).\rКаждая страна (объект типа Country) имеет свойства Название (Name)\rтипа string, Столица (Capital) типа string, Население (Population)\rтипа integer, Континент (Continent) типа string.\rВывести описание страны {S} (для этого достаточно указать\rв операторе вывода объект, содержащий эту страну).\r");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			// The bounds 0 and Length - 1 keep i a valid index into countries. With 10 countries,
			// i falls somewhere in 0..9.
			int i = PT4MakerNetX.PT4MakerNetX.Random(0, ((Array)countries).Length - 1);
			pt.Data("S = ", countries[i].Name);
			pt.Res("", ABCDatabases.ABCDatabases.PrintAttributeString(countries[i]));
		}
		
		/// <summary>
		/// Same scheme as Task21, but the given value is the capital of the randomly picked
		/// country. The expected result is still that country's full description.
		/// </summary>
		public static void Task22()
		{
			pt.NewTask(46, topic1, "Дан массив стран и строка {Cap} \\= название столицы одной из стран.\rДля получения массива стран следует вызвать функцию\rЗаполнитьМассивСтран (английский вариант названия \\= GetCountries).\rКаждая страна (объект типа Country) имеет свойства Название (Name)\rтипа string, Столица (Capital) типа string, Население (Population)\rтипа integer, Континент (Continent) типа string.\rНайти страну со столицей {Cap} и вывести ее описание.");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			int i = PT4MakerNetX.PT4MakerNetX.Random(0, ((Array)countries).Length - 1);
			pt.Data("Cap = ", countries[i].Capital);
			pt.Res("", ABCDatabases.ABCDatabases.PrintAttributeString(countries[i]));
		}
		
		/// <summary>
		/// Outputs the number of countries with population at most N, then their descriptions in
		/// array order. f carries N into the query's where clause.
		/// </summary>
		public static void Task23()
		{
			PopulationLimitArgs f = new PopulationLimitArgs();
			pt.NewTask(46, topic1, "Дан массив стран и целое число {N}.\rНайти все страны, население которых не превосходит {N}.\rВывести количество найденных стран и их описания.\r");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			// N is drawn from 50000 to 500000. With a country of population 300000 and N = 400000,
			// that country passes the filter; with N = 250000 it does not.
			f.n = PT4MakerNetX.PT4MakerNetX.Random(50000, 500000);
			pt.Data("N = ", f.n);
			// The query is lazy and reads f.n only when it is enumerated. ToArray on the next line
			// runs it once, after f.n is set.
			IEnumerable<Country> query = (from country in countries where country.Population <= f.n select country);
			string[] collection = ((from country in query select DescribeCountry23(country))).ToArray();
			pt.SetWidth(2);
			// The count goes out before the list, so the expected answer lists the count first and
			// then each description. For an empty selection it is just 0.
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the country. The select clause of Task23 calls
		/// it once for each country that passes the filter.
		/// </summary>
		public static string DescribeCountry23(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(country2);
			return Result;
		}
		
		/// <summary>
		/// Outputs the count and descriptions of the countries on continent Cont with population
		/// strictly above N. Cont is copied from a random country, so it is always a continent that
		/// occurs in the array, but the population filter can still leave no matches.
		/// </summary>
		public static void Task24()
		{
			ContinentPopulationArgs f = new ContinentPopulationArgs();
			pt.NewTask(46, topic1, "Дан массив стран, строка {Cont} и целое число {N}.\rНайти все страны с населением, большим {N}, расположенные на континенте {Cont}.\rВывести количество найденных стран и их описания.\r");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			f.s = countries[PT4MakerNetX.PT4MakerNetX.Random(0, ((Array)countries).Length - 1)].Continent;
			// N is drawn from 500000 to 5000000. The test is strict, so a country whose population
			// equals N is excluded.
			f.n = PT4MakerNetX.PT4MakerNetX.Random(500000, 5000000);
			pt.Data("Cont = ", f.s, "N = ", f.n);
			// Both conditions must hold. The continent test is plain string equality with f.s, so
			// the continent name must match exactly.
			var query = (from country in countries where country.Population > f.n && country.Continent == f.s select country);
			string[] collection = ((from country in query select DescribeCountry24(country))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the country for the select clause of Task24.
		/// </summary>
		public static string DescribeCountry24(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(country2);
			return Result;
		}
		
		/// <summary>
		/// Selects the countries on continent Cont whose population lies in N1..N2, bounds
		/// included. The count and descriptions are output in ascending population order.
		/// </summary>
		public static void Task25()
		{
			ContinentRangeArgs f = new ContinentRangeArgs();
			pt.NewTask(46, topic1, "Дан массив стран, строка {Cont} и целые числа {N}_1 и {N}_2 ({N}_1~<~{N}_2).\rНайти все страны, расположенные на континенте {Cont} и имеющие численность\rнаселения между {N}_1 и {N}_2 включительно. Вывести количество найденных стран\rи их описания, отсортировав описания по возрастанию численности населения.\r");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			f.s = countries[PT4MakerNetX.PT4MakerNetX.Random(0, ((Array)countries).Length - 1)].Continent;
			f.n1 = PT4MakerNetX.PT4MakerNetX.Random(500000, 1000000);
			// N2 is drawn from N1 up to 5000000, so N1 <= N2 always holds. For example, N1 =
			// 800000 gives N2 somewhere in 800000..5000000.
			f.n2 = PT4MakerNetX.PT4MakerNetX.Random(f.n1, 5000000);
			pt.Data("Cont = ", f.s);
			pt.Data("N_1 = ", f.n1, "N_2 = ", f.n2);
			// Both bounds are inclusive, and orderby sorts ascending by population. OrderBy is
			// stable, so countries with equal population keep their array order.
			var query = (from country in countries where country.Population >= f.n1 && country.Population <= f.n2 && country.Continent == f.s orderby country.Population select country);
			string[] collection = ((from country in query select DescribeCountry25(country))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		public static int GetCountryPopulation(ABCDatabases.Country country)
		{
			ABCDatabases.Country country2 = country;
			return country2.Population;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the country for the select clause of Task25.
		/// </summary>
		public static string DescribeCountry25(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(country2);
			return Result;
		}
		
		/// <summary>
		/// Selects the countries whose capital name has exactly N characters, with N drawn from 4
		/// to 12. They are sorted by continent, then by capital within a continent, and the count
		/// and descriptions are output.
		/// </summary>
		public static void Task26()
		{
			CapitalLengthArgs f = new CapitalLengthArgs();
			pt.NewTask(46, topic1, "Дан массив стран и целое число {N}.\rНайти все страны, названия столиц которых имеют длину {N} символов.\rВывести количество найденных стран и их описания, отсортировав описания\rпо континентам в алфавитном порядке, а в пределах одного континента \\=\rпо названиям столиц (тоже в алфавитном порядке).");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			f.n1 = PT4MakerNetX.PT4MakerNetX.Random(4, 12);
			pt.Data("N = ", f.n1);
			// Length counts UTF-16 characters of Capital. The two-key orderby compares Continent
			// first and looks at Capital only when two continents are equal, using the default
			// string comparison for both.
			var query = from country in countries
				where country.Capital.Length == f.n1
				orderby country.Continent, country.Capital
				select country;
			string[] collection = ((from country in query select DescribeCountry26(country))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		public static string GetContinent26(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = country2.Continent;
			return Result;
		}
		
		public static string GetCapital26(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = country2.Capital;
			return Result;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the country for the select clause of Task26.
		/// </summary>
		public static string DescribeCountry26(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(country2);
			return Result;
		}
		
		/// <summary>
		/// Counts, for each continent, the countries with population in N1..N2, and outputs the
		/// continent name and count K in alphabetical continent order.
		/// </summary>
		public static void Task27()
		{
			RangeGroupArgs f = new RangeGroupArgs();
			pt.NewTask(46, topic1, "Дан массив стран и целые числа {N}_1 и {N}_2 ({N}_1~<~{N}_2).\rНайти все страны с численностью населения между {N}_1 и {N}_2 включительно\rи сгруппировать найденные страны по континентам.\rПеребирая континенты в алфавитном порядке, вывести для каждого из них\rназвание и количество {K} найденных стран.");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			f.n1 = PT4MakerNetX.PT4MakerNetX.Random(500000, 5000000);
			// N2 is drawn from N1 up to 50000000, keeping N1 <= N2.
			f.n2 = PT4MakerNetX.PT4MakerNetX.Random(f.n1, 50000000);
			pt.Data("N_1 = ", f.n1, "N_2 = ", f.n2);
			// The population filter runs before GroupBy, so a continent appears only if at least
			// one of its countries is in range. GroupBy keys on GetContinent27 and turns each
			// group into a (continent, count) tuple through MakeContinentCount, and the tuples are
			// then sorted by name. Example: for Africa with populations 600000, 40000000 and
			// 90000000, and range 500000..50000000, the tuple is (Africa, 2).
			var query = (from country in ((from country in countries where country.Population >= f.n1 && country.Population <= f.n2 select country)).GroupBy(GetContinent27, MakeContinentCount) orderby country.Item1 select country);
			Tuple<string, int>[] collection = ((from country in query select country)).ToArray();
			pt.SetWidth(2);
			Tuple<string, int> countryGroup;
			// The tuples are walked in the sorted order, and each gives one pt.Res line with the
			// name and K = count.
			IEnumerator<Tuple<string, int>> IEnumerator = ((IEnumerable<Tuple<string, int>>)collection).GetEnumerator();
			try
			{
				while (IEnumerator.MoveNext())
				{
					countryGroup = IEnumerator.Current;
					pt.Res("", countryGroup.Item1, "K = ", countryGroup.Item2);
				}
			}
			finally
			{
				// Setting the local to null only drops the reference. Dispose is not called on the
				// array enumerator.
				IEnumerator = null;
			}
		}
		
		/// <summary>
		/// Key selector for the GroupBy in Task27. Countries with equal Continent strings fall into
		/// the same group.
		/// </summary>
		public static string GetContinent27(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = country2.Continent;
			return Result;
		}
		
		/// <summary>
		/// Result selector for the GroupBy in Task27. It pairs the group key with the number of
		/// countries in the group, found by Count() over the group sequence.
		/// </summary>
		public static Tuple<string, int> MakeContinentCount(string S, IEnumerable<ABCDatabases.Country> IEnumerable_1)
		{
			string S2 = S;
			IEnumerable<ABCDatabases.Country> IEnumerable_2 = IEnumerable_1;
			return Tuple.Create(S2, IEnumerable_2.Count());
		}
		
		public static string GetGroupContinent(Tuple<string, int> _param1)
		{
			string Result = "";
			Tuple<string, int> tuple = _param1;
			Result = tuple.Item1;
			return Result;
		}
		
		/// <summary>
		/// Unlike Task27, all countries are grouped first and the range filter is applied inside
		/// each group. Every continent therefore appears, and one with no country in range gets a
		/// total S of 0.
		/// </summary>
		public static void Task28()
		{
			RangeSumArgs f = new RangeSumArgs();
			pt.NewTask(46, topic1, "Дан массив стран и целые числа {N}_1 и {N}_2 ({N}_1~<~{N}_2).\rСгруппировать страны по континентам и для каждого континента найти\rсуммарную численность населения для стран с численностью населения\rмежду {N}_1 и {N}_2 включительно. Для каждого континента вывести\rего название и найденную суммарную численность {S}, отсортировав континенты\rпо убыванию суммарной численности (для некоторых континентов\rсуммарная численность может быть равна~0).");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			f.n1 = PT4MakerNetX.PT4MakerNetX.Random(500000, 5000000);
			f.n2 = PT4MakerNetX.PT4MakerNetX.Random(f.n1, 50000000);
			pt.Data("N_1 = ", f.n1, "N_2 = ", f.n2);
			// The inner query sums the populations in N1..N2 within one continent. Example:
			// populations 1000000 and 60000000 with range 500000..50000000 give S = 1000000. An
			// empty selection sums to 0. The tuples are then sorted by total, largest first, and
			// OrderBy keeps the key order of GroupBy for equal totals.
			var query = (from country in countries.GroupBy(GetContinent28,
					(continent, continentCountries) => Tuple.Create(continent,
						(from item in continentCountries where item.Population >= f.n1 && item.Population <= f.n2 select item.Population).Sum()))
				orderby country.Item2 descending select country);
			Tuple<string, int>[] collection = ((from country in query select country)).ToArray();
			// A width of 9 goes to pt.SetWidth before the totals are output. Task27 passes 2 at
			// the same point.
			pt.SetWidth(9);
			Tuple<string, int> countryGroup;
			IEnumerator<Tuple<string, int>> IEnumerator = ((IEnumerable<Tuple<string, int>>)collection).GetEnumerator();
			try
			{
				while (IEnumerator.MoveNext())
				{
					countryGroup = IEnumerator.Current;
					pt.Res("", countryGroup.Item1, "S = ", countryGroup.Item2);
				}
			}
			finally
			{
				IEnumerator = null;
			}
		}
		
		/// <summary>
		/// Key selector for the GroupBy in Task28. It returns the country's Continent unchanged.
		/// </summary>
		public static string GetContinent28(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = country2.Continent;
			return Result;
		}
		
		public static int GetGroupTotal(Tuple<string, int> _param1)
		{
			Tuple<string, int> tuple = _param1;
			return tuple.Item2;
		}
		
		/// <summary>
		/// Outputs, for each continent in alphabetical order, the average population A of its
		/// countries in N1..N2. A continent with no such country gets 0.0.
		/// </summary>
		public static void Task29()
		{
			RangeAverageArgs f = new RangeAverageArgs();
			pt.NewTask(46, topic1, "Дан массив стран и целые числа {N}_1 и {N}_2 ({N}_1~<~{N}_2).\rСгруппировать страны по континентам и для каждого континента найти все страны\rс численностью населения между {N}_1 и {N}_2 включительно.\rПеребирая континенты в алфавитном порядке, вывести для каждого из них\rназвание и среднее значение населения {A} найденных стран.\rЕсли требуемые страны для какого-либо континента отсутствуют,\rто в качестве {A} вывести 0.0.");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			f.n1 = PT4MakerNetX.PT4MakerNetX.Random(500000, 5000000);
			f.n2 = PT4MakerNetX.PT4MakerNetX.Random(f.n1, 50000000);
			// On test 3 the range is redrawn narrower: N1 from 500000 to 700000 and N2 from 700000
			// to 800000. Far fewer countries fit that range, so zero averages are likely.
			if (pt.CurrentTest() == 3)
			{
				f.n1 = PT4MakerNetX.PT4MakerNetX.Random(500000, 700000);
				f.n2 = PT4MakerNetX.PT4MakerNetX.Random(700000, 800000);
			}
			pt.Data("N_1 = ", f.n1, "N_2 = ", f.n2);
			// DefaultIfEmpty turns an empty selection into the single value 0, so Average returns
			// 0.0 instead of failing on an empty sequence. Example: in-range populations 600000
			// and 800000 average to 700000.0, and none in range gives 0.0. Grouping covers all
			// countries, so every continent appears.
			var query = (from country in countries.GroupBy(GetContinent29,
					(continent, continentCountries) => Tuple.Create(continent,
						(from item in continentCountries where item.Population >= f.n1 && item.Population <= f.n2 select item.Population).DefaultIfEmpty().Average()))
				orderby country.Item1 select country);
			Tuple<string, double>[] collection = ((from country in query select country)).ToArray();
			// A width of 11 goes to pt.SetWidth before the averages are output.
			pt.SetWidth(11);
			Tuple<string, double> countryGroup;
			IEnumerator<Tuple<string, double>> IEnumerator = ((IEnumerable<Tuple<string, double>>)collection).GetEnumerator();
			try
			{
				while (IEnumerator.MoveNext())
				{
					countryGroup = IEnumerator.Current;
					pt.Res("", countryGroup.Item1, "A = ", countryGroup.Item2);
				}
			}
			finally
			{
				IEnumerator = null;
			}
		}
		
		/// <summary>
		/// Key selector for the GroupBy in Task29. It returns the country's Continent unchanged.
		/// </summary>
		public static string GetContinent29(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = country2.Continent;
			return Result;
		}
		
		public static string GetGroupContinent29(Tuple<string, double> _param1)
		{
			string Result = "";
			Tuple<string, double> tuple = _param1;
			Result = tuple.Item1;
			return Result;
		}
		
		/// <summary>
		/// For each continent, takes the N least populous countries (or all of them if the
		/// continent has fewer) and outputs their descriptions. Continents come in alphabetical
		/// order, and countries within one continent in ascending population order. No count is
		/// output.
		/// </summary>
		public static void Task30()
		{
			MinimumPerContinentArgs f = new MinimumPerContinentArgs();
			pt.NewTask(46, topic1, "Дан массив стран и целое число {N}.\rСгруппировать страны по континентам и для каждого континента найти\r{N} стран с минимальным населением (или все страны, если на континенте\rимеется менее {N} стран). Вывести описания найденных стран, отсортировав их\rпо названию континентов в алфавитном порядке, а в пределах одного континента \\=\rпо возрастанию численности.");
			ABCDatabases.Country[] countries = ABCDatabases.ABCDatabases.GetCountries();
			f.n1 = PT4MakerNetX.PT4MakerNetX.Random(2, 12);
			pt.Data("N = ", f.n1);
			// Sorting by continent before GroupBy matters. GroupBy emits groups in the order their
			// keys first appear, so the groups come out alphabetical without a second sort. Inside
			// each group, OrderBy by population and Take(f.n1) keep the smallest N. Take returns
			// the whole group when it holds fewer than N.
			var query = (from continentGroup in countries.OrderBy(GetContinent30).GroupBy(GetContinentKey30,
					(continent, continentCountries) => continentCountries.OrderBy(item => item.Population).Take(f.n1))
				select continentGroup);
			// Each array element is a deferred Take sequence over one continent's countries. It is
			// enumerated in the nested loop below, where f.n1 still holds the drawn N.
			IEnumerable<ABCDatabases.Country>[] collection = query.ToArray();
			pt.SetWidth(9);
			IEnumerable<ABCDatabases.Country> countryGroup;
			IEnumerator<IEnumerable<ABCDatabases.Country>> enumerator = ((IEnumerable<IEnumerable<ABCDatabases.Country>>)collection).GetEnumerator();
			ABCDatabases.Country country;
			IEnumerator innerEnumerator;
			try
			{
				while (enumerator.MoveNext())
				{
					countryGroup = enumerator.Current;
					// The inner loop goes through one group's selected countries and outputs each
					// description on its own pt.Res line, so groups follow one another with no
					// separator.
					innerEnumerator = ((IEnumerable)countryGroup).GetEnumerator();
					try
					{
						while (innerEnumerator.MoveNext())
						{
							country = (ABCDatabases.Country)innerEnumerator.Current;
							pt.Res("", ABCDatabases.ABCDatabases.PrintAttributeString(country));
						}
					}
					finally
					{
						innerEnumerator = null;
					}
				}
			}
			finally
			{
				enumerator = null;
			}
		}
		
		/// <summary>
		/// Key for the OrderBy that puts countries in continent order before grouping in Task30.
		/// </summary>
		public static string GetContinent30(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = country2.Continent;
			return Result;
		}
		
		/// <summary>
		/// Key for the GroupBy in Task30. It must return the same value as GetContinent30, so the
		/// sort order and the grouping agree.
		/// </summary>
		public static string GetContinentKey30(ABCDatabases.Country country)
		{
			string Result = "";
			ABCDatabases.Country country2 = country;
			Result = country2.Continent;
			return Result;
		}
		
		/// <summary>
		/// Outputs the count and descriptions of the pupils taller than H, in array order. The
		/// pupil tasks take their random values from pt.Random, not from PT4MakerNetX.Random.
		/// </summary>
		public static void Taska01()
		{
			HeightThresholdArgs c = new HeightThresholdArgs();
			pt.NewTask(46, topic, "Дан массив учеников и целое число {H}.\rДля получения массива учеников следует вызвать функцию\rЗаполнитьМассивУчеников (английский вариант названия \\= GetPupils).\rКаждый ученик (объект типа Pupil) имеет свойства Фамилия (Name)\rтипа string, Пол (Gender) типа ТипПола со значениями Муж и Жен,\rРост (Height) типа integer, Класс (Cls) типа integer,\rУчитсяВКШ (InSunSchool) типа boolean.\rНайти всех учеников, имеющих рост выше {H} см.\rВывести количество найденных учеников и их описания.\rДля вывода описания ученика достаточно указать\rв операторе вывода объект, содержащий этого ученика.");
			// H is drawn from 150 to 210. The test is strict, so a pupil exactly H tall is
			// excluded.
			c.h = pt.Random(150, 210);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.Data("H = ", c.h);
			string[] collection = (from pupil in pupils
						     where pupil.Height > c.h select
							 (DescribePupil21(pupil))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska01.
		/// </summary>
		public static string DescribePupil21(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Outputs the count and descriptions of the girls (Пол equal to ТипПола.Жен) who are
		/// shorter than H, in array order.
		/// </summary>
		public static void Taska02()
		{
			ShortGirlsArgs c = new ShortGirlsArgs();
			pt.NewTask(46, topic, "Дан массив учеников и целое число {H}.\rДля получения массива учеников следует вызвать функцию\rЗаполнитьМассивУчеников (английский вариант названия \\= GetPupils).\rКаждый ученик (объект типа Pupil) имеет свойства Фамилия (Name)\rтипа string, Пол (Gender) типа ТипПола со значениями Муж и Жен,\rРост (Height) типа integer, Класс (Cls) типа integer,\rУчитсяВКШ (InSunSchool) типа boolean.\rНайти всех девочек, имеющих рост ниже {H} см.\rВывести количество найденных учеников и их описания.");
			c.h = pt.Random(150, 210);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.Data("H = ", c.h);
			// Both conditions must hold, and the height test is strict: with H = 160, a girl 160
			// tall is excluded and one 159 tall is included.
			string[] collection = (from pupil in pupils
						     where pupil.Пол == ABCDatabases.ТипПола.Жен &&
							 pupil.Height < c.h select
							 (DescribePupil22(pupil))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska02.
		/// </summary>
		public static string DescribePupil22(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Outputs the count and descriptions of the pupils whose class lies in C1..C2, bounds
		/// included.
		/// </summary>
		public static void Taska03()
		{
			ClassRangeArgs c = new ClassRangeArgs();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1 и {C}_2 ({С}_1~\\l~{C}_2).\rНайти всех учеников, которые учатся в классах от {С}_1 до {C}_2 включительно.\rВывести количество найденных учеников и их описания.");
			c.c1 = pt.Random(5, 11);
			// C2 is drawn from C1 up to 11, so C1 <= C2. For example, C1 = 9 gives C2 in 9..11.
			c.c2 = pt.Random(c.c1, 11);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			// The width is set to 2 for the input line, reset to 0, and set back to 2 before the
			// count. Taska04, Taska13 and Taska14 use the same sequence.
			pt.SetWidth(2);
			pt.Data("C_1 = ", c.c1, "C_2 = ", c.c2);
			pt.SetWidth(0);
			string[] collection = (from pupil in pupils
						     where pupil.Cls >= c.c1 &&
							 pupil.Cls <= c.c2 select
							 (DescribePupil23(pupil))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska03.
		/// </summary>
		public static string DescribePupil23(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Like Taska03, but also requires InSunSchool to be true. The count and descriptions are
		/// output in array order.
		/// </summary>
		public static void Taska04()
		{
			ClassRangeComputerArgs c = new ClassRangeComputerArgs();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1 и {C}_2 ({С}_1~\\l~{C}_2).\rНайти всех учеников, которые учатся в классах от {С}_1 до {C}_2 включительно\rи при этом являются учениками компьютерной школы.\rВывести количество найденных учеников и их описания.");
			c.c1 = pt.Random(5, 11);
			c.c2 = pt.Random(c.c1, 11);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.SetWidth(2);
			pt.Data("C_1 = ", c.c1, "C_2 = ", c.c2);
			pt.SetWidth(0);
			string[] collection = (from pupil in pupils
						     where pupil.Cls >= c.c1 &&
							 pupil.Cls <= c.c2 &&
							 pupil.InSunSchool select
							 (DescribePupil24(pupil))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska04.
		/// </summary>
		public static string DescribePupil24(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Outputs the number of pupils in class C taller than H. The class and height are redrawn
		/// until that number equals a target picked in advance.
		/// </summary>
		public static void Taska05()
		{
			ClassHeightAboveFilter c = new ClassHeightAboveFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С} и {H}.\rВывести количество учеников класса {C}, рост которых больше {H} см.");
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			// The target count is drawn from 0 to 10. num2 starts at -1, which can never equal it,
			// so the loop body runs at least once.
			int num1 = PT4MakerNetX.PT4MakerNetX.Random(0, 10);
			int num2 = -1;
			// Each pass draws C from 5..11 and H from 150..210 and recounts. Example: with target
			// 3, the loop ends on the first draw where exactly three pupils of class C are taller
			// than H. The loop only stops when some draw gives that exact count.
			while (num2 != num1)
			{
				c.TargetClass = pt.Random(5, 11);
				c.MinHeight = pt.Random(150, 210);
				// The select maps each pupil to its description only so that Count<string> can
				// count the matches. The strings themselves are not kept.
				num2 = ((from pupil in pupils
					     where pupil.Height > c.MinHeight &&
						 pupil.Cls == c.TargetClass select
						 (DescribePupil05(pupil))).Count<string>());
			}
			pt.SetWidth(2);
			// Inputs are passed with the labels C_1 and H, then num2, equal to the target after
			// the loop, is passed as the expected result.
			pt.Data("C_1 = ", c.TargetClass, "H = ", c.MinHeight);
			pt.SetWidth(2);
			pt.Res("", num2);
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil. The query in Taska05 projects to it
		/// before counting.
		/// </summary>
		public static string DescribePupil05(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Outputs two booleans: whether any pupil of class C1 is taller than H1, and whether every
		/// pupil of class C2 is shorter than H2. All four inputs are redrawn until both answers
		/// match targets picked at random.
		/// </summary>
		public static void Taska06()
		{
			ClassAndHeightBoundsFilter c = new ClassAndHeightBoundsFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1, {C}_2, {H}_1, {H}_2.\rОтветить на два вопроса:\r1) верно ли, что у \\Iнекоторых\\i учеников класса {C}_1 рост \\Iбольше\\i {H}_1 см,\r2) верно ли, что у \\Iвсех\\i учеников класса {C}_2 рост \\Iменьше\\i {H}_2 см?\rВ качестве ответа на каждый вопрос вывести логическое значение \\t или \\f.");
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			// flag1 and flag2 are the targets, each true with one draw in two. flag3 and flag4
			// start as their negations, so the loop condition holds at first and the body runs at
			// least once.
			bool flag1 = PT4MakerNetX.PT4MakerNetX.Random(0, 1) == 0;
			bool flag2 = PT4MakerNetX.PT4MakerNetX.Random(0, 1) == 0;
			bool flag3 = !flag1;
			bool flag4 = !flag2;
			while (flag3 != flag1 || flag4 != flag2)
			{
				c.FirstClass = pt.Random(5, 11);
				c.SecondClass = pt.Random(5, 11);
				c.MinHeight = pt.Random(150, 210);
				c.MaxHeight = pt.Random(150, 210);
				// Any over the pupils of class C1 with c.IsTallerThanMin as the predicate. Any
				// returns false when the class has no pupils.
				flag3 = ((from pupil in pupils
					  where pupil.Cls == c.FirstClass select
						  pupil).Any(c.IsTallerThanMin));
				// All over the pupils of class C2 with c.IsShorterThanMax as the predicate. All
				// returns true when the class has no pupils.
				flag4 = ((from pupil in pupils
					  where pupil.Cls == c.SecondClass select
						  pupil).All(c.IsShorterThanMax));
			}
			pt.SetWidth(2);
			pt.Data("C_1 = ", c.FirstClass, "C_2 = ", c.SecondClass);
			pt.Data("H_1 = ", c.MinHeight, "H_2 = ", c.MaxHeight);
			pt.Res("Ответ на вопрос 1: ", flag3, "Ответ на вопрос 2: ", flag4);
			// The test count is set to 9 after the data and results are passed. Taska07 to Taska10
			// do the same.
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// Outputs two averages as reals: the mean height of class C1 pupils taller than H1, and of
		/// class C2 pupils shorter than H2. The draw is repeated until both averages are non-zero.
		/// </summary>
		public static void Taska07()
		{
			ClassHeightPairFilter c = new ClassHeightPairFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1, {C}_2, {H}_1, {H}_2.\rВывести два вещественных числа:\r{A}_1 \\= средний рост учеников класса {C}_1, рост которых \\Iбольше\\i {H}_1 см,\r{A}_2 \\= средний рост учеников класса {C}_2, рост которых \\Iменьше\\i {H}_2 см.\rИзвестно, что числа {A}_1 и {A}_2 существуют.");
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			double item_ = 0;
			double item2 = 0;
			// Both averages start at 0, so the first draw always happens. DefaultIfEmpty makes an
			// empty selection average to 0, and such a draw fails the test and is repeated.
			while (item_ == 0 || item2 == 0)
			{
				c.TargetClass = pt.Random(5, 11);
				c.OtherClass = pt.Random(5, 11);
				c.MinHeight = pt.Random(150, 210);
				c.MaxHeight = pt.Random(150, 210);
				// Example: class C1 pupils of heights 170, 180 and 190 with H1 = 175 leave 180 and
				// 190, and the average is 185.0.
				item_ = ((from pupil in pupils
					  where pupil.Cls == c.TargetClass && pupil.Height > c.MinHeight select
						  GetPupilHeight07(pupil)).DefaultIfEmpty().Average());
				item2 = ((from pupil in pupils
					  where pupil.Cls == c.OtherClass && pupil.Height < c.MaxHeight select
						  GetPupilHeight07Second(pupil)).DefaultIfEmpty().Average());
			}
			pt.SetWidth(3);
			pt.Data("C_1 = ", c.TargetClass, "C_2 = ", c.OtherClass);
			pt.Data("H_1 = ", c.MinHeight, "H_2 = ", c.MaxHeight);
			pt.Res("A_1 = ", item_, "A_2 = ", item2);
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// Selector for the first average in Taska07. It returns the pupil's Height as an int, so
		/// Average uses its integer overload and returns a double.
		/// </summary>
		public static int GetPupilHeight07(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Selector for the second average in Taska07. It returns the pupil's Height unchanged.
		/// </summary>
		public static int GetPupilHeight07Second(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Same two averages as Taska07, but an empty selection must give 0.0. The draw is repeated
		/// until each average's sign matches a target of 0 or 1 picked in advance.
		/// </summary>
		public static void Taska08()
		{
			ClassHeightPairAltFilter c = new ClassHeightPairAltFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1, {C}_2, {H}_1, {H}_2.\rВывести два вещественных числа:\r{A}_1 \\= средний рост учеников класса {C}_1, рост которых \\Iбольше\\i {H}_1 см,\r{A}_2 \\= средний рост учеников класса {C}_2, рост которых \\Iменьше\\i {H}_2 см.\rЕсли требуемые учащиеся отсутствуют, то в качестве результата вывести 0.0.");
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			// Each target is 0 (an empty selection is wanted, so the average is 0.0) or 1 (a
			// positive average is wanted).
			int num1 = PT4MakerNetX.PT4MakerNetX.Random(0, 1);
			int num2 = PT4MakerNetX.PT4MakerNetX.Random(0, 1);
			double d1 = -1;
			double d2 = -1;
			// d1 and d2 start at -1, whose sign is -1 and matches neither target, so at least one
			// draw is made. Example: num1 = 0 and num2 = 1 accept a draw only when the C1
			// selection is empty and the C2 selection averages above 0.
			while (PABCSystem.PABCSystem.Sign(d1) != PABCSystem.PABCSystem.Sign(num1) || PABCSystem.PABCSystem.Sign(d2) != PABCSystem.PABCSystem.Sign(num2))
			{
				c.TargetClass = pt.Random(5, 11);
				c.OtherClass = pt.Random(5, 11);
				c.MinHeight = pt.Random(150, 210);
				c.MaxHeight = pt.Random(150, 210);
				d1 = ((from pupil in pupils
					  where pupil.Cls == c.TargetClass && pupil.Height > c.MinHeight select
						  GetPupilHeight08(pupil)).DefaultIfEmpty().Average());
				d2 = ((from pupil in pupils
					  where pupil.Cls == c.OtherClass && pupil.Height < c.MaxHeight select
						  GetPupilHeight08Second(pupil)).DefaultIfEmpty().Average());
			}
			pt.SetWidth(3);
			pt.Data("C_1 = ", c.TargetClass, "C_2 = ", c.OtherClass);
			pt.Data("H_1 = ", c.MinHeight, "H_2 = ", c.MaxHeight);
			pt.Res("A_1 = ", d1, "A_2 = ", d2);
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// Selector for the first average in Taska08. It returns the pupil's Height unchanged.
		/// </summary>
		public static int GetPupilHeight08(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Selector for the second average in Taska08. It returns the pupil's Height unchanged.
		/// </summary>
		public static int GetPupilHeight08Second(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Outputs the maximum height in class C1 and the minimum height in class C2. Both classes
		/// are drawn once, with no redraw loop.
		/// </summary>
		public static void Taska09()
		{
			TwoClassFilter c = new TwoClassFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1, {C}_2.\rВывести два целых числа:\r{A}_1 \\= максимальный рост среди учеников класса {C}_1,\r{A}_2 \\= минимальный рост среди учеников класса {C}_2.");
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			int item_ = -1;
			int item2 = -1;
			c.FirstClass = pt.Random(5, 11);
			c.SecondClass = pt.Random(5, 11);
			// Max runs over the heights of the class C1 pupils. With no DefaultIfEmpty, the result
			// depends on class C1 having at least one pupil in the array.
			item_ = ((from pupil in pupils
				     where pupil.Cls == c.FirstClass select
					 GetPupilHeightMax09(pupil)).Max());
			item2 = ((from pupil in pupils
				     where pupil.Cls == c.SecondClass select
					 GetPupilHeightMin09(pupil)).Min());
			pt.SetWidth(3);
			pt.Data("C_1 = ", c.FirstClass, "C_2 = ", c.SecondClass);
			pt.Res("A_1 = ", item_, "A_2 = ", item2);
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// Selector for the Max in Taska09. It returns the pupil's Height unchanged.
		/// </summary>
		public static int GetPupilHeightMax09(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Selector for the Min in Taska09. It returns the pupil's Height unchanged.
		/// </summary>
		public static int GetPupilHeightMin09(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Outputs the least height among class C1 pupils taller than H1 and the greatest among
		/// class C2 pupils shorter than H2, with 0 for an empty selection. Draws repeat until each
		/// result's sign matches its target.
		/// </summary>
		public static void Taska10()
		{
			ClassHeightPairSecondFilter c = new ClassHeightPairSecondFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1, {C}_2, {H}_1, {H}_2.\rВывести два целых числа:\r{A}_1 \\= минимальный рост среди учеников класса {C}_1, рост которых \\Iбольше\\i {H}_1 см,\r{A}_2 \\= максимальный рост среди учеников класса {C}_2, рост которых \\Iменьше\\i {H}_2 см.\rЕсли требуемые учащиеся отсутствуют, то в качестве результата вывести 0.");
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			// Targets are drawn from 0..2. Sign maps both 1 and 2 to 1, so a non-empty selection
			// is wanted two times in three and an empty one one time in three.
			int num1 = PT4MakerNetX.PT4MakerNetX.Random(0, 2);
			int num2 = PT4MakerNetX.PT4MakerNetX.Random(0, 2);
			// Test 4 forces an empty first selection and test 6 an empty second one. Test 5 and
			// the other tests keep the random targets.
			switch (pt.CurrentTest())
			{
				case 4:
				num1 = 0;
				break;
				case 5:
				break;
				case 6:
				num2 = 0;
				break;
			}
			int item_ = -1;
			int item2 = -1;
			// item_ and item2 start at -1, so at least one draw is made. DefaultIfEmpty().Min()
			// and DefaultIfEmpty().Max() yield 0 for an empty selection, which has sign 0 and
			// matches a target of 0.
			while (PABCSystem.PABCSystem.Sign(item_) != PABCSystem.PABCSystem.Sign(num1) || PABCSystem.PABCSystem.Sign(item2) != PABCSystem.PABCSystem.Sign(num2))
			{
				c.TargetClass = pt.Random(5, 11);
				c.OtherClass = pt.Random(5, 11);
				c.MinHeight = pt.Random(150, 210);
				c.MaxHeight = pt.Random(150, 210);
				// Example: class C1 heights 170, 180 and 190 with H1 = 175 keep 180 and 190, and
				// the minimum is 180.
				item_ = ((from pupil in pupils
					  where pupil.Cls == c.TargetClass && pupil.Height > c.MinHeight select
					      GetPupilHeightMin10(pupil)).DefaultIfEmpty().Min());
				item2 = ((from pupil in pupils
					  where pupil.Cls == c.OtherClass && pupil.Height < c.MaxHeight select
					      GetPupilHeightMax10(pupil)).DefaultIfEmpty().Max());
			}
			pt.SetWidth(3);
			pt.Data("C_1 = ", c.TargetClass, "C_2 = ", c.OtherClass);
			pt.Data("H_1 = ", c.MinHeight, "H_2 = ", c.MaxHeight);
			pt.Res("A_1 = ", item_, "A_2 = ", item2);
			pt.SetTestCount(9);
		}
		
		/// <summary>
		/// Selector for the Min in Taska10. It returns the pupil's Height unchanged.
		/// </summary>
		public static int GetPupilHeightMin10(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Selector for the Max in Taska10. It returns the pupil's Height unchanged.
		/// </summary>
		public static int GetPupilHeightMax10(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Outputs the count and descriptions of the pupils of class C, sorted by height ascending.
		/// OrderBy is stable, so pupils of equal height keep their array order.
		/// </summary>
		public static void Taska11()
		{
			ClassOnlyFilter c = new ClassOnlyFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целое число {С}.\rНайти всех учеников, которые учатся в классе {С},\rи отсортировать их в порядке возрастания роста.\rВывести количество найденных учеников и их описания.");
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			c.TargetClass = pt.Random(5, 11);
			pt.SetWidth(2);
			pt.Data("C = ", c.TargetClass);
			string[] collection = (from pupil in pupils
						     where pupil.Cls == c.TargetClass orderby pupil.Height select
							 (DescribePupil11(pupil))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		public static int GetPupilHeight11(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska11.
		/// </summary>
		public static string DescribePupil11(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Outputs the count and descriptions of the boys (Пол equal to ТипПола.Муж) in class C,
		/// sorted by height descending.
		/// </summary>
		public static void Taska12()
		{
			MaleInClassFilter c = new MaleInClassFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целое число {С}.\rНайти всех мальчиков, которые учатся в классе {С},\rи отсортировать их в порядке убывания роста.\rВывести количество найденных учеников и их описания.");
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			c.TargetClass = pt.Random(5, 11);
			pt.SetWidth(2);
			pt.Data("C = ", c.TargetClass);
			string[] collection = (from pupil in pupils
						     where pupil.Пол == ABCDatabases.ТипПола.Муж &&
							 pupil.Cls == c.TargetClass orderby pupil.Height descending select
							 (DescribePupil12(pupil))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		public static int GetPupilHeight12(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska12.
		/// </summary>
		public static string DescribePupil12(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Outputs the pupils of classes C1..C2, sorted by class ascending and within a class by
		/// height descending. The count goes first.
		/// </summary>
		public static void Taska13()
		{
			ClassRangeFilter c = new ClassRangeFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1 и {C}_2 ({С}_1~\\l~{C}_2).\rНайти всех учеников, которые учатся в классах от {С}_1 до {C}_2 включительно,\rи отсортировать их по возрастанию номера класса,\rа в пределах одного класса \\= по убыванию роста.\rВывести количество найденных учеников и их описания.");
			c.MinClass = pt.Random(5, 11);
			c.MaxClass = pt.Random(c.MinClass, 11);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.SetWidth(2);
			pt.Data("C_1 = ", c.MinClass, "C_2 = ", c.MaxClass);
			pt.SetWidth(0);
			// The second key matters only for pupils of the same class. Example: a class 7 pupil
			// of 150 comes before a class 8 pupil of 190, and within class 8 a pupil of 190 comes
			// before one of 170.
			string[] collection = (from pupil in pupils
						     where pupil.Cls >= c.MinClass &&
							 pupil.Cls <= c.MaxClass orderby pupil.Cls, pupil.Height descending select
							 (DescribePupil13(pupil))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		public static int GetPupilClass13(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Cls;
		}
		
		public static int GetPupilHeight13(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska13.
		/// </summary>
		public static string DescribePupil13(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Outputs the computer-school pupils (InSunSchool true) of classes C1..C2, sorted by class
		/// descending and within a class by Name in default string order.
		/// </summary>
		public static void Taska14()
		{
			ClassRangeSunSchoolFilter c = new ClassRangeSunSchoolFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1 и {C}_2 ({С}_1~\\l~{C}_2).\rНайти всех учеников, которые учатся в классах от {С}_1 до {C}_2 включительно\rи кроме этого учатся в компьютерной школе,\rи отсортировать их по убыванию номера класса,\rа в пределах одного класса \\= по фамилиям в алфавитном порядке.\rВывести количество найденных учеников и их описания.");
			c.MinClass = pt.Random(5, 11);
			c.MaxClass = pt.Random(c.MinClass, 11);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.SetWidth(2);
			pt.Data("C_1 = ", c.MinClass, "C_2 = ", c.MaxClass);
			pt.SetWidth(0);
			string[] collection = (from pupil in pupils
						     where pupil.Cls >= c.MinClass &&
							 pupil.Cls <= c.MaxClass &&
							 pupil.InSunSchool orderby pupil.Cls descending, pupil.Name select
							 (DescribePupil14(pupil))).ToArray();
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		public static int GetPupilClass14(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Cls;
		}
		
		public static string GetPupilName14(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = pupil2.Name;
			return Result;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska14.
		/// </summary>
		public static string DescribePupil14(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Outputs the K tallest pupils of class C, tallest first, together with how many were
		/// found. That number is below K when the class is smaller than K.
		/// </summary>
		public static void Taska15()
		{
			ClassEqualFilter c = new ClassEqualFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С} и {K}.\rНайти {K} самых высоких учеников, которые учатся в классе {С},\rи отсортировать их по убыванию роста.\rВывести количество найденных учеников и их описания.\rЕсли имеется менее {K} требуемых учеников, то вывести их всех.");
			c.TargetClass = pt.Random(5, 11);
			int num = pt.Random(2, 6);
			// Usually K is drawn from 2 to 6. On test 3 it is drawn from 7 to 10, which makes a
			// class smaller than K more likely and exercises the output-everyone case.
			if (pt.CurrentTest() == 3)
				num = pt.Random(7, 10);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.SetWidth(2);
			pt.Data("C = ", c.TargetClass, "K = ", num);
			pt.SetWidth(0);
			// The sort comes before Take, so Take keeps the tallest K. Example: K = 3 with heights
			// 160, 175, 182, 170 gives 182, 175, 170. When fewer than K pupils match, Take returns
			// them all.
			string[] collection = ((from pupil in ((from pupil in pupils
							  where pupil.Cls == c.TargetClass orderby pupil.Height descending select
								  pupil).Take(num)) select
							 (DescribePupil15(pupil))).ToArray());
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		public static int GetPupilHeight15(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska15.
		/// </summary>
		public static string DescribePupil15(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Outputs the K shortest computer-school pupils of class C in ascending height order, with
		/// their count. Test 3 draws K from 5..10 instead of 2..4.
		/// </summary>
		public static void Taska16()
		{
			ClassSunSchoolFilter c = new ClassSunSchoolFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С} и {K}.\rНайти {K} самых низкорослых учеников, которые учатся в классе {С}\rи кроме этого учатся в компьютерной школе,\rи отсортировать их по возрастанию роста.\rВывести количество найденных учеников и их описания.\rЕсли имеется менее {K} требуемых учеников, то вывести их всех.");
			c.TargetClass = pt.Random(5, 11);
			int num = pt.Random(2, 4);
			if (pt.CurrentTest() == 3)
				num = pt.Random(5, 10);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.SetWidth(2);
			pt.Data("C = ", c.TargetClass, "K = ", num);
			pt.SetWidth(0);
			// The ascending sort before Take(num) keeps the shortest K. A selection smaller than K
			// is output whole.
			string[] collection = ((from pupil in ((from pupil in pupils
							  where pupil.Cls == c.TargetClass &&
								  pupil.InSunSchool orderby pupil.Height select
								  pupil).Take(num)) select
							 (DescribePupil16(pupil))).ToArray());
			pt.SetWidth(2);
			pt.Res("", ((Array)collection).Length);
			pt.Res((IEnumerable<string>)collection);
		}
		
		public static int GetPupilHeight16(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of the pupil for the select clause of Taska16.
		/// </summary>
		public static string DescribePupil16(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Pairs the boys of class C1 with the girls of class C2, each list sorted by Name, through
		/// Zip. It outputs the number of pairs and then both descriptions of each pair.
		/// </summary>
		public static void Taska17()
		{
			ClassGenderPairFilter c = new ClassGenderPairFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1 и {C}_2.\rВыбрать всех мальчиков, которые учатся в классе {С}_1,\rи всех девочек, которые учатся в классе {С}_2,\rотсортировать учеников каждой группы по фамилиям в алфавитном порядке\rи распределить их по парам, используя запрос Zip.\rВывести количество найденных пар и их описания.");
			c.TargetClass = pt.Random(5, 11);
			c.OtherClass = pt.Random(5, 11);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.SetWidth(2);
			pt.Data("C_1 = ", c.TargetClass, "C_2 = ", c.OtherClass);
			pt.SetWidth(0);
			// Boys of class C1 sorted by Name, mapped to description strings. C1 and C2 are drawn
			// independently and may be equal.
			string[] collection = ((from pupil in ((from pupil in pupils
							  where pupil.Пол == ABCDatabases.ТипПола.Муж &&
								  pupil.Cls == c.TargetClass orderby pupil.Name select
								  pupil)) select
							 (DescribePupil17(pupil))).ToArray());
			string[] collection2 = ((from pupil in ((from pupil in pupils
							  where pupil.Пол == ABCDatabases.ТипПола.Жен &&
								  pupil.Cls == c.OtherClass orderby pupil.Name select
								  pupil)) select
							 (DescribePupil17Second(pupil))).ToArray());
			pt.SetWidth(2);
			// Zip stops at the shorter list, and JoinPair17 turns each pair into a two-element
			// array that the second from clause flattens. Example: 3 boys and 2 girls give 2
			// pairs, 4 strings, and a reported count of 4 / 2 = 2.
			string[] collection3 = ((from item2 in (((IEnumerable<string>)collection).Zip(collection2, JoinPair17)) from items in item2 select items).ToArray());
			pt.Res("", ((Array)collection3).Length / 2);
			pt.Res((IEnumerable<string>)collection3);
		}
		
		public static string GetPupilName17(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = pupil2.Name;
			return Result;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of a boy for the first list in Taska17.
		/// </summary>
		public static string DescribePupil17(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		public static string GetPupilName17Second(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = pupil2.Name;
			return Result;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of a girl for the second list in Taska17.
		/// </summary>
		public static string DescribePupil17Second(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Result selector for the Zip in Taska17. It writes the boy's description into slot 0 and
		/// the girl's into slot 1 of the shared PairBuffer17, then returns what PABCSystem.Arr
		/// gives for that buffer.
		/// </summary>
		public static string[] JoinPair17(string item_, string item2)
		{
			string item3 = item_;
			string item4 = item2;
			// On the first call PairBuffer17 is null, so UBound stays 0 and Resize creates a
			// two-slot array. On later calls its length is already 2.
			int UBound = 0;
			if (PairBuffer17 != null)
				UBound = PairBuffer17.Length;
			int num = 2;
			Array.Resize(ref PairBuffer17, num);
			// Puts an empty string in any slot from the old length up to 2 that is null. After the
			// first call UBound is already 2, so this loop does nothing.
			while (UBound < num)
			{
				if (PairBuffer17[UBound] == null || PairBuffer17[UBound] == "")
					PairBuffer17[UBound] = "";
				UBound = UBound + 1;
			}
			// Both slots are overwritten on every call, so the values returned never depend on the
			// previous pair.
			PairBuffer17[0] = item3;
			PairBuffer17[1] = item4;
			return PABCSystem.PABCSystem.Arr(PairBuffer17);
		}
		
		public static IEnumerable<string> PairToSequence17(string[] sets)
		{
			string[] sets2 = sets;
			return sets2;
		}
		
		/// <summary>
		/// Like Taska17, but each side keeps only its K tallest, sorted by height descending,
		/// before Zip. The pair count is then at most K.
		/// </summary>
		public static void Taska18()
		{
			ClassGenderPairAltFilter c = new ClassGenderPairAltFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {С}_1, {C}_2 и {K}.\rВыбрать {K} самых высоких мальчиков, которые учатся в классе {С}_1,\rи {K} самых высоких девочек, которые учатся в классе {С}_2,\rотсортировать учеников каждой группы по убыванию роста\rи распределить их по парам, используя запрос Zip.\rВывести количество найденных пар и их описания.\rЕсли имеется менее {K} требуемых пар, то вывести все полученные пары.");
			c.TargetClass = pt.Random(5, 11);
			c.OtherClass = pt.Random(5, 11);
			// K is drawn from 2 to 4, or from 5 to 10 on test 3.
			int num = pt.Random(2, 4);
			if (pt.CurrentTest() == 3)
				num = pt.Random(5, 10);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.SetWidth(2);
			pt.Data("C_1 = ", c.TargetClass, "C_2 = ", c.OtherClass);
			pt.Data("K = ", num);
			pt.SetWidth(0);
			// Boys of class C1 sorted by height, tallest first, and cut to K by Take before being
			// mapped to descriptions.
			string[] collection = ((from pupil in ((from pupil in pupils
							  where pupil.Пол == ABCDatabases.ТипПола.Муж &&
								  pupil.Cls == c.TargetClass orderby pupil.Height descending select
								  pupil).Take(num)) select
							 (DescribePupil18(pupil))).ToArray());
			string[] collection2 = ((from pupil in ((from pupil in pupils
							  where pupil.Пол == ABCDatabases.ТипПола.Жен &&
								  pupil.Cls == c.OtherClass orderby pupil.Height descending select
								  pupil).Take(num)) select
							 (DescribePupil18Second(pupil))).ToArray());
			pt.SetWidth(2);
			// Zip pairs the i-th tallest boy with the i-th tallest girl and stops at the shorter
			// list. Flattening gives two strings per pair, so Length / 2 is the pair count.
			string[] collection3 = ((from item2 in (((IEnumerable<string>)collection).Zip(collection2, JoinPair18)) from items in item2 select items).ToArray());
			pt.Res("", ((Array)collection3).Length / 2);
			pt.Res((IEnumerable<string>)collection3);
		}
		
		public static int GetPupilHeight18(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of a boy for the first list in Taska18.
		/// </summary>
		public static string DescribePupil18(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		public static int GetPupilHeight18Second(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Height;
		}
		
		/// <summary>
		/// Returns the PrintAttributeString text of a girl for the second list in Taska18.
		/// </summary>
		public static string DescribePupil18Second(ABCDatabases.Pupil pupil)
		{
			string Result = "";
			ABCDatabases.Pupil pupil2 = pupil;
			Result = ABCDatabases.ABCDatabases.PrintAttributeString(pupil2);
			return Result;
		}
		
		/// <summary>
		/// Result selector for the Zip in Taska18. It works the same way as JoinPair17 but uses its
		/// own buffer, PairBuffer18.
		/// </summary>
		public static string[] JoinPair18(string item_, string item2)
		{
			string item3 = item_;
			string item4 = item2;
			int UBound = 0;
			if (PairBuffer18 != null)
				UBound = PairBuffer18.Length;
			int num = 2;
			Array.Resize(ref PairBuffer18, num);
			while (UBound < num)
			{
				if (PairBuffer18[UBound] == null || PairBuffer18[UBound] == "")
					PairBuffer18[UBound] = "";
				UBound = UBound + 1;
			}
			PairBuffer18[0] = item3;
			PairBuffer18[1] = item4;
			return PABCSystem.PABCSystem.Arr(PairBuffer18);
		}
		
		public static IEnumerable<string> PairToSequence18(string[] sets)
		{
			string[] sets2 = sets;
			return sets2;
		}
		
		/// <summary>
		/// Groups the pupils by Пол with c.CountByGender as the result selector, sorts the groups
		/// by gender value, and outputs the Item2 of each group with the labels K_М and K_Ж.
		/// </summary>
		public static void Taska19()
		{
			HeightBandCountByGender c = new HeightBandCountByGender();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {H}_1 и {H}_2 ({H}_1~\\l~{H}_2).\rСгруппировать учеников по полу и для каждого пола выбрать тех учеников,\rрост которых лежит между {H}_1 см и {H}_2 см включительно.\rВывести вначале количество {K}_{М} выбранных учеников мужского пола,\rа затем \\= количество {K}_{Ж} учеников женского пола.");
			c.MinHeight = pt.Random(150, 180);
			// H2 is drawn from H1 up to 210, so H1 <= H2. H1 itself comes from 150..180.
			c.MaxHeight = pt.Random(c.MinHeight, 210);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.Data("H_1 = ", c.MinHeight, "H_2 = ", c.MaxHeight);
			// All pupils are grouped, and each group's tuple comes from c.CountByGender. Sorting
			// orders the groups by the numeric values of ТипПола, which is the order the labels
			// below are matched to.
			var query = (from genderGroup in
					  pupils.GroupBy(GetPupilGender19, c.CountByGender) orderby genderGroup.Item1 select
					   genderGroup);
			Tuple<ABCDatabases.ТипПола, int>[] collection = ((from genderGroup in query select genderGroup)).ToArray();
			pt.SetWidth(2);
			// labelBuffer is created with length 2, so num equals 2 before Resize and the fill
			// loop does not run. The two labels are then written directly.
			string[] labelBuffer = new string[2];
			int num = 0;
			if (labelBuffer != null)
				num = labelBuffer.Length;
			int num2 = 2;
			Array.Resize(ref labelBuffer, num2);
			while (num < num2)
			{
				if (labelBuffer[num] == null || labelBuffer[num] == "")
					labelBuffer[num] = "";
				num = num + 1;
			}
			labelBuffer[0] = "K_М = ";
			labelBuffer[1] = "K_Ж = ";
			string[] arr = PABCSystem.PABCSystem.Arr(labelBuffer);
			int num3;
			// Runs num3 from 0 to 1, pairing label i with collection[i]. Both gender groups must
			// therefore be present in the sorted array.
			int num4 = 1;
			num3 = 0;
			if (num3 <= num4)
				while (true)
				{
					pt.Res(arr[num3], collection[num3].Item2);
					if (num3 >= num4)
						break;
					num3 = num3 + 1;
				}
		}
		
		/// <summary>
		/// Key selector for the GroupBy in Taska19. It returns the pupil's Пол unchanged.
		/// </summary>
		public static ABCDatabases.ТипПола GetPupilGender19(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Пол;
		}
		
		public static ABCDatabases.ТипПола GetGenderOfGroup19(Tuple<ABCDatabases.ТипПола, int> _param1)
		{
			Tuple<ABCDatabases.ТипПола, int> tuple = _param1;
			return tuple.Item1;
		}
		
		/// <summary>
		/// Groups the pupils by class with c.AverageHeightInBand as the result selector, sorts the
		/// groups by class number ascending, and outputs each class C with its value H.
		/// </summary>
		public static void Taska20()
		{
			HeightBandAverageFilter c = new HeightBandAverageFilter();
			pt.NewTask(46, topic, "Дан массив учеников и целые числа {H}_1 и {H}_2 ({H}_1~\\l~{H}_2).\rCгруппировать учеников по классам и для каждого класса выбрать тех учеников,\rрост которых лежит между {H}_1 см и {H}_2 см включительно.\rПеребирая классы в порядке возрастания, вывести для каждого класса\rего значение {C} и средний рост {H} выбранных учеников из этого класса.\rЕсли требуемые учащиеся в каком-либо классе отсутствуют,\rто в качестве {H} вывести 0.0.");
			c.MinHeight = pt.Random(150, 180);
			c.MaxHeight = pt.Random(c.MinHeight, 210);
			ABCDatabases.Pupil[] pupils = ABCDatabases.ABCDatabases.GetPupils();
			pt.Data("H_1 = ", c.MinHeight, "H_2 = ", c.MaxHeight);
			// All pupils are grouped, so every class that has any pupil gets one output line.
			// Classes with no pupils at all do not appear.
			var query = (from classGroup in
					  pupils.GroupBy(GetPupilClass20, c.AverageHeightInBand) orderby classGroup.Item1 select
					   classGroup);
			Tuple<int, double>[] collection = ((from classGroup in query select classGroup)).ToArray();
			pt.SetWidth(2);
			Tuple<int, double> countryGroup;
			// Each tuple gives one pt.Res line with C = class number and H = the double from
			// AverageHeightInBand.
			IEnumerator<Tuple<int, double>> IEnumerator = ((IEnumerable<Tuple<int, double>>)collection).GetEnumerator();
			try
			{
				while (IEnumerator.MoveNext())
				{
					countryGroup = IEnumerator.Current;
					pt.Res("C = ", countryGroup.Item1, "H = ", countryGroup.Item2);
				}
			}
			finally
			{
				IEnumerator = null;
			}
		}
		
		/// <summary>
		/// Key selector for the GroupBy in Taska20. It returns the pupil's Cls unchanged.
		/// </summary>
		public static int GetPupilClass20(ABCDatabases.Pupil pupil)
		{
			ABCDatabases.Pupil pupil2 = pupil;
			return pupil2.Cls;
		}
		
		public static int GetClassOfGroup20(Tuple<int, double> _param1)
		{
			Tuple<int, double> tuple = _param1;
			return tuple.Item1;
		}
	}
}
