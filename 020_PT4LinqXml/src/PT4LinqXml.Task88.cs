//LinqXml88
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PT4LinqXml
{
    public partial class PT4LinqXml : PT4.TaskMaker
    {
		/// <summary>
		/// Builds a task whose source groups records by class and whose result groups them by
		/// subject. Only pupils with more than two marks in a subject are kept, and their marks are
		/// listed as numbered attributes.
		/// </summary>
		[System.Security.SecuritySafeCritical]
        static void LinqXml88()
        {
            PT4.TaskMaker.CreateTask(topic6);
            PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией об оценках учащихся по различным предметам. 
Образец элемента первого уровня (смысл данных тот же, что и в \5, 
данные сгруппированы по классам):
\(\M<class number=""9"">                                         \m\|
\M~~<pupil name=""Степанова Д.Б."" subject=""Физика"" mark=""4"" />\m\|
\M~~...                                                      \m\|
\M</class>                                                   \m\)
Преобразовать документ, выполнив группировку данных по предметам и оставив 
сведения только о тех учащихся, которые получили по данному предмету более 
двух оценок. Изменить элементы первого уровня следующим образом:
\(\M<subject name=""Физика"">                                         \m\|
\M~~<pupil class=""9"" name=""Степанова Д.Б."" m1=""4"" m2=""3"" m3=""3"" />\m\|
\M~~...                                                           \m\|
\M</subject>                                                      \m\)
Оценки каждого учащегося по данному предмету указываются в атрибутах,
имеющих префикс \Mm\m, после которого следует порядковый номер оценки.
Элементы первого уровня должны быть отсортированы в алфавитном порядке 
названий предметов, их дочерние элементы \= по возрастанию номеров классов,
а для одинаковых классов \= в алфавитном порядке фамилий и инициалов учащихся. 
Оценки для каждого учащегося должны располагаться в порядке убывания. Если 
для некоторого предмета не найдены учащиеся, имеющие по нему более двух
оценок, то соответствующий элемент первого уровня должен быть 
представлен комбинированным тегом, например:
\(\M<subject name=""Химия"" />\m\)
");
            string filename = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            XDocument doc, res;
            // The loop repeats until the result contains at least one pupil element and LongDoc
            // returns false for both documents.
            do
            {
                // Each pass draws a fresh list from Make4 with the same n, so a rejected attempt
                // leaves nothing behind.
                List<Struct4> L = Make4(n);
                // Class elements in the source appear in first-seen order and are not sorted.
                doc = NewDoc(
                    new XElement(ss + "pupils",
                        from e in L
                        group e by e.cl into g
                        select new XElement(ss + "class", new XAttribute("number", g.Key),
                        from h in g
                        select new XElement(ss + "pupil", new XAttribute("name", h.name), new XAttribute("subject", h.subject), new XAttribute("mark", h.mark)))));

                // The four-key sort comes before grouping, which keeps input order, so it fixes
                // every order at once: subjects alphabetical, pupils by class then name, and each
                // pupil's marks descending. Within a subject, pupils are grouped by name alone and
                // the class comes from the first record. The Count > 2 filter keeps pupils with
                // three or more marks. A subject left with none still gets an element with only
                // its name attribute, which is saved as a self-closing tag. Select's zero-based
                // index numbers the attributes from 1: marks 5, 4, 4 give m1="5" m2="4" m3="4".
                res = NewDoc(
                    new XElement(ss + "pupils",
                        from e in L
                        orderby e.subject, e.cl, e.name, e.mark descending
                        group e by e.subject into g
                        select new XElement(ss + "subject", new XAttribute("name", g.Key),
                        from h in g
                        group h by h.name into gr
                        where gr.Count() > 2
                        select new XElement(ss + "pupil", new XAttribute("class", gr.First().cl), new XAttribute("name", gr.Key),
                            gr.Select((m, i) => new XAttribute("m" + (i + 1), m.mark))))));
            } while (res.Root.Descendants(ss + "pupil").Count() == 0 || LongDoc(doc) || LongDoc(res));
            PT4.TaskMaker.DataS("Имя XML-документа: ", filename, 0, 1);
            // The result is saved and registered before the file is overwritten with the source
            // document.
            res.Save(filename);
            PT4.TaskMaker.ResultFileT(filename, 1, 5);
            doc.Save(filename);
            PT4.TaskMaker.DataFileT(filename, 2, 5);
        }
    }
}
