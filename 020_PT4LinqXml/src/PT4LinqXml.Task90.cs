//LinqXml90
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PT4LinqXml
{
    public partial class PT4LinqXml : PT4.TaskMaker
    {
		/// <summary>
		/// Builds a task whose source encodes pupil name and class in element names. The result
		/// groups by class and then by pupil, with one element per subject holding a mark count and
		/// a truncated average.
		/// </summary>
		[System.Security.SecuritySafeCritical]
        static void LinqXml90()
        {
            PT4.TaskMaker.CreateTask(topic6);
            PT4.TaskMaker.TaskText(
@"
Дан XML-документ с информацией об оценках учащихся по различным предметам. 
Образец элемента первого уровня (смысл данных тот же, что и в \7; 
в качестве имен элементов первого уровня указываются фамилии с инициалами 
учащихся и номера классов; между фамилией и инициалами указывается символ 
подчеркивания, а между инициалами и номером класса \= дефис):
\(\M<Степанова\_Д.Б.-9 subject=""Физика"" mark=""4"" />\m\)
Преобразовать документ, сгруппировав данные по номерам классов, а для каждого 
класса \= по учащимся. Изменить элементы первого уровня следующим образом:
\(\M<class9>                          \m\|
\M~~<Степанова\_Д.Б.>                \m\|
\M~~~~<История count=""0"">0</История>\m\|
\M~~~~...                           \m\|
\M~~~~<Физика count=""3"">3.3</Физика>\m\|
\M~~</Степанова\_Д.Б.>               \m\|
\M~~...                             \m\|
\M</class9>                         \m\)
Имя элемента первого уровня должно иметь префикс \Mclass\m, после которого
указывается номер класса, имя элемента второго уровня совпадает с фамилией
и инициалами учащегося, между которыми указывается символ подчеркивания.
Имя элемента третьего уровня совпадает с названием предмета. Значение атрибута
\Mcount\m равно количеству оценок по данному предмету, полученных данным учащимся.
Значение элемента третьего уровня равно средней оценке по данному предмету
для данного учащегося; средняя оценка вычисляется по следующей формуле: 
10*\<\Iсумма оценок\i\>/\<\Iколичество оценок\i\>*0.1 (символ \</\> обозначает операцию 
целочисленного деления, полученное значение должно содержать не более одного 
дробного знака, незначащие нули не отображаются). Для каждого учащегося 
должна быть выведена информация по каждому предмету, входящему в исходный 
XML-документ; если по некоторому предмету учащийся не имеет оценок, 
то значение соответствующего элемента третьего уровня и значение его атрибута 
\Mcount\m должны быть равны 0. Элементы первого уровня должны быть отсортированы 
по возрастанию номеров классов, а их дочерние элементы \= в алфавитном 
порядке фамилий учащихся. Элементы третьего уровня, имеющие общего родителя, 
должны быть отсортированы в алфавитном порядке названий предметов.
");
            string filename = RandomFileName(5) + ".tst";
            XNamespace ss = RandomNamespace();
            int n = RandomNN(5, 15, 30, 50);
            List<Struct4> L = Make4(n);
            // Subjects are collected once from the whole list and sorted. They are then used for
            // every pupil, so each pupil gets the same subject children in alphabetical order,
            // including subjects with no marks. The query is deferred and re-runs on each
            // enumeration over the unchanged list.
            var subj = L.Select(e => e.subject).Distinct().OrderBy(e => e);
            // Each record becomes an element such as "Степанова_Д.Б.-9", whose name joins the
            // underscored pupil name and the class with a hyphen.
            var doc = NewDoc(
                new XElement(ss + "pupils",
                    from e in L
                    select new XElement(ss + (e.name.Replace(' ', '_') + "-" + e.cl),
                        new XAttribute("subject", e.subject),
                        new XAttribute("mark", e.mark))));

            // Sorting by class and underscored name comes before both groupings, which keep input
            // order, so class elements come out ascending and pupils alphabetical within each
            // class. For each pupil, cnt is the number of marks in subject sb and becomes the
            // count attribute. The zero check yields 0 for subjects without marks and avoids
            // dividing by zero. Otherwise, with integer marks, 3, 3 and 4 give 10 * 10 / 3 = 33,
            // then 33 / 10.0 = 3.3.
            var res = NewDoc(
                new XElement(ss + "pupils",
                    from e in L
                    orderby e.cl, e.name.Replace(' ', '_')
                    group e by e.cl into g
                    select new XElement(ss + ("class" + g.Key),
                        from h in g
                        group h by h.name into gr
                        select new XElement(ss + gr.Key.Replace(' ', '_'),
                            from sb in subj
                            let cnt = gr.Count(e => e.subject == sb)
                            select new XElement(ss + sb, new XAttribute("count", cnt),
                                cnt == 0 ? 0 : (10 * gr.Where(e => e.subject == sb).Sum(e => e.mark) / cnt) / 10.0)))));
            PT4.TaskMaker.DataS("Имя XML-документа: ", filename, 0, 1);
            // The result is saved and registered first, then the file is reused for the source
            // document.
            res.Save(filename);
            PT4.TaskMaker.ResultFileT(filename, 1, 5);
            doc.Save(filename);
            PT4.TaskMaker.DataFileT(filename, 2, 5);
        }
    }
}
