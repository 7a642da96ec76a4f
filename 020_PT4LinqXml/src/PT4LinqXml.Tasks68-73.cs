/*
 * Generates the fuel-station price tasks. Each method draws random station records (company,
 * street, brand, price) from Make2 and builds two documents from that one list: the given XML
 * document and the expected transformed document. It then passes both to the task framework. Every
 * method takes the same path: register the task and its statement, pick a random file name,
 * namespace and record count, assign the namespace to a builder whose methods shape some of the
 * elements, then build the two documents. Methods with a retry loop draw new records until LongDoc
 * returns false for both documents. Both documents use one file name: the expected result is saved
 * and passed to ResultFileT first, then the file is overwritten with the given document for
 * DataFileT.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using PT4;

namespace PT4LinqXml
{
	// Tasks 68-73: prices of fuel stations (the data that tasks 74 and 75 cite as task 68).
	public partial class PT4LinqXml : TaskMaker
	{
		/// <summary>
		/// Task 68 keeps the records flat. The given document has one station element with four
		/// child elements per record. The expected one maps each record through ToBrandElement with
		/// no sorting, which keeps the record order the statement asks to preserve.
		/// </summary>
		[SecuritySafeCritical]
		static void LinqXml68()
		{
			CreateTask(topic6);
			TaskText(
@"
Дан XML-документ с информацией о ценах автозаправочных станций (АЗС) на бензин.
Образец элемента первого уровня:
\(\M<station>                   \m\|
\M~~<company>Лидер</company>  \m\|
\M~~<street>ул.Чехова</street>\m\|
\M~~<brand>92</brand>         \m\|
\M~~<price>2200</price>       \m\|
\M</station>                  \m\)
Здесь \Mcompany\m \= название компании, которой принадлежит АЗС, \Mstreet\m \= название
улицы, на которой расположена АЗС, \Mbrand\m \= марка бензина (92, 95 или 98),
\Mprice\m \= цена 1 литра бензина в копейках (целое число). Названия компаний
и улиц не содержат пробелов. На каждой улице может располагаться только одна
АЗС каждой компании; для каждой АЗС и каждой марки бензина имеется не более
одного элемента. Преобразовать документ, изменив элементы первого уровня
следующим образом:
\(\M<b92 company=""Лидер"" street=""ул.Чехова"" price=""2200"" />\m\)
Имя элемента первого уровня имеет префикс \Mb\m, после которого указывается
марка бензина. Порядок следования элементов первого уровня не изменять.
");
			string fn = RandomFileName(5) + ".tst";
			var ns = RandomNamespace();
			var n = RandomNN(5, 15, 30, 50);
			var k = new BrandStationBuilder();
			k.ss = ns;
			// Each pass draws a fresh list of n records, so the count stays fixed while the data
			// changes; the loop ends only through the break after both documents are written.
			while (true)
			{
				var a1 = Make2(n);
				// a3 is the given document and a2 the expected one; building both from the same
				// list a1 makes them describe identical stations.
				var a3 = NewDoc(new XElement(ns + "stations",
					from c in a1
					select new XElement(ns + "station",
						new XElement(ns + "company", c.company),
						new XElement(ns + "street", c.street),
						new XElement(ns + "brand", c.brand),
						new XElement(ns + "price", c.price))));
				// Select over a1 yields exactly one result element per record, in the list's
				// order.
				var a2 = NewDoc(new XElement(ns + "stations", a1.Select(k.ToBrandElement)));
				// If either document fails the LongDoc test, both are discarded and new records
				// are drawn.
				if (LongDoc(a2) || LongDoc(a3)) continue;
				DataS("Имя XML-документа: ", fn, 0, 1);
				// The result has to be saved and registered here, because the next Save replaces
				// the file under this same name with the given document.
				a2.Save(fn);
				ResultFileT(fn, 1, 5);
				a3.Save(fn);
				DataFileT(fn, 2, 5);
				break;
			}
		}

		/// <summary>
		/// Task 69 groups by company and then by brand. Each record becomes a given-document
		/// element through ToStation, and each company group becomes an expected element through
		/// ToCompany.
		/// </summary>
		[SecuritySafeCritical]
		static void LinqXml69()
		{
			CreateTask(topic6);
			TaskText(
@"
Дан XML-документ с информацией о ценах автозаправочных станций на бензин.
Образец элемента первого уровня (смысл данных тот же, что и в \1):
\(\M<station brand=""92"" price=""2200"">\m\|
\M~~<company>Лидер</company>        \m\|
\M~~<street>ул.Чехова</street>      \m\|
\M</station>                        \m\)
Преобразовать документ, сгруппировав данные по названиям компаний, а для каждой
компании \= по маркам бензина, и изменив элементы первого уровня следующим образом:
\(\M<company name=""Лидер"">                   \m\|
\M~~<brand value=""98"">                     \m\|
\M~~~~<price street=""ул.Чехова"">2650</price>\m\|
\M~~~~...                                  \m\|
\M~~</brand>                               \m\|
\M~~...                                    \m\|
\M</company>                               \m\)
Элементы первого уровня должны быть отсортированы в алфавитном порядке
названий компаний, их дочерние элементы \= по убыванию марок бензина,
а элементы третьего уровня, имеющие общего родителя, \= в алфавитном порядке
названий улиц. Марки бензина, которые компания не предлагает, не отображаются.
");
			string fn = RandomFileName(5) + ".tst";
			var ns = RandomNamespace();
			var n = RandomNN(5, 15, 30, 50);
			var k = new CompanyGroupBuilder();
			k.ss = ns;
			while (true)
			{
				var a1 = Make2(n);
				var a3 = NewDoc(new XElement(ns + "stations", a1.Select(k.ToStation)));
				// GroupBy keeps companies in the order they first appear in a1, so this OrderBy on
				// the key puts the first-level elements in alphabetical order. Only the company
				// groups are sorted in this expression.
				var a2 = NewDoc(new XElement(ns + "stations",
					a1.GroupBy(e => e.company).OrderBy(e => e.Key).Select(k.ToCompany)));
				if (LongDoc(a2) || LongDoc(a3)) continue;
				DataS("Имя XML-документа: ", fn, 0, 1);
				a2.Save(fn);
				ResultFileT(fn, 1, 5);
				a3.Save(fn);
				DataFileT(fn, 2, 5);
				break;
			}
		}

		/// <summary>
		/// Task 70 groups by brand and then by price. Unlike tasks 68, 69, 71 and 73, it has no
		/// retry loop, so its documents come from one draw of records and are written without a
		/// LongDoc check.
		/// </summary>
		[SecuritySafeCritical]
		static void LinqXml70()
		{
			CreateTask(topic6);
			TaskText(
@"
Дан XML-документ с информацией о ценах автозаправочных станций на бензин.
Образец элемента первого уровня (смысл данных тот же, что и в \2):
\(\M<station street=""ул.Чехова"" company=""Лидер"">\m\|
\M~~<info brand=""92"" price=""2200"" />          \m\|
\M</station>                                  \m\)
Преобразовать документ, сгруппировав данные по маркам бензина, а для каждой
марки \= по ценам, и изменив элементы первого уровня следующим образом:
\(\M<b92>                                        \m\|
\M~~<p2200>                                    \m\|
\M~~~~<info street=""ул.Чехова"" company=""Лидер"" />\m\|
\M~~~~...                                      \m\|
\M~~</p2200>                                   \m\|
\M~~...                                        \m\|
\M</b92>                                       \m\)
Имя элемента первого уровня имеет префикс \Mb\m, после которого указывается
марка бензина, имя элемента второго уровня имеет префикс \Mp\m, после которого
указывается цена. Элементы первого уровня должны быть отсортированы
по возрастанию марок бензина, их дочерние элементы \= по убыванию цен,
а элементы третьего уровня, имеющие общего родителя, \= в алфавитном порядке
названий улиц, а для одинаковых улиц \= в алфавитном порядке названий компаний.
");
			string fn = RandomFileName(5) + ".tst";
			var ns = RandomNamespace();
			var n = RandomNN(5, 15, 30, 50);
			var k = new BrandPriceGroupBuilder();
			k.ss = ns;
			var a1 = Make2(n);
			var a3 = NewDoc(new XElement(ns + "stations", a1.Select(k.ToStation)));
			// Brands are ordered ascending here by the key's own comparison. The second and third
			// levels come from ToBrand, which receives each brand group.
			var a2 = NewDoc(new XElement(ns + "stations",
				a1.GroupBy(e => e.brand).OrderBy(e => e.Key).Select(k.ToBrand)));
			DataS("Имя XML-документа: ", fn, 0, 1);
			a2.Save(fn);
			ResultFileT(fn, 1, 5);
			a3.Save(fn);
			DataFileT(fn, 2, 5);
		}

		/// <summary>
		/// Task 71 starts from records grouped by company and expects them regrouped by street,
		/// keeping for each brand only the stations with the lowest price.
		/// </summary>
		[SecuritySafeCritical]
		static void LinqXml71()
		{
			CreateTask(topic6);
			TaskText(
@"
Дан XML-документ с информацией о ценах автозаправочных станций на бензин.
Образец элемента первого уровня (смысл данных тот же, что и в \3, данные
сгруппированы по названиям компаний, которые указываются в качестве имен
элементов первого уровня):
\(\M<Лидер>                                          \m\|
\M~~<price street=""ул.Чехова"" brand=""92"">2200</price>\m\|
\M~~...                                            \m\|
\M</Лидер>                                         \m\)
Преобразовать документ, сгруппировав данные по названиям улиц, а для каждой
улицы \= по маркам бензина, и оставив для каждой марки только АЗС с минимальной
ценой. Изменить элементы первого уровня следующим образом:
\(\M<ул.Чехова>                                    \m\|
\M~~<b92>                                        \m\|
\M~~~~<min-price company=""Лидер"">2200</min-price>\m\|
\M~~~~...                                        \m\|
\M~~</b92>                                       \m\|
\M~~...                                          \m\|
\M</ул.Чехова>                                   \m\)
Имя элемента первого уровня совпадает с названием улицы, имя элемента
второго уровня имеет префикс \Mb\m, после которого указывается марка бензина.
Элементы первого уровня должны быть отсортированы в алфавитном порядке
названий улиц, их дочерние элементы \= по возрастанию марок бензина,
а элементы третьего уровня, имеющие общего родителя, \= в алфавитном
порядке названий компаний. Марки бензина, которые на данной улице
не предлагаются, не отображаются.
");
			string fn = RandomFileName(5) + ".tst";
			var ns = RandomNamespace();
			var n = RandomNN(5, 15, 30, 50);
			var k = new MinPriceBuilder();
			k.ss = ns;
			while (true)
			{
				var a1 = Make2(n);
				// The given document groups by company without sorting, so its first-level
				// elements follow the first appearance of each company in a1.
				var a3 = NewDoc(new XElement(ns + "stations",
					a1.GroupBy(e => e.company).Select(k.ToStreetPrices)));
				// Only the streets are sorted in this expression. The brand level and the choice
				// of minimum-price stations come from ToMinPrices, which receives each street
				// group.
				var a2 = NewDoc(new XElement(ns + "stations",
					a1.GroupBy(e => e.street).OrderBy(e => e.Key).Select(k.ToMinPrices)));
				if (LongDoc(a2) || LongDoc(a3)) continue;
				DataS("Имя XML-документа: ", fn, 0, 1);
				a2.Save(fn);
				ResultFileT(fn, 1, 5);
				a3.Save(fn);
				DataFileT(fn, 2, 5);
				break;
			}
		}

		/// <summary>
		/// Task 72 regroups street-grouped records by station, one first-level element per street
		/// and company pair. Like task 70, it builds its documents once with no LongDoc check.
		/// </summary>
		[SecuritySafeCritical]
		static void LinqXml72()
		{
			CreateTask(topic6);
			TaskText(
@"
Дан XML-документ с информацией о ценах автозаправочных станций на бензин.
Образец элемента первого уровня (смысл данных тот же, что и в \4, данные
сгруппированы по названиям улиц, которые указываются в качестве имен
элементов первого уровня):
\(\M<ул.Чехова>                \m\|
\M~~<company name=""Лидер"">   \m\|
\M~~~~<brand>92</brand>      \m\|
\M~~~~<price>2200</price>    \m\|
\M~~</company>               \m\|
\M~~...                      \m\|
\M</ул.Чехова>               \m\)
Преобразовать документ, сгруппировав данные по АЗС и изменив элементы
первого уровня следующим образом:
\(\M<ул.Чехова\_Лидер brand-count=""2"">\m\|
\M~~<b92 price=""2200"" />          \m\|
\M~~<b95 price=""2450"" />          \m\|
\M</ул.Чехова\_Лидер>               \m\)
Имя элемента первого уровня содержит названия улицы и компании, разделенные
символом подчеркивания; атрибут \Mbrand-count\m равен количеству марок бензина,
предлагаемых на данной АЗС. Имя элемента второго уровня имеет префикс \Mb\m,
после которого указывается марка бензина. Элементы первого уровня должны быть
отсортированы в алфавитном порядке их имен, а их дочерние элементы \= по
возрастанию марок бензина.
");
			string fn = RandomFileName(5) + ".tst";
			var ns = RandomNamespace();
			var n = RandomNN(5, 15, 30, 50);
			var k = new StreetCompanyBuilder();
			k.ss = ns;
			var a1 = Make2(n);
			var a3 = NewDoc(new XElement(ns + "stations",
				a1.GroupBy(e => e.street).Select(k.ToCompanies)));
			// The key joins street and company with an underscore, so street ул.Чехова and company
			// Лидер give ул.Чехова_Лидер. Sorting the joined strings orders the groups
			// alphabetically by these combined names.
			var a2 = NewDoc(new XElement(ns + "stations",
				a1.GroupBy(e => e.street + "_" + e.company).OrderBy(e => e.Key).Select(k.ToBrandCount)));
			DataS("Имя XML-документа: ", fn, 0, 1);
			a2.Save(fn);
			ResultFileT(fn, 1, 5);
			a3.Save(fn);
			DataFileT(fn, 2, 5);
		}

		/// <summary>
		/// Task 73 takes the output form of task 68 as its given document. It expects a summary per
		/// company with a station count and a price range for each brand.
		/// </summary>
		[SecuritySafeCritical]
		static void LinqXml73()
		{
			CreateTask(topic6);
			TaskText(
@"
Дан XML-документ с информацией о ценах автозаправочных станций на бензин.
Образец элемента первого уровня (смысл данных тот же, что и в \5):
\(\M<b92 company=""Лидер"" street=""ул.Чехова"" price=""2200"" />\m\)
Преобразовать документ, сгруппировав данные по названиям компаний, а для каждой
компании \= по маркам бензина, и изменив элементы первого уровня следующим образом:
\(\M<Лидер station-count=""3"">             \m\|
\M~~<b92 min-price=""2100"" max-price=""2300"" />\m\|
\M~~...                                    \m\|
\M</Лидер>                                 \m\)
Имя элемента первого уровня совпадает с названием компании, атрибут
\Mstation-count\m равен количеству АЗС данной компании. Имя элемента второго
уровня имеет префикс \Mb\m, после которого указывается марка бензина; атрибуты
\Mmin-price\m и \Mmax-price\m равны минимальной и максимальной цене бензина
данной марки на АЗС компании. Элементы первого уровня должны быть отсортированы
в алфавитном порядке названий компаний, а их дочерние элементы \= по возрастанию
марок бензина. Марки бензина, которые компания не предлагает, не отображаются.
");
			string fn = RandomFileName(5) + ".tst";
			var ns = RandomNamespace();
			var n = RandomNN(5, 15, 30, 50);
			var k = new BrandStationBuilder();
			k.ss = ns;
			while (true)
			{
				var a1 = Make2(n);
				// The given document reuses ToBrandElement, so it has the same form as the
				// expected result of task 68.
				var a3 = NewDoc(new XElement(ns + "stations", a1.Select(k.ToBrandElement)));
				// Company names become element names directly, which works because the statement
				// rules out spaces in them. station-count counts distinct streets, which equals
				// the number of stations because a company has at most one station per street. For
				// example, Лидер records at ул.Чехова with brands 92 and 95, plus one at another
				// street with brand 92, give station-count 2. Then b92 gets the lower and higher
				// of its two prices as min-price and max-price. Brands come out ascending, and
				// only those in the company's records appear.
				var a2 = NewDoc(new XElement(ns + "stations",
					from c in a1
					group c by c.company into b
					orderby b.Key
					select new XElement(ns + b.Key,
						new XAttribute("station-count", b.Select(e => e.street).Distinct().Count()),
						from e in b
						group e by e.brand into br
						orderby br.Key
						select new XElement(ns + ("b" + br.Key),
							new XAttribute("min-price", br.Min(e => e.price)),
							new XAttribute("max-price", br.Max(e => e.price))))));
				if (LongDoc(a2) || LongDoc(a3)) continue;
				DataS("Имя XML-документа: ", fn, 0, 1);
				a2.Save(fn);
				ResultFileT(fn, 1, 5);
				a3.Save(fn);
				DataFileT(fn, 2, 5);
				break;
			}
		}
	}
}
