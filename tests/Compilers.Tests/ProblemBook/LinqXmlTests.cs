/*
 * Checks the PT4LinqXml task group through the shared Book. Each test first calls Load, then has
 * Book.Run(task, test) return Data and Results item lists, and parses the file items with Doc. The
 * tests then rebuild the expected XML or console output with LINQ to XML and compare it with what
 * the task produced. The "Console" collection keeps these tests from running in parallel with
 * others in that collection, since they change the process's current directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PT4Engine;
using Xunit;

namespace Compilers.Tests.ProblemBook
{
    [Collection("Console")]
    public class LinqXmlTests
    {
        /// <summary>
        /// Loads the group and moves to a fresh folder, where its tasks write their files.
        /// </summary>
        static void Load()
        {
            Groups.Load("PT4LinqXml");
            // The Guid in "N" format is 32 hex digits without hyphens, so every call gets its own
            // empty folder.
            string dir = Path.Combine(Path.GetTempPath(), "linqxml-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // This must come after Groups.Load, because that call sets the current directory to
            // the test's folder.
            Directory.SetCurrentDirectory(dir);
        }

        /// <summary>
        /// The item's Value is cast to string, so an item holding anything else throws
        /// InvalidCastException.
        /// </summary>
        static XDocument Doc(Item file) => XDocument.Parse((string)file.Value);

        [Fact]
        public void GroupRegisters90TasksWithItsNotes()
        {
            Load();
            Assert.Equal("PT4LinqXml", Book.LibName);
            Assert.Equal("13dddfvvvvce45tt66d", Book.Key);
            Assert.Equal(90, Book.Tasks.Count);
            Assert.Equal(new[] { "", "Создание XML-документа", "Дополнительные задания на обработку XML-документов" }, Book.Notes.Keys);
        }

        [Fact]
        public void EveryTaskRunsAndLeavesItsFiles()
        {
            Load();
            foreach (var task in Book.Tasks)
                for (int test = 1; test <= 5; test++)
                {
                    var run = Book.Run(task, test);
                    // Every task must take at least one data item that names a file.
                    Assert.Contains(run.Data, i => i.FileName != null);
                    Assert.NotEmpty(run.Results);
                    // the fuel-station tasks keep their rows within the group's 70 columns
                    if (new[] { "68", "69", "70", "71", "72", "73" }.Contains(task))
                        foreach (var file in run.Data.Concat(run.Results).Where(i => i.FileName != null))
                            Assert.True(((string)file.Value).Split('\n').Max(l => l.TrimEnd('\r').Length) <= 70, task + ", test " + test);
                }
        }

        [Fact]
        public void InPlaceTaskExpectsItsOwnTransformOfTheSource()
        {
            Load();
            // Task 76: <record><house/><flat/><name/><debt/></record> becomes
            // <debt house flat><name/><value/></debt>, in the same order, in the same file.
            var run = Book.Run("76", 3);
            var source = Doc(run.Data.Single(i => i.FileName != null));
            var expected = Doc(run.Results.Single());
            // The first data item holds the file name, and the result must name that same file.
            Assert.Equal(run.Data[0].Value, run.Results[0].FileName);
            // Looking elements up in the root's namespace also matches documents that declare a
            // default namespace.
            XNamespace ns = source.Root.Name.Namespace;
            var records = source.Root.Elements(ns + "record").ToArray();
            var debts = expected.Root.Elements(ns + "debt").ToArray();
            Assert.Equal(records.Length, debts.Length);
            for (int i = 0; i < records.Length; i++)
            {
                Assert.Equal((string)records[i].Element(ns + "house"), (string)debts[i].Attribute("house"));
                Assert.Equal((string)records[i].Element(ns + "flat"), (string)debts[i].Attribute("flat"));
                Assert.Equal((string)records[i].Element(ns + "debt"), (string)debts[i].Element(ns + "value"));
            }
        }

        [Fact]
        public void ConsoleTaskResultsComeFromTheDocument()
        {
            Load();
            // Task 11: each element name with its number of occurrences, in order of first occurrence.
            var run = Book.Run("11", 2);
            var doc = Doc(run.Data[1]);
            // GroupBy yields groups in order of first occurrence, and DescendantsAndSelf walks in
            // document order starting at the root, which is the order the task requires.
            var counts = doc.Root.DescendantsAndSelf().GroupBy(e => e.Name.ToString()).ToArray();
            // Results mix string names and int counts, so filtering by type separates the two
            // sequences.
            Assert.Equal(counts.Select(g => g.Key), run.Results.Where(r => r.Value is string).Select(r => (string)r.Value));
            Assert.Equal(counts.Select(g => g.Count()), run.Results.Where(r => r.Value is int).Select(r => (int)r.Value));
        }

        [Fact]
        public void NamespaceTaskAddsEachElementsNamespace()
        {
            Load();
            // Task 53: every first-level element gets a last child "namespace" in its own namespace.
            var run = Book.Run("53", 1);
            var source = Doc(run.Data.Single(i => i.FileName != null));
            var expected = Doc(run.Results.Single());
            // Zip pairs elements by position and stops at the shorter sequence.
            var pairs = source.Root.Elements().Zip(expected.Root.Elements());
            Assert.All(pairs, p =>
            {
                // The cast needs the last node to be an element; a trailing text node would throw.
                var added = (XElement)p.Second.LastNode;
                Assert.Equal(p.First.Name.Namespace + "namespace", added.Name);
                Assert.Equal(p.First.Name.NamespaceName, added.Value);
                Assert.Equal(p.First.Elements().Count() + 1, p.Second.Elements().Count());
            });
        }
    }
}
