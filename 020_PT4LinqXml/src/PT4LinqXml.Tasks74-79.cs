/*
 * Six task generators each build one random data set and turn it into two XML documents in a
 * random namespace: a source layout and the transformed result the task asks for. LinqXml74 and
 * LinqXml75 use fuel station records from Make2 (street, company, brand, price), and the other
 * four use debt records from Make3 (house, flat, name, debt, plus entrance and floor in 78 and
 * 79). Each method calls CreateTask and TaskText, generates data, then saves the result document
 * to a file and calls ResultFileT. Only after that does the same file name get overwritten with
 * the source document for DataFileT. LinqXml74, 75 and 77 regenerate their data in a loop until a
 * check passes.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using PT4;

namespace PT4LinqXml
{
 public partial class PT4LinqXml : TaskMaker
{
///<summary>
///method
///</summary>
	[System.Security.SecuritySafeCritical]
	static void 
	LinqXml74(
  )
{
 string
  fn; 
  CreateTask (topic6);
  TaskText(
 @"
Дан XML-документ с информацией о ценах автозаправочных станций на бензин.
Образец элемента первого уровня (смысл данных тот же, что и в \6,
марки бензина, снабженные префиксом \Mbrand\m, указываются в качестве имен 
элементов первого уровня; атрибут \Mstation\m содержит названия улицы
и компании, разделенные символом подчеркивания):
\(\M<brand92 station=""ул.Чехова\_Лидер"" price=""2200"" /> \m\)
Преобразовать документ, сгруппировав данные по названиям компаний
и изменив элементы первого уровня следующим образом:
\(\M<Лидер>                                                 \m\|
\M~~<ул.Садовая brand92=""0"" brand95=""0"" brand98=""0"" />     \m\|
\M~~<ул.Чехова brand92=""2200"" brand95=""2450"" brand98=""0"" />\m\|
\M~~...                                                   \m\|
\M</Лидер>                                                \m\)
Имя элемента первого уровня совпадает с названием компании, имя элемента
второго уровня совпадает с названием улицы. Атрибуты элементов второго
уровня имеют префикс \Mbrand\m, после которого указывается марка бензина;
их значением является цена 1 литра бензина указанной марки или число 0,
если на данной АЗС бензин указанной марки не предлагается. Для каждой компании
должна выводиться информация по каждой улице, имеющейся в исходном документе,
даже если на этой улице отсутствует АЗС данной компании (в этом случае 
значения всех атрибутов \Mbrand\m должны быть равны 0). Элементы первого 
уровня должны быть отсортированы в алфавитном порядке названий компаний, 
а их дочерние элементы \= в алфавитном порядке названий улиц.
");
 // One file name serves both documents; the saves below reuse it in a fixed order.
 fn = RandomFileName (5) + ".tst";
 var ns = RandomNamespace ();
 var n = RandomNN (5, 15, 30, 50);
 // The loop condition is always true, so only the break below ends it, and a continue starts a
 // fresh data set.
 do {
  var 
   a1 = Make2 (n);
  // Streets come from every record, not per company, so each company element lists every street.
  // This is a deferred query, so it is re-run for each company group.
  var streets = 
   a1.Select(e => e.street).Distinct().OrderBy(e => e);
  // Yields the brand numbers 92, 95, 98 (e = 0, 1, 2 gives 92 + 0, 92 + 3, 92 + 6).
  var brands = 
   Enumerable.Range(0, 3).Select(e => 92 + e * 3);
  // Source layout: one element per record, named brand plus its number, with street and company
  // joined by an underscore in the station attribute, e.g. street ул.Чехова and company Лидер give
  // station="ул.Чехова_Лидер".
  var a3 = NewDoc(new XElement(
   ns + "stations",
   from c in a1
   select
    new XElement(ns + ("brand" + c.brand),
     new XAttribute("station", c.street + "_" + c.company),
     new XAttribute("price", c.price))));
  // Companies and their streets become element names taken directly from the data values.
  // Companies are sorted by name and streets keep the sorted order of the streets query.
  // FirstOrDefault returns the price type's default when a company has no station for that street
  // and brand, which is how missing stations show as 0.
  var a2 = NewDoc(
   new XElement(
    ns + "stations",
    from c in a1
    group c by c.company into b
    orderby b.Key
    select 
	new XElement(
     ns + b.Key,
     from s in streets
     select
      new XElement(ns + s,
       from br in brands
       select
        new XAttribute("brand" + br,
         b.Where(e => e.street == s && e.brand == br)
         .Select(e => e.price).FirstOrDefault())))));
  // An empty record set gives a root with no children; continue then regenerates the data instead
  // of saving an empty task.
  if (a2.Root.Elements().Count() == 0) continue;
  DataS ("Имя XML-документа: ", fn, 0, 1);
  // The result is saved and registered before the source document reuses the same file name.
  a2.Save (fn);
  ResultFileT (fn, 1, 5);
  a3.Save (fn);
  DataFileT (fn, 2, 5);
  break;
 } while (true);
}

	///<summary>
///method
///</summary>
	[System.Security.SecuritySafeCritical]
	static void 
	LinqXml75(
  )
{
 string
  fn; 
 XDocument a2, a3;
 CreateTask (topic6);
  TaskText(
 @"
Дан XML-документ с информацией о ценах автозаправочных станций на бензин.
Образец элемента первого уровня (смысл данных тот же, что и в \7,
названия компании и улицы, разделенные символом подчеркивания, 
указываются в качестве имен элементов первого уровня):
\(\M<Лидер\_ул.Чехова>   \m\|
\M~~<brand>92</brand>  \m\|
\M~~<price>2200</price>\m\|
\M</Лидер\_ул.Чехова>  \m\)
Преобразовать документ, сгруппировав данные по названиям улиц и изменив
элементы первого уровня следующим образом:
\(\M<ул.Чехова>                                \m\|
\M~~<brand98 station-count=""0"">0</brand98>   \m\|
\M~~<brand95 station-count=""0"">0</brand95>   \m\|
\M~~<brand92 station-count=""3"">2255</brand92>\m\|
\M</ул.Чехова>                               \m\)
Имя элемента первого уровня совпадает с названием улицы, имя элемента 
второго уровня имеет префикс \Mbrand\m, после которого указывается марка бензина. 
Атрибут \Mstation-count\m равен количеству АЗС, расположенных на данной улице
и предлагающих бензин данной марки; значением элемента второго уровня является
средняя цена 1 литра бензина данной марки по всем АЗС, расположенным на данной
улице. Средняя цена находится по следующей формуле: \<\Iсуммарная цена по всем\i 
\Iстанциям\i\>/\<\Iчисло станций\i\>, где операция \</\> обозначает целочисленное деление. 
Если на данной улице отсутствуют АЗС, предлагающие бензин данной марки, 
то значение соответствующего элемента второго уровня и значение его атрибута 
\Mstation-count\m должны быть равны 0. Элементы первого уровня должны быть 
отсортированы в алфавитном порядке названий улиц, а их дочерние элементы \= 
по убыванию марок бензина.
");
 fn = RandomFileName (5) + ".tst";
 var ns = RandomNamespace();
 var n = RandomNN (5, 15, 30, 50);
  // Set from LongDoc on both documents; the data is regenerated while LongDoc returns true for
  // either one.
  bool ok;
   do {
  var 
   a1 = Make2 (n);
  // Yields 98, 95, 92, giving the descending brand order required for the children of each street.
  var brands = 
   Enumerable.Range(0, 3).Select(e => 98 - e * 3);
  // Source layout: the element name joins company and street with an underscore, and brand and
  // price are child elements.
  a3 = NewDoc(new XElement(
   ns + "stations",
   from c in a1 
   select
    new XElement(ns + (c.company + "_" + c.street),
     new XElement(ns + "brand", c.brand),
     new XElement(ns + "price", c.price))));
  // Groups by street and emits all three brands for every street, including brands no station
  // there sells. station-count is the number of matching records, and the value is their price sum
  // divided by that count, or 0 when the count is 0 so the division is skipped. With integer
  // prices the division truncates: 2200, 2250 and 2315 sum to 6765, and 6765 / 3 gives 2255.
  a2 = NewDoc(
   new XElement(
    ns + "stations",
    from c in a1
    group c by c.street into b
    orderby b.Key
    select 
	new XElement(
     ns + b.Key,
     from br in brands
     let cnt = b.Count(e => e.brand == br)
     select
      new XElement(ns + ("brand" + br),
       new XAttribute("station-count", cnt),
       cnt == 0 ? 0 : b.Where(e => e.brand == br).Sum(e => e.price) / cnt))));
     ok=LongDoc(a3)||LongDoc(a2);
     }while(ok);
  // The file is written only after the loop, so only the accepted pair of documents is saved.
  DataS ("Имя XML-документа: ", fn, 0, 1);
  a2.Save (fn);
  ResultFileT (fn, 1, 5);
  a3.Save (fn);
  DataFileT (fn, 2, 5);
 }

	///<summary>
///method
///</summary>
	[System.Security.SecuritySafeCritical]
	static void 
	LinqXml76(
  )
{
 string
  fn; 
 CreateTask (topic6);
  TaskText(
 @"
Дан XML-документ с информацией о задолженности по оплате коммунальных услуг. 
Образец элемента первого уровня:
\(\M<record>                   \m\|
\M~~<house>12</house>        \m\|
\M~~<flat>129</flat>         \m\|
\M~~<name>Сергеев Т.М.</name>\m\|
\M~~<debt>1833.32</debt>     \m\|
\M</record>                  \m\)
Здесь \Mhouse\m \= номер дома (целое число), \Mflat\m \= номер квартиры (целое число), 
\Mname\m \= фамилия и инициалы жильца (инициалы не содержат пробелов и отделяются 
от фамилии одним пробелом), \Mdebt\m \= размер задолженности в виде дробного числа: 
целая часть \= рубли, дробная часть \= копейки (незначащие нули не указываются). 
Все дома являются 144-квартирными, имеют 9 этажей и 4 подъезда; на каждом
этаже в каждом подъезде располагаются по 4 квартиры. Преобразовать документ,
изменив элементы первого уровня следующим образом:
\(\M<debt house=""12"" flat=""129"">\m\|
\M~~<name>Сергеев Т.М.</name> \m\|
\M~~<value>1833.32</value>    \m\|
\M</debt>                     \m\)
Порядок следования элементов первого уровня не изменять.
");
 fn = RandomFileName (5) + ".tst";
 var ns = RandomNamespace();
 var 
  n = RandomNN (5, 15, 30, 50);
 // One record list feeds both documents, so their element order matches record for record.
 var
  a13 = Make3(n);
  // Source layout: house, flat, name and debt as four child elements of each record.
  var a9 = NewDoc(new XElement(
   ns + "debts",
   from b in a13
   select
    new XElement(ns + "record",
     new XElement(ns + "house", b.house),
     new XElement(ns + "flat", b.flat),
     new XElement(ns + "name", b.name),
     new XElement(ns + "debt", b.debt))));
  // Result layout: house and flat move to attributes and debt is renamed value. There is no
  // orderby, so records keep the order Make3 returned.
  var a8 = NewDoc(new XElement(
   ns + "debts",
   from b in a13
   select
    new XElement(ns + "debt",
     new XAttribute("house", b.house),
     new XAttribute("flat", b.flat),
     new XElement(ns + "name", b.name),
     new XElement(ns + "value", b.debt))));
  // The result is saved first under the file name, then the source overwrites it.
  DataS ("Имя XML-документа: ", fn, 0, 1);
  a8.Save (fn);
  ResultFileT (fn, 1, 5);
  a9.Save (fn);
  DataFileT (fn, 2, 5);
 }

	///<summary>
///method
///</summary>
	[System.Security.SecuritySafeCritical]
	static void 
	LinqXml77(
  )
{
 string
  fn;
 XDocument a9, a10;
 CreateTask (topic6);
  TaskText(
 @"
Дан XML-документ с информацией о задолженности по оплате коммунальных услуг.
Образец элемента первого уровня (смысл данных тот же, что и в \1):
\(\M<debt house=""12"" flat=""129"" name=""Сергеев Т.М."">1833.32</debt>\m\)
Преобразовать документ, изменив элементы первого уровня следующим образом:
\(\M<address12-129 name=""Сергеев Т.М."" debt=""1833.32"" />\m\)
Имя элемента должно иметь префикс \Maddress\m, после которого указывается номер
дома и, через дефис, номер квартиры. Элементы представляются комбинированными 
тегами и должны быть отсортированы по возрастанию номеров домов, 
а для одинаковых номеров домов \= по возрастанию номеров квартир.
");
 fn = RandomFileName (5) + ".tst";
 var ns = RandomNamespace();
 var 
  n = RandomNN (5, 15, 30, 50);
  // True while LongDoc flags either document, which regenerates the records.
  bool ok;
  do {
  var a13 = Make3(n);
  // Source layout: house, flat and name become attributes and the debt is the element's text
  // content.
  a10 = NewDoc(
  new XElement(
   ns + "debts",
   from b in a13
   select
    new XElement(ns + "debt",
     new XAttribute("house", b.house),
     new XAttribute("flat", b.flat),
     new XAttribute("name", b.name),
     b.debt)));
  // Sorted by house, then by flat within a house. The element name is built from both numbers,
  // e.g. house 12 and flat 129 give address12-129.
  a9 = NewDoc(new XElement(
   ns + "debts",
   from b in a13
   orderby b.house, b.flat
   select    
    new XElement(
     ns + ("address" + b.house + "-" + b.flat),
     new XAttribute("name", b.name),
     new XAttribute("debt", b.debt))));
  // Both documents are checked; a single flagged document is enough to repeat the loop.
  ok=LongDoc(a10)||LongDoc(a9);
  }while(ok);
  DataS ("Имя XML-документа: ", fn, 0, 1);
   a9.Save (fn);
  ResultFileT (fn, 1, 5);
   a10.Save (fn);
  DataFileT (fn, 2, 5);
 }

 	///<summary>
///method
///</summary>
	[System.Security.SecuritySafeCritical]
	static void 
	LinqXml78(
  )
{
 string
  fn; 
 CreateTask (topic6);
  TaskText(
 @"
Дан XML-документ с информацией о задолженности по оплате коммунальных услуг.
Образец элемента первого уровня (смысл данных тот же, что и в \2):
\(\M<debt house=""12"" flat=""23"">\m\|
\M~~<name>Иванов А.В.</name> \m\|
\M~~<value>1245.64</value>   \m\|
\M</debt>                    \m\)
Преобразовать документ, выполнив группировку данных по номеру дома, 
а в пределах каждого дома \= по номеру подъезда. Изменить элементы 
первого уровня следующим образом:
\(\M<house number=""12"">                                  \m\|
\M~~<entrance number=""1"">                              \m\|
\M~~~~<debt name=""Иванов А.В."" flat=""23"">1245.64</debt>\m\|
\M~~~~...                                              \m\|
\M~~</entrance>                                        \m\|
\M~~...                                                \m\|
\M</house>                                             \m\)
Элементы первого уровня должны быть отсортированы по возрастанию номеров
домов, а их дочерние элементы \= по возрастанию номеров подъездов. Элементы 
третьего уровня, имеющие общего родителя, должны быть отсортированы 
по убыванию размера задолженности (предполагается, что размеры 
всех задолженностей являются различными). Подъезды, в которых
отсутствуют задолжники, не отображаются.
");
 fn = RandomFileName (5) + ".tst";
 var ns = RandomNamespace();
 var 
  n = RandomNN (5, 15, 30, 50);
 // entrance is read from each record here, not derived from the flat number.
 var
  a13 = Make3 (n);
  // Source layout: house and flat as attributes, name and value as child elements.
  var a11 = NewDoc(new XElement(
   ns + "debts",
   from b in a13
   select
    new XElement(ns + "debt",
     new XAttribute("house", b.house),
     new XAttribute("flat", b.flat),
	new XElement(ns + "name", b.name),
     new XElement(ns + "value", b.debt))));
  // Two-level grouping: houses in ascending order, then the entrances present within each house in
  // ascending order. An entrance with no records forms no group and so produces no element. Debts
  // inside an entrance are sorted in descending order, and the debt amount becomes the element
  // text.
  var a7 = NewDoc(new XElement(
   ns + "debts",
   from b in a13
   group b by b.house
   into c
   orderby c.Key
   select
    new XElement(ns + "house",
     new XAttribute("number", c.Key),
     from d in c
     group d by d.entrance into g
     orderby g.Key
     select
      new XElement(ns + "entrance",
       new XAttribute("number", g.Key),
       g.OrderByDescending(e => e.debt)
       .Select(e =>
        new XElement(ns + "debt",
         new XAttribute("name", e.name),
         new XAttribute("flat", e.flat),
         e.debt))))));
  // The grouped result is saved and registered before the flat source document replaces it in the
  // same file.
  DataS ("Имя XML-документа: ", fn, 0, 1);
  a7.Save (fn);
  ResultFileT (fn, 1, 5);
  a11.Save (fn);
  DataFileT (fn, 2, 5);
 }

	///<summary>
///method
///</summary>
	[System.Security.SecuritySafeCritical]
	static void LinqXml79()
{
 string
  fn; 
 CreateTask (topic6);
  TaskText(
 @"
Дан XML-документ с информацией о задолженности по оплате коммунальных услуг. 
Образец элемента первого уровня (смысл данных тот же, что и в \3):
\(\M<house value=""12"">             \m\|
\M~~<flat value=""129"" />         \m\|
\M~~<name value=""Сергеев Т.М."" />\m\|
\M~~<debt value=""1833.32"" />     \m\|
\M</house>                       \m\)
Преобразовать документ, выполнив группировку данных по номеру дома, 
а в пределах каждого дома \= по номеру этажа. Изменить элементы
первого уровня следующим образом:
\(\M<house12>                                     \m\|
\M~~<floor6>                                    \m\|
\M~~~~<Сергеев\_Т.М. flat=""129"" debt=""1833.32"" />\m\|
\M~~~~...                                        \m\|
\M~~</floor6>                                    \m\|
\M~~...                                          \m\|
\M</house12>                                     \m\)
Имя элемента первого уровня должно иметь префикс \Mhouse\m, после которого
указывается номер дома; имя элемента второго уровня должно иметь префикс 
\Mfloor\m, после которого указывается номер этажа. Имя элемента третьего уровня
совпадает с фамилией и инициалами жильца; фамилия отделяется от инициалов
символом подчеркивания. Элементы первого уровня должны быть отсортированы 
по возрастанию номеров домов, а их дочерние элементы \= по убыванию номеров 
этажей. Элементы третьего уровня, имеющие общего родителя, должны быть 
отсортированы в алфавитном порядке фамилий и инициалов жильцов. Этажи,
в которых отсутствуют задолжники, не отображаются.
");
 fn = RandomFileName (5) + ".tst";
 var ns = RandomNamespace();
 var 
  n = RandomNN (5, 15, 30, 50);
 // floor is read from each record rather than computed in this method.
 var
  a13 = Make3 (n);
  // Source layout: each record is a house element with a value attribute, and flat, name and debt
  // are empty children that carry their data in value attributes.
  var a11 = NewDoc(new XElement(
   ns + "debts" ,
   from b in a13
   select
    new XElement(ns + "house",
     new XAttribute("value", b.house),
     new XElement(ns + "flat",
      new XAttribute("value", b.flat)),
     new XElement(ns + "name",
      new XAttribute("value", b.name)),
     new XElement(ns + "debt",
      new XAttribute("value", b.debt)))));
  // Houses in ascending order and floors in descending order within each house. Floors without
  // records form no group, so they are omitted. Residents are sorted by full name string, and each
  // becomes an element named after that string with spaces replaced, e.g. Сергеев Т.М. becomes
  // Сергеев_Т.М., holding flat and debt as attributes.
  var a7 = NewDoc(new XElement(
   ns + "debts",
   from b in a13
   group b by b.house
   into c
   orderby c.Key
   select 
	new XElement(ns + ("house" + c.Key),
     from d in c
     group d by d.floor into g
     orderby g.Key descending
     select
      new XElement(ns + ("floor" + g.Key),
        g.OrderBy(e => e.name)
        .Select(e =>
         new XElement(ns + e.name.Replace(" ", "_"),
          new XAttribute("flat", e.flat),
          new XAttribute("debt", e.debt)))))));
  // As in the other methods, the result document goes to the file before the source document
  // overwrites it.
  DataS ("Имя XML-документа: ", fn, 0, 1);
  a7.Save (fn);
  ResultFileT (fn, 1, 5);
  a11.Save (fn);
  DataFileT (fn, 2, 5);
 }

} } 
