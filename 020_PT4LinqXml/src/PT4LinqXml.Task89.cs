//LinqXml89
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PT4LinqXml
{
    public partial class PT4LinqXml : PT4.TaskMaker
    {
		/// <summary>
		/// Builds a task whose source has one element per mark, named after the pupil. For each
		/// subject, the result gives pupil and mark counts for every class from 7 to 11.
		/// </summary>
		[System.Security.SecuritySafeCritical]
        static void LinqXml89()
        {
            PT4.TaskMaker.CreateTask(topic6);
            PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией об оценках учащихся по различным предметам. 
Образец элемента первого уровня (смысл данных тот же, что и в \6, 
в качестве имен элементов первого уровня указываются фамилии и инициалы 
учащихся; при этом пробел между фамилией и инициалами заменяется 
символом подчеркивания):
\(\M<Петров\_С.Н. class=""11"" subject=""Физика"">4</Петров\_С.Н.>\m\)
Преобразовать документ, выполнив группировку данных по предметам, 
а для каждого предмета \= по классам. Изменить элементы первого 
уровня следующим образом:
\(\M<Физика>                                    \m\|
\M~~<class7 pupil-count=""0"" mark-count=""0"" /> \m\|
\M~~...                                       \m\|
\M~~<class11 pupil-count=""3"" mark-count=""5"" />\m\|
\M</Физика>                                   \m\)
Имя элемента первого уровня совпадает с названием предмета, имя элемента 
второго уровня должно иметь префикс \Mclass\m, после которого указывается
номер класса. Значение атрибута \Mpupil-count\m равно количеству учащихся данного
класса, имеющих хотя бы одну оценку по данному предмету, значение атрибута
\Mmark-count\m равно количеству оценок по данному предмету в данном классе.
Для каждого предмета должна быть выведена информация по каждому классу (от 7 
до 11); если в некотором классе по данному предмету не было опрошено ни одного 
учащегося, то атрибуты \Mpupil-count\m и \Mmark-count\m должны быть равны 0. Элементы
первого уровня должны быть отсортированы в алфавитном порядке названий 
предметов, а их дочерние элементы \= по возрастанию номеров классов.
");
            string filename = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            XDocument doc, res;
            // Unlike the grouping tasks with a filter, this loop retries only while LongDoc
            // returns true for either document.
            do
            {
                // A new list is drawn on every pass, so both documents always come from the same
                // attempt.
                List<Struct4> L = Make4(n);
                // Each record becomes its own element. The pupil name with its space replaced,
                // such as "Петров_С.Н.", is the element name, and the mark is the element's
                // content.
                doc = NewDoc(
                    new XElement(ss + "pupils",
                        from e in L
                        select new XElement(ss + e.name.Replace(' ', '_'), new XAttribute("class", e.cl), new XAttribute("subject", e.subject), e.mark)));

                // Sorting sets only the subject order, because class children come from Range(7,
                // 5), which yields 7 through 11. Every subject therefore gets exactly five class
                // children, and a class with no records gets 0 in both attributes. pupil-count
                // counts distinct names, while mark-count counts records. For example, one pupil
                // with two marks in class 11 adds 1 to pupil-count and 2 to mark-count.
                res = NewDoc(
                    new XElement(ss + "pupils",
                        from e in L
                        orderby e.subject
                        group e by e.subject into g
                        select new XElement(ss + g.Key,
                        from c in Enumerable.Range(7, 5)
                        select new XElement(ss + ("class" + c),
                            new XAttribute("pupil-count", g.Where(e => e.cl == c).Select(e => e.name).Distinct().Count()),
                            new XAttribute("mark-count", g.Count(e => e.cl == c))))));
            } while (LongDoc(doc) || LongDoc(res));
            PT4.TaskMaker.DataS("Имя XML-документа: ", filename, 0, 1);
            // The result is registered from the file before the source document overwrites it.
            res.Save(filename);
            PT4.TaskMaker.ResultFileT(filename, 1, 5);
            doc.Save(filename);
            PT4.TaskMaker.DataFileT(filename, 2, 5);
        }
    }
}
