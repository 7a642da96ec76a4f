//LinqXml86
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PT4LinqXml
{
    public partial class PT4LinqXml: PT4.TaskMaker 
    {
		/// <summary>
		/// Builds one task from a single list of records. The source document has one pupil element
		/// per record. The result groups those records by pupil. Both documents are written under
		/// one file name and registered as the result and data files.
		/// </summary>
		[System.Security.SecuritySafeCritical]
        static void LinqXml86()
        {
            PT4.TaskMaker.CreateTask(topic6);
            PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией об оценках учащихся по различным предметам. 
Образец элемента первого уровня (смысл данных тот же, что и в \3):
\(\M<pupil name=""Степанова Д.Б."" class=""9"">\m\|
\M~~<info mark=""4"" subject=""Физика"" />   \m\|
\M</pupil>                               \m\)
Преобразовать документ, выполнив группировку данных по учащимся
и изменив элементы первого уровня следующим образом:
\(\M<Степанова\_Д.Б. class=""9"">  \m\|
\M~~<mark4 subject=""Физика"" />\m\|
\M~~...                       \m\|
\M</Степанова\_Д.Б.>           \m\)
Имя элемента первого уровня совпадает с фамилией и инициалами учащегося 
(пробел между фамилией и инициалами заменяется символом подчеркивания), имя 
элемента второго уровня должно иметь префикс \Mmark\m, после которого указывается 
оценка. Элементы первого уровня должны быть отсортированы в алфавитном порядке 
фамилий и инициалов учащихся, их дочерние элементы \= по убыванию оценок, 
а для одинаковых оценок \= в алфавитном порядке названий предметов.
");
            string filename = RandomFileName(5) + ".tst";
            // Every element name below is qualified by ss, while all attributes keep plain,
            // unqualified names.
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            // Both documents are built from this one list, so the source and the expected result
            // always describe the same marks.
            List<Struct4> L = Make4(n);
            // The source keeps records ungrouped: a pupil with three marks appears as three pupil
            // elements, each holding a single info child.
            var doc = NewDoc(
                new XElement(ss + "pupils",
                    from e in L
                    select new XElement(ss + "pupil",
                        new XAttribute("name", e.name),
                        new XAttribute("class", e.cl),
                        new XElement(ss + "info", new XAttribute("mark", e.mark), new XAttribute("subject", e.subject)))));

            // Sorting by name, then mark descending, then subject happens before grouping, and
            // grouping keeps groups in first-seen order and items in input order. So pupils come
            // out alphabetical and each pupil's children already follow the required order. The
            // element name replaces the space, so "Степанова Д.Б." becomes "Степанова_Д.Б.". A
            // mark of 4 yields the child "mark4". The class attribute is read from the group's
            // first record.
            var res = NewDoc(
                new XElement(ss + "pupils",
                    from e in L
                    orderby e.name, e.mark descending, e.subject
                    group e by e.name into g
                    select new XElement(ss + g.Key.Replace(' ', '_'), new XAttribute("class", g.First().cl),
                    from h in g
                    select new XElement(ss + "mark" + h.mark.ToString(), new XAttribute("subject", h.subject)))));
            PT4.TaskMaker.DataS("Имя XML-документа: ", filename, 0, 1);
            // The result is saved and registered first, then the same file is overwritten with the
            // source document before it is registered.
            res.Save(filename);
            PT4.TaskMaker.ResultFileT(filename, 1, 5);
            doc.Save(filename);
            PT4.TaskMaker.DataFileT(filename, 2, 5);
        }
    }
}
