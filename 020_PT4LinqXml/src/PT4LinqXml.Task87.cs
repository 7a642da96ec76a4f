//LinqXml87
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PT4LinqXml
{
    public partial class PT4LinqXml : PT4.TaskMaker
    {
		/// <summary>
		/// Builds a task whose source groups marks by pupil and whose result regroups them by
		/// subject and then by class, giving a mark count and a truncated average for each class.
		/// </summary>
		[System.Security.SecuritySafeCritical]
        static void LinqXml87()
        {
            PT4.TaskMaker.CreateTask(topic6);
            PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией об оценках учащихся по различным предметам. 
Образец элемента первого уровня (смысл данных тот же, что и в \4, 
данные сгруппированы по учащимся):
\(\M<pupil name=""Степанова Д.Б."" class=""9"">\m\|
\M~~<mark subject=""Физика"">4</mark>      \m\|
\M~~...                                  \m\|
\M</pupil>                               \m\)
Преобразовать документ, выполнив группировку данных по названиям
предметов и изменив элементы первого уровня следующим образом:
\(\M<Физика>                      \m\|
\M~~<class9>                    \m\|
\M~~~~<mark-count>4</mark-count>\m\|
\M~~~~<avr-mark>4.1</avr-mark>  \m\|
\M~~</class9>                   \m\|
\M~~...                         \m\|
\M</Физика>                     \m\)
Имя элемента первого уровня совпадает с названием предмета, имя элемента 
второго уровня должно иметь префикс \Mclass\m, после которого указывается
номер класса. Значение элемента \Mmark-count\m равно количеству оценок
по данному предмету, выставленных в данном классе; значение элемента \Mavr-mark\m 
равно среднему значению этих оценок, найденному по следующий формуле:
10*\<\Iсумма оценок\i\>/\<\Iколичество оценок\i\>*0.1 (символ \</\> обозначает операцию 
целочисленного деления, полученное значение должно содержать не более одного 
дробного знака, незначащие нули не отображаются). Элементы первого уровня 
должны быть отсортированы в алфавитном порядке названий предметов, 
а их дочерние элементы \= по возрастанию номеров классов. Для каждого 
предмета отображать только те классы, в которых выставлена 
хотя бы одна оценка по этому предмету.
");
            string filename = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            List<Struct4> L = Make4(n);
            // The source groups records by name in order of first appearance and does not sort
            // them. Each pupil's class is read from the group's first record, and each mark
            // becomes element content rather than an attribute.
            var doc = NewDoc(
                new XElement(ss + "pupils",
                    from e in L
                    group e by e.name into g
                    select new XElement(ss + "pupil", new XAttribute("name", g.Key), new XAttribute("class", g.First().cl),
                    from h in g
                    select new XElement(ss + "mark", new XAttribute("subject", h.subject), h.mark))));

            // Sorting by subject then class comes before both groupings, which keep input order,
            // so subjects come out alphabetical and class children ascending. A class child, such
            // as "class9", exists only where the subject has at least one record in that class,
            // since the inner groups come from the data. When mark is an integer type, 10 * sum /
            // count is integer division and the final / 10.0 leaves one decimal. For example,
            // marks 4, 4 and 5 give 130 / 3 = 43, then 4.3; a whole result such as 40 / 10.0 is
            // written as 4.
            var res = NewDoc(
                new XElement(ss + "pupils",
                    from e in L
                    orderby e.subject, e.cl
                    group e by e.subject into g
                    select new XElement(ss + g.Key,
                        from h in g
                        group h by h.cl into gr
                        select new XElement(ss + ("class" + gr.Key),
                            new XElement(ss + "mark-count", gr.Count()),
                            new XElement(ss + "avr-mark", (10 * gr.Sum(e => e.mark) / gr.Count()) / 10.0)))));
            PT4.TaskMaker.DataS("Имя XML-документа: ", filename, 0, 1);
            // The result goes to the file and is registered before the same file name is reused
            // for the source document.
            res.Save(filename);
            PT4.TaskMaker.ResultFileT(filename, 1, 5);
            doc.Save(filename);
            PT4.TaskMaker.DataFileT(filename, 2, 5);
        }
    }
}
