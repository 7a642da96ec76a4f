/*
 * Builds tasks LinqXml23 to LinqXml41 by one sequence: CreateTask and TaskText, a random .tst
 * name, and a document from RandomDoc. A copy is kept in dOrig before the transformation, and the
 * LINQ to XML change is applied to d. Then d is saved and passed to ResultFileT before dOrig is
 * saved under the same name for DataFileT. From LinqXml34 on, generation, copy and change repeat
 * in a do-while loop while LongDoc(d) returns true. Levels come from Ancestors().Count(): 0 for
 * the root, 1 for its children, 2 below them. A text, comment or instruction node has one more
 * than its parent element.
 */
using System;
using System.Xml.Linq;
using PT4;
using System.Collections.Generic;
using System.Linq;
using System.Security;
namespace PT4LinqXml {
  

  
  public partial class PT4LinqXml : TaskMaker
    {

    #region LinqXml23
    [SecuritySafeCritical]
    private static void LinqXml23()
      {
      int k = 5;
      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Удалить из документа все инструкции обработки.
\P\SУказание\s. Для получения последовательности всех инструкций обработки 
воспользоваться методом OfType<XProcessingInstruction>.
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      // new XDocument(d) makes a deep copy, so later changes to d leave dOrig as it was.
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 0, 1);
      // Remove on a sequence first copies it into a list and only then detaches each node.
      // Removing while the query walks DescendantNodes therefore skips nothing, and the same holds
      // for every Remove below.
      d.Root.DescendantNodes().OfType<XProcessingInstruction>()
        .Remove();

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml23

    #region LinqXml24
    [SecuritySafeCritical]
    private static void LinqXml24()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Удалить из документа все комментарии, являющиеся
узлами первого или второго уровня (т.\,е. имеющие своим родительским
элементом корневой элемент или элемент первого уровня).
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 0, 1);

      // A comment directly under the root has one ancestor, and one under a first-level element
      // has two. So <= 2 picks exactly the comments whose parent is the root or a first-level
      // element.
      d.Root.DescendantNodes().OfType<XComment>()
        .Where(e => e.Ancestors().Count() <= 2)
        .Remove();

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml24

    #region LinqXml25
    [SecuritySafeCritical]
    private static void LinqXml25()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Для всех элементов первого и второго уровня,
имеющих более одного атрибута, удалить все их атрибуты.
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 0, 1);

      // Covers levels 1 and 2 only; the root is skipped because Descendants excludes it. An
      // element with a single attribute keeps it, while one with two or more loses all of them.
      d.Root.Descendants()
        .Where(e => e.Ancestors().Count() <= 2 && e.Attributes().Count() > 1)
        .SelectMany(e => e.Attributes())
        .Remove();

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml25

    #region LinqXml26
    [SecuritySafeCritical]
    private static void LinqXml26()
      {
      int k = 5;


      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Для всех элементов документа 
удалить все их атрибуты, кроме первого.
\P\SУказание\s. В предикате метода Where, отбирающем все атрибуты элемента, 
кроме первого, использовать метод PreviousAttribute класса XAttribute.
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 0, 1);

      // PreviousAttribute is null only for an element's first attribute, so each element keeps
      // exactly its first one; DescendantsAndSelf brings in the root as well. Because Remove
      // snapshots the sequence first, every check sees the original attribute list.
      d.Root.DescendantsAndSelf()
        .SelectMany(e => e.Attributes().Where(e1 => e1.PreviousAttribute != null))
        .Remove();

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml26

    #region LinqXml27
    [SecuritySafeCritical]
    private static void LinqXml27()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Для всех элементов второго уровня 
удалить все их дочерние узлы, кроме последнего.
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 0, 1);

      // Nodes with three ancestors are the children of second-level elements. A non-null NextNode
      // marks every child except the last, so of children x, y, z only z remains, and an element
      // with a single child keeps it.
      d.Root.DescendantNodes()
        .Where(e => e.Ancestors().Count() == 3 && e.NextNode != null)
        .Remove();

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml27

    #region LinqXml28
    [SecuritySafeCritical]
    private static void LinqXml28()
      {
      int k = 5;


      CreateTask(topic3);
      TaskText(@"
Дан XML-документ. Удалить дочерние текстовые узлы для всех элементов 
третьего уровня. Если текстовый узел является единственным дочерним 
узлом элемента, то после его удаления элемент должен быть 
представлен в виде комбинированного тега.
\P\SУказание\s. Использовать метод OfType<XText>.
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 0, 1);

      // Text nodes with four ancestors are the children of third-level elements. Removing an
      // element's only text child leaves that element with no nodes at all.
      d.Root.DescendantNodesAndSelf().OfType<XText>()
        .Where(e => e.Ancestors().Count() == 4)
        .Remove();

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml28

    #region LinqXml29
    [SecuritySafeCritical]
    private static void LinqXml29()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Удалить из документа все элементы 
первого и второго уровня, не содержащие дочерних узлов.
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 0, 1);

      // The condition is evaluated for the whole list before anything is detached. A first-level
      // element that becomes empty only after its second-level children go is therefore kept.
      d.Root.Descendants()
        .Where(e => e.Ancestors().Count() <= 2 && e.Nodes().Count() == 0)
        .Remove();
        
      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml29

    #region LinqXml30
    [SecuritySafeCritical]
    private static void LinqXml30()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Удалить из документа все элементы
третьего уровня, представленные комбинированным тегом.
\P\SУказание\s. Использовать свойство IsEmpty класса XElement.
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 0, 1);

      // Picks third-level elements whose IsEmpty is true, meaning they have no content at all. An
      // element holding an empty string is not IsEmpty and stays.
      d.Root.Descendants()
        .Where(e => e.Ancestors().Count() == 3 && e.IsEmpty)
        .Remove();

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml30

    #region LinqXml31
    [SecuritySafeCritical]
    private static void LinqXml31()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ и строки {S}_1 и {S}_2. В строке {S}_1 записано имя одного
из элементов исходного документа, строка {S}_2 содержит допустимое имя
элемента XML. После каждого элемента первого уровня с именем {S}_1 добавить
элемент с именем {S}_2. Атрибуты и потомки добавленного элемента должны
совпадать с атрибутами и потомками предшествующего элемента.
\P\SУказание\s. Для каждого элемента {S}_1 вызвать метод AddAfterSelf с тремя
параметрами: строкой {S}_2 и последовательностями Attributes и Nodes элемента {S}_1.
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 100, 1);
      // S1 is the name of a randomly chosen first-level element, so at least one element matches;
      // it may match several.
      string s1 = d.Root.Elements().ElementAt(RandomN(0, d.Root.Elements().Count()-1)).Name.ToString();
      // Char codes 101 to 107 are lowercase Latin letters, which gives a one-letter name that is
      // valid in XML.
      string s2 = ((char)RandomN(101, 107)).ToString();
      DataS("S_1 = ", s1, 45, 1);
      DataS("S_2 = ", s2, 65, 1);

      // The attributes and nodes passed to the new XElement still belong to e, so LINQ to XML
      // clones them and e keeps its own. The copy is placed directly after e.
      foreach (var e in d.Root.Elements().Where(e => e.Name==s1))
        e.AddAfterSelf(new XElement(s2, e.Attributes(), e.Nodes()));
      
      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml31

    #region LinqXml32
    [SecuritySafeCritical]
    private static void LinqXml32()
      {
      int k = 5;


      CreateTask(topic3);
      TaskText(@"Дан XML-документ и строки {S}_1 и {S}_2. В строке {S}_1 записано имя одного 
из элементов исходного документа, строка {S}_2 содержит допустимое имя
элемента XML. Перед каждым элементом второго уровня с именем {S}_1 добавить
элемент с именем {S}_2. Добавленный элемент должен содержать последний атрибут
и первый дочерний элемент последующего элемента (если они есть). 
Если элемент {S}_1 не имеет дочерних элементов, то добавленный перед ним
элемент {S}_2 должен быть представлен в виде комбинированного тега.
\P\SУказание\s. Использовать метод FirstOrDefault.
");
      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 100, 1);
      IEnumerable<XElement> t = d.Root.Descendants().Where(e => e.Ancestors().Count() == 2);
      // S1 comes from a random second-level element, one whose Ancestors().Count() is 2.
      string s1 = t.ElementAt(RandomN(0, t.Count()-1)).Name.ToString();
      string s2 = ((char)RandomN(101, 107)).ToString();
      DataS("S_1 = ", s1, 45, 1);
      DataS("S_2 = ", s2, 65, 1);

      // LastOrDefault and FirstOrDefault give null when e has no attributes or no child elements,
      // and XElement ignores null content. An element with neither is written as a self-closing
      // tag. Only the first child element is copied, never text nodes.
      foreach (var e in d.Root.Descendants().Where(e => e.Name == s1 && e.Ancestors().Count() == 2))
        e.AddBeforeSelf(new XElement(s2, e.Attributes().LastOrDefault(), 
          e.Elements().FirstOrDefault()));

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);
      }
    #endregion LinqXml32

    #region LinqXml33
    [SecuritySafeCritical]
    private static void LinqXml33()
      {
      int k = 5;


      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Для каждого элемента первого уровня, имеющего атрибуты, 
добавить в конец его дочерних узлов элемент с именем \Mattr\m и атрибутами,
совпадающими с атрибутами обрабатываемого элемента первого уровня, 
после чего удалить все атрибуты у обрабатываемого элемента. Добавленный
\ элемент \Mattr\m должен быть представлен в виде комбинированного тега.
\P\SУказание\s. Использовать метод ReplaceAttributes, указав в качестве
параметра новый дочерний элемент.
");      string name = RandomFileName(k) + ".tst";
      XDocument d = RandomDoc();
      XDocument dOrig = new XDocument(d);
      DataS("Имя XML-документа: ", name, 0, 1);

      // The attr element is built first, cloning the attributes while they are still on e.
      // ReplaceAttributes then removes e's attributes and adds the element. Since it is not an
      // attribute, it becomes the last child node, and having no content it is self-closing.
      foreach (var e in d.Root.Elements().Where(e => e.HasAttributes))
        e.ReplaceAttributes(new XElement("attr", e.Attributes()));
        
      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);
      }
    #endregion LinqXml33

    #region LinqXml34
    [SecuritySafeCritical]
    private static void LinqXml34()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Для каждого элемента первого уровня, имеющего атрибуты, 
добавить в конец его дочерних узлов элементы с именами, совпадающими с именами 
его атрибутов, и текстовыми значениями, совпадающими со значениями 
соответствующих атрибутов, после чего удалить все атрибуты 
обрабатываемого элемента первого уровня.
\P\SУказание\s. Использовать метод ReplaceAttributes, указав в качестве
параметра последовательность элементов, полученную методом Select
из последовательности атрибутов.
");

      string name = RandomFileName(k) + ".tst";
      XDocument d, dOrig;
      do
        { d = RandomDoc();
        dOrig = new XDocument(d);
        // Each attribute becomes a child element with the same name and its value as text. For
        // example, attribute id with value 5 turns into element id with text 5, placed after the
        // existing children.
        foreach (var e in d.Root.Elements().Where(e => e.HasAttributes))
          e.ReplaceAttributes(e.Attributes()
            .Select(e1 => new XElement(e1.Name, e1.Value)));
        }
      while (LongDoc(d));

      DataS("Имя XML-документа: ", name, 0, 1);


      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml34

    #region LinqXml35
    [SecuritySafeCritical]
    private static void LinqXml35()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Для каждого элемента второго уровня добавить 
в конец списка его атрибутов атрибут \Mchild-count\m со значением,
равным количеству всех дочерних узлов этого элемента. Если элемент
не имеет дочерних узлов, то атрибут \Mchild-count\m должен иметь значение~0.
");      string name = RandomFileName(k) + ".tst";
      XDocument d, dOrig;
      do
        {
        d = RandomDoc();
        dOrig = new XDocument(d);
        // Nodes() counts every kind of child node, text and comments included, and gives 0 for an
        // empty element. An element with text and one child element gets child-count 2, and Add
        // places the attribute after the existing ones.
        foreach (var e in d.Root.Descendants().Where(e => e.Ancestors().Count() == 2))
          e.Add(new XAttribute("child-count", e.Nodes().Count()));
        }
      while (LongDoc(d));

      DataS("Имя XML-документа: ", name, 0, 1);
      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml35

    #region LinqXml36
    [SecuritySafeCritical]
    private static void LinqXml36()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Для каждого элемента второго уровня, имеющего 
потомков, добавить в конец списка его атрибутов атрибут \Mnode-count\m
со значением, равным количеству узлов-потомков этого элемента (всех уровней).
");      string name = RandomFileName(k) + ".tst";
      XDocument d, dOrig;
      do
        {
        d = RandomDoc();
        dOrig = new XDocument(d);
        // FirstNode is non-null when the element has at least one child node. DescendantNodes
        // counts nodes at every depth, so element b holding text x and a child c with text y gets
        // node-count 3: x, c and y.
        foreach (var e in d.Root.Descendants()
        .Where(e => e.Ancestors().Count() == 2 && e.FirstNode != null))
          e.Add(new XAttribute("node-count", e.DescendantNodes().Count()));
        }
      while (LongDoc(d));

      DataS("Имя XML-документа: ", name, 0, 1);


      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml36

    #region LinqXml37
    [SecuritySafeCritical]
    private static void LinqXml37()
      {
      int k = 5;


      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Для каждого элемента второго уровня, имеющего потомков,
добавить к его текстовому содержимому текстовое содержимое всех 
элементов-потомков, после чего удалить все его узлы-потомки, 
кроме дочернего текстового узла.
\P\SУказание\s. Использовать свойство Value класса XElement.
");      string name = RandomFileName(k) + ".tst";
      XDocument d, dOrig;
      do
        {
        d = RandomDoc();
        // Before the copy, an empty element with a random name is appended to a random first-level
        // element. The input thus holds at least one second-level element with no content, which
        // the IsEmpty test below leaves untouched.
        d.Root.Elements().ElementAt(RandomN(0, d.Root.Elements().Count()-1)).Add(new XElement(RandomName()));
        dOrig = new XDocument(d);
        foreach (var e in d.Root.Descendants()
         .Where(e => e.Ancestors().Count() == 2 && !e.IsEmpty))
          e.SetValue(e.Value);
      }
      while (LongDoc(d));

      DataS("Имя XML-документа: ", name, 0, 1);


      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml37

    #region LinqXml38
    [SecuritySafeCritical]
    private static void LinqXml38()
      {
      int k = 5;
      CreateTask(topic3);
      TaskText(@"
Дан XML-документ. Для каждого элемента, кроме корня, изменить его имя, 
добавив к нему слева исходные имена всех его предков, разделенные 
символом \<-\> (дефис). Например, если корневой элемент имеет имя \Mroot\m, 
то элемент \Mbb\m второго уровня, родительский элемент которого 
имеет имя \Maa\m, должен получить имя \Mroot-aa-bb\m.
\P\SУказание\s. Перебирая все элементы последовательности Descendants
корневого элемента, использовать их свойства Parent и Name.
");      string name = RandomFileName(k) + ".tst";
      XDocument d, dOrig;
      do
        {
        d = RandomDoc();
        dOrig = new XDocument(d);
        // Descendants yields parents before children, so when a child is renamed its parent
        // already carries the full prefix. Under root, aa first becomes root-aa, then its child bb
        // becomes root-aa-bb.
        foreach (var e in d.Root.Descendants())
          e.Name = e.Parent.Name + "-" + e.Name;
        }
      while (LongDoc(d));

      DataS("Имя XML-документа: ", name, 0, 1);

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);
      }
    #endregion LinqXml38

    #region LinqXml39
    [SecuritySafeCritical]
    private static void LinqXml39()
      {
      int k = 5;

      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Для каждого элемента, кроме корня, изменить его имя,
добавив к нему слева исходное имя его родительского элемента, дополненное 
символом \<-\> (дефис). Например, элемент \Mcc\m третьего уровня, родительский 
элемент которого имеет имя \Mbb\m, должен получить имя \Mbb-cc\m.
\P\SУказание\s. Организовать перебор последовательности Descendants
\ корневого элемента в обратном порядке (используя метод Reverse).
");      string name = RandomFileName(k) + ".tst";

      XDocument d, dOrig;
      do
        {
        d = RandomDoc();
        dOrig = new XDocument(d);
        // Reverse buffers the elements and visits children before parents, so each child still
        // reads its parent's original name. Thus bb under aa becomes aa-bb, and only afterwards aa
        // under root becomes root-aa.
        foreach (var e in d.Root.Descendants().Reverse())
          e.Name = e.Parent.Name + "-" + e.Name;
        }
      while (LongDoc(d));

      DataS("Имя XML-документа: ", name, 0, 1);

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);
      }
    #endregion LinqXml39

    #region LinqXml40
    [SecuritySafeCritical]
    private static void LinqXml40()
      {
      int k = 5;


      CreateTask(topic3);
      TaskText(@"Дан XML-документ. Изменить имена атрибутов всех элементов, добавив слева 
к исходному имени атрибута имя содержащего его элемента, 
дополненное символом \<-\> (дефис). 
\P\SУказание\s. Так как свойство Name класса XAttribute доступно только для чтения, 
следует сформировать новую последовательность атрибутов с требуемыми именами 
и значениями (применяя метод Select к последовательности Attributes), 
после чего указать ее в качестве параметра метода ReplaceAttributes.
");
      string name = RandomFileName(k) + ".tst";


      
      XDocument d, dOrig;
      do
        {
        d = RandomDoc();
        dOrig = new XDocument(d);
        // DescendantsAndSelf includes the root, and element names are left unchanged, so attribute
        // x on element a becomes a-x with the same value. New attributes are built because
        // XAttribute.Name cannot be set.
        foreach (var e in d.Root.DescendantsAndSelf())
          e.ReplaceAttributes(e.Attributes()
            .Select(un => new XAttribute(e.Name + "-" + un.Name, un.Value)));
        }
      while (LongDoc(d));
      
      
      
      
      
      
      DataS("Имя XML-документа: ", name, 0, 1);

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml40

    #region LinqXml41
    [SecuritySafeCritical]
    private static void LinqXml41()
      {
      int k = 5;

      CreateTask(topic4);
      TaskText(@"
Дан XML-документ. Любой его элемент содержит либо набор дочерних элементов, 
либо текстовое представление вещественного числа. Добавить к каждому элементу, 
содержащему дочерние элементы, атрибут \Msum\m, равный сумме чисел, указанных 
в дочерних элементах. Сумма округляется до двух дробных знаков, незначащие 
нули не отображаются. Если ни один из дочерних элементов не содержит 
текстовое представление числа, то атрибут \Msum\m должен иметь значение~0.
\P\SУказание\s. Для преобразования текстового представления вещественного
числа в само число достаточно выполнить приведение к типу double элемента XML, 
содержащего это текстовое представление. Для указания числового значения 
атрибута \Msum\m достаточно передать в качестве второго параметра конструктора 
XAttribute вещественное число, округленное требуемым образом 
(с помощью функции Math.Round с двумя параметрами).
");      string name = RandomFileName(k) + ".tst";

      XDocument d, dOrig;
      do
        {
        d = RandomDoc();
        // Each element without child elements gets, as its only content, a random number between
        // -100 and 100 in hundredths. This runs before the copy, so the input file already holds
        // the numbers.
        foreach (var e in d.Root.Descendants().Where(e1 => !e1.HasElements))
          {
          e.SetValue(RandomN(-10000, 10000)/100.0);
          }
        dOrig = new XDocument(d);
        // Only direct children without child elements are summed. If every child is itself a
        // parent, DefaultIfEmpty supplies a single 0, so sum is 0.
        foreach (var e in d.Root.DescendantsAndSelf().Where(e1 => e1.HasElements))
          {
          double sum =
            e.Elements().Where(e1 => !e1.HasElements)
            .Select(e1 => (double)e1)
            .DefaultIfEmpty()
            .Sum();
          // Casting an element to double parses its text by XML number rules, and the rounded
          // double is written the same way, without trailing zeros. Children 12.5, -3.25 and 0.8
          // give sum 10.05, and a sum of 1.50 shows as 1.5.
          e.Add(new XAttribute("sum", Math.Round(sum, 2)));
          }
        }
      while (LongDoc(d));

      DataS("Имя XML-документа: ", name, 0, 1);

      d.Save(name);
      ResultFileT(name, 1, k);
      dOrig.Save(name);
      DataFileT(name, 2, k);

      }
    #endregion LinqXml41

    }
  }
