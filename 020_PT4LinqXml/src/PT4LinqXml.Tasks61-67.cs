/*
 * Builds the fitness-club group of LINQ to XML tasks, 61 to 67. Each method registers its task
 * under topic6, sets the text, takes a record count from RandomNN and a list of Struct1 entries
 * from Make1, and reads their id, date and time fields. From that list it builds two documents
 * through NewDoc: the input layout and the expected result, with every element in one random
 * namespace. The result is saved first and passed to ResultFileT, then the input overwrites the
 * same file and goes to DataFileT, so that order of calls must be kept. Only LinqXml66 loops,
 * rebuilding its data until the result has at least one element.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Security;

namespace PT4LinqXml
{
  public partial class PT4LinqXml : PT4.TaskMaker
  {
    /// <summary>
    /// Turns each record's three child elements into one time element. Its attributes carry id,
    /// year and month, its text is the duration, and the record order is kept.
    /// </summary>
    [SecuritySafeCritical]
    static void LinqXml61()
    {
      PT4.TaskMaker.CreateTask(topic6);
      PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией о клиентах фитнес-центра. 
Образец элемента первого уровня:
\(\M<record>                          \m\|
\M~~<id>10</id>                     \m\|
\M~~<date>2000-05-01T00:00:00</date>\m\|
\M~~<time>PT5H13M</time>            \m\|
\M</record>                         \m\)
Здесь \Mid\m \= код клиента (целое число), \Mdate\m \= дата с информацией о годе 
и месяце, \Mtime\m \= продолжительность занятий (в часах и минутах) данного
клиента в течение указанного месяца. Преобразовать документ, изменив
элементы первого уровня следующим образом:
\(\M<time id=""10"" year=""2000"" month=""5"">PT5H13M</time>\m\)
Порядок следования элементов первого уровня не изменять.
");

      // The one file name is shared by both saves below.
      string fileName = RandomFileName(5) + ".tst";

      XNamespace ss = RandomNamespace();  // Префикс пространства имен
      int n = RandomNN(5, 15, 30, 50);  // Количество элементов
      List<Struct1> ex = Make1(n);  // Отформатированные данные

      // Every element, the root included, is named in ss. The "s" format writes a date as
      // 2000-05-01T00:00:00, and the TimeSpan overload writes an xs:duration such as PT5H13M.
      XDocument doc1 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          select new XElement(ss + "record",
                   new XElement(ss + "id", XmlConvert.ToString(e.id)),
                   new XElement(ss + "date", XmlConvert.ToString(e.date, "s")),
                   new XElement(ss + "time", XmlConvert.ToString(e.time))
                 )
        )
      );
      // The result follows the order of ex, just as the input does. The "yyyy" format gives the
      // year as four digits for these dates, and the int overload writes May as 5 with no leading
      // zero. The attributes are named by plain strings, so they are in no namespace, while the
      // time element stays in ss.
      XDocument doc2 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          select new XElement(ss + "time",
                   new XAttribute("id", XmlConvert.ToString(e.id)),
                   new XAttribute("year", XmlConvert.ToString(e.date, "yyyy")),
                   new XAttribute("month", XmlConvert.ToString(e.date.Month)),
                   XmlConvert.ToString(e.time))
        )
      );
      PT4.TaskMaker.DataS("Имя XML-документа: ", fileName, 0, 1);
      // The result goes first because the later save of the input overwrites the same file;
      // ResultFileT must run between the two saves.
      doc2.Save(fileName);
      PT4.TaskMaker.ResultFileT(fileName, 1, 5);
      doc1.Save(fileName);
      PT4.TaskMaker.DataFileT(fileName, 2, 5);
    }

    /// <summary>
    /// Renames each entry to id followed by the client code and gives its duration in whole
    /// minutes, sorted by code and then by date.
    /// </summary>
    [SecuritySafeCritical]
    static void LinqXml62()
    {
      PT4.TaskMaker.CreateTask(topic6);
      PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией о клиентах фитнес-центра. 
Образец элемента первого уровня (смысл данных тот же, что и в \1):
\(\M<time year=""2000"" month=""5"" id=""10"">PT5H13M</time>\m\)
Преобразовать документ, изменив элементы первого уровня следующим образом:
\(\M<id10 date=""2000-05-01T00:00:00"">313</id10>\m\)
Имя элемента должно иметь префикс \Mid\m, после которого указывается код
клиента; в значении атрибута \Mdate\m день должен быть равен 1, а время
должно быть нулевым. Значение элемента равно продолжительности занятий
клиента в данном месяце, переведенной в минуты. Элементы должны быть 
отсортированы по возрастанию кода клиента, а для одинаковых значений кода \=
по возрастанию даты.
");

      string fileName = RandomFileName(5) + ".tst";

      XNamespace ss = RandomNamespace();  // Префикс пространства имен
      int n = RandomNN(5, 15, 30, 50);  // Количество элементов
      List<Struct1> ex = Make1(n);  // Отформатированные данные

      // The input attributes come in the order year, month, id, the same order as the sample in
      // the task text.
      XDocument doc1 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          select new XElement(ss + "time",
                   new XAttribute("year", XmlConvert.ToString(e.date, "yyyy")),
                   new XAttribute("month", XmlConvert.ToString(e.date.Month)),
                   new XAttribute("id", XmlConvert.ToString(e.id)),
                   XmlConvert.ToString(e.time)
          )
        )
      );
      // Ties on id are broken by year and then by month. The parentheses build the string id10
      // first, so ss + string yields a single XName. The int cast drops any fractional minutes, so
      // PT5H13M, which is 5 * 60 + 13 minutes, becomes 313.
      XDocument doc2 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          orderby e.id, e.date.Year, e.date.Month
          select new XElement(
            ss + ("id" + XmlConvert.ToString(e.id)),
            new XAttribute("date", XmlConvert.ToString(e.date, "s")),
            XmlConvert.ToString((int)e.time.TotalMinutes)
          )
        )
      );
      PT4.TaskMaker.DataS("Имя XML-документа: ", fileName, 0, 1);
      doc2.Save(fileName);
      PT4.TaskMaker.ResultFileT(fileName, 1, 5);
      doc1.Save(fileName);
      PT4.TaskMaker.DataFileT(fileName, 2, 5);
    }

    /// <summary>
    /// Groups the flat record elements by client code and nests one time element for each of that
    /// client's entries.
    /// </summary>
    [SecuritySafeCritical]
    static void LinqXml63()
    {
      PT4.TaskMaker.CreateTask(topic6);
      PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией о клиентах фитнес-центра. 
Образец элемента первого уровня (смысл данных тот же, что и в \2):
\(\M<record date=""2000-05-01T00:00:00"" id=""10"" time=""PT5H13M"" />\m\)
Преобразовать документ, выполнив группировку данных по кодам клиентов
и изменив элементы первого уровня следующим образом:
\(\M<client id=""10"">                            \m\|
\M~~<time year=""2000"" month=""5"">PT5H13M</time>\m\|
\M~~...                                       \m\|
\M</client>                                   \m\)
Элементы первого уровня должны быть отсортированы по возрастанию 
кода клиента, их дочерние элементы \= по возрастанию номера года,
а для одинаковых значений года \= по возрастанию номера месяца.
");

      string fileName = RandomFileName(5) + ".tst";

      XNamespace ss = RandomNamespace();  // Префикс пространства имен
      int n = RandomNN(5, 15, 30, 50);  // Количество элементов
      List<Struct1> ex = Make1(n);  // Отформатированные данные

      XDocument doc1 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          select new XElement(ss + "record",
                   new XAttribute("id", XmlConvert.ToString(e.id)),
                   new XAttribute("date", XmlConvert.ToString(e.date, "s")),
                   new XAttribute("time", XmlConvert.ToString(e.time))
                 )
        )
      );
      // Client groups are sorted by code. Inside each client the entries are sorted by year and
      // then by month, and each time element keeps the duration text unchanged.
      XDocument doc2 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          group e by e.id into cl
          orderby cl.Key
          select new XElement(ss + "client",
                   new XAttribute("id", XmlConvert.ToString(cl.Key)),
                   from e in cl
                   orderby e.date.Year, e.date.Month
                   select new XElement(ss + "time",
                            new XAttribute("year", XmlConvert.ToString(e.date, "yyyy")),
                            new XAttribute("month", XmlConvert.ToString(e.date.Month)),
                            XmlConvert.ToString(e.time)
                 )
          )
        )
      );
      PT4.TaskMaker.DataS("Имя XML-документа: ", fileName, 0, 1);
      doc2.Save(fileName);
      PT4.TaskMaker.ResultFileT(fileName, 1, 5);
      doc1.Save(fileName);
      PT4.TaskMaker.DataFileT(fileName, 2, 5);
    }

    /// <summary>
    /// Regroups the client entries by year and then by month, with one client element for each
    /// entry at the third level.
    /// </summary>
    [SecuritySafeCritical]
    static void LinqXml64()
    {
      PT4.TaskMaker.CreateTask(topic6);
      PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией о клиентах фитнес-центра. 
Образец элемента первого уровня (смысл данных тот же, что и в \3):
\(\M<client id=""10"">                  \m\|
\M~~<date>2000-05-01T00:00:00</date>\m\|
\M~~<time>PT5H13M</time>            \m\|
\M</client>                         \m\)
Преобразовать документ, сгруппировав данные по годам, а в пределах каждого 
года \= по месяцам. Изменить элементы первого уровня следующим образом:
\(\M<y2000>                          \m\|
\M~~<m5>                           \m\|
\M~~~~<client id=""10"" time=""313"" />\m\|
\M~~~~...                          \m\|
\M~~</m5>                          \m\|
\M~~...                            \m\|
\M</y2000>                         \m\)
Имя элемента первого уровня должно иметь префикс \My\m, после которого указывается
номер года; имя элемента второго уровня должно иметь префикс \Mm\m, после которого
указывается номер месяца. Атрибут \Mtime\m должен содержать продолжительность
занятий в минутах. Элементы первого уровня должны быть отсортированы 
по убыванию номера года, их дочерние элементы \= по возрастанию номера месяца.
Элементы третьего уровня, имеющие общего родителя, должны быть отсортированы
по возрастанию кодов клиентов.
");

      string fileName = RandomFileName(5) + ".tst";

      XNamespace ss = RandomNamespace();  // Префикс пространства имен
      int n = RandomNN(5, 15, 30, 50);  // Количество элементов
      List<Struct1> ex = Make1(n);  // Отформатированные данные

      XDocument doc1 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          select new XElement(ss + "client",
                   new XAttribute("id", XmlConvert.ToString(e.id)),
                   new XElement(ss + "date", XmlConvert.ToString(e.date, "s")),
                   new XElement(ss + "time", XmlConvert.ToString(e.time))
                 )
        )
      );
      // Years are sorted in descending order, months and client codes in ascending order. In ss +
      // "y" + the year, ss + "y" first makes an XName. The next + joins its expanded string form,
      // {namespace}y, with the year, and the implicit string-to-XName conversion parses
      // "{namespace}y2000" back into the ss namespace with local name y2000. The month names are
      // built the same way.
      XDocument doc2 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          group e by e.date.Year into yr
          orderby yr.Key descending
          select new XElement(ss + "y" + XmlConvert.ToString(yr.Key),
                   from e in yr
                   group e by e.date.Month into mt
                   orderby mt.Key
                   select new XElement(ss + "m" + XmlConvert.ToString(mt.Key),
                            from e in mt
                            orderby e.id
                            select new XElement(ss + "client",
                                     new XAttribute("id", XmlConvert.ToString(e.id)),
                                     new XAttribute("time",
                                       XmlConvert.ToString((int)e.time.TotalMinutes)
                                     )
                        )
                    )
                 )
        )
      );
      PT4.TaskMaker.DataS("Имя XML-документа: ", fileName, 0, 1);
      doc2.Save(fileName);
      PT4.TaskMaker.ResultFileT(fileName, 1, 5);
      doc1.Save(fileName);
      PT4.TaskMaker.DataFileT(fileName, 2, 5);
    }

    /// <summary>
    /// The input is already grouped by client. The result gives, for each year, one total in
    /// minutes per client.
    /// </summary>
    [SecuritySafeCritical]
    static void LinqXml65()
    {
      PT4.TaskMaker.CreateTask(topic6);
      PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией о клиентах фитнес-центра. 
Образец элемента первого уровня (смысл данных тот же, что и в \4,
данные сгруппированы по кодам клиентов; коды клиентов, снабженные
\ префиксом \Mid\m, указываются в качестве имен элементов первого уровня):
\(\M<id10>                              \m\|
\M~~<info>                            \m\|
\M~~~~<date>2000-05-01T00:00:00</date>\m\|
\M~~~~<time>PT5H13M</time>            \m\|
\M~~</info>                           \m\|
\M~~...                               \m\|
\M</id10>                           \m\)
Преобразовать документ, сгруппировав данные по годам и изменив элементы 
первого уровня следующим образом:
\(\M<year value=""2000"">                   \m\|
\M~~<total-time id=""10"">860</total-time>\m\|
\M~~...                                 \m\|
\M</year>                               \m\)
Значение элемента второго уровня должно быть равно общей продолжительности
занятий (в минутах) клиента с указанным кодом в течение указанного года.
Элементы первого уровня должны быть отсортированы по возрастанию номера 
года, их дочерние элементы \= по возрастанию кодов клиентов.
");

      string fileName = RandomFileName(5) + ".tst";

      XNamespace ss = RandomNamespace();  // Префикс пространства имен
      int n = RandomNN(5, 15, 30, 50);  // Количество элементов
      List<Struct1> ex = Make1(n);  // Отформатированные данные

      // The client groups keep the order in which each id first appears in ex and are not sorted.
      // Each info element stands for one entry.
      XDocument doc1 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          group e by e.id into cl
          select new XElement(ss + "id" + XmlConvert.ToString(cl.Key),
                   from e in cl
                   select new XElement(ss + "info",
                     new XElement(ss + "date", XmlConvert.ToString(e.date, "s")),
                     new XElement(ss + "time", XmlConvert.ToString(e.time))
                   )
                 )
        )
      );
      // Minutes are summed as doubles and truncated only once, at the end, so entries of 313 and
      // 547 minutes give 860. Years and client codes are both sorted in ascending order.
      XDocument doc2 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          group e by e.date.Year into yr
          orderby yr.Key
          select new XElement(ss + "year",
                   new XAttribute("value", XmlConvert.ToString(yr.Key)),
                   from e in yr
                   group e by e.id into cl
                   orderby cl.Key
                   select new XElement(ss + "total-time",
                            new XAttribute("id", XmlConvert.ToString(cl.Key)),
                            XmlConvert.ToString((int)cl.Sum(z => z.time.TotalMinutes))
                   )
          )
        )
      );
      PT4.TaskMaker.DataS("Имя XML-документа: ", fileName, 0, 1);
      doc2.Save(fileName);
      PT4.TaskMaker.ResultFileT(fileName, 1, 5);
      doc1.Save(fileName);
      PT4.TaskMaker.DataFileT(fileName, 2, 5);
    }

    /// <summary>
    /// Keeps only the months that have at least three entries and gives each one a total, a count
    /// and one child element per entry.
    /// </summary>
    [SecuritySafeCritical]
    static void LinqXml66()
    {
      PT4.TaskMaker.CreateTask(topic6);
      PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией о клиентах фитнес-центра. 
Образец элемента первого уровня (смысл данных тот же, что и в \5,
данные сгруппированы по кодам клиентов):
\(\M<client id=""10"">                                  \m\|
\M~~<info date=""2000-05-01T00:00:00"" time=""PT5H13M"" />\m\|
\M~~...                                             \m\|
\M</client>                                         \m\)
Преобразовать документ, сгруппировав данные по годам и месяцам и оставив 
сведения только о тех месяцах, в которых посещали занятия не менее трех 
клиентов. Изменить элементы первого уровня следующим образом:
\(\M<d2000-5 total-time=""956"" client-count=""3"">\m\|
\M~~<id10 time=""313"" />                      \m\|
\M~~...                                      \m\|
\M</d2000-5>                                 \m\)
Имя элемента первого уровня должно иметь префикс \Md\m, после которого указывается
номер года и, через дефис, номер месяца (незначащие нули не отображаются). Имя 
элемента второго уровня должно иметь префикс \Mid\m, после которого указывается
код клиента. Атрибут \Mtotal-time\m должен содержать суммарную продолжительность
занятий (в минутах) всех клиентов в данном месяце, атрибут \Mclient-count\m \=
количество клиентов, занимавшихся в этом месяце. Атрибут \Mtime\m для элементов 
второго уровня должен содержать продолжительность занятий (в минутах) клиента 
с указанным кодом в данном месяце. Элементы первого уровня должны быть 
отсортированы по возрастанию номера года, а для одинаковых номеров года \= 
по возрастанию номера месяца; их дочерние элементы должны быть отсортированы 
по возрастанию кодов клиентов.
");

      string fileName = RandomFileName(5) + ".tst";

      XNamespace ss = RandomNamespace();  // Префикс пространства имен
      int n = RandomNN(5, 15, 30, 50);  // Количество элементов
      List<Struct1> ex;  // Отформатированные данные
      XDocument doc1, doc2;
      // Может получиться документ без элементов --- тогда генерировать заново
      do
      {
        // ex, doc1 and doc2 are rebuilt together on each pass, so the input that is saved always
        // matches the result.
        ex = Make1(n);
        doc1 = NewDoc(
          new XElement(ss + "fitness",
            from e in ex
            group e by e.id into cl
            select new XElement(ss + "client",
                     new XAttribute("id", XmlConvert.ToString(cl.Key)),
                     from e in cl
                     select new XElement(ss + "info",
                       new XAttribute("date", XmlConvert.ToString(e.date, "s")),
                       new XAttribute("time", XmlConvert.ToString(e.time))
                     )
                   )
          )
        );
        // GroupBy keys on the whole DateTime, so entries share a group only when their dates are
        // equal. count is the number of entries in the group; it is used both by the filter and as
        // client-count. items keeps the group's entries for the child elements. The "yyyy-M"
        // format leaves out the leading zero of the month, which gives names such as d2000-5.
        doc2 = NewDoc(
          new XElement(ss + "fitness",
            from yr in ex.GroupBy(z => z.date,
                                  (k, ee) => new
                                  {
                                    Key = k,
                                    total = ee.Sum(e1 => e1.time.TotalMinutes),
                                    count = ee.Count(),
                                    items = ee
                                  })
            where yr.count >= 3
            orderby yr.Key
            select new XElement(ss + "d" + yr.Key.ToString("yyyy-M"),
                     new XAttribute("total-time",
                       XmlConvert.ToString((int)yr.total)
                     ),
                     new XAttribute("client-count", XmlConvert.ToString(yr.count)),
                     from e1 in yr.items
                     orderby e1.id
                     select new XElement(ss + "id" + XmlConvert.ToString(e1.id),
                     new XAttribute("time", XmlConvert.ToString((int)e1.time.TotalMinutes)))
            )
          )
        );
      } while(doc2.Root.Elements().Count() == 0);
      // Here doc2 holds at least one month element, because the loop ends only then.
      PT4.TaskMaker.DataS("Имя XML-документа: ", fileName, 0, 1);
      doc2.Save(fileName);
      PT4.TaskMaker.ResultFileT(fileName, 1, 5);
      doc1.Save(fileName);
      PT4.TaskMaker.DataFileT(fileName, 2, 5);
    }

    /// <summary>
    /// For each year that appears in the data, lists all twelve months with their total minutes and
    /// entry counts, zero where a month has no entries.
    /// </summary>
    [SecuritySafeCritical]
    static void LinqXml67()
    {
      PT4.TaskMaker.CreateTask(topic6);
      PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией о клиентах фитнес-центра. 
Образец элемента первого уровня (смысл данных тот же, что и в \6):
\(\M<client id=""10"" time=""PT5H13M"">  \m\|
\M~~<year>2000</year>              \m\|
\M~~<month>5</month>               \m\|
\M</client>                        \m\)
Преобразовать документ, сгруппировав данные по годам и месяцам и изменив
элементы первого уровня следующим образом:
\(\M<y2000>                                    \m\|
\M~~<m1 total-time=""0"" client-count=""0"" />  \m\|
\M~~...                                      \m\|
\M~~<m5 total-time=""956"" client-count=""3"" />\m\|
\M~~...                                      \m\|
\M</y2000>                                   \m\)
Имя элемента первого уровня должно иметь префикс \My\m, после которого указывается
номер года; имя элемента второго уровня должно иметь префикс \Mm\m, после которого 
указывается номер месяца. Атрибут \Mtotal-time\m должен содержать суммарную 
продолжительность занятий (в минутах) всех клиентов в данном месяце, атрибут 
\Mclient-count\m \= количество клиентов, занимавшихся в этом месяце. Каждый элемент 
первого уровня должен содержать элементы второго уровня, соответствующие всем 
месяцам года; если в каком-либо месяце занятия не проводились, то атрибуты 
для этого месяца должны иметь нулевые значения. Элементы первого уровня должны 
быть отсортированы по возрастанию номера года, их дочерние элементы \= 
по возрастанию номера месяца.
\P\SУказание\s. Для эффективного формирования последовательностей, связанных 
со всеми месяцами, использовать вспомогательную последовательность
Enumerable.Range(1,\,12) и метод GroupJoin.
");

      string fileName = RandomFileName(5) + ".tst";

      XNamespace ss = RandomNamespace();  // Префикс пространства имен
      int n = RandomNN(5, 15, 30, 50);  // Количество элементов
      List<Struct1> ex = Make1(n);  // Отформатированные данные

      // The year is written with "yyyy" and the month through the int overload, so an entry reads
      // 2000 and 5.
      XDocument doc1 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          select new XElement(ss + "client",
                   new XAttribute("id", XmlConvert.ToString(e.id)),
                   new XAttribute("time", XmlConvert.ToString(e.time)),
                   new XElement(ss + "year", XmlConvert.ToString(e.date, "yyyy")),
                   new XElement(ss + "month", XmlConvert.ToString(e.date.Month))
                 )
        )
      );
      // Only years found in ex get a y element. Inside a year, GroupJoin yields one item for each
      // of the 12 months in Range order, with an empty group where no entry matches. An empty
      // group sums to 0 and counts to 0, giving total-time="0" client-count="0". For example,
      // entries only in May 2000 give y2000 with m1 to m12, where every month except m5 is zero.
      XDocument doc2 = NewDoc(
        new XElement(ss + "fitness",
          from e in ex
          group e by e.date.Year into yr
          orderby yr.Key
          select new XElement(ss + "y" + XmlConvert.ToString(yr.Key),
            from e in Enumerable.Range(1, 12).GroupJoin(yr, k => k, 
                                                        z => z.date.Month,
                                                        (k, g) => new { Key = k, sm = g })
            orderby e.Key
            select new XElement(ss + "m" + XmlConvert.ToString(e.Key),
                     new XAttribute("total-time", 
                       XmlConvert.ToString((int)e.sm.Sum(z => z.time.TotalMinutes))
                     ),
                     new XAttribute("client-count", XmlConvert.ToString(e.sm.Count()))
                   )
          )
        )
      );
      // Same save order as the other methods: the result first, then the input over the same file.
      PT4.TaskMaker.DataS("Имя XML-документа: ", fileName, 0, 1);
      doc2.Save(fileName);
      PT4.TaskMaker.ResultFileT(fileName, 1, 5);
      doc1.Save(fileName);
      PT4.TaskMaker.DataFileT(fileName, 2, 5);
    }
  }
}
