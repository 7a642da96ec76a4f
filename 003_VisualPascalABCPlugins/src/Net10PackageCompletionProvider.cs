/*
 * Offers completion items inside a {$package ...} directive. Parse inspects the caret's line and
 * decides whether the caret is in the package id or, after a space, in the version, rejecting any
 * other layout with null. The provider turns the server response into items: plain version strings
 * in version mode, otherwise dictionaries with Id, Version, Description and Source. Inserted text
 * ends with "}" unless a closing brace already follows the caret.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;

namespace VisualPascalABCPlugins
{
    sealed class Net10PackageCompletionProvider : ICompletionDataProvider
    {
        /// <summary>
        /// Built once in the constructor; GenerateCompletionData returns this same array on every
        /// call.
        /// </summary>
        internal readonly ICompletionData[] Items;
        public ImageList ImageList { get; }
        public string PreSelection { get; }
        public int DefaultIndex { get { return 0; } }

        internal Net10PackageCompletionProvider(object response, IExternalIntelliSenseSession ui,
            Net10PackageDirectiveContext context)
        {
            ImageList = ui.CompletionImages;
            // An empty prefix gives no preselection.
            PreSelection = context.Prefix.Length == 0 ? null : context.Prefix;
            var list = new List<ICompletionData>();
            IEnumerable enumerable = response as IEnumerable;
            // A response that is not enumerable yields an empty list.
            foreach (object raw in enumerable ?? new object[0])
            {
                if (context.IsVersion)
                {
                    string version = raw as string;
                    if (!string.IsNullOrWhiteSpace(version))
                        list.Add(new Item(version, version + (context.HasClosingBrace ? "" : "}"), null,
                            ui.GetImageIndex(CompletionItemKind.Property)));
                    continue;
                }
                Dictionary<string, object> item = raw as Dictionary<string, object>;
                if (item == null) continue;
                string id = Text(item, "Id"), version2 = Text(item, "Version");
                if (string.IsNullOrWhiteSpace(id) || string.IsNullOrWhiteSpace(version2)) continue;
                string description = Text(item, "Description") ?? "";
                // Long descriptions are cut to 500 characters and an ellipsis is added; the source
                // is then appended on its own line.
                if (description.Length > 500) description = description.Substring(0, 500) + "…";
                string source = Text(item, "Source");
                if (!string.IsNullOrWhiteSpace(source)) description += (description.Length > 0 ? "\n" : "") + source;
                // The label separates id and version with four spaces, the inserted text with one,
                // e.g. "Foo 1.0}".
                list.Add(new Item(id + "    " + version2, id + " " + version2 + (context.HasClosingBrace ? "" : "}"),
                    description, ui.GetImageIndex(CompletionItemKind.Namespace)));
            }
            Items = list.ToArray();
        }

        /// <summary>
        /// Linear scan that ignores key case; the first matching key wins, and a value that is not
        /// a string gives null.
        /// </summary>
        static string Text(Dictionary<string, object> item, string key)
        {
            foreach (var entry in item)
                if (string.Equals(entry.Key, key, StringComparison.OrdinalIgnoreCase)) return entry.Value as string;
            return null;
        }

        /// <summary>
        /// Letters, digits, '_', '.', '-' and '+' keep the list filtering; any other key inserts
        /// the selected item.
        /// </summary>
        public CompletionDataProviderKeyResult ProcessKey(char key)
        { return char.IsLetterOrDigit(key) || key == '_' || key == '.' || key == '-' || key == '+'
            ? CompletionDataProviderKeyResult.NormalKey : CompletionDataProviderKeyResult.InsertionKey; }
        /// <summary>
        /// Moves the caret to the given offset before the item inserts its text.
        /// </summary>
        public bool InsertAction(ICompletionData data, TextArea area, int offset, char key)
        { area.Caret.Position = area.Document.OffsetToPosition(offset); return data.InsertAction(area, key); }
        public ICompletionData[] GenerateCompletionData(string filename, TextArea area, char typed) { return Items; }

        sealed class Item : DefaultCompletionData
        {
            readonly string insertion;
            internal Item(string label, string insertion, string description, int icon) : base(label, description, icon)
            { this.insertion = insertion; }
            /// <summary>
            /// Inserts the prepared text at the caret and returns false.
            /// </summary>
            public override bool InsertAction(TextArea area, char ch) { area.InsertString(insertion); return false; }
        }
    }

    internal sealed class Net10PackageDirectiveContext
    {
        public readonly string Prefix, PackageId;
        public readonly bool IsVersion, HasClosingBrace;
        Net10PackageDirectiveContext(string prefix, string packageId, bool isVersion, bool hasClosingBrace)
        { Prefix = prefix; PackageId = packageId; IsVersion = isVersion; HasClosingBrace = hasClosingBrace; }

        /// <summary>
        /// Returns null unless the text before the caret on its line is only whitespace followed by
        /// "{$package" and an argument.
        /// </summary>
        public static Net10PackageDirectiveContext Parse(string text, int offset)
        {
            if (text == null || offset < 0 || offset > text.Length) return null;
            // Start of the caret's line: one past the last '\n' before the offset, or 0 on the
            // first line.
            int lineStart = offset == 0 ? 0 : text.LastIndexOf('\n', offset - 1) + 1;
            string before = text.Substring(lineStart, offset - lineStart);
            int directive = before.IndexOf("{$package", StringComparison.OrdinalIgnoreCase);
            if (directive < 0 || !string.IsNullOrWhiteSpace(before.Substring(0, directive))) return null;
            string argument = before.Substring(directive + "{$package".Length);
            // Since && binds tighter than ||, this rejects an argument that starts with a
            // non-space, such as "{$packageX", and any argument containing a brace.
            if (argument.Length != 0 && !char.IsWhiteSpace(argument[0]) || argument.IndexOfAny(new[] { '{', '}' }) >= 0) return null; // {$packageX}
            argument = argument.TrimStart();
            string afterCaret = text.Substring(offset), afterLine = afterCaret;
            int newline = afterLine.IndexOfAny(new[] { '\r', '\n' });
            if (newline >= 0) afterLine = afterLine.Substring(0, newline);
            afterCaret = afterLine.TrimStart();
            bool closing = afterCaret.StartsWith("}", StringComparison.Ordinal);
            // After the caret the line may be empty, or a "}" followed only by whitespace;
            // anything else returns null.
            if (afterCaret.Length != 0 && !closing || closing && !string.IsNullOrWhiteSpace(afterCaret.Substring(1))) return null;

            int space = argument.IndexOfAny(new[] { ' ', '\t' });
            // With no space the caret is in the id, and the partial id becomes the prefix;
            // "{$package " gives an empty prefix.
            if (space < 0)
                return Valid(argument, false) ? new Net10PackageDirectiveContext(argument, null, false, closing) : null;
            string id = argument.Substring(0, space), value = argument.Substring(space).TrimStart();
            // Example: "{$package Foo.Bar 1.0" with the caret at the end gives PackageId
            // "Foo.Bar", Prefix "1.0" and IsVersion true; a second space in the version returns
            // null.
            return Valid(id, false) && Valid(value, true) && id.Length != 0 && value.IndexOfAny(new[] { ' ', '\t' }) < 0
                ? new Net10PackageDirectiveContext(value, id, true, closing) : null;
        }

        /// <summary>
        /// Ids allow letters, digits, '.', '-' and '_'; versions allow '+' in place of '_'. An
        /// empty string passes.
        /// </summary>
        static bool Valid(string value, bool version)
        {
            foreach (char ch in value)
                if (!char.IsLetterOrDigit(ch) && ch != '.' && ch != '-' && (version ? ch != '+' : ch != '_')) return false;
            return true;
        }
    }
}
