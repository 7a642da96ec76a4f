/*
 * Builds the data for LINQ to XML exercises. Each LinqXml method registers its task, then
 * generates a random source document `Doc`. It copies it into `Sample` and applies the
 * transformation the task text asks for, repeating until `LongDoc` rejects neither document. The
 * one file name `F` serves both documents: `Sample` is saved and passed to `ResultFileT` before
 * `Doc` overwrites it for `DataFileT`, so those four calls must keep their order. The helpers
 * after the tasks pick distinct random values (name strings, shuffled subsets, combination lists
 * of the Struct types) and wrap an element in a document with a windows-1251 declaration.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Security;
using System.Xml.Linq;
using PT4;

namespace PT4LinqXml
{
	public partial class PT4LinqXml : TaskMaker
	{
    	[SecuritySafeCritical]
    	private static void LinqXml52()
    	{
      		// The task text for dates on elements is registered under `topic4`; the remaining
      		// tasks in this group use `topic5`.
      		CreateTask(topic4);
      		TaskText(

 @"Дан XML-документ. С каждым элементом документа связывается некоторая дата, 
определяемая номерами года, месяца и дня. Компоненты этой даты указываются 
в атрибутах \Myear\m, \Mmonth\m, \Mday\m. Если некоторые из этих атрибутов отсутствуют, 
то соответствующие компоненты определяются по умолчанию: 2000 для года, 
1 для месяца и 10 для дня. Для каждого элемента добавить в начало 
его набора дочерних узлов элемент \Mdate\m с текстовым представлением даты, 
связанной с обрабатываемым элементом (дата записывается в формате, принятом 
в стандарте XML), и удалить имеющиеся атрибуты, связанные с компонентами даты.
");
			// One random name with a ".tst" suffix holds first the expected result and then the
			// source document.
			String F = RandomFileName(5) + ".tst";
            XDocument Doc, Sample;
            Boolean b;
            do {
                Doc = RandomDoc();
                // The loop body runs exactly once, so `RemovePartAttributes` is applied a single
                // time to the fresh document.
                for (int i = 0; i < 1; i++) RemovePartAttributes(Doc);
                // Only descendants of the root get random date parts, so the root keeps whatever
                // attributes `RandomDoc` and `RemovePartAttributes` left it. Day is capped at 28
                // so that every year and month pair gives a valid `DateTime`.
                foreach (XElement r in Doc.Root.Descendants()) {
                    XElement x = r;
                    if (RandomN(1, 2) == 1) x.SetAttributeValue("year", RandomN(1700, 2100));
                    if (RandomN(1, 2) == 1) x.SetAttributeValue("month", RandomN(1, 12));
                    if (RandomN(1, 2) == 1) x.SetAttributeValue("day", RandomN(1, 28));
                }
                Sample = new XDocument(Doc);
                // `Sample.Descendants()` includes the root. `Reverse()` buffers the whole sequence
                // before any `AddFirst` runs, so the new date elements are never visited
                // themselves. Each element is read from its own attributes, with 2000, 1 and 10 as
                // the defaults. An element with no date attributes gets a date element holding the
                // XML form of 10 January 2000, that is "2000-01-10T00:00:00".
                foreach (XElement r in Sample.Descendants().Reverse())
                {
                    XElement x = r;
                    x.AddFirst(
                        new XElement("date", new DateTime(
                            x.Attribute("year") == null ? 2000 : (int)x.Attribute("year"),
                            x.Attribute("month") == null ? 1 : (int)x.Attribute("month"),
                            x.Attribute("day") == null ? 10 : (int)x.Attribute("day")
                            )
                        )
                    );
                }
                // The date attributes are removed only after every date element is built, because
                // the constructor above still reads them. `Remove()` on the attribute sequence
                // detaches a snapshot, so removing during the query does not disturb it.
                Sample.Descendants().SelectMany(e => e.Attributes().
                    Where(e1 => e1.Name == "year" || e1.Name == "month" || e1.Name == "day")).Remove();
                // Generation is retried whenever either the source or the expected document is too
                // long according to `LongDoc`.
                b = LongDoc(Doc) || LongDoc(Sample);
            } while (b);
            DataS("Имя XML-документа: ", F, 0, 1);
			Sample.Save(F);
      		ResultFileT(F, 1, 5);
			Doc.Save(F);
      		DataFileT(F, 2, 5);
    	}

    	[SecuritySafeCritical]
    	private static void LinqXml53()
    	{
      		CreateTask(topic5);
      		TaskText(@"
Дан XML-документ. В каждом элементе первого уровня определено пространство 
имен, распространяющееся на все его элементы-потомки. Для каждого элемента 
первого уровня добавить в конец его набора дочерних узлов элемент с именем 
\Mnamespace\m и значением, равным пространству имен обрабатываемого элемента 
первого уровня (пространство имен добавленного элемента должно совпадать 
с пространством имен его родительского элемента).
");
			String F = RandomFileName(5) + ".tst";
            XDocument Doc, Sample;
            Boolean b;
            do
            {
                Doc = RandomDoc();
                for (int i = 0; i < 1; i++) RemovePartAttributes(Doc);
                // Each first-level element and its whole subtree are moved into one fresh random
                // namespace. `t.Name.ToString()` equals the bare local name only while the element
                // has no namespace, so this step assumes `RandomDoc` produces un-namespaced
                // elements.
                foreach (XElement r in Doc.Root.Elements())
                {
                    XElement x = r;
                    XNamespace ns = RandomNamespace();
                    foreach (XElement t in x.DescendantsAndSelf()) t.Name = ns + t.Name.ToString();
                }
                Sample = new XDocument(Doc);
                foreach (XElement r in Sample.Root.Elements())
                {
                    XElement x = r;
                    // The new element takes the parent's namespace as its name prefix. The
                    // `XNamespace` content is written as the namespace string, so for namespace
                    // "urn:a" the added element is `<namespace xmlns="urn:a">urn:a</namespace>`.
                    x.Add(new XElement(x.Name.Namespace + "namespace", x.Name.Namespace));
                }
                b = LongDoc(Doc) || LongDoc(Sample);
            } while (b);
            DataS("Имя XML-документа: ", F, 0, 1);
			Sample.Save(F);
      		ResultFileT(F, 1, 5);
			Doc.Save(F);
      		DataFileT(F, 2, 5);
		}

    	[SecuritySafeCritical]
    	private static void LinqXml54()
    	{
      		CreateTask(topic5);
      		TaskText(@"
Дан XML-документ, у которого корневой элемент и, возможно, 
какие-либо другие элементы имеют непустое пространство имен. 
Связать с пространством имен корневого элемента все элементы 
первого и второго уровня; для элементов более высоких уровней 
оставить их прежние пространства имен.
");
			String F = RandomFileName(5) + ".tst";
            XDocument Doc, Sample;
            Boolean b;
            do
            {
                Doc = RandomDoc();
                for (int i = 0; i < 1; i++) RemovePartAttributes(Doc);
                // The root always gets a namespace. The loop below gives each descendant subtree a
                // new random namespace with probability two in three. Later, deeper elements in
                // document order overwrite what an ancestor assigned.
                Doc.Root.Name = RandomNamespace() + Doc.Root.Name.LocalName;
                foreach (XElement r in Doc.Root.Descendants()) {
                    XElement x = r;
                    if (RandomN(1, 3) != 1)
                    {
                        XNamespace ns = RandomNamespace();
                        foreach (XElement t in x.DescendantsAndSelf()) t.Name = ns + t.Name.LocalName;
                    }
                }
                Sample = new XDocument(Doc);
                // Among the root's descendants, first-level elements have one ancestor and
                // second-level elements have two. The filter `<= 2` therefore selects exactly
                // those two levels, while the root is excluded because `Descendants()` never
                // yields it.
                foreach (XElement r in Sample.Root.Descendants().
                    Where(e1 => e1.Ancestors().Count() <= 2))
                {
                    XElement x = r;
                    // `Doc.Root` and `Sample.Root` carry the same namespace, since `Sample` is a
                    // copy.
                    x.Name = Doc.Root.Name.Namespace + x.Name.LocalName;
                }
                b = LongDoc(Doc) || LongDoc(Sample);
            } while (b);
            DataS("Имя XML-документа: ", F, 0, 1);
			Sample.Save(F);
      		ResultFileT(F, 1, 5);
			Doc.Save(F);
      		DataFileT(F, 2, 5);
		}

    	[SecuritySafeCritical]
    	private static void LinqXml55()
    	{
      		CreateTask(topic5);
      		TaskText(@"Дан XML-документ. Преобразовать имена всех элементов 
второго уровня, удалив из них пространства имен (для элементов
других уровней пространства имен не изменять).
");
			String F = RandomFileName(5) + ".tst";
            XDocument Doc, Sample;
            Boolean b;
            do
            {
                Doc = RandomDoc();
                for (int i = 0; i < 1; i++) RemovePartAttributes(Doc);
                Doc.Root.Name = RandomNamespace() + Doc.Root.Name.LocalName;
                foreach (XElement r in Doc.Root.Descendants()) {
                    XElement x = r;
                    if (RandomN(1, 3) != 1)
                    {
                        XNamespace ns = RandomNamespace();
                        foreach (XElement t in x.DescendantsAndSelf()) t.Name = ns + t.Name.LocalName;
                    }
                }
                Sample = new XDocument(Doc);
                // An ancestor count of exactly 2 selects second-level elements only. Assigning the
                // plain `LocalName` string gives an `XName` with an empty namespace.
                foreach (XElement r in Sample.Root.Descendants().
                    Where(e1 => e1.Ancestors().Count() == 2))
                {
                    XElement x = r;
                    x.Name = x.Name.LocalName;
                }
                b = LongDoc(Doc) || LongDoc(Sample);
            } while (b);
            DataS("Имя XML-документа: ", F, 0, 1);
			Sample.Save(F);
            ResultFileT(F, 1, 5);
			Doc.Save(F);
      		DataFileT(F, 2, 5);
		}

    	[SecuritySafeCritical]
    	private static void LinqXml56()
    	{
      		CreateTask(topic5);
      		TaskText(@"Дан XML-документ. В корневом элементе документа определен
единственный префикс пространства имен. Снабдить данным префиксом
имена всех элементов первого уровня и удалить из этих элементов
определения исходных пространств имен (если такие определения имеются).
");
			String F = RandomFileName(5) + ".tst";
            XDocument Doc, Sample;
            Boolean b;
            do
            {
                Doc = RandomDoc();
                for (int i = 0; i < 1; i++) RemovePartAttributes(Doc);
                XNamespace ss2 = RandomNamespace();
                // The root gets one prefix declaration, "s" followed by the result of
                // `RandomFileName(1)`, bound to `ss2`. The same `ss2` is applied below to the
                // first-level names, so the writer can use that declared prefix for them.
                Doc.Root.Add(new XAttribute(XNamespace.Xmlns + "s" + RandomFileName(1), ss2.ToString()));
                foreach (XElement r in Doc.Root.Descendants()) {
                    XElement x = r;
                    if (RandomN(1, 3) != 1)
                    {
                        XNamespace ns = RandomNamespace();
                        foreach (XElement t in x.DescendantsAndSelf()) t.Name = ns + t.Name.LocalName;
                    }
                }
                Sample = new XDocument(Doc);
                foreach (XElement r in Sample.Root.Elements())
                {
                    XElement x = r;
                    // Only direct children of the root are renamed. Deeper elements keep their
                    // random namespaces, and the writer declares those wherever they are still
                    // needed.
                    x.Name = ss2 + x.Name.LocalName;
                }
                b = LongDoc(Doc) || LongDoc(Sample);
            } while (b);
            DataS("Имя XML-документа: ", F, 0, 1);
			Sample.Save(F);
            ResultFileT(F, 1, 5);
			Doc.Save(F);
      		DataFileT(F, 2, 5);
		}

    	[SecuritySafeCritical]
    	private static void LinqXml57()
    	{
      		CreateTask(topic5);
      		TaskText(@"Дан XML-документ и строки {S}_1 и {S}_2, содержащие различные пространства имен. 
Удалить в документе определения исходных пространств имен и определить 
в корневом элементе два префикса пространств имен: префикс \Mx\m, связанный 
с {S}_1, и префикс \My\m, связанный с {S}_2. Снабдить префиксом \Mx\m элементы 
нулевого и первого уровня, а префиксом \My\m \= элементы последующих уровней. 
");
			String F = RandomFileName(5) + ".tst";
            XDocument Doc, Sample;
            XNamespace ss1, ss2;
            Boolean b;
            do
            {
                ss1 = RandomNamespace();
                ss2 = RandomNamespace();
                Doc = RandomDoc();
                for (int i = 0; i < 1; i++) RemovePartAttributes(Doc);
                foreach (XElement r in Doc.Root.Descendants()) {
                    XElement x = r;
                    if (RandomN(1, 3) != 1)
                    {
                        XNamespace ns = RandomNamespace();
                        foreach (XElement t in x.DescendantsAndSelf()) t.Name = ns + t.Name.LocalName;
                    }
                }
                Sample = new XDocument(Doc);
                // Both prefix declarations go on the root of the expected document only; the
                // source document keeps its random namespaces.
                Sample.Root.Add(new XAttribute(XNamespace.Xmlns + "x", ss1.ToString()),
                    new XAttribute(XNamespace.Xmlns + "y", ss2.ToString()));
                foreach (XElement r in Sample.Descendants())
                {
                    XElement x = r;
                    // `Sample.Descendants()` includes the root. Ancestor count 0 (the root) and 1
                    // (first level) get `S_1`, which is bound to `x`; counts of 2 and more get
                    // `S_2`, which is bound to `y`.
                    if (x.Ancestors().Count() <= 1)
                        x.Name = ss1 + x.Name.LocalName;
                    else x.Name = ss2 + x.Name.LocalName;
                }
                b = LongDoc(Doc) || LongDoc(Sample);
            } while (b);
            DataS("Имя XML-документа: ", F, 0, 1);
            DataS("S_1 = ", ss1.ToString(), 100, 2);
            DataS("S_2 = ", ss2.ToString(), 200, 2);
            Sample.Save(F);
            ResultFileT(F, 1, 5);
            Doc.Save(F);
      		// `S_1` and `S_2` take two extra input lines besides the file name, and the data file
      		// call uses 3 where the other tasks use 2.
      		DataFileT(F, 3, 5);
		}

    	[SecuritySafeCritical]
    	private static void LinqXml58()
    	{
      		CreateTask(topic5);
      		TaskText(@"Дан XML-документ и строка {S}, содержащая некоторое пространство имен.
Определить в корневом элементе префикс \Mnode\m, связанный с пространством
имен, заданным в строке {S}, и добавить в каждый элемент первого уровня два 
атрибута: атрибут \Mnode:count\m со значением, равным количеству потомков-узлов 
для данного элемента, и атрибут \Mxml:count\m со значением, равным количеству 
потомков-элементов для данного элемента (\Mxml\m \= префикс пространства имен XML).
\P\SУказание\s. Использовать свойство Xml класса XNamespace.
");
			String F = RandomFileName(5) + ".tst";
            XDocument Doc, Sample;
            XNamespace s;
            Boolean b;
            do
            {
                s = RandomNamespace();
                Doc = RandomDoc();
                for (int i = 0; i < 1; i++) RemovePartAttributes(Doc);
                Sample = new XDocument(Doc);
                // The `node` prefix is declared on the root so that attributes in namespace `s`
                // are written as `node:count`.
                Sample.Root.Add(new XAttribute(XNamespace.Xmlns + "node", s));
                foreach (XElement r in Sample.Root.Elements())
                {
                    XElement x = r;
                    // `DescendantNodes` counts every node below the element, including text.
                    // `Descendants` counts elements only, so for `<a>t<b/></a>` the two attributes
                    // are `node:count="2"` and `xml:count="1"`. Both counts are taken before the
                    // attributes are added, and attributes are not nodes, so they do not affect
                    // either count.
                    x.Add(new XAttribute(s + "count", x.DescendantNodes().Count()), 
                        new XAttribute(XNamespace.Xml + "count", x.Descendants().Count()));
                }
                b = LongDoc(Doc) || LongDoc(Sample);
            } while (b);
            DataS("Имя XML-документа: ", F, 100, 1);
            DataS("S = ", s.ToString(), 200, 1);
            Sample.Save(F);
            ResultFileT(F, 1, 5);
			Doc.Save(F);
      		DataFileT(F, 2, 5);
		}

    	[SecuritySafeCritical]
    	private static void LinqXml59()
    	{
      		CreateTask(topic5);
      		TaskText(@"Дан XML-документ. В каждом из элементов первого уровня определен
единственный префикс пространства имен, причем известно, что все атрибуты 
с этим префиксом имеют целочисленные значения. Для каждого элемента 
первого уровня и его элементов-потомков удвоить значения всех атрибутов 
с префиксом пространства имен, определенным в этом элементе.
");
			String F = RandomFileName(5) + ".tst";
            XDocument Doc, Sample;
            Boolean b;
            do
            {
                // For each first-level element, one prefix is declared with a fresh namespace.
                // Roughly half of the un-namespaced attributes in that subtree are moved into it.
                // A moved attribute is re-added with the same local name and value, then the
                // original is removed.
                XNamespace ns = RandomNamespace();
                Doc = RandomDoc();
                foreach (XElement r in Doc.Root.Elements())
                {
                    XElement x = r;
                    ns = RandomNamespace();
                    x.Add(new XAttribute(XNamespace.Xmlns + RandomFileName(1), ns));
                    foreach (XAttribute r1 in x.DescendantsAndSelf().SelectMany
                        (e2 => e2.Attributes()))
                    {
                        XAttribute x1 = r1;
                        if (RandomN(1, 2) == 1 && x1.Name.NamespaceName == "")
                        {
                            x1.Parent.Add(new XAttribute(ns + x1.Name.LocalName, x1.Value));
                            x1.Remove();
                        }
                    }
                }
                Sample = new XDocument(Doc);
                foreach (XElement r in Sample.Root.Elements())
                {
                    XElement x = r;
                    v n = new v();
                    // `n.ss2` receives the value of the element's first `xmlns`-prefixed
                    // attribute. The generator above adds exactly one such declaration per
                    // first-level element, so `First()` finds it.
                    n.ss2 = x.Attributes().Where
                        (e1 => e1.Name.Namespace == XNamespace.Xmlns).First().Value;
                    foreach (XAttribute r1 in x.DescendantsAndSelf().SelectMany
                        (n.uq))
                    {
                        XAttribute x1 = r1;
                        // The attribute is read as an integer and written back doubled, so a value
                        // of 7 becomes 14.
                        x1.SetValue((int)x1 * 2);
                    }
                }
                b = LongDoc(Doc) || LongDoc(Sample);
            } while (b);
            DataS("Имя XML-документа: ", F, 0, 1);
            Sample.Save(F);
            ResultFileT(F, 1, 5);
            Doc.Save(F);
      		DataFileT(F, 2, 5);
		}

    	[SecuritySafeCritical]
    	private static void LinqXml60()
    	{
      		CreateTask(topic5);
      		TaskText(@"Дан XML-документ, корневой элемент которого содержит определения двух 
префиксов пространств имен с именами \Mx\m и \My\m. Эти префиксы используются
далее в именах некоторых элементов (у атрибутов префиксы отсутствуют).
Удалить определение префикса \My\m и для всех элементов, снабженных этим
префиксом, заменить его на префикс \Mx\m, а для всех элементов, снабженных
префиксом \Mx\m, заменить его на префикс \Mxml\m пространства имен XML.
");
			String F = RandomFileName(5) + ".tst";
            XDocument Doc, Sample;
            Boolean b;
            do
            {
                XNamespace ss1 = RandomNamespace();
                XNamespace ss2 = RandomNamespace();
                Doc = RandomDoc();
                // Prefixes `x` and `y` are bound to `ss1` and `ss2` on the root. Each descendant
                // is then put in `ss1`, put in `ss2`, or left unchanged, with one of three
                // `RandomN` outcomes each.
                Doc.Root.Add(new XAttribute(XNamespace.Xmlns + "x", ss1),
                    new XAttribute(XNamespace.Xmlns + "y", ss2));
                foreach (XElement r in Doc.Root.Descendants())
                {
                    XElement x = r;
                    switch (RandomN(1, 3))
                    {
                        case 1: x.Name = ss1 + x.Name.LocalName; break;
                        case 2: x.Name = ss2 + x.Name.LocalName; break;
                        default: break;
                    }
                }
                Sample = new XDocument(Doc);
                foreach (XElement r in Sample.Root.Descendants())
                {
                    XElement x = r;
                    // The `else if` makes an element moved from `ss2` to `ss1` in this step skip
                    // the `ss1` test, so it is not moved on to the XML namespace in the same pass.
                    if (x.Name.Namespace == ss2) x.Name = ss1 + x.Name.LocalName;
                    else if (x.Name.Namespace == ss1) x.Name = XNamespace.Xml + x.Name.LocalName;
                }
                // The `y` declaration is removed only after no element uses `ss2` any longer. The
                // attribute exists because it was added to `Doc` before the copy.
                Sample.Root.Attribute(XNamespace.Xmlns + "y").Remove();
                b = LongDoc(Doc) || LongDoc(Sample);
            } while (b);
            DataS("Имя XML-документа: ", F, 0, 1);
            Sample.Save(F);
            ResultFileT(F, 1, 5);
            Doc.Save(F);
      		DataFileT(F, 2, 5);
		}

		[SecuritySafeCritical]
		private static string RandomFam()
		{
			// The result is a `fam` entry, a space, an `io` entry, a dot, another `io` entry and a
			// dot, each picked independently.
			return fam[RandomN(0, fam.Length - 1)] + ' ' + io[RandomN(0, io.Length - 1)] + '.' +
				io[RandomN(0, io.Length - 1)] + '.';
		}

		[SecuritySafeCritical]
		private static List<string> RandomFam(int n)
		{
			List<string> r = new List<string>(n);
			for (int i = 0; i < n; i++)
			{
				string x = RandomFam();
				while (r.IndexOf(x) != -1) x = RandomFam();
				r.Add(x);
			}
			return r;
		}

		[SecuritySafeCritical]
		private static void Swap<T>(ref T a, ref T b)
		{
			T x = a;
			a = b;
			b = x;
		}

		[SecuritySafeCritical]
		private static List<T> MakeDiff<T>(IEnumerable<T> d, int n)
		{
			List<T> r = new List<T>(n);
			// `p` starts as the identity permutation of the indices of `d`, and `d.Count()` random
			// swaps shuffle it. The first `n` shuffled indices give `n` different positions. For 5
			// items with `p` = [3,0,4,1,2] and `n` = 3, the result is items 3, 0 and 4. `n` must
			// not exceed the size of `d`, and equal values in `d` can still repeat.
			int[] p = new int[d.Count()];
			for (int i = 0; i < p.Length; i++) p[i] = i;
			for (int i = 0; i < d.Count(); i++) Swap<int>(ref p[RandomN(0, p.Length - 1)],
				ref p[RandomN(0, p.Length - 1)]);
			for (int i = 0; i < n; i++) r.Add(d.ElementAt(p[i]));
			return r;
		}

		[SecuritySafeCritical]
		private static T RandomVal<T>(List<T> L)
		{
			return L[RandomN(0, L.Count - 1)];
		}

		[SecuritySafeCritical]
		private static List<Struct2> Make2(int n)
		{
			y k = new y();
			List<string> streets = MakeDiff<string>(street, RandomN(4, 6));
			k.company1 = MakeDiff<string>(company, RandomN(6, 10));
			// Each of 4 to 6 distinct streets is paired with every value `k.uv` yields for it, and
			// each pair is combined with every `brand`. Then `n` distinct positions of that
			// product are picked.
			return MakeDiff<Struct2>(streets.SelectMany(k.uv, (e1, e2) => new x<string, string>(e1, e2)).
				SelectMany(a => brand, (a, e3) => new Struct2(a.e1, a.e2, e3)), n);
		}

		[SecuritySafeCritical]
		private static List<Struct3> Make3(int n)
		{
			z k = new z();
			// House numbers are 4 to 6 distinct values from 1 to 200, and `k.flat1` holds 30 to 60
			// distinct values from 1 to 144. `flat_house` receives the value from `k.uw` first and
			// the house number second.
			List<int> house = MakeDiff<int>(Enumerable.Range(1, 200), RandomN(4, 6));
			k.flat1 = MakeDiff<int>(Enumerable.Range(1, 144), RandomN(30, 60));
			List<flat_house> T = MakeDiff<flat_house>(house.SelectMany(k.uw, (e1, e2)
				=> new flat_house(e2, e1)), n);
			// `k.name1` holds `n` distinct names and is set before `Select(k.ux)` is forced by
			// `ToList`.
			k.name1 = RandomFam(n);
			return T.Select(k.ux).ToList<Struct3>();
		}

		[SecuritySafeCritical]
		private static List<Struct4> Make4(int n)
		{
			aa k = new aa();
			// `Enumerable.Range(7, 5)` is 7 to 11, from which 3 or 4 distinct values are taken.
			k.class1 = MakeDiff<int>(Enumerable.Range(7, 5), RandomN(3, 4));
			List<string> subject2 = MakeDiff<string>(subject, RandomN(3, 4));
			List<string> fam2 = RandomFam(RandomN(5, 20));
			List<class_name> names = fam2.Select(k.uy).ToList<class_name>();
			List<Struct4> L = new List<Struct4>(n);
			int l = 0, nn = 0;
			// Names are visited in turn, wrapping around to the first. For each chosen subject,
			// the current name gets `RandomN(0, 3)` entries, and both loops stop as soon as `n`
			// entries exist. With `n` = 5, draws of 2, 0 and 3 for the first name fill the list at
			// its third subject. For `n` of 0 or less, the list stays empty.
			while (nn < n)
			{
				for (int i = 0; i < subject2.Count; i++)
				{
					int v = RandomN(0, 3);
					for (int j = 0; j < v; j++)
					{
						L.Add(new Struct4(names[l], subject2[i]));
						nn++;
						if (nn == n) break;
					}
					if (nn == n) break;
				}
				l++;
				if (l == fam2.Count) l = 0;
			}
			// `n` random pair swaps mix the list so entries of the same name are no longer
			// adjacent.
			for (int i = 0; i < n; i++)
			{
				int n1 = RandomN(0, n - 1), n2 = RandomN(0, n - 1);
				Struct4 T = L[n1];
				L[n1] = L[n2];
				L[n2] = T;
			}
			return L;
		}

    	[SecuritySafeCritical]
    	private static int RandomNN(int n1min, int n1max, int n2min, int n2max)
    	{
      		// The first test always draws from the first range and the second test from the
      		// second, so both ranges appear in the first two runs. Other tests pick either range
      		// with a coin flip.
      		int n = CurrentTest();
      		if (n == 1) return RandomN(n1min, n1max);
      		if (n == 2) return RandomN(n2min, n2max);
      		if (RandomN(1, 2) == 1) return RandomN(n1min, n1max);
      		return RandomN(n2min, n2max);
    	}

		[SecuritySafeCritical]
		private static List<Struct1> Make1(int n)
		{
			// The candidates are the first day of each month from 2000 to 2010, which is 11 × 12 =
			// 132 dates; 8 to 15 distinct ones are kept. `days1` gets 8 to 15 distinct integers
			// from 1 to 200.
			List<DateTime> days = MakeDiff<DateTime>(Enumerable.SelectMany(
				Enumerable.Range(2000, 11), e1 => Enumerable.Range(1, 12),
				(e1, e2) => new DateTime(e1, e2, 1)), RandomN(8, 15));
			List<int> days1 = MakeDiff<int>(Enumerable.Range(1, 200), RandomN(8, 15));
			w k = new w();
			k.date1 = days;
			// Every value of `days1` is combined with each value `k.us` yields for it, and `n`
			// distinct positions of that list are returned.
			return MakeDiff<Struct1>(Enumerable.SelectMany(days1, k.us, (e1, e2) => new
				Struct1(e1, e2)), n);
		}

		[SecuritySafeCritical]
		private static XDocument NewDoc(XElement e)
		{
			// Version and standalone are left null, and only the encoding name windows-1251 is
			// given to the declaration.
			return new XDocument(new XDeclaration(null, "windows-1251", null), e);
		}
	}
}
