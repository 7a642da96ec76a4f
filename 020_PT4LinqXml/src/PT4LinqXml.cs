using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PT4;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Security;

namespace PT4LinqXml
{
    // Класс с заданиями
    public partial class PT4LinqXml : TaskMaker
    {
        // Случайное имя файла
        [SecuritySafeCritical()]
        static string RandomFileName(int n)
        {
            string c = "0123456789abcdefghijklmnopqrstuvwxyz";
            string s = ((char)(RandomN(97, 122))).ToString();
            for (int i = 1; i < n; i++) s += c[RandomN(0, c.Length - 1)];
            return s;
        }

        // Случайное русское слово
        [SecuritySafeCritical()]
        static string RandomRuWord() { return WordSample(RandomN(0, WordCount() - 1)).ToLower(); }

        // Случайное английское слово
        [SecuritySafeCritical()]
        static string RandomEnWord() { return EnWordSample(RandomN(0, EnWordCount() - 1)).ToLower(); }

        // Случайное целое
        [SecuritySafeCritical()]
        static string RandomInt() { return (RandomN(-100, 100)).ToString(); }

        // Случайное имя
        [SecuritySafeCritical()]
        static string RandomName()
        {
            string s = ((char)(RandomN(97, 100))).ToString();
            if (RandomN(0, 1) == 0) s += s;
            return s;
        }

        // Случайное имя атрибута
        [SecuritySafeCritical()]
        static string RandomNameAttr()
        {
            string s = ((char)(RandomN(97, 100))).ToString();
            return s;
        }

        // Случайное пространство имен
        [SecuritySafeCritical()]
        static XNamespace RandomNamespace()
        {
            string s = "http:/";
            for (int i = 0; i < RandomN(2, 4); i++) s += "/" + RandomFileName(3);
            return s;
        }

        // Случайное значение
        [SecuritySafeCritical()]
        static string RandomValue(int n)
        {
            switch (n)
            {
                case 0:
                    switch (RandomN(1, 6))
                    {
                        case 1: return null;
                        case 2: return "";
                        default: return RandomRuWord();
                    }
                case 1: return RandomInt();
                default: return RandomN(1, 2) == 1 ? RandomRuWord() : RandomInt();
            }
        }

        // Добавление дочерних элементов и атрибутов
        [SecuritySafeCritical()]
        static void AddNodesAndAttrs(XElement r)
        {
            r.Add(Range(1, RandomN(1, 4)).Select((e, i) => i == 0 ? null : (new XAttribute(RandomNameAttr() + i, RandomValue(1)))));
            bool b;
            switch (r.Ancestors().Count())
            {
                case 0: b = true; break;
                case 3: b = false; break;
                default: b = RandomN(1, 3) != 3; break;
            }
            if (!b) r.Add(RandomValue(0));
            else
            {
                int n = RandomN(1, 4);
                if (r.Ancestors().Count() == 0) n = RandomN(6, 10);
                r.Add(Range(1, n).Select(e => new XElement(RandomName())));
                foreach (XElement e in r.Elements()) AddNodesAndAttrs(e);
            }
        }

        // Удаление некоторых атрибутов
        [SecuritySafeCritical()]
        static void RemovePartAttributes(XDocument d)
        {
            for (int q = 0; q < 4; q++)
            {
                string att;
                do
                    att = RandomNameAttr() + RandomN(1, 3);
                while (d.Root.DescendantsAndSelf().Where(e => e.Attributes(att).Count() == 0).Count() == 0);
                IEnumerable<XAttribute> a = d.Root.DescendantsAndSelf().SelectMany(e => e.Attributes(att));
                if (a.Count() == d.Root.DescendantsAndSelf().SelectMany(e => e.Attributes()).Count()) return;
                a.Remove();
            }
        }

        // Добавление комментариев и инструкций обработки
        [SecuritySafeCritical()]
        static void AddCommentsAndProcessingInstructions(XDocument d)
        {
            int k = RandomN(8, 12);
            int n = d.Root.Descendants().Count();
            int m = d.Root.Elements().Count();
            for (int i = 1; i <= k; i++)
            {
                XElement x;
                do
                {
                    if (RandomN(1, 2) == 1)
                        x = d.Root.Descendants().ElementAt(RandomN(0, n - 1));
                    else if (RandomN(1, k) == 1)
                        x = d.Root;
                    else
                        x = d.Root.Elements().ElementAt(RandomN(0, m - 1));
                }
                while (x.Elements().Count() == 0 && (x.Attributes().Count() > 2 || x.DescendantNodes().Count() > 1));
                if (RandomN(1, 2) == 1)
                    x.Add(new XProcessingInstruction(RandomEnWord() + i, RandomValue(1)));
                else
                    x.Add(new XComment(RandomEnWord()));
            }
        }

        // Создание документа
        [SecuritySafeCritical()]
        static XDocument RandomDoc()
        {
            XDocument d = new XDocument(new XDeclaration(null, "windows-1251", null), new XElement("root"));
            AddNodesAndAttrs(d.Root);
            RemovePartAttributes(d);
            AddCommentsAndProcessingInstructions(d);
            return d;
        }

        // Длина некоторой строки документа превосходит 70 символов
        [SecuritySafeCritical()]
        static bool LongDoc(XDocument d)
        {
            return d.ToString().Split("\n").Max(e => e.Length) > 70;
        }

        // ========================
        // ИЗ ПОНЯТИЙ В ПРОГРАММУ
        // ========================

        // Задача LinqXml1
        [SecuritySafeCritical()]
        private static void LinqXml1()
        // По тексту файла, извлеченному из файла "_.*" типа Txt, построить документ типа Xml,
        // каждая строка первоначального текста — элемент верхнего уровня.
        {
            CreateTask(topic1);
            TaskText(
"Даны имена существующего текстового файла и создаваемого XML-документа.\r\n" +
"Создать XML-документ с корневым элементом \\Mroot\\m и элементами первого уровня \r\n" +
"\\Mline\\m, каждый из которых содержит одну строку из исходного файла.\r\n" +
"\\P\\SУказание\\s. В конструкторе корневого элемента использовать последовательность\r\n" +
"объектов XElement, полученную методом Select из исходного набора строк.\r\n");

            // Создание данных
            string file1 = RandomFileName(5) + "1.tst";
            string file2 = RandomFileName(5) + "2.tst";
            String[] s = Range(1, RandomN(10, 30)).Select(e =>
                Range(1, RandomN(1, 4)).Select(e1 => RandomRuWord()).Combine()).ToArray();
            File.WriteAllLines(file1, s, Encoding.Default);
            XDocument d = new XDocument(new XDeclaration(null, "windows-1251", null),
                new XElement("root", s.Select(e => new XElement("line", e))));
            d.Save(file2);
            DataS("Имя текстового файла: ", file1, 100, 1);
            DataS("Имя XML-документа: ", file2, 200, 1);
            DataFileT(file1, 2, 5);
            ResultFileT(file2, 1, 5);
        }

        // Задача LinqXml2
        [SecuritySafeCritical()]
        private static void LinqXml2()
        // По тексту файла, извлеченному из файла "_.*" типа Txt, построить документ типа Xml,
        // каждая строка первоначального текста — элемент верхнего уровня с номером.
        {
            CreateTask(topic1);
            TaskText(
"Даны имена существующего текстового файла и создаваемого XML-документа.\r\n" +
"Создать XML-документ с корневым элементом \\Mroot\\m и элементами первого уровня,\r\n" +
"каждый из которых содержит одну строку из исходного файла и имеет имя \\Mline\\m\r\n" +
"с приписанным к нему порядковым номером строки (\\Mline1\\m, \\Mline2\\m и т.\\,д.).\r\n");

            // Создание данных
            string file1 = RandomFileName(5) + "1.tst";
            string file2 = RandomFileName(5) + "2.tst";
            String[] s = Range(1, RandomN(10, 30)).Select(e =>
                Range(1, RandomN(1, 4)).Select(e1 => RandomRuWord()).Combine()).ToArray();
            File.WriteAllLines(file1, s, Encoding.Default);
            XDocument d = new XDocument(new XDeclaration(null, "windows-1251", null),
                new XElement("root", s.Select((e, i) => new XElement("line" + (i + 1), e))));
            d.Save(file2);
            DataS("Имя текстового файла: ", file1, 100, 1);
            DataS("Имя XML-документа: ", file2, 200, 1);
            DataFileT(file1, 2, 5);
            ResultFileT(file2, 1, 5);
        }

        // Задача LinqXml3
        [SecuritySafeCritical()]
        private static void LinqXml3()
        // По тексту файла, извлеченному из файла "_.*" типа Txt, построить документ типа Xml,
        // каждая строка первоначального текста — элемент верхнего уровня,
        // у которого есть атрибут с номером строки.
        {
            CreateTask(topic1);
            TaskText(
"Даны имена существующего текстового файла и создаваемого XML-документа.\r\n" +
"Создать XML-документ с корневым элементом \\Mroot\\m и элементами первого уровня\r\n" +
"\\Mline\\m, каждый из которых содержит одну строку из исходного файла. Элемент,\r\n" +
"содержащий строку с порядковым номером {N} (1, 2,~\\.), должен иметь\r\n" +
"атрибут \\Mnum\\m со значением, равным~{N}.\r\n");

            // Создание данных
            string file1 = RandomFileName(5) + "1.tst";
            string file2 = RandomFileName(5) + "2.tst";
            String[] s = Range(1, RandomN(10, 30)).Select(e =>
                Range(1, RandomN(1, 4)).Select(e1 => RandomRuWord()).Combine()).ToArray();
            File.WriteAllLines(file1, s, Encoding.Default);
            XDocument d = new XDocument(new XDeclaration(null, "windows-1251", null),
                new XElement("root", s.Select((e, i) => new XElement("line", e, new XAttribute("num", i + 1)))));
            d.Save(file2);
            DataS("Имя текстового файла: ", file1, 100, 1);
            DataS("Имя XML-документа: ", file2, 200, 1);
            DataFileT(file1, 2, 5);
            ResultFileT(file2, 1, 5);
        }

        // Задача LinqXml4
        [SecuritySafeCritical()]
        private static void LinqXml4()
        /* По тексту файла, извлеченному из файла "_.*" типа Txt, и который содержит в
            каждой строке несколько (одно или более) слов, разделенных ровно одним пробелом, 
            построить документ типа Xml, каждый элемент верхнего уровня соответствует
            строке исходного файла и не содержит дочерних текстовых узлов,
            элементы второго уровня --- слова, которые расположены в алфавитном порядке. */
        {
            CreateTask(topic1);
            TaskText(
"Даны имена существующего текстового файла и создаваемого XML-документа.\r\n" +
"Каждая строка текстового файла содержит несколько (одно или более) слов, \r\n" +
"разделенных ровно одним пробелом. Создать XML-документ с корневым элементом \r\n" +
"\\Mroot\\m, элементами первого уровня \\Mline\\m и элементами второго уровня \\Mword\\m. \r\n" +
"Элементы \\Mline\\m соответствуют строкам исходного файла и не содержат дочерних\r\n" +
"текстовых узлов, элементы \\Mword\\m каждого элемента \\Mline\\m содержат по одному \r\n" +
"слову из соответствующей строки (слова располагаются в алфавитном порядке).\r\n");

            // Создание данных
            string file1 = RandomFileName(5) + "1.tst";
            string file2 = RandomFileName(5) + "2.tst";
            String[] s = Range(1, RandomN(10, 30)).Select(e =>
                Range(1, RandomN(1, 4)).Select(e1 => RandomRuWord()).Combine()).ToArray();
            File.WriteAllLines(file1, s, Encoding.Default);
            XDocument d = new XDocument(new XDeclaration(null, "windows-1251", null),
                new XElement("root", s.Select(e =>
                    new XElement("line", e.Split().OrderBy(e1 => e1).Select(e1 => new XElement("word", e1))))));
            d.Save(file2);
            DataS("Имя текстового файла: ", file1, 100, 1);
            DataS("Имя XML-документа: ", file2, 200, 1);
            DataFileT(file1, 2, 5);
            ResultFileT(file2, 1, 5);
        }

        // Задача LinqXml5
        [SecuritySafeCritical()]
        private static void LinqXml5()
        /* По тексту файла, извлеченному из файла "_.*" типа Txt, и который содержит в
            каждой строке несколько (одно или более) слов, разделенных ровно одним пробелом, 
            построить документ типа Xml, каждый элемент верхнего уровня соответствует
            строке исходного файла и не содержит дочерних текстовых узлов,
            элементы второго уровня --- слова, которые расположены в порядке их следования
            в исходной строке; каждый элемент верхнего уровня должен содержат атрибут
            порядкового номера строки в исходном файле (num), а каждый элемент второго уровня ---
            атрибут порядкового номера слова в строке (num). */
        {
            CreateTask(topic1);
            TaskText(
"Даны имена существующего текстового файла и создаваемого XML-документа.\r\n" +
"Каждая строка текстового файла содержит несколько (одно или более) слов, \r\n" +
"разделенных ровно одним пробелом. Создать XML-документ с корневым элементом \r\n" +
"\\Mroot\\m, элементами первого уровня \\Mline\\m и элементами второго уровня \\Mword\\m. \r\n" +
"Элементы \\Mline\\m соответствуют строкам исходного файла и не содержат дочерних\r\n" +
"текстовых узлов, элементы \\Mword\\m каждого элемента \\Mline\\m содержат по одному \r\n" +
"слову из соответствующей строки (слова располагаются в порядке их следования \r\n" +
"в исходной строке). Элемент \\Mline\\m должен содержать атрибут \\Mnum\\m, равный \r\n" +
"порядковому номеру строки в исходном файле, элемент \\Mword\\m должен содержать \r\n" +
"атрибут \\Mnum\\m, равный порядковому номеру слова в строке.\r\n");

            // Создание данных
            string file1 = RandomFileName(5) + "1.tst";
            string file2 = RandomFileName(5) + "2.tst";
            String[] s = Range(1, RandomN(10, 30)).Select(e =>
                Range(1, RandomN(1, 4)).Select(e1 => RandomRuWord()).Combine()).ToArray();
            File.WriteAllLines(file1, s, Encoding.Default);
            XDocument d = new XDocument(new XDeclaration(null, "windows-1251", null),
                new XElement("root", s.Select((e, i) => new XElement("line",
                    new XAttribute("num", i + 1), e.Split().Select((e1, i1) =>
                    new XElement("word", e1, new XAttribute("num", i1 + 1)))))));
            d.Save(file2);
            DataS("Имя текстового файла: ", file1, 100, 1);
            DataS("Имя XML-документа: ", file2, 200, 1);
            DataFileT(file1, 2, 5);
            ResultFileT(file2, 1, 5);
        }

        // Задача LinqXml6
        [SecuritySafeCritical()]
        private static void LinqXml6()
        /* По тексту файла, извлеченному из файла "_.*" типа Txt, и который содержит в
            каждой строке несколько (одно или более) целых чисел, разделенных ровно одним пробелом, 
            построить документ типа Xml, каждый элемент верхнего уровня соответствует
            строке исходного файла и не содержит дочерних текстовых узлов,
            элементы второго уровня --- целые числа, которые расположены в порядке убывания; каждый 
            элемент верхнего уровня должен содержать атрибут sum, числовое значение которого равно
            сумме чисел элементов второго уровня. */
        {
            CreateTask(topic1);
            TaskText(
"Даны имена существующего текстового файла и создаваемого XML-документа.\r\n" +
"Каждая строка текстового файла содержит несколько (одно или более) целых \r\n" +
"чисел, разделенных ровно одним пробелом. Создать XML-документ с корневым \r\n" +
"элементом \\Mroot\\m, элементами первого уровня \\Mline\\m и элементами второго уровня \r\n" +
"\\Mnumber\\m. Элементы \\Mline\\m соответствуют строкам исходного файла и не содержат \r\n" +
"дочерних текстовых узлов, элементы \\Mnumber\\m каждого элемента \\Mline\\m содержат \r\n" +
"по одному числу из соответствующей строки (числа располагаются в порядке \r\n" +
"убывания). Элемент \\Mline\\m должен содержать атрибут \\Msum\\m, равный сумме \r\n" +
"всех чисел из соответствующей строки.\r\n");

            // Создание данных
            string file1 = RandomFileName(5) + "1.tst";
            string file2 = RandomFileName(5) + "2.tst";
            var s = Range(1, RandomN(10, 30)).Select(e =>
                Range(1, RandomN(1, 10)).Select(e1 => RandomInt()).Combine()).ToArray();
            var q = s.Select(e => e.Split().Select(e1 => int.Parse(e1)).OrderByDescending(e1 => e1));
            File.WriteAllLines(file1, s, Encoding.Default);
            XDocument d = new XDocument(new XDeclaration(null, "windows-1251", null),
                new XElement("root", q.Select(e =>
                    new XElement("line", new XAttribute("sum", e.Sum()), e.Select(e1 => new XElement("number", e1))))));
            d.Save(file2);
            DataS("Имя текстового файла: ", file1, 100, 1);
            DataS("Имя XML-документа: ", file2, 200, 1);
            DataFileT(file1, 2, 5);
            ResultFileT(file2, 1, 5);
        }

        // Задача LinqXml7
        [SecuritySafeCritical()]
        private static void LinqXml7()
        /* По тексту файла, извлеченному из файла "_.*" типа Txt, и который содержит в
            каждой строке несколько (одно или более) целых чисел, разделенных ровно одним пробелом, 
            построить документ типа Xml, каждый элемент верхнего уровня соответствует
            строке исходного файла и не содержит дочерних текстовых узлов,
            первый элемент второго уровня содержит сумму всех положительных чисел строки, элементы 
            второго уровня, начиная со второго, содержат отрицательные целые числа, которые
            расположены в порядке, обратном порядку их следования в исходной строке. */
        {
            CreateTask(topic1);
            TaskText(
"Даны имена существующего текстового файла и создаваемого XML-документа.\r\n" +
"Каждая строка текстового файла содержит несколько (одно или более) целых \r\n" +
"чисел, разделенных ровно одним пробелом. Создать XML-документ с корневым \r\n" +
"элементом \\Mroot\\m, элементами первого уровня \\Mline\\m и элементами второго уровня \r\n" +
"\\Msum-positive\\m и \\Mnumber-negative\\m. Элементы \\Mline\\m соответствуют строкам \r\n" +
"исходного файла и не содержат дочерних текстовых узлов, элемент \\Msum-positive\\m \r\n" +
"является первым дочерним элементом каждого элемента \\Mline\\m и содержит сумму \r\n" +
"всех положительных чисел из соответствующей строки, элементы \\Mnumber-negative\\m \r\n" +
"содержат по одному отрицательному числу из соответствующей строки (числа \r\n" +
"располагаются в порядке, обратном порядку их следования в исходной строке).\r\n");

            // Создание данных
            string file1 = RandomFileName(5) + "1.tst";
            string file2 = RandomFileName(5) + "2.tst";
            var s = Range(1, RandomN(10, 30)).Select(e =>
                Range(1, RandomN(1, 10)).Select(e1 => RandomInt()).Combine()).ToArray();
            var q = s.Select(e => e.Split().Select(e1 => int.Parse(e1)));
            File.WriteAllLines(file1, s, Encoding.Default);
            XDocument d = new XDocument(new XDeclaration(null, "windows-1251", null),
                new XElement("root", q.Select(e =>
                    new XElement("line",
                        new XElement("sum-positive", e.Where(e1 => e1 > 0).Sum()),
                        e.Where(e1 => e1 < 0).Reverse().Select(e1 => new XElement("number-negative", e1))))));
            d.Save(file2);
            DataS("Имя текстового файла: ", file1, 100, 1);
            DataS("Имя XML-документа: ", file2, 200, 1);
            DataFileT(file1, 2, 5);
            ResultFileT(file2, 1, 5);
        }

        // Задача LinqXml8
        [SecuritySafeCritical()]
        private static void LinqXml8()
        // По тексту файла, извлеченному из файла "_.*" типа Txt, построить документ типа Xml,
        // 2. каждый элемент верхнего уровня соответствует строке исходного файла и не содержит дочерних текстовых узлов,
        // 3. элементы второго уровня --- слова, которые расположены в алфавитном порядке; каждое слово не содержит дочерних текстовых узлов, 
        // 4. элементы третьего уровня --- буквы, входящие в слово и расположены в порядке появления в слове.
        {
            CreateTask(topic1);
            TaskText(
"Даны имена существующего текстового файла и создаваемого XML-документа.\r\n" +
"Каждая строка текстового файла содержит несколько (одно или более) слов, \r\n" +
"разделенных ровно одним пробелом. Создать XML-документ с корневым элементом \r\n" +
"\\Mroot\\m, элементами первого уровня \\Mline\\m, элементами второго уровня \\Mword\\m \r\n" +
"и элементами третьего уровня \\Mchar\\m. Элементы \\Mline\\m и \\Mword\\m не содержат\r\n" +
"дочерних текстовых узлов. Элементы \\Mline\\m соответствуют строкам исходного файла, \r\n" +
"элементы \\Mword\\m каждого элемента \\Mline\\m соответствуют словам из этой строки \r\n" +
"(слова располагаются в алфавитном порядке), элементы \\Mchar\\m каждого элемента \r\n" +
"\\Mword\\m содержат по одному символу из соответствующего слова (символы \r\n" +
"располагаются в порядке их следования в слове).\r\n");

            // Создание данных
            string file1 = RandomFileName(5) + "1.tst";
            string file2 = RandomFileName(5) + "2.tst";
            String[] s;
            do
            {
                s = Range(1, RandomN(5, 15)).Select(e =>
                    Range(1, RandomN(1, 4)).Select(e1 => RandomRuWord()).Combine()).ToArray();
            }
            while (s.Sum(e => e.Length) < 200);
            File.WriteAllLines(file1, s, Encoding.Default);
            XDocument d = new XDocument(new XDeclaration(null, "windows-1251", null),
                new XElement("root", s.Select(e =>
                    new XElement("line", e.Split()
                        .OrderBy(e1 => e1)
                        .Select(e1 => new XElement("word", e1.Select(e2 => new XElement("char", e2))))))));
            d.Save(file2);
            DataS("Имя текстового файла: ", file1, 100, 1);
            DataS("Имя XML-документа: ", file2, 200, 1);
            DataFileT(file1, 2, 5);
            ResultFileT(file2, 1, 5);
        }
    }
}
