/*
 * Generates the utility-debt tasks from Make3 records (house, entrance, floor, flat, name, debt)
 * and the pupil-mark tasks from Make4 records (cl, name, subject, mark). Each method builds the
 * given document res and the expected document doc from one list, so both hold the same data. It
 * then shows the file name, saves doc and passes it to ResultFileT, and finally overwrites the
 * same file with res for DataFileT. All grouping, ordering and totals happen inside LINQ query
 * expressions. Tasks 84 and 85 repeat generation until LongDoc returns false for both documents;
 * tasks 80 to 83 build them once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using PT4;

namespace PT4LinqXml
{
	public partial class PT4LinqXml : TaskMaker
	{
        /// <summary>
        /// Task 80 starts from records grouped by house, one element per resident. It expects them
        /// regrouped by entrance inside each house, with a debt total and a debtor count per
        /// entrance.
        /// </summary>
        [SecuritySafeCritical]
        private static void LinqXml80()
        {
            CreateTask(topic6);
            TaskText(@"
Дан XML-документ с информацией о задолженности по оплате коммунальных услуг. 
Образец элемента первого уровня (смысл данных тот же, что и в \4, 
данные сгруппированы по номерам домов; в качестве элементов второго уровня 
указываются фамилии и инициалы жильцов, фамилия отделяется от инициалов
символом подчеркивания):
\(\M<house number=""12"">         \m\|
\M~~<Иванов\_А.В.>             \m\|
\M~~~~<flat value=""23"" />     \m\|
\M~~~~<debt value=""1245.64"" />\m\|
\M~~</Иванов\_А.В.>            \m\|
\M~~...                       \m\|
\M</house>                    \m\)
Преобразовать документ, сохранив группировку данных по номеру дома, 
выполнив в пределах каждого дома группировку по номеру подъезда 
и изменив элементы первого уровня следующим образом:
\(\M<house12>                                   \m\|
\M~~<entrance1 total-debt=""2493.38"" count=""3"">\m\|
\M~~~~<flat23 name=""Иванов А.В."" />           \m\|
\M~~~~...                                     \m\|
\M~~</entrance1>                              \m\|
\M~~...                                       \m\|
\M</house12>                                  \m\)
Имя элемента первого уровня должно иметь префикс \Mhouse\m, после которого
указывается номер дома, имя элемента второго уровня должно иметь префикс 
\Mentrance\m, после которого указывается номер подъезда, имя элемента третьего
уровня должно иметь префикс \Mflat\m, после которого указывается номер квартиры. 
Атрибут \Mtotal-debt\m равен суммарной задолженности жильцов данного подъезда 
(значение задолженности должно округляться до двух дробных знаков, незначащие 
нули не отображаются), атрибут \Mcount\m равен количеству задолжников в данном 
подъезде. Элементы первого уровня должны быть отсортированы по возрастанию 
номеров домов, а их дочерние элементы \= по возрастанию номеров подъездов. 
Элементы третьего уровня, имеющие общего родителя, должны быть 
отсортированы по возрастанию номеров квартир. Подъезды, 
в которых отсутствуют задолжники, не отображаются. 
");
            string fname = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            List<Struct3> list = Make3(n);
            // In the given document houses are sorted, but residents keep list order. A resident's
            // name becomes an element name after each space is replaced by an underscore, so
            // Иванов А.В. becomes Иванов_А.В.; an XName cannot contain a space, so building it
            // from the raw name would throw.
            XDocument res = NewDoc(new XElement(
                ss + "debts",
                from e in list group e by e.house into g orderby g.Key select new XElement(
                    ss + "house",
                    new XAttribute("number", g.Key),
                    from e in g select new XElement(
                        ss + e.name.Replace(' ', '_'),
                        new XElement(ss + "flat", new XAttribute("value", e.flat)),
                        new XElement(ss + "debt", new XAttribute("value", e.debt))
                    )
                )
            ));
            // Entrances are formed only from existing records, so an entrance with no debtors
            // never produces a group and is left out, as the statement requires. total-debt sums
            // all debts of the entrance before E2 is applied, and count counts its records. For
            // example, debts 1245.64 and 1247.74 give a total of 2493.38 and count 2. Flats are
            // sorted ascending within each entrance.
            XDocument doc = NewDoc(new XElement(
                ss + "debts",
                from e in list
                group e by e.house into g orderby g.Key select new XElement(
                    ss + ("house" + g.Key),
                    from e in g group e by e.entrance into g2 orderby g2.Key select new XElement(
                        ss + ("entrance" + g2.Key), 
                        new XAttribute("total-debt", E2(g2.Sum(e => e.debt))),
                        new XAttribute("count", g2.Count()),
                        from e in g2 orderby e.flat select new XElement(
                            ss + ("flat" + e.flat),
                            new XAttribute("name", e.name)
                        )
                    )
                )
            ));
            DataS(@"Имя XML-документа: ", fname, 0, 1);
            doc.Save(fname);
            ResultFileT(fname, 1, 5);
            res.Save(fname);
            DataFileT(fname, 2, 5);
        }

        /// <summary>
        /// Task 81 regroups house-grouped residents by entrance. Under each entrance it keeps only
        /// residents whose debt is at least the entrance's integer average.
        /// </summary>
        [SecuritySafeCritical]
        private static void LinqXml81()
        {
            CreateTask(topic6);
            TaskText(@"
Дан XML-документ с информацией о задолженности по оплате коммунальных услуг. 
Образец элемента первого уровня (смысл данных тот же, что и в \5, 
данные сгруппированы по номерам домов; в качестве имен элементов первого 
уровня указываются номера домов, снабженные префиксом \Mhouse\m, а в качестве 
имен элементов второго уровня \= номера квартир, снабженные префиксом \Mflat\m):
\(\M<house12>                                     \m\|
\M~~<flat23 name=""Иванов А.В."" debt=""1245.64"" />\m\|
\M~~...                                         \m\|
\M</house12>                                    \m\)
Преобразовать документ, сохранив группировку данных по номеру дома, выполнив 
в пределах каждого дома группировку по номеру подъезда и оставив сведения 
только о тех жильцах, размер задолженности которых не меньше среднего 
размера задолженности по данному подъезду. Изменить элементы 
первого уровня следующим образом:
\(\M<house number=""12"">                                   \m\|
\M~~<entrance number=""1"" count=""4"" avr-debt=""1136"">     \m\|
\M~~~~<debt flat=""23"" name=""Иванов А.В."">1245.64</debt> \m\|
\M~~~~<debt flat=""28"" name=""Сидоров П.К."">1383.27</debt>\m\|
\M~~</entrance>                                         \m\|
\M~~...                                                 \m\|
\M</house>                                              \m\)
Атрибут \Mcount\m равен количеству задолжников в данном подъезде, атрибут 
\Mavr-debt\m определяет среднюю задолженность по данному подъезду в рублях 
(целое число), вычисленную по следующей формуле: \<\Iсуммарная задолженность\i 
\Iв копейках\i\>/(\<\Iколичество задолжников\i\>*100) (символ \</\> обозначает операцию 
целочисленного деления). Элементы третьего уровня содержат сведения 
о тех жильцах, размер задолженности которых не меньше величины \Mavr-debt\m
для данного подъезда. Элементы первого уровня должны быть отсортированы 
по возрастанию номеров домов, а их дочерние элементы \= по возрастанию 
номеров подъездов. Элементы третьего уровня, имеющие общего родителя, 
должны быть отсортированы по возрастанию номеров квартир. Подъезды, 
в которых отсутствуют задолжники, не отображаются. 
");
            string fname = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            List<Struct3> list = Make3(n);
            // The given document names each house element house plus its number and each resident
            // element flat plus the flat number, with name and debt as attributes. Residents keep
            // list order.
            XDocument res = NewDoc(new XElement(
                ss + "debts",
                from e in list
                group e by e.house into g orderby g.Key select new XElement(
                    ss + ("house" + g.Key),
                    from e in g select new XElement(
                        ss + ("flat" + e.flat),
                        new XAttribute("name", e.name),
                        new XAttribute("debt", e.debt)
                    )
                )
            ));
            // The let clause computes the average once per entrance, and it serves both as the
            // avr-debt attribute and as the filter bound. Rounding the kopeck total before the int
            // cast keeps a total like 2272.00 from becoming 227199 if the product lands just below
            // a whole number. For example, debts 1245.64 and 1026.36 give 227200 kopecks, and
            // 227200 / 200 gives avr 1136. Only the 1245.64 resident passes the filter, yet count
            // still reports 2 because it counts the whole entrance group.
            XDocument doc = NewDoc(new XElement(
                ss + "debts",
                from e in list
                group e by e.house into g orderby g.Key select new XElement(
                    ss + "house",
                    new XAttribute("number", g.Key),
                    from e in g group e by e.entrance into g2 orderby g2.Key
                    // The average in roubles: the total in kopecks divided by (count * 100), an integer division.
                    let avr = (int)Math.Round(g2.Sum(x => x.debt) * 100) / (g2.Count() * 100)
                    select new XElement(
                        ss + "entrance",
                        new XAttribute("number", g2.Key),
                        new XAttribute("count", g2.Count()),
                        new XAttribute("avr-debt", avr),
                        from e in g2 where e.debt >= avr 
                        orderby e.flat select new XElement(
                            ss + "debt",
                            new XAttribute("flat", e.flat),
                            new XAttribute("name", e.name),
                            E2(e.debt)
                        )
                    )
                )
            ));
            DataS(@"Имя XML-документа: ", fname, 0, 1);
            doc.Save(fname);
            ResultFileT(fname, 1, 5);
            res.Save(fname);
            DataFileT(fname, 2, 5);
        }

        /// <summary>
        /// Task 82 takes one element per flat, named from house and flat with the debt as content.
        /// It expects, per house, a fixed list of floors with a debtor count and a debt total.
        /// </summary>
        [SecuritySafeCritical]
        private static void LinqXml82()
        {
            CreateTask(topic6);
            TaskText(@"
Дан XML-документ с информацией о задолженности по оплате коммунальных услуг. 
Образец элемента первого уровня (смысл данных тот же, что и в \6, 
в качестве имени элемента первого уровня указываются номера дома и квартиры, 
разделенные символом \<-\> (дефис) и снабженные префиксом \Maddr\m, а в качестве 
значения этого элемента указывается размер задолженности для данной квартиры):
\(\M<addr12-23>1245.64</addr12-23>\m\)
Преобразовать документ, выполнив группировку данных по номеру дома, 
а в пределах каждого дома \= по номеру этажа. Изменить элементы 
первого уровня следующим образом:
\(\M<house12>                                  \m\|
\M~~<floor1 count=""0"" total-debt=""0"" />      \m\|
\M~~...                                      \m\|
\M~~<floor6 count=""1"" total-debt=""1245.64"" />\m\|
\M~~...                                      \m\|
\M~~<floor9 count=""3"" total-debt=""3142.7"" /> \m\|
\M</house12>                                 \m\)
Имя элемента первого уровня должно иметь префикс \Mhouse\m, после которого
указывается номер дома, имя элемента второго уровня должно иметь префикс 
\Mfloor\m, после которого указывается номер этажа. Атрибут \Mcount\m равен числу 
задолжников на данном этаже, атрибут \Mtotal-debt\m определяет суммарную 
задолженность по данному этажу, округленную до двух дробных знаков 
(незначащие нули не отображаются). Если на данном этаже отсутствуют 
задолжники, то для соответствующего элемента второго уровня значения 
атрибутов \Mcount\m и \Mtotal-debt\m должны быть равны 0. Элементы первого 
уровня должны быть отсортированы по возрастанию номеров домов, 
а их дочерние элементы \= по возрастанию номеров этажей. 
");
            string fname = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            List<Struct3> list = Make3(n);
            // The given element name joins addr, the house number, a hyphen and the flat number,
            // so house 12 and flat 23 give addr12-23. Records keep list order.
            XDocument res = NewDoc(new XElement(
                ss + "debts",
                from e in list select new XElement(ss + ("addr" + e.house + "-" + e.flat), E2(e.debt))
            ));
            // The group join pairs each floor number from 1 to 9 with the house's records on that
            // floor. A floor with none gets an empty g2, so Count and Sum both yield 0 for it.
            // Records whose floor lies outside 1 to 9 match no floor and are not counted. Floors
            // come out ascending because Range yields them in that order, and houses are sorted by
            // key.
            XDocument doc = NewDoc(new XElement(
                ss + "debts",
                from e in list group e by e.house into g orderby g.Key select new XElement(
                    ss + ("house" + g.Key),
                    // All nine floors are shown, those without debtors with zeros.
                    from f in Enumerable.Range(1, 9) join e in g on f equals e.floor into g2 select new XElement(
                        ss + ("floor" + f),
                        new XAttribute("count", g2.Count()),
                        new XAttribute("total-debt", E2(g2.Sum(e => e.debt)))
                    )
                )
            ));
            DataS(@"Имя XML-документа: ", fname, 0, 1);
            doc.Save(fname);
            ResultFileT(fname, 1, 5);
            res.Save(fname);
            DataFileT(fname, 2, 5);
        }

        /// <summary>
        /// Task 83 reshapes each pupil record one to one, with no grouping or sorting, so the
        /// expected document lists records in the same order as the given one.
        /// </summary>
        [SecuritySafeCritical]
        private static void LinqXml83()
        {
            CreateTask(topic6);
            TaskText(@"
Дан XML-документ с информацией об оценках учащихся по различным предметам. 
Образец элемента первого уровня:
\(\M<record>                     \m\|
\M~~<class>9</class>           \m\|
\M~~<name>Степанова Д.Б.</name>\m\|
\M~~<subject>Физика</subject>  \m\|
\M~~<mark>4</mark>             \m\|
\M</record>                    \m\)
Здесь \Mclass\m \= номер класса (целое число от 7 до 11), \Mname\m \= фамилия и инициалы 
учащегося (инициалы не содержат пробелов и отделяются от фамилии одним 
пробелом), \Msubject\m \= название предмета, не содержащее пробелов, \Mmark\m \= оценка 
(целое число в диапазоне от 2 до 5). Полных однофамильцев (с совпадающей 
фамилией и инициалами) среди учащихся нет. Преобразовать документ, 
изменив элементы первого уровня следующим образом:
\(\M<mark subject=""Физика"">                \m\|
\M~~<name class=""9"">Степанова Д.Б.</name>\m\|
\M~~<value>4</value>                     \m\|
\M</mark>                                \m\)
Порядок следования элементов первого уровня не изменять.
");
            string fname = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            List<Struct4> list = Make4(n);
            XDocument res = NewDoc(new XElement(
                ss + "pupils",
                from e in list select new XElement(
                    ss + "record",
                    new XElement(ss + "class", e.cl),
                    new XElement(ss + "name", e.name),
                    new XElement(ss + "subject", e.subject),
                    new XElement(ss + "mark", e.mark)
                )
            ));
            // The subject moves into an attribute of mark, the class into an attribute of name,
            // and the mark value becomes the content of value.
            XDocument doc = NewDoc(new XElement(
                ss + "pupils",
                from e in list select new XElement(
                    ss + "mark",
                    new XAttribute("subject", e.subject),
                    new XElement(ss + "name", new XAttribute("class", e.cl), e.name),
                    new XElement(ss + "value", e.mark)
                )
            ));
            DataS(@"Имя XML-документа: ", fname, 0, 1);
            doc.Save(fname);
            ResultFileT(fname, 1, 5);
            res.Save(fname);
            DataFileT(fname, 2, 5);
        }

        /// <summary>
        /// Task 84 flattens each pupil record into a single element named class plus the class
        /// number and sorts the elements by four keys.
        /// </summary>
        [SecuritySafeCritical]
        private static void LinqXml84()
        {
            CreateTask(topic6);
            TaskText(@"
Дан XML-документ с информацией об оценках учащихся по различным предметам. 
Образец элемента первого уровня (смысл данных тот же, что и в \1):
\(\M<pupil class=""9"" name=""Степанова Д.Б."">\m\|
\M~~<subject>Физика</subject>                         \m\|
\M~~<mark>4</mark>                      \m\|
\M</pupil>                                  \m\)
Преобразовать документ, изменив элементы первого уровня следующим образом:
\(\M<class9 name=""Степанова Д.Б."" subject=""Физика"">4</class9>\m\)
Имя элемента должно иметь префикс \Mclass\m, после которого указывается номер
класса. Элементы должны быть отсортированы по возрастанию номеров классов, 
для одинаковых номеров классов \= в алфавитном порядке фамилий и инициалов 
учащихся, для каждого учащегося \= в алфавитном порядке названий предметов, 
а для одинаковых предметов \= по возрастанию оценок.
");
            string fname = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            // Each pass draws a fresh list of n records, and the loop exits only through the break
            // once both documents pass LongDoc.
            while (true)
            {
                List<Struct4> list = Make4(n);
                XDocument res = NewDoc(new XElement(
                    ss + "pupils",
                    from e in list select new XElement(
                        ss + "pupil",
                        new XAttribute("class", e.cl),
                        new XAttribute("name", e.name),
                        new XElement(ss + "subject", e.subject),
                        new XElement(ss + "mark", e.mark)
                    )
                ));
                // The four orderby keys apply in turn: cl, then name, then subject, then mark. So
                // two marks of one pupil in one subject are ordered ascending, for example 3
                // before 5. The mark is the element's content, and the class appears only in the
                // name, as in class9.
                XDocument doc = NewDoc(new XElement(
                ss + "pupils",
                from e in list
                orderby e.cl, e.name, e.subject, e.mark
                select new XElement(
                    ss + ("class" + e.cl),
                    new XAttribute("name", e.name),
                    new XAttribute("subject", e.subject),
                    e.mark
                )
            ));
                if (!LongDoc(res) && !LongDoc(doc))
                {
                    DataS(@"Имя XML-документа: ", fname, 0, 1);
                    doc.Save(fname);
                    ResultFileT(fname, 1, 5);
                    res.Save(fname);
                    DataFileT(fname, 2, 5);
                    break;
                }
            }
        }

        /// <summary>
        /// Task 85 takes one flat info element per record and expects four levels of nesting:
        /// class, pupil, subject and individual marks.
        /// </summary>
        [SecuritySafeCritical]
        private static void LinqXml85()
        {
            CreateTask(topic6);
            TaskText(@"
Дан XML-документ с информацией об оценках учащихся по различным предметам. 
Образец элемента первого уровня (смысл данных тот же, что и в \2):
\(\M<info class=""9"" name=""Степанова Д.Б."" subject=""Физика"" mark=""4"" />\m\)
Преобразовать документ, выполнив группировку данных по номеру класса, 
в пределах каждого класса \= по учащимся, а для каждого учащегося \=
по предметам. Изменить элементы первого уровня следующим образом:
\(\M<class number=""9"">             \m\|
\M~~<pupil name=""Степанова Д.Б."">\m\|
\M~~~~<subject name=""Физика"">    \m\|
\M~~~~~~<mark>4</mark>           \m\|
\M~~~~~~...                      \m\|
\M~~~~</subject>                 \m\|
\M~~~~...                        \m\|
\M~~</pupil>                     \m\|
\M~~...                          \m\|
\M</class>                       \m\)
Элементы первого уровня должны быть отсортированы по возрастанию номеров
классов, а их дочерние элементы \= в алфавитном порядке фамилий и инициалов
учащихся. Элементы третьего уровня, имеющие общего родителя, должны быть 
отсортированы в алфавитном порядке названий предметов, а элементы четвертого 
уровня, имеющие общего родителя, должны быть отсортированы по убыванию оценок.
");
            string fname = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            while (true)
            {
                List<Struct4> list = Make4(n);
                XDocument res = NewDoc(new XElement(
                    ss + "pupils",
                    from e in list select new XElement(
                        ss + "info",
                        new XAttribute("class", e.cl),
                        new XAttribute("name", e.name),
                        new XAttribute("subject", e.subject),
                        new XAttribute("mark", e.mark)
                    )
                ));
                // Sorting happens once, before the first grouping. GroupBy keeps keys in the order
                // they first appear and each group's items in source order. So after ordering by
                // cl, name, subject and descending mark, every nested level is already in order,
                // and the inner groupings need no orderby of their own. For example, marks 4 and 5
                // of one pupil in Физика arrive as 5 then 4.
                XDocument doc = NewDoc(new XElement(
                ss + "pupils",
                from e in list orderby e.cl, e.name, e.subject, e.mark descending group e by e.cl into g select new XElement(
                    ss + "class",
                    new XAttribute("number", g.Key),
                    from e in g group e by e.name into g2 select new XElement(
                        ss + "pupil",
                        new XAttribute("name", g2.Key),
                        from e in g2 group e by e.subject into g3 select new XElement(
                            ss + "subject",
                            new XAttribute("name", g3.Key),
                            from e in g3 select new XElement(
                                ss + "mark",
                                e.mark
                            )
                        )
                    )
                )
            ));
                // Both documents are shown and written only when both pass the LongDoc test;
                // otherwise the loop draws new records.
                if (!LongDoc(res) && !LongDoc(doc))
                {
                    DataS(@"Имя XML-документа: ", fname, 0, 1);
                    doc.Save(fname);
                    ResultFileT(fname, 1, 5);
                    res.Save(fname);
                    DataFileT(fname, 2, 5);
                    break;
                }
            }
        }
    }
}
