/*
 * Builds LINQ to XML exercises, one per method, with the same flow in each. Each method registers
 * the task and its statement, generates a random document Doc, and applies the described change to
 * a deep copy SourceDoc to get the expected answer. It regenerates both documents until LongDoc
 * returns false for the copy. Both documents share one file name: SourceDoc is saved and passed to
 * ResultFileT first, then Doc overwrites the same file before DataFileT, so the order of these
 * calls matters.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace PT4LinqXml
{
	public partial class PT4LinqXml : PT4.TaskMaker
	{
		/// <summary>
		/// Expected answer: each first-level element with child elements gets a sum element holding
		/// the total of its direct children's attributes, rounded to two decimals.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml42()
		{
			CreateTask(topic4);
            TaskText(
@"Дан XML-документ, в котором значения всех атрибутов являются текстовыми
представлениями вещественных чисел. Добавить к каждому элементу первого 
уровня, содержащему дочерние элементы, дочерний элемент \Msum\m, содержащий
текстовое представление суммы атрибутов всех дочерних элементов данного 
элемента. Сумма округляется до двух дробных знаков, незначащие нули 
не отображаются. Если ни один из дочерних элементов не содержит атрибутов, 
то элемент \Msum\m должен иметь значение~0.
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;
			// P is how many RemovePartAttributes passes thin out the attributes, chosen at random
			// from 1 to 2. CurrentTest values 2 and 4 pin it to 2 and 1, so those runs always get
			// a fixed count.
			Int32 P = RandomN(1, 2);
			switch (CurrentTest())
			{
				case 2: P = 2; break;
				case 4: P = 1; break;
			}

			// Each pass rebuilds Doc from scratch, so the expected copy always matches the final
			// Doc.
			do
			{
				Doc = RandomDoc();
				for (Int32 i = 0; i < P; i++)
					RemovePartAttributes(Doc);
				// Every attribute, root included, keeps its name but gets a hundredth of a random
				// integer as its value: 1234 becomes 12.34, -5 becomes -0.05.
				foreach (XElement el in Doc.Root.DescendantsAndSelf())
				{
					XElement e = el;
					e.ReplaceAttributes
						(e.Attributes().Select(e1 => new XAttribute(e1.Name, RandomN(-10000, 10000) / 100.0)));
				}
				// The copy constructor clones the whole tree, so the edits below never reach Doc,
				// which stays the input document.
				SourceDoc = new XDocument(Doc);
				// Only direct children's attributes count, not deeper ones. DefaultIfEmpty
				// supplies a single 0 when the children have none. For attributes 1.25, -0.5 and
				// 3.1 the sum is 3.85. Math.Round uses its default to-even midpoint rule, and
				// writing a double drops trailing zeros, so 3.5 appears as 3.5, not 3.50.
				foreach (var e in SourceDoc.Root.Elements().Where(e1 => e1.HasElements))
                    e.SetElementValue("sum", Math.Round(
                        e.Elements().SelectMany(e1 => e1.Attributes()).Select(e1 => (Double)e1).DefaultIfEmpty(0d).Sum(),
                        2
                        ));
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 0, 1);
			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}

		/// <summary>
		/// Expected answer: each first-level element with child elements gets a max element, unless
		/// none of its descendants has any attribute.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml43()
		{
			CreateTask(topic4);
            TaskText(
@"Дан XML-документ, в котором значения всех атрибутов являются текстовыми
представлениями вещественных чисел. Добавить к каждому элементу первого 
уровня, содержащему дочерние элементы, дочерний элемент \Mmax\m, содержащий
текстовое представление максимального из значений атрибутов всех 
элементов-потомков данного элемента. Если ни один из элементов-потомков 
не содержит атрибутов, то элемент \Mmax\m не добавлять.
\P\SУказание\s. Для единообразной обработки двух ситуаций (наличие или отсутствие 
атрибутов у потомков) можно построить по последовательности атрибутов 
последовательность числовых значений Nullable-типа double?, применить к ней 
метод Max и добавить новый элемент \Mmax\m с помощью метода SetElementValue,
указав в качестве второго параметра результат, возвращенный методом Max. 
При отсутствии атрибутов у потомков метод Max вернет значение \O; 
в этом случае метод SetElementValue не будет создавать новый элемент.
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;
			Int32 P = RandomN(1, 2);
			switch (CurrentTest())
			{
				case 2: P = 2; break;
				case 4: P = 1; break;
			}

			do
			{
				Doc = RandomDoc();
				for (Int32 i = 0; i < P; i++)
					RemovePartAttributes(Doc);
				foreach (XElement el in Doc.Root.DescendantsAndSelf())
				{
					XElement e = el;
					e.ReplaceAttributes
						(e.Attributes().Select(e1 => new XAttribute(e1.Name, RandomN(-10000, 10000) / 100.0)));
				}
				SourceDoc = new XDocument(Doc);
				foreach (var e in SourceDoc.Root.Elements().Where(e1 => e1.HasElements))
				{
					// Unlike the sum task, Descendants reaches attributes at every depth below e.
					// Max over double? skips nulls and returns null on an empty sequence. So for
					// values -3.2 and 7.05 the result is 7.05, and with no attributes it is null.
					Double? m = e.Descendants().SelectMany(e1 => e1.Attributes()).Select(e1 => (Nullable<Double>)e1).Max();
					// SetElementValue with null creates no element, which covers the no-attributes
					// case without a branch.
					e.SetElementValue("max", m);
				}
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 0, 1);
			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}

		/// <summary>
		/// Expected answer: every element gets a min attribute, the smallest value of attribute S
		/// among its descendants. No RemovePartAttributes pass runs here.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml44()
		{
			CreateTask(topic4);
            TaskText(
@"Дан XML-документ и строка {S}. В строке записано имя одного из атрибутов
исходного документа; известно, что все атрибуты с указанным именем содержат 
текстовое представление вещественного числа. Для каждого элемента выполнить 
следующие действия: перебирая всех его потомков, содержащих атрибут {S},
найти минимальное значение данного атрибута и записать это значение в новый 
атрибут \Mmin\m обрабатываемого элемента. Если ни один из потомков элемента
не содержит атрибут {S}, то атрибут \Mmin\m к этому элементу не добавлять.
\P\SУказание\s. Использовать приведение атрибута Attribute({S}) к Nullable-типу
double?; если атрибут с указанным именем отсутствует, то будет возвращено 
значение \O. Для создания нового атрибута с найденным минимальным 
значением использовать метод SetAttributeValue; в случае 
значения \O атрибут создан не будет.
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;
			String S;
			do
			{
				Doc = RandomDoc();
				// S is picked from attribute occurrences across the whole tree, so a name used on
				// many elements is proportionally more likely. XName.ToString includes a namespace
				// in braces if there is one.
				var AA = Doc.Root.DescendantsAndSelf().SelectMany(e => e.Attributes());
				S = AA.ElementAt(RandomN(0, AA.Count() - 1)).Name.ToString();
                foreach (var el in Doc.Root.DescendantsAndSelf())
                {
                    XElement e = el;
                    e.ReplaceAttributes
                        (e.Attributes().Select(e1 => new XAttribute(e1.Name, RandomN(-10000, 10000) / 100.0)));
                }
                SourceDoc = new XDocument(Doc);
				// Document Descendants includes the root. Elements are visited parents first, so
				// each min is computed before any descendant has received its own min attribute.
				foreach (XElement e in SourceDoc.Descendants())
				{
					// Casting a missing Attribute(S) to double? yields null, and Min ignores
					// nulls. A leaf or a subtree without S gives null, so SetAttributeValue adds
					// nothing.
					Nullable<Double> m =
						e.Descendants().Select(e1 => (Nullable<Double>)e1.Attribute(S)).Min();
					e.SetAttributeValue("min", m);
				}
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 100, 1);
			DataS("S = ", S, 200, 1);
			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}

		/// <summary>
		/// Expected answer: each element with attributes gets a first child odd-attr-count telling
		/// whether its own attributes plus all descendants' attributes number an odd count.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml45()
		{
			CreateTask(topic4);
            TaskText(
@"
Дан XML-документ. Для каждого элемента, имеющего атрибуты, добавить в начало 
его набора дочерних узлов элемент с именем \Modd-attr-count\m и логическим 
значением, равным true, если суммарное количество атрибутов данного элемента 
и всех его элементов-потомков является нечетным, и false в противном случае.
\P\SУказание\s. В качестве параметра конструктора XElement, определяющего
значение элемента, следует использовать логическое выражение; это позволит 
отобразить значение логической константы в соответствии со стандартом XML.
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;
			// Here P can also be 0, and CurrentTest 3 forces it so the attributes stay untouched.
			Int32 P = RandomN(0, 2);
			switch (CurrentTest())
			{
				case 2: P = 2; break;
				case 3: P = 0; break;
				case 4: P = 1; break;
			}

			do
			{
				Doc = RandomDoc();
				for (Int32 i = 0; i < P; i++)
					RemovePartAttributes(Doc);
				SourceDoc = new XDocument(Doc);
				// Example: 1 attribute on the element and 2 on one child gives 3, so true. The
				// inserted elements carry no attributes, so they neither pass the filter nor
				// change later counts. AddFirst places the element before any existing text or
				// child.
				foreach (XElement e in SourceDoc.Descendants().Where(e1 => e1.HasAttributes))
					e.AddFirst(new XElement("odd-attr-count", 
					  e.DescendantsAndSelf().SelectMany(e1 => e1.Attributes()).Count() % 2 == 0 ? false : true
					));
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 0, 1);
			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}

		/// <summary>
		/// Expected answer: each element with child elements gets a final attribute odd-node-count
		/// for the parity of all nodes inside its direct children.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml46()
		{
			CreateTask(topic4);
            TaskText(
@"Дан XML-документ. Для каждого элемента, имеющего дочерние элементы,
добавить в конец его набора атрибутов атрибут с именем \Modd-node-count\m 
и логическим значением, равным true, если суммарное количество дочерних узлов 
у всех его дочерних элементов является нечетным, и false в противном случае.
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;
			Int32 P = RandomN(0, 2);
			switch (CurrentTest())
			{
				case 2: P = 2; break;
				case 3: P = 0; break;
				case 4: P = 1; break;
			}

			do
			{
				Doc = RandomDoc();
				for (Int32 i = 0; i < P; i++)
					RemovePartAttributes(Doc);
				SourceDoc = new XDocument(Doc);
				// Nodes counts text, comments, processing instructions and elements alike, one
				// level below each child only. Children holding 2 and 3 nodes give 5, so true.
				// Adding an attribute changes no node counts, so the order of processing does not
				// matter.
				foreach (XElement e in SourceDoc.Descendants().Where(e1 => e1.HasElements))
					e.Add(new XAttribute("odd-node-count",
					  e.Elements().SelectMany(e1 => e1.Nodes()).Count() % 2 == 0 ? false : true
					));
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 0, 1);
			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}

		/// <summary>
		/// Expected answer: each element with child elements gets a has-comments element placed
		/// right after its first child element.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml47()
		{
			CreateTask(topic4);
            TaskText(
@"Дан XML-документ. Для каждого элемента, имеющего хотя бы один дочерний
элемент, добавить дочерний элемент с именем \Mhas-comments\m и логическим
значением, равным true, если данный элемент содержит в числе своих 
узлов-потомков один или более комментариев, и false в противном случае. 
Новый элемент добавить после первого имеющегося дочернего элемента.
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;
			Int32 P = RandomN(0, 2);
			switch (CurrentTest())
			{
				case 2: P = 2; break;
				case 3: P = 0; break;
				case 4: P = 1; break;
			}

			do
			{
				Doc = RandomDoc();
				for (Int32 i = 0; i < P; i++)
					RemovePartAttributes(Doc);
				SourceDoc = new XDocument(Doc);
				// DescendantNodes finds comments at any depth, not only direct children. The
				// inserted element holds only text, so it fails HasElements and adds no comment to
				// any count.
				foreach (XElement e in SourceDoc.Descendants().Where(e1 => e1.HasElements))
					e.Elements().First().AddAfterSelf(
						new XElement("has-comments", e.DescendantNodes().OfType<XComment>().Any()));
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 0, 1);
			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}

		/// <summary>
		/// Expected answer: each element with at least two child nodes of any kind gets
		/// has-instructions inserted before its last child node. Two removal passes always run.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml48()
		{
			CreateTask(topic4);
            TaskText(
@"Дан XML-документ. Для каждого элемента, имеющего не менее двух дочерних 
узлов, добавить дочерний элемент с именем \Mhas-instructions\m и логическим
значением, равным true, если данный элемент содержит в числе своих дочерних 
узлов одну или более инструкций обработки, и false в противном случае. 
Новый элемент добавить перед последним имеющимся дочерним узлом.
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;

			do
			{
				Doc = RandomDoc();
				for (Int32 i = 0; i < 2; i++)
					RemovePartAttributes(Doc);
				SourceDoc = new XDocument(Doc);
				// Only direct child nodes are searched for processing instructions. The inserted
				// element has just one text node, so it never reaches the two-node threshold
				// itself.
				foreach (var e in SourceDoc.Descendants().Where(e1 => e1.Nodes().Count() >= 2))
					e.LastNode.AddBeforeSelf(
						new XElement("has-instructions", e.Nodes().OfType<XProcessingInstruction>().Any()));
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 0, 1);
			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}

		/// <summary>
		/// Expected answer: the root gets total-time, the sum of every S attribute, with all
		/// attributes turned into durations.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml49()
		{
			CreateTask(topic4);
            TaskText(
@"Дан XML-документ и строка {S}. В строке записано имя одного из атрибутов
исходного документа; известно, что все атрибуты с указанным именем содержат 
представление некоторого промежутка времени (в днях, часах, минутах 
и секундах) в формате, принятом в стандарте XML. Добавить в корневой элемент 
атрибут \Mtotal-time\m, равный суммарному значению промежутков времени, указанных
во всех атрибутах {S} исходного документа.
\P\SУказание\s. Использовать приведение объекта XAttribute к типу TimeSpan. 
Для суммирования полученных промежутков времени использовать 
метод Aggregate и операцию \<+\> для типа TimeSpan.
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;
			String S;
			do
			{
				Doc = RandomDoc();
				for (Int32 i = 0; i < 1; i++)
					RemovePartAttributes(Doc);
				// S is chosen after the single removal pass, so at least one attribute named S
				// survives. This lets the unseeded Aggregate below run on a non-empty sequence.
				var AA = Doc.Root.DescendantsAndSelf().SelectMany(e => e.Attributes());
				S = AA.ElementAt(RandomN(0, AA.Count() - 1)).Name.ToString();
                // The four-argument TimeSpan is days 0–1, hours, minutes and seconds. Written as
                // attributes, these use the XML duration form such as P1DT2H3M4S.
                foreach (XElement e in Doc.Root.DescendantsAndSelf())
					e.ReplaceAttributes(e.Attributes().Select(e1 => new XAttribute(e1.Name,
					  new TimeSpan(RandomN(0, 1), RandomN(0, 23), RandomN(0, 59), RandomN(0, 59)))));
				SourceDoc = new XDocument(Doc);
                // The root's own S attribute is included through DescendantsAndSelf. P1DT2H plus
                // PT23H sums to P2DT1H.
                var F = SourceDoc.Root.DescendantsAndSelf().Attributes(S).Select(a => (TimeSpan)a);
                var D = new Nullable<TimeSpan>(F.Aggregate((TimeSpan seed, TimeSpan e1) => seed + e1));
				SourceDoc.Root.SetAttributeValue("total-time", D);
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 100, 1);
			DataS("S = ", S, 200, 1);
			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}

		/// <summary>
		/// Expected answer: the root gets a first child total-time summing one period per
		/// first-level element.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml50()
		{
			CreateTask(topic4);
            TaskText(
@"Дан XML-документ. С каждым элементом документа связывается некоторый
промежуток времени (в днях, часах, минутах и секундах). Этот промежуток 
либо явно указывается в атрибуте \Mtime\m данного элемента (в формате, принятом
в стандарте XML), либо, если данный атрибут отсутствует, считается равным 
одному дню. Добавить в начало набора дочерних узлов корневого элемента
элемент \Mtotal-time\m со значением, равным суммарному значению промежутков
времени, связанных со всеми элементами первого уровня.
\P\SУказание\s. Использовать приведение объекта XAttribute к Nullable-типу
TimeSpan? и операцию ?? языка C# (бинарную операцию If языка VB.NET).
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;
			do
			{
				Doc = RandomDoc();
				for (Int32 i = 0; i < 2; i++)
					RemovePartAttributes(Doc);
				// Each element keeps at most its first attribute, renamed time. Its value comes
				// from the three-argument TimeSpan (hours, minutes, seconds), so it is under one
				// day.
				foreach (XElement e in Doc.Root.DescendantsAndSelf())
					e.ReplaceAttributes(e.Attributes().Take(1).Select(e1 => new XAttribute("time",
					  new TimeSpan(RandomN(0, 23), RandomN(0, 59), RandomN(0, 59)))));
				SourceDoc = new XDocument(Doc);
				// A missing time attribute casts to null and ?? substitutes one day. A PT2H30M
				// element plus one with no attribute gives P1DT2H30M. The unseeded Aggregate needs
				// the root to have at least one child element.
				var F = SourceDoc.Root.Elements().Select(e1 =>
					(Nullable<TimeSpan>)e1.Attribute("time") ?? new TimeSpan(1, 0, 0, 0));
				Nullable<TimeSpan> Z = new Nullable<TimeSpan>(F.Aggregate((TimeSpan seed, TimeSpan e1) => seed + e1));
				SourceDoc.Root.AddFirst(new XElement("total-time", Z));
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 0, 1);

			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}

		/// <summary>
		/// Expected answer: each leaf element below the root has its date text replaced by a year
		/// attribute and a day child element.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		private static void LinqXml51()
		{
			CreateTask(topic4);
            TaskText(
@"Дан XML-документ. Любой его элемент содержит либо набор дочерних элементов, 
либо текстовое представление некоторой даты, соответствующее стандарту XML. 
Изменить все элементы, содержащие дату, следующим образом: добавить атрибут 
\Myear\m, содержащий значение года из исходной даты, и дочерний элемент \Mday\m 
с текстовым значением, равным значению дня из исходной даты, после чего 
удалить из обрабатываемого элемента исходную дату.
\P\SУказание\s. Использовать приведение элемента XML к типу DateTime. 
");
			String FileName = RandomFileName(5) + ".tst";
			XDocument Doc, SourceDoc;
			do
			{
				Doc = RandomDoc();
				for (Int32 i = 0; i < 1; i++)
					RemovePartAttributes(Doc);
				// Days stop at 28 so every generated month/day pair is a valid date. SetValue
				// writes the DateTime in XML dateTime form.
				foreach (XElement e1 in Doc.Root.Descendants().Where(e => !e.HasElements))
					e1.SetValue(new DateTime(RandomN(1800, 2100), RandomN(1, 12), RandomN(1, 28)));
				SourceDoc = new XDocument(Doc);
				// Reverse buffers the whole filtered sequence before any change. Without it, the
				// lazy walk would descend into each newly added day element, a leaf, and try to
				// read it as a date.
				foreach (XElement e1 in SourceDoc.Root.Descendants().Where(e => !e.HasElements).Reverse())
				{
					XElement e = e1;
					// The cast parses the element text as an XML dateTime: 1999-05-17T00:00:00
					// gives year 1999 and day 17.
					DateTime d = (DateTime)e;
					// The text must be cleared before the day child is added. Calling SetValue
					// afterwards would replace all content, the new child included.
					e.SetValue("");
					e.SetAttributeValue("year", d.Year);
					e.SetElementValue("day", d.Day);
				}
			} while (LongDoc(SourceDoc));
			DataS("Имя XML-документа: ", FileName, 0, 1);
			SourceDoc.Save(FileName);
			ResultFileT(FileName, 1, 5); Doc.Save(FileName); DataFileT(FileName, 2, 5);
		}
	}
}
