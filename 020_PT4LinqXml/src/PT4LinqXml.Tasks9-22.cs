/*
 * Generates the tasks LinqXml9 to LinqXml22 of the partial PT4LinqXml class. Each method calls
 * CreateTask and TaskText first, then builds random input, computes the expected answer with LINQ
 * to XML, and passes input and answer to the inherited data and result calls. LinqXml9 and
 * LinqXml10 turn a random text file into an XML document. LinqXml11 to LinqXml20 save a RandomDoc
 * document and output query results, and LinqXml21 and LinqXml22 remove elements from a copy of
 * that document. The methods share no fields of their own; each works only on its locals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security;
using PT4;
using System.Xml.Linq;

namespace PT4LinqXml
{
    public partial class PT4LinqXml : TaskMaker
    {
        [SecuritySafeCritical]
        private static void LinqXml9()
        {
            CreateTask(topic1);
            TaskText(@"Даны имена существующего текстового файла и создаваемого XML-документа.
Создать XML-документ с корневым элементом \Mroot\m, элементами первого уровня \Mline\m
и комментариями (комментарии являются дочерними узлами корневого элемента).
Если строка текстового файла начинается с текста \<comment:\>, то она 
(без текста \<comment:\>) добавляется в XML-документ в качестве 
очередного комментария, в противном случае строка добавляется 
\ в качестве дочернего текстового узла в очередной элемент \Mline\m.
");
            string fnm = RandomFileName(5) + "1.tst";
            string fnm1 = RandomFileName(5) + "2.tst";
            // Each of the 10 to 30 lines is a run of one to four random words joined by Combine,
            // with a "comment:" prefix when the coin toss gives 0; for example, "comment:" plus
            // two words becomes one prefixed line.
            string[] a = Enumerable.Range(1, RandomN(10, 30)).Select(e => 
                (RandomN(0, 1) == 0 ? "comment:" : "") + Enumerable.Range(1, RandomN(1, 4)).Select(e1 => RandomRuWord()).Combine()).ToArray();
            // Encoding.Default writes the file in the platform's default code page, while the
            // expected document declares windows-1251.
            File.WriteAllLines(fnm, a, Encoding.Default);

            // The cast to XNode gives both branches of the conditional a common type, since
            // XComment and XElement do not convert to each other inside the lambda. Substring(8)
            // drops exactly the eight characters of "comment:", so "comment:abc def" becomes the
            // comment "abc def".
            XDocument x = new XDocument(new XDeclaration(null, "windows-1251", null), new XElement("root", 
                a.Select(e => e.StartsWith("comment:") ? (XNode)new XComment(e.Substring(8)) : new XElement("line", e))));
            x.Save(fnm1);

            DataS("Имя текстового файла: ", fnm, 100);
            DataS("Имя XML-документа: ", fnm1, 200);
            DataFileT(fnm);
            ResultFileT(fnm1);
        }

        [SecuritySafeCritical]
        private static void LinqXml10()
        {
            CreateTask(topic1);
            TaskText(@"Даны имена существующего текстового файла и создаваемого XML-документа.
Создать XML-документ с корневым элементом \Mroot\m, элементами первого уровня
\Mline\m и инструкциями обработки (инструкции обработки являются дочерними узлами 
корневого элемента). Если строка текстового файла начинается с текста \<data:\>, 
то она (без текста \<data:\>) добавляется в XML-документ в качестве данных 
к очередной инструкции обработки с именем \Minstr\m, в противном случае строка 
добавляется в качестве дочернего текстового узла в очередной элемент \Mline\m.
");
            string fnm = RandomFileName(5) + "1.tst";
            string fnm1 = RandomFileName(5) + "2.tst";
            // Same line generator as LinqXml9, but the optional prefix is "data:".
            string[] a = Enumerable.Range(1, RandomN(10, 30)).Select(e =>
                (RandomN(0, 1) == 0 ? "data:" : "") + Enumerable.Range(1, RandomN(1, 4)).Select(e1 => RandomRuWord()).Combine()).ToArray();
            File.WriteAllLines(fnm, a, Encoding.Default);

            // Substring(5) drops the five characters of "data:". Every processing instruction gets
            // the fixed target "instr" and the rest of the line as its data, so "data:abc" yields
            // an instruction with target instr and data "abc".
            XDocument x = new XDocument(new XDeclaration(null, "windows-1251", null), new XElement("root",
                a.Select(e => e.StartsWith("data:") ? (XNode)new XProcessingInstruction("instr", e.Substring(5)) : new XElement("line", e))));
            x.Save(fnm1);

            DataS("Имя текстового файла: ", fnm, 100);
            DataS("Имя XML-документа: ", fnm1, 200);
            DataFileT(fnm);
            ResultFileT(fnm1);
        }

        [SecuritySafeCritical]
        private static void LinqXml11()
        {
            CreateTask(topic2);
            TaskText(@"Дан XML-документ. Найти все различные имена его элементов и вывести 
каждое найденное имя вместе с числом его вхождений в документ. 
Имена элементов выводить в порядке их первого вхождения.
\P\SУказание\s. Использовать метод GroupBy.
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            DataS("Имя XML-документа: ", fn);
            x.Save(fn);
            DataFileT(fn);

            // DescendantsAndSelf includes the root, so its name is counted as well. GroupBy yields
            // groups in the order their keys first appear in document order, which gives the
            // required first-occurrence order without extra sorting.
            var q = x.Root.DescendantsAndSelf().GroupBy(k => k.Name.ToString()).Select(e =>
                new { name = e.Key, cnt = e.Count() });
            int j = 0;
            foreach (var z in q)
            {
                ResultS("Имя элемента: ", z.name, 15, ++j);
                ResultN("Число вхождений:", z.cnt, 45, j, 3);
            }

        }

        [SecuritySafeCritical]
        private static void LinqXml12()
        {
            CreateTask(topic2);
            TaskText(@"Дан XML-документ, содержащий хотя бы один элемент первого уровня. 
Найти все различные имена элементов первого уровня и вывести каждое 
найденное имя вместе с числом его вхождений в документ в качестве имени 
элемента первого уровня. Имена элементов выводить в алфавитном порядке.
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            DataS("Имя XML-документа: ", fn);
            x.Save(fn);
            DataFileT(fn);

            // Only direct children of the root are grouped, and the groups are then sorted by
            // name.
            var q = x.Root.Elements().GroupBy(k => k.Name.ToString()).Select(e =>
                new { name = e.Key, cnt = e.Count() }).OrderBy(e => e.name);
            int j = 0;
            foreach (var z in q)
            {
                ResultS("Имя элемента: ", z.name, 15, ++j);
                ResultN("Число вхождений:", z.cnt, 45, j, 2);
            }
        }

        [SecuritySafeCritical]
        private static void LinqXml13()
        {
            CreateTask(topic2);
            TaskText(@"Дан XML-документ, содержащий хотя бы один атрибут. Вывести 
все различные имена атрибутов, входящих в документ. Порядок имен 
атрибутов должен соответствовать порядку их первого вхождения в документ.
\P\SУказание\s. Использовать методы SelectMany и Distinct.
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            DataS("Имя XML-документа: ", fn);
            x.Save(fn);
            DataFileT(fn);
            // Root attributes are included through DescendantsAndSelf, and Distinct keeps the
            // first occurrence of each name, so the output follows the document order of first
            // appearance.
            var q = x.Root.DescendantsAndSelf().SelectMany(e => e.Attributes()).Select(e => e.Name.ToString()).Distinct();

            // Count() runs the whole query once to get the total passed to Center; the foreach
            // then runs it again.
            int j = 0, ccommon=q.Count();
            foreach (var z in q)
                ResultS(z, Center(++j, ccommon, 4, 2), 3);
        }

        [SecuritySafeCritical]
        private static void LinqXml14()
        {
            CreateTask(topic2);
            TaskText(@"Дан XML-документ. Найти элементы второго уровня, имеющие дочерний текстовый 
узел, и вывести количество найденных элементов, а также имя каждого найденного 
элемента и значение его дочернего текстового узла. Порядок вывода элементов 
должен соответствовать порядку их следования в документе. 
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            DataS("Имя XML-документа: ", fn);
            // The number of elements that qualify is made to vary: tests 2 and 4 force k to 1 and
            // 3, and other tests draw it at random.
            int k = RandomN(1, 3);
            switch (CurrentTest())
            {
                case 2:
                    k = 1;
                    break;
                case 4:
                    k = 3;
                    break;
            }
            // Ancestors().Count()==2 picks second-level elements, because the root has no
            // ancestors and first-level elements have one. When k is 1, every second-level element
            // with a text child is removed, so the expected count is 0.
            if (k==1)   x.Root.Descendants().Where(e => e.Ancestors().Count()==2 && e.Nodes().Any(e1 => e1  is XText)).Remove();
            x.Save(fn);
            DataFileT(fn);
            // Only the first text child of each element is reported. XCData derives from XText, so
            // CDATA sections also qualify here.
            var q=x.Root.Descendants().Where(e=> e.Ancestors().Count()==2 && e.Nodes().Any(e1 => e1  is XText))
                .Select(e => new {name = e.Name.ToString(), text = ((XText)e.Nodes().OfType<XText>().First()).Value});
            int j = 0;
            // The starting position j depends on how many elements are found. With 0 elements, j
            // becomes 2 and the count goes at position 3. With 1 or 2 elements, j is 1, so the
            // count is at 2 and the elements follow at 3 and 4. With more, j stays 0 and output
            // starts at 1.
            switch (q.Count())
            {
                case 0:
                    j = 2;
                    break;
                case 1:
                case 2:
                    j = 1;
                    break;
            }
            ResultN("Количество найденных элементов:", q.Count(), 0, ++j, 2);
            foreach (var z in q)
            {
                ResultS("Имя элемента: ", z.name, 4, ++j);
                ResultS("Значение дочернего текстового узла: ", z.text, 29, j);
            }
        }

        [SecuritySafeCritical]
        private static void LinqXml15()
        {
            CreateTask(topic2);
            TaskText(@"Дан XML-документ, содержащий хотя бы один элемент первого уровня. 
Для каждого элемента первого уровня найти количество его потомков, имеющих 
не менее двух атрибутов, и вывести имя элемента первого уровня и найденное
количество его потомков. Элементы выводить в алфавитном порядке их имен, 
а при совпадении имен \= в порядке возрастания найденного количества потомков.
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            DataS("Имя XML-документа: ", fn);
            x.Save(fn);
            DataFileT(fn);
            // Descendants excludes the first-level element itself. Attributes().Count() > 1 keeps
            // descendants with at least two attributes, so an element with none gives a count of 0
            // rather than being skipped.
            var q = x.Root.Elements().Select(e => new { name = e.Name.ToString(), cnt = e.Descendants().Where(e1 =>
                e1.Attributes().Count() > 1).Count() }).OrderBy(e => e.name).ThenBy(e => e.cnt);
            int j = 0;
            foreach (var z in q)
            {
                ResultS("Имя элемента: ", z.name, 7, ++j);
                ResultN("Число потомков с требуемым свойством: ", z.cnt, 35, j, 2);
            }
        }
   
        [SecuritySafeCritical]
        private static void LinqXml16()
        {
            CreateTask(topic2);
            TaskText(@"Дан XML-документ, содержащий хотя бы один элемент первого уровня. 
Для каждого элемента первого уровня найти суммарное количество атрибутов 
у его элементов-потомков второго уровня (т.\,е. элементов, являющихся дочерними 
элементами его дочерних элементов) и вывести найденное количество атрибутов 
и имя элемента. Элементы выводить в порядке убывания найденного количества 
атрибутов, а при совпадении количества атрибутов \= в алфавитном порядке имен.
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            DataS("Имя XML-документа: ", fn);
            x.Save(fn);
            DataFileT(fn);
            // Counting from the document, a first-level element has 1 ancestor, its children have
            // 2 and its grandchildren have 3, so ==3 selects exactly the children of its children.
            // Sum over no grandchildren is 0. Sorting is by descending count, then by name.
            var q = x.Root.Elements().Select(e => new { name = e.Name.ToString(), cnt =
                e.Descendants().Where(e1 => e1.Ancestors().Count() == 3).Select(e1 => e1.Attributes().Count()).Sum() }).OrderByDescending(e => e.cnt).ThenBy(e => e.name);
            int j = 0;
            foreach (var z in q)
            {
                ResultN("Число атрибутов: ", z.cnt, 15, ++j, 2);
                ResultS("Имя элемента: ", z.name, 47, j);
            }
        }

        [SecuritySafeCritical]
        private static void LinqXml17()
        {
            CreateTask(topic2);
            TaskText(@"Дан XML-документ, содержащий хотя бы один текстовый узел. Найти все различные 
имена элементов, имеющих дочерний текстовый узел, и вывести эти имена, а также
значения всех связанных с ними дочерних текстовых узлов. Имена выводить 
в алфавитном порядке; текстовые значения, связанные с каждым именем, выводить 
в порядке их появления в документе. 
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            DataS("Имя XML-документа: ", fn);
            x.Save(fn);
            DataFileT(fn);
            // Root.Descendants leaves the root out, and each element contributes only its first
            // text child. Grouping by name keeps the values in document order within each group,
            // and OrderBy sorts only the group keys.
            var q = x.Root.Descendants().Where(e => e.Nodes().Any(e1 => e1 is XText)).Select(e => new { name = e.Name.ToString(),
                text = ((XText)e.Nodes().OfType<XText>().First()).Value }).GroupBy(k => k.name, e => e.text).OrderBy(e => e.Key);
            int j = 0;
            foreach (var z in q)
            {
                ResultS("Имя элемента: ", z.Key, 4, ++j);
                // The label shares the name's position, and the j-- moves back so the first
                // value's ++j lands on that same position. With the name at 1, the values go at 1,
                // 2, and so on, and the next name starts after the last value.
                ResultComment("Значения дочерних текстовых узлов:", 29, j--);
                foreach (var r in z) ResultS(r, 64, ++j);
            }
        }

        [SecuritySafeCritical]
        private static void LinqXml18()
        {
            CreateTask(topic2);
            TaskText(@"
Дан XML-документ, содержащий хотя бы один атрибут. Найти все различные имена 
атрибутов и вывести эти имена, а также все связанные с ними значения (все
значения считаются текстовыми). Порядок имен должен соответствовать порядку 
их первого вхождения в документ; значения, связанные с каждым именем, 
выводить в алфавитном порядке.
");


            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            // Only attributes below the root are rewritten; root attributes keep their values. The
            // (int) conversion parses each value as an integer and throws if it is not one, and
            // the absolute value replaces it.
            foreach (XAttribute z in x.Root.Descendants().Attributes()) z.SetValue(Math.Abs((int)z));
            DataS("Имя XML-документа: ", fn);
            x.Save(fn);
            DataFileT(fn);
            // GroupBy keeps names in the order of first occurrence, and the element selector
            // collects each attribute's value as a string.
            var q = x.Root.DescendantsAndSelf().SelectMany(e => e.Attributes()).GroupBy(k => k.Name.ToString(), e => e.Value);
            int j = 0;
            foreach (var z in q)
            {
                ResultS("Имя атрибута: ", z.Key, 10, ++j);
                ResultComment("Значения атрибута:", 41, j--);
                // Values are ordered as strings, not numbers, so "10" comes before "9".
                foreach (var r in z.OrderBy(e2=> e2)) ResultS(r, 60, ++j);
            }
        }

        [SecuritySafeCritical]
        private static void LinqXml19()
        {
            CreateTask(topic2);
            TaskText(@"Дан XML-документ, содержащий хотя бы один элемент первого уровня. 
Для каждого элемента первого уровня найти его дочерние элементы, имеющие
максимальное количество потомков (при подсчете числа потомков учитывать
также потомки-узлы, не являющиеся элементами). Перебирая элементы первого 
уровня в порядке их появления в XML-документе, вывести имя элемента, 
число {N}~\= максимальное количество потомков, имеющихся у его дочерних 
элементов (значение {N} может быть равно~0), \= и имена всех дочерних элементов, 
имеющих {N} потомков (имена дочерних элементов выводить в алфавитном порядке; 
среди этих имен могут быть совпадающие). Если элемент первого уровня 
не содержит дочерних элементов, то в качестве значения {N} выводить~\-1, 
а в качестве имени дочернего элемента \= текст \<no child\>.
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            DataS("Имя XML-документа: ", fn);
            x.Save(fn);
            DataFileT(fn);
            int ccm = 0;
            foreach (XElement z in x.Root.Elements())
            {
                // The anonymous variable only holds N for the lambda in the filter below; its
                // initial value 0 is always overwritten before use.
                var k = new {n=0};
                ResultS("Элемент первого уровня: ", z.Name.ToString(), 5, ++ccm);
                // N is the largest count of descendant nodes among the children, where text,
                // comments and nested elements all count. DefaultIfEmpty(-1) makes N equal -1 when
                // there are no children, since Max over an empty sequence of int would throw.
                k=new { n= z.Elements().Select(e1=>e1.DescendantNodes().Count()).DefaultIfEmpty(-1).Max()};
                ResultN("N =", k.n, 37, ccm, 3);
                // The same j-- step as in LinqXml17 puts the first child name on the element's
                // position.
                ResultComment("Дочерние элементы:", 48, ccm--);
                if (k.n == -1) ResultS("no child", 67, ++ccm);
                else foreach (var r in z.Elements().Where(e2=> e2.DescendantNodes().Count()==k.n).OrderBy(e2=> e2.Name.ToString()))
                    {
                        ResultS(r.Name.ToString(), 67, ++ccm);
                    }
            }
        }

        [SecuritySafeCritical]
        private static void LinqXml20()
        {
            CreateTask(topic2);
            TaskText(@"Дан XML-документ, содержащий хотя бы один элемент первого уровня. 
Для каждого элемента первого уровня найти его элементы-потомки, имеющие 
максимальное количество атрибутов. Перебирая элементы первого уровня 
в порядке их появления в XML-документе, вывести имя элемента, число {N} \= 
максимальное количество атрибутов у его потомков (значение {N} может быть 
равно~0) \= и имена потомков, имеющих {N} атрибутов (имена потомков
выводить в алфавитном порядке; среди этих имен могут быть совпадающие). 
Если элемент первого уровня не содержит элементов-потомков, то в качестве 
значения {N} выводить \-1, а в качестве имени потомка \= текст \<no child\>. 
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            DataS("Имя XML-документа: ", fn);
            x.Save(fn);
            DataFileT(fn);
            int ccm = 0;
            foreach (XElement z in x.Root.Elements())
            {
                var k = new { n = 0 };
                ResultS("Элемент первого уровня: ", z.Name.ToString(), 5, ++ccm);
                // Unlike LinqXml19, this covers descendants at every depth and counts their
                // attributes. -1 marks a first-level element with no descendant elements.
                k = new { n = z.Descendants().Select(e1 => e1.Attributes().Count()).DefaultIfEmpty(-1).Max() };
                ResultN("N = ", k.n, 37, ccm, 2);
                ResultComment("Элементы-потомки:", 48, ccm--);
                if (k.n == -1) ResultS("no child", 66, ++ccm);
                else foreach (var r in z.Descendants().Where(e2 => e2.Attributes().Count() == k.n).OrderBy(e2 => e2.Name.ToString()))
                {
                    ResultS(r.Name.ToString(), 66, ++ccm);
                }
            }
        }

        [SecuritySafeCritical]
        private static void LinqXml21()
        {
            CreateTask(topic3);
            TaskText(@"Дан XML-документ и строка {S}. В строке записано 
имя одного из некорневых элементов исходного документа. 
Удалить из документа все элементы первого уровня с именем~{S}.
\P\SУказание\s. Применить метод Remove к последовательности
Elements({S}) корневого элемента.
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            // The XDocument copy constructor makes a deep copy, so removing elements from result
            // leaves x unchanged for the data file.
            XDocument result=new XDocument(x);
            DataS("Имя XML-документа: ", fn, 100);
            // S is always the name of a first-level element, picked by index among the root's
            // children.
            string s = x.Root.Elements().ElementAt(RandomN(0, x.Root.Elements().Count()-1)).Name.ToString();
            DataS("S = ", s, 200);
            // Elements(s) sees only direct children of the root, so deeper elements named S stay.
            // Removal is applied to every match.
            result.Root.Elements(s).Remove();
            // Both saves go to the same name fn. The modified copy is written and passed to
            // ResultFileT first, then the source overwrites it for DataFileT.
            result.Save(fn);
            ResultFileT(fn);
            x.Save(fn);
            DataFileT(fn);
        }

        [SecuritySafeCritical]
        private static void LinqXml22()
        {
            CreateTask(topic3);
            TaskText(@"Дан XML-документ и строка {S}. В строке записано 
имя одного из некорневых элементов исходного документа. 
Удалить из документа все элементы с именем~{S}.
");
            string fn = RandomFileName(5) + ".tst";
            XDocument x = RandomDoc();
            XDocument result = new XDocument(x);
            DataS("Имя XML-документа: ", fn, 100);
            // As in LinqXml21, S is taken from the first level, although elements with that name
            // may also occur deeper.
            string s = x.Root.Elements().ElementAt(RandomN(0, x.Root.Elements().Count() - 1)).Name.ToString();
            DataS("S = ", s, 200);
            // Descendants(s) matches elements named S at any depth, so nested occurrences are
            // removed too, along with their subtrees.
            result.Root.Descendants(s).Remove();
            result.Save(fn);
            ResultFileT(fn);
            x.Save(fn);
            DataFileT(fn);
        }
        
    }
}
