/*
 * Supports the editor's signature help and status bar for a Pascal plugin that talks to a language
 * client. When a trigger character is typed, a context snapshots the document and the innermost
 * open bracket, skipping Pascal comments and strings. A provider turns a signature-help style
 * response dictionary into insight entries with parameter highlight ranges, and uses that snapshot
 * to tell whether the caret is still inside the same call. A separate helper collects the main
 * program and unsaved or unwritten Pascal documents as source files. A status display takes over
 * the main form's status strip for messages, package-restore progress, a cancel button and a
 * platform label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

using System.Threading;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor.Gui.InsightWindow;
using PascalABCCompiler.SyntaxTree;

using Microsoft.Win32;
using System.Linq;
using System.Collections;

using VisualPascalABCPlugins.Common.AutocompleteWindow;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace VisualPascalABCPlugins
{
    /// <summary>
    /// Snapshot of one document taken when a trigger character was typed; later checks compare the
    /// live editor against it to decide whether a response still applies to what is on screen.
    /// </summary>
    internal sealed class Net10SignatureContext
    {
        internal readonly ICodeFileDocument Document;
        internal readonly string FileName;
        internal readonly string Text;
        /// <summary>
        /// Text from the start of the document up to and including the innermost open bracket;
        /// IsInsideCall requires the live text to still begin with it.
        /// </summary>
        internal readonly string CallPrefix;
        /// <summary>
        /// Offset is the caret position right after the trigger character; OpenOffset is the index
        /// of the innermost unmatched '(' or '['.
        /// </summary>
        internal readonly int Offset;
        internal readonly int OpenOffset;

        /// <summary>
        /// Private, so Capture is the only way to create one, and it has already validated offset
        /// and open.
        /// </summary>
        Net10SignatureContext(ICodeFileDocument document, int offset, int open)
        {
            Document = document;
            FileName = document.FileName;
            Text = document.TextEditor.Document.TextContent;
            Offset = offset;
            OpenOffset = open;
            // Includes the bracket itself: for text "f(a," with open 1 this is "f(".
            CallPrefix = Text.Substring(0, open + 1);
        }

        internal static bool IsTrigger(char ch)
        {
            return ch == '(' || ch == ',' || ch == '[';
        }

        /// <summary>
        /// Returns null when the offset is out of range, the character before it is not a trigger,
        /// the offset lies in a comment or string, or no bracket is open. Example: "Write(x," with
        /// offset 8 ends in ',', OpenBrackets gives [5], so OpenOffset is 5.
        /// </summary>
        internal static Net10SignatureContext Capture(ICodeFileDocument document, int offset)
        {
            var text = document.TextEditor.Document.TextContent;
            // The offset < 1 test also keeps text[offset - 1] in range.
            if (offset < 1 || offset > text.Length || !IsTrigger(text[offset - 1]))
                return null;
            bool inCode;
            var open = OpenBrackets(text, offset, out inCode);
            // The last entry is the innermost bracket, because OpenBrackets records them in text
            // order.
            return inCode && open.Count > 0 ? new Net10SignatureContext(document, offset, open[open.Count - 1]) : null;
        }

        /// <summary>
        /// True when the text looks like the snapshot with something inserted at Offset. Example:
        /// snapshot "f(a,)" with Offset 4 and live "f(a, b)" start with "f(a," and end with ")".
        /// With equal lengths, prefix and suffix tile the whole string, so only an identical text
        /// passes.
        /// </summary>
        internal bool TryText(string text) =>
            text.Length >= Text.Length &&
            text.StartsWith(Text.Substring(0, Offset), StringComparison.Ordinal) &&
            text.EndsWith(Text.Substring(Offset), StringComparison.Ordinal);

        /// <summary>
        /// Besides matching text, the caret must sit at Offset shifted by the number of inserted
        /// characters: snapshot length 5, Offset 4, live length 7 gives caret 6, just after " b".
        /// </summary>
        internal bool IsCurrent =>
            string.Equals(FileName, Document.FileName, StringComparison.Ordinal) &&
            TryText(Document.TextEditor.Document.TextContent) &&
            Document.TextEditor.ActiveTextAreaControl.Caret.Offset == Offset + Document.TextEditor.Document.TextLength - Text.Length &&
            IsInsideCall(Document.TextEditor.ActiveTextAreaControl.Caret.Offset);

        /// <summary>
        /// False after the editor is disposed or the document is renamed. Otherwise the caret must
        /// be past the bracket, the text up to the bracket must be unchanged, and the bracket must
        /// still be unmatched before the caret; typing the closing ')' before the caret removes it
        /// from the list.
        /// </summary>
        internal bool IsInsideCall(int caret)
        {
            if (Document.TextEditor.IsDisposed || !string.Equals(FileName, Document.FileName, StringComparison.Ordinal))
                return false;
            var text = Document.TextEditor.Document.TextContent;
            bool inCode;
            return caret > OpenOffset && caret <= text.Length && text.StartsWith(CallPrefix, StringComparison.Ordinal) &&
                OpenBrackets(text, caret, out inCode).Contains(OpenOffset);
        }

        /// <summary>
        /// Compares only the text before the trigger offset, so edits after it do not invalidate
        /// the request.
        /// </summary>
        internal bool RequestPrefixUnchanged =>
            Document.TextEditor.Document.TextContent.StartsWith(Text.Substring(0, Offset), StringComparison.Ordinal);

        /// <summary>
        /// Moving the caret back before the trigger character makes the request stale.
        /// </summary>
        internal bool IsRequestPrefixCurrent(int caret) => caret >= Offset && RequestPrefixUnchanged && IsInsideCall(caret);

        /// <summary>
        /// Scans text[0, end) with Pascal lexical rules: // line comments, quoted strings with ''
        /// as an escaped quote, and nested { } and (* *) comments. Returns the positions of
        /// unmatched '(' and '[' in order; inCode reports whether end lies outside any string or
        /// comment.
        /// </summary>
        static List<int> OpenBrackets(string text, int end, out bool inCode)
        {
            var result = new List<int>();
            var comments = new Stack<char>();
            bool quote = false, line = false;
            for (int i = 0; i < end; i++)
            {
                char ch = text[i];
                // The look-ahead stops at end, so a two-character token split by end is not seen;
                // '\0' stands for "no next character".
                char next = i + 1 < end ? text[i + 1] : '\0';
                if (line) { if (ch == '\r' || ch == '\n') line = false; continue; }
                // A doubled quote stays inside the string; i++ skips the second quote so it does
                // not reopen anything.
                if (quote) { if (ch == '\'') { if (next == '\'') i++; else quote = false; } continue; }
                // Inside a block comment only comment delimiters matter. A closer ends a comment
                // only if it matches the innermost kind: in "{ (* }" the '}' meets '*' on top and
                // the scan stays inside.
                if (comments.Count > 0)
                {
                    if (ch == '{') comments.Push('{');
                    else if (ch == '(' && next == '*') { comments.Push('*'); i++; }
                    else if (ch == '}' && comments.Peek() == '{') comments.Pop();
                    else if (ch == '*' && next == ')' && comments.Peek() == '*') { comments.Pop(); i++; }
                    continue;
                }
                if (ch == '\'') { quote = true; continue; }
                if (ch == '/' && next == '/') { line = true; i++; continue; }
                if (ch == '{') { comments.Push('{'); continue; }
                if (ch == '(' && next == '*') { comments.Push('*'); i++; continue; }
                // Only brackets outside strings and comments are recorded.
                if (ch == '(' || ch == '[') { result.Add(i); continue; }
                if (ch == ')' || ch == ']')
                {
                    // A closer that does not match the innermost opener, for example the ']' in
                    // "f(a]", clears the whole list rather than guessing the nesting. A ';'
                    // likewise clears it, so a call never spans statements.
                    if (result.Count > 0 && text[result[result.Count - 1]] == (ch == ')' ? '(' : '[')) result.RemoveAt(result.Count - 1);
                    else result.Clear();
                }
                else if (ch == ';') result.Clear();
            }
            // An unterminated string, a line comment running to end, or an unclosed block comment
            // means the position is not in code.
            inCode = !quote && !line && comments.Count == 0;
            return result;
        }
    }

    /// <summary>
    /// Adapts one response object to the editor's insight window: signature labels and
    /// documentation become entries, and each parameter gets a highlight range within its label.
    /// </summary>
    internal sealed class Net10SignatureProvider : IExternalParameterInfo, IInsightDataProvider
    {
        /// <summary>
        /// Ranges holds one (start, length) per parameter inside Label, (0, 0) when unresolved.
        /// Variadic reflects the last parameter whose label was resolved, true when it starts with
        /// "params ".
        /// </summary>
        sealed class Signature { public string Label, Description; public int Active; public bool Variadic; public readonly List<Tuple<int, int>> Ranges = new List<Tuple<int, int>>(); }
        readonly Signature[] signatures;
        /// <summary>
        /// Set by SetupDataProvider; until then CaretOffsetChanged returns true.
        /// </summary>
        TextArea area;
        internal readonly Net10SignatureContext Context;
        /// <summary>
        /// One-based: a response activeParameter of 0 gives 1.
        /// </summary>
        public int CurrentParameter { get; }
        public int DefaultIndex { get; internal set; }
        public int InsightDataCount => signatures.Length;

        /// <summary>
        /// A response that is not a string-keyed dictionary yields no signatures.
        /// </summary>
        internal Net10SignatureProvider(object response, Net10SignatureContext context)
        {
            Context = context;
            var result = new List<Signature>();
            var data = response as IDictionary<string, object>;
            if (data != null)
            {
                DefaultIndex = Number(data, "activeSignature");
                int active = Number(data, "activeParameter");
                CurrentParameter = active + 1;
                object list;
                if (data.TryGetValue("signatures", out list))
                {
                    var values = list as IEnumerable;
                    if (values != null) foreach (object value in values)
                    {
                        var item = value as IDictionary<string, object>;
                        object labelValue;
                        if (item == null || !item.TryGetValue("label", out labelValue)) continue;
                        var label = labelValue as string;
                        // Entries without a non-blank string label are dropped, so the array can
                        // be shorter than the response list and indices shift.
                        if (label == null || string.IsNullOrWhiteSpace(label)) continue;
                        object doc;
                        string desc = item.TryGetValue("documentation", out doc) ? Documentation(doc) : null;
                        // A per-signature activeParameter overrides the top-level one.
                        var signature = new Signature { Label = label, Description = label + (string.IsNullOrWhiteSpace(desc) ? "" : "\n" + desc), Active = item.ContainsKey("activeParameter") ? Number(item, "activeParameter") : active };
                        // Parameter text is searched for only after the first '(' of the label, or
                        // from 0 when there is none, so a name also present in the method name is
                        // not matched there.
                        int search = Math.Max(0, label.IndexOf('(') + 1);
                        object parms;
                        if (item.TryGetValue("parameters", out parms))
                        {
                            var plist = parms as IEnumerable;
                            if (plist != null) foreach (object parm in plist)
                            {
                                int first = 0, length = 0;
                                var pd = parm as IDictionary<string, object>;
                                object plabel;
                                if (pd != null && pd.TryGetValue("label", out plabel))
                                {
                                    var text = plabel as string;
                                    if (text != null)
                                    {
                                        // Each parameter is searched from where the previous one
                                        // ended. Example: label "Max(a: integer, b: integer)"
                                        // finds "a: integer" at 4, moves search to 14, then finds
                                        // "b: integer" at 16.
                                        int exact = label.IndexOf(text, search, StringComparison.Ordinal);
                                        if (exact >= 0) { first = exact; length = text.Length; search = first + length; }
                                        signature.Variadic = text.TrimStart().StartsWith("params ", StringComparison.OrdinalIgnoreCase);
                                    }
                                    else
                                    {
                                        var pair = plabel as IEnumerable;
                                        if (pair != null)
                                        {
                                            object[] offsets = pair.Cast<object>().ToArray();
                                            // Offset pairs are used only when they are exactly two
                                            // boxed int values forming a [start, end) range inside
                                            // the label.
                                            if (offsets.Length == 2 && offsets[0] is int && offsets[1] is int)
                                            {
                                                int start = (int)offsets[0], end = (int)offsets[1];
                                                if (start >= 0 && end >= start && end <= label.Length) { first = start; length = end - start; search = end; signature.Variadic = label.Substring(start, length).TrimStart().StartsWith("params ", StringComparison.OrdinalIgnoreCase); }
                                            }
                                        }
                                    }
                                }
                                // Every parameter adds an entry, even an unresolved one, so Ranges
                                // indices stay aligned with parameter positions.
                                signature.Ranges.Add(Tuple.Create(first, length));
                            }
                        }
                        result.Add(signature);
                    }
                }
            }
            signatures = result.ToArray();
            // Clamps the default into the array; with no signatures Min gives -1 and Max brings it
            // back to 0.
            DefaultIndex = Math.Max(0, Math.Min(DefaultIndex, signatures.Length - 1));
        }

        /// <summary>
        /// A missing or non-int value reads as 0, and any result is clamped to 0..100000.
        /// </summary>
        static int Number(IDictionary<string, object> data, string key)
        {
            object value;
            int result = data.TryGetValue(key, out value) && value is int ? (int)value : 0;
            return Math.Max(0, Math.Min(result, 100000));
        }

        /// <summary>
        /// Accepts plain string documentation or an object whose "value" entry is a string;
        /// anything else gives null and the description is just the label.
        /// </summary>
        static string Documentation(object value)
        {
            var text = value as string;
            if (text != null) return text;
            var data = value as IDictionary<string, object>;
            object inner;
            return data != null && data.TryGetValue("value", out inner) ? inner as string : null;
        }

        public void SetupDataProvider(string fileName, TextArea textArea) => area = textArea;
        /// <summary>
        /// Returns true when no text area is attached or when the caret is before the trigger, the
        /// text before it changed, or the caret left the call.
        /// </summary>
        public bool CaretOffsetChanged() => area == null || !Context.IsRequestPrefixCurrent(area.Caret.Offset);
        public string GetInsightData(int number) => signatures[number].Description;
        /// <summary>
        /// Gives the label range of the active parameter. If the index runs past the list and the
        /// signature is variadic, the last parameter is highlighted: two parameters with Active 4
        /// use index 1. An unresolved (0, 0) range returns false.
        /// </summary>
        public bool GetParameterHighlight(int signature, out int start, out int length)
        {
            start = length = 0;
            if (signature < 0 || signature >= signatures.Length) return false;
            var item = signatures[signature];
            int index = item.Active;
            if (index >= item.Ranges.Count && item.Variadic) index = item.Ranges.Count - 1;
            if (index < 0 || index >= item.Ranges.Count) return false;
            start = item.Ranges[index].Item1;
            length = item.Ranges[index].Item2;
            return length > 0;
        }
    }

    /// <summary>
    /// Plain state of one open editor document, passed to Net10SourceSnapshot.Capture.
    /// </summary>
    internal sealed class Net10EditorSource
    {
        public string FileName, Text;
        public bool Changed;
        public bool FromMetadata;
    }

    internal static class Net10SourceSnapshot
    {
        /// <summary>
        /// Throws unless the main document is a named .pas file not opened from metadata. The main
        /// document is added first, so it wins over a duplicate path. Other documents are included
        /// only if they are named .pas files not from metadata that are either changed or absent
        /// from disk.
        /// </summary>
        public static List<Net10SourceFile> Capture(Net10EditorSource main, IEnumerable<Net10EditorSource> documents)
        {
            if (main.FromMetadata || string.IsNullOrWhiteSpace(main.FileName) || !IsPascal(main.FileName))
                throw new InvalidOperationException("Выберите Pascal-программу с назначенным именем файла.");
            var result = new List<Net10SourceFile>();
            // Paths are compared case-insensitively when the directory separator is a backslash
            // and case-sensitively otherwise.
            var paths = new HashSet<string>(Path.DirectorySeparatorChar == '\\' ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            Add(main, paths, result);
            foreach (var document in documents)
                if (!document.FromMetadata && !string.IsNullOrWhiteSpace(document.FileName) && IsPascal(document.FileName) &&
                    (document.Changed || !File.Exists(Path.GetFullPath(document.FileName)))) Add(document, paths, result);
            return result;
        }

        static bool IsPascal(string path) => string.Equals(Path.GetExtension(path), ".pas", StringComparison.OrdinalIgnoreCase);

        static void Add(Net10EditorSource document, HashSet<string> paths, List<Net10SourceFile> result)
        {
            string full = Path.GetFullPath(document.FileName);
            // Later documents with the same full path are skipped; a null text becomes an empty
            // file.
            if (paths.Add(full)) result.Add(new Net10SourceFile { fileName = full, text = document.Text ?? "" });
        }
    }

    /// <summary>
    /// Drives the main form's status strip. Update writes only while the display is "owned", and
    /// any change to the label made elsewhere drops ownership. While a restore shows, its text
    /// temporarily replaces the message, which is saved and put back afterwards.
    /// </summary>
    internal sealed class Net10StatusDisplay : IDisposable
    {
        sealed class RestoreStatus
        {
            internal Net10RestoreProgress Progress;
            internal Action Cancel;
            internal bool Cancelling;
        }

        /// <summary>
        /// A restore operation appears on the status bar only after it has been running at least
        /// this long.
        /// </summary>
        internal const long RestoreProgressDelayMilliseconds = 2000;
        readonly Form form;
        readonly ToolStripStatusLabel label;
        string lastText;
        /// <summary>
        /// writing is raised around this class's own label writes, so TextChanged does not mistake
        /// them for someone else's text.
        /// </summary>
        bool owned, writing;
        bool disposed;
        readonly Func<string, string> resource;
        readonly StatusStrip strip;
        ToolStripProgressBar indicator;
        ToolStripButton cancel;
        /// <summary>
        /// shownRestore is non-null exactly while the label shows restore text; savedStatus and
        /// savedToolTip hold what to put back.
        /// </summary>
        string savedStatus, shownRestore;
        /// <summary>
        /// Keyed as "source:operationId", so operations from different sources never collide.
        /// </summary>
        readonly Dictionary<string, RestoreStatus> restores = new Dictionary<string, RestoreStatus>();
        bool compilationActive;
        string savedToolTip;
        bool languageVisible = true;
        ToolStripButton restorePackages;
        ToolStripStatusLabel platform, platformDivider;
        Padding messageMargin, stripPadding;
        Func<bool> packagesRequired;
        bool manualRestoreActive;
        Action restoreAction;

        internal void SetPackageRestoreRequired(Func<bool> required, Action action)
        {
            packagesRequired = required;
            restoreAction = action;
            RenderRestore();
        }
        internal void SetManualRestoreActive(bool active)
        {
            manualRestoreActive = active;
            RenderRestore();
        }
        /// <summary>
        /// The restore button shows only when language features are visible, no compilation or
        /// restore is shown, no manual restore runs, and the predicate says packages are needed. It
        /// is created once, placed right after the message label, and later only hidden.
        /// </summary>
        void RenderRestoreButton(bool restoring)
        {
            bool required = languageVisible && !compilationActive && !restoring && !manualRestoreActive && packagesRequired != null && packagesRequired();
            if (required && restorePackages == null)
            {
                restorePackages = new ToolStripButton(resource("NUGET_RESTORE_PACKAGES"))
                {
                    Name = "Net10NuGetRestore",
                    DisplayStyle = ToolStripItemDisplayStyle.Text,
                    ToolTipText = resource("NUGET_RESTORE_PACKAGES_HINT")
                };
                // The action is read at click time, so a later SetPackageRestoreRequired changes
                // what an existing button does.
                restorePackages.Click += (sender, e) => { var action = restoreAction; if (action != null) action(); };
                strip.Items.Insert(strip.Items.IndexOf(label) + 1, restorePackages);
            }
            if (restorePackages != null) restorePackages.Visible = required;
        }

        /// <summary>
        /// Needs exactly one control named statusStrip1 anywhere in the form and its item
        /// toolStripStatusLabel5. Without them label stays null and most members return early. A
        /// null resource lookup returns keys unchanged.
        /// </summary>
        public Net10StatusDisplay(Form form, Func<string, string> resource = null)
        {
            this.form = form;
            this.resource = resource ?? (key => key);
            var controls = form.Controls.Find("statusStrip1", true);
            if (controls.Length == 1)
            {
                var value = controls[0] as StatusStrip;
                if (value != null)
                {
                    strip = value;
                    label = strip.Items["toolStripStatusLabel5"] as ToolStripStatusLabel;
                }
            }
            if (label != null) label.TextChanged += TextChanged;
            if (strip != null)
            {
                stripPadding = strip.Padding;
                strip.Padding = new Padding(stripPadding.Left, stripPadding.Top, stripPadding.Right, stripPadding.Bottom);
            }
            if (label != null)
            {
                messageMargin = label.Margin;
                // Shifts the message 6 pixels right; the original margin is kept so Dispose can
                // restore it.
                label.Margin = new Padding(messageMargin.Left + 6, messageMargin.Top, messageMargin.Right, messageMargin.Bottom);
            }
            if (strip != null)
            {
                var version = strip.Items["toolStripStatusLabel1"] as ToolStripStatusLabel;
                if (version != null)
                {
                    // The platform label and a divider are inserted just before
                    // toolStripStatusLabel1, with fixed width so switching text does not move
                    // other items.
                    platform = new ToolStripStatusLabel(".NET Framework")
                    {
                        Name = "Net10PlatformStatus",
                        AutoSize = false,
                        TextAlign = ContentAlignment.MiddleRight,
                        Margin = new Padding(6, version.Margin.Top, 11, version.Margin.Bottom),
                        Overflow = ToolStripItemOverflow.Never,
                        ToolTipText = ".NET Framework 4.7.2"
                    };
                    platformDivider = new ToolStripStatusLabel
                    {
                        Name = "Net10PlatformDivider",
                        AutoSize = false,
                        Width = 2,
                        Margin = new Padding(0, version.Margin.Top, 6, version.Margin.Bottom),
                        BorderSides = ToolStripStatusLabelBorderSides.Right,
                        Overflow = ToolStripItemOverflow.Never
                    };
                    strip.Items.Insert(strip.Items.IndexOf(version), platform);
                    strip.Items.Insert(strip.Items.IndexOf(version), platformDivider);
                    SetPlatformWidth();
                    strip.FontChanged += PlatformFontChanged;
                }
            }
            if (strip != null)
                foreach (ToolStripItem item in strip.Items)
                {
                    var margin = item.Margin;
                    // Moves up to 3 pixels of each item's top margin to its bottom: Top 5 becomes
                    // Top 2 with Bottom + 3, and Top 1 becomes Top 0 with Bottom + 1.
                    int top = Math.Min(3, margin.Top);
                    item.Margin = new Padding(margin.Left, margin.Top - top, margin.Right, margin.Bottom + top);
                }
        }

        /// <summary>
        /// Text written by anyone else releases ownership, so later Update calls are ignored until
        /// Start or BeginOperation.
        /// </summary>
        void TextChanged(object sender, EventArgs e) { if (!writing && label.Text != lastText) owned = false; }
        public void Start(string text)
        {
            BeginOperation();
            Update(text);
        }
        public void StartReady(bool modern, string readyText)
        {
            if (platform != null)
            {
                platform.Text = modern ? ".NET 10" : ".NET Framework";
                platform.ToolTipText = modern ? ".NET 10" : ".NET Framework 4.7.2";
            }
            Start(readyText);
        }
        void PlatformFontChanged(object sender, EventArgs e)
        {
            SetPlatformWidth();
        }
        /// <summary>
        /// Sized for the wider of the two platform texts plus 2 pixels, and recomputed when the
        /// strip font changes.
        /// </summary>
        void SetPlatformWidth()
        {
            platform.Width = Math.Max(TextRenderer.MeasureText(".NET Framework", platform.Font).Width,
                TextRenderer.MeasureText(".NET 10", platform.Font).Width) + 2;
        }
        public void BeginOperation() { owned = true; }
        internal void SetCompilationActive(bool active)
        {
            compilationActive = active;
            RenderRestore();
        }
        internal void SetLanguageRestoreVisible(bool visible)
        {
            languageVisible = visible;
            RenderRestore();
        }
        /// <summary>
        /// "end" removes the entry and "begin" creates one; any other stage only refreshes an
        /// existing entry, so updates for unknown operations are dropped. Entries without an
        /// operation id are ignored.
        /// </summary>
        internal void ShowRestoreProgress(string source, Net10RestoreProgress value, Action cancelAction)
        {
            if (disposed || label == null || string.IsNullOrEmpty(value.operationId)) return;
            string key = source + ":" + value.operationId;
            if (value.stage == "end") restores.Remove(key);
            else if (value.stage == "begin" || restores.ContainsKey(key))
            {
                RestoreStatus current;
                if (!restores.TryGetValue(key, out current)) restores[key] = current = new RestoreStatus();
                current.Progress = value;
                current.Cancel = cancelAction;
            }
            RenderRestore();
        }
        /// <summary>
        /// Copies the keys first because entries are removed while iterating.
        /// </summary>
        internal void ClearRestores(string source)
        {
            foreach (string key in new List<string>(restores.Keys))
                if (key.StartsWith(source + ":", StringComparison.Ordinal)) restores.Remove(key);
            RenderRestore();
        }

        /// <summary>
        /// Shows the first entry in enumeration order that has run at least 2000 ms and is either
        /// from "compiler" or allowed because no compilation runs and language features are
        /// visible.
        /// </summary>
        void RenderRestore()
        {
            if (disposed || label == null || form.IsDisposed) return;
            RestoreStatus active = null;
            foreach (var pair in restores)
                if (pair.Value.Progress.elapsedMilliseconds >= RestoreProgressDelayMilliseconds &&
                    (pair.Key.StartsWith("compiler:", StringComparison.Ordinal) ||
                     (!compilationActive && languageVisible))) { active = pair.Value; break; }
            RenderRestoreButton(active != null);
            if (active == null)
            {
                // The saved message is put back only if the label still shows the restore text, so
                // text written elsewhere meanwhile is kept.
                if (shownRestore != null && label.Text == shownRestore) WriteLabel(savedStatus);
                if (shownRestore != null) label.ToolTipText = savedToolTip;
                shownRestore = null;
                if (indicator != null) { strip.Items.Remove(indicator); indicator.Dispose(); indicator = null; strip.Items.Remove(cancel); cancel.Dispose(); cancel = null; }
                return;
            }
            // Saves the message only on the transition into restore display, not on every progress
            // update.
            if (shownRestore == null) { savedStatus = label.Text; savedToolTip = label.ToolTipText; }
            if (indicator == null)
            {
                indicator = new ToolStripProgressBar { Name = "Net10NuGetProgress", Width = 65, Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 };
                cancel = new ToolStripButton(resource("NUGET_CANCEL")) { Name = "Net10NuGetCancel", DisplayStyle = ToolStripItemDisplayStyle.Text };
                cancel.Click += (sender, e) => CancelShownRestore();
                int index = strip.Items.IndexOf(label) + 1;
                strip.Items.Insert(index, indicator);
                strip.Items.Insert(index + 1, cancel);
            }
            // The cancel button appears once the operation has run for 5000 ms and is disabled
            // after cancellation starts.
            cancel.Visible = active.Progress.elapsedMilliseconds >= 5000;
            cancel.Enabled = !active.Cancelling;
            string text = active.Cancelling ? resource("NUGET_CANCELLING") : active.Progress.Format(resource);
            // Layout runs first so label.Width is current before the text is fitted to it.
            strip.PerformLayout();
            shownRestore = FitSingleLine(text, label.Font, label.Width);
            label.ToolTipText = text;
            WriteLabel(shownRestore);
        }

        /// <summary>
        /// Flattens line breaks, then binary-searches the longest prefix that fits with an
        /// ellipsis. mid rounds up so low = mid always moves forward; when nothing fits the result
        /// is just "…".
        /// </summary>
        internal static string FitSingleLine(string text, Font font, int width)
        {
            text = text.Replace('\r', ' ').Replace('\n', ' ');
            if (TextRenderer.MeasureText(text, font).Width <= width) return text;
            int low = 0, high = text.Length;
            while (low < high)
            {
                int mid = (low + high + 1) / 2;
                if (TextRenderer.MeasureText(text.Substring(0, mid) + "…", font).Width <= width) low = mid;
                else high = mid - 1;
            }
            return text.Substring(0, low) + "…";
        }

        /// <summary>
        /// Cancels the first eligible entry that has run 5000 ms and is not already cancelling. It
        /// is marked and redrawn before the action runs, so the button is disabled and the
        /// cancelling text shows even if the action takes time.
        /// </summary>
        void CancelShownRestore()
        {
            foreach (var pair in restores)
                if ((pair.Key.StartsWith("compiler:", StringComparison.Ordinal) ||
                     (!compilationActive && languageVisible)) &&
                    pair.Value.Progress.elapsedMilliseconds >= 5000 && !pair.Value.Cancelling)
                {
                    pair.Value.Cancelling = true;
                    RenderRestore();
                    var action = pair.Value.Cancel;
                    if (action != null) action();
                    return;
                }
        }

        void WriteLabel(string text)
        {
            writing = true;
            try { label.Text = text; } finally { writing = false; }
        }

        /// <summary>
        /// Only error and lost-connection messages ("LSP: error —", "LSP: connection lost —") are
        /// shown, and going through Start takes ownership so they display even after someone else
        /// wrote the label.
        /// </summary>
        public void ShowLanguageStatus(string text)
        {
            if (disposed || form.IsDisposed) return;
            if (text.StartsWith("LSP: ошибка — ", StringComparison.Ordinal) ||
                text.StartsWith("LSP: связь потеряна — ", StringComparison.Ordinal)) Start(text);
        }

        /// <summary>
        /// Calls from other threads are re-posted to the form's thread; an
        /// InvalidOperationException from BeginInvoke is ignored and the update is lost.
        /// </summary>
        public void Update(string text)
        {
            if (disposed || form.IsDisposed || label == null) return;
            if (form.InvokeRequired)
            {
                try { form.BeginInvoke(new Action(() => Update(text))); }
                catch (InvalidOperationException) { }
                return;
            }
            if (!owned) return;
            // Removes the 9-character ".NET 10: " prefix, since the platform label already shows
            // the platform.
            if (text != null && text.StartsWith(".NET 10: ", StringComparison.Ordinal)) text = text.Substring(9);
            // While restore text is shown, the new message is only saved and appears when the
            // restore display ends.
            if (shownRestore != null) { savedStatus = lastText = text; return; }
            writing = true;
            try { lastText = text; label.Text = text; }
            finally { writing = false; }
        }

        /// <summary>
        /// Removes every item this class added and restores the strip padding and label margin it
        /// changed.
        /// </summary>
        public void Dispose()
        {
            disposed = true;
            if (indicator != null) { strip.Items.Remove(indicator); indicator.Dispose(); }
            if (cancel != null) { strip.Items.Remove(cancel); cancel.Dispose(); }
            if (restorePackages != null) { strip.Items.Remove(restorePackages); restorePackages.Dispose(); }
            if (label != null) label.TextChanged -= TextChanged;
            if (strip != null && !strip.IsDisposed) strip.Padding = stripPadding;
            if (label != null && !label.IsDisposed) label.Margin = messageMargin;
            if (platform != null) { strip.FontChanged -= PlatformFontChanged; strip.Items.Remove(platform); platform.Dispose(); platform = null; strip.Items.Remove(platformDivider); platformDivider.Dispose(); platformDivider = null; }
        }
    }

    /// <summary>
    /// Contract for the language client the plugin uses: lifecycle, requests and notifications,
    /// plus events for lost connections and package-restore state.
    /// </summary>
    internal interface INet10LanguageClient : IDisposable
    {
        bool IsConnected { get; }
        event Action<Exception> ConnectionLost;
        event Action<Net10RestoreProgress> RestoreProgressChanged;
        event Action<Net10PackageRestoreRequired> PackageRestoreRequiredChanged;
        bool IsRestoringPackages { get; }
        Task CancelPackageRestoreAsync();
        Task StartAsync();
        Task NotifyAsync(string method, object parameters);
        Task<object> RequestAsync(string method, object parameters, CancellationToken cancellation = default(CancellationToken));
        Task StopAsync();
    }
}
