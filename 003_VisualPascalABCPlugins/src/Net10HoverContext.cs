/*
 * Snapshots a document around the identifier under a hover position and converts a hover reply
 * into display text. Capture returns null unless the position lies on an identifier character. The
 * context keeps the file name, the full text and the word's start and end offsets. IsCurrent and
 * Contains let callers tell whether the snapshot still matches the editor and whether a later
 * position falls on the same word.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using ControlControl = System.Windows.Forms.Control;

namespace VisualPascalABCPlugins
{
    internal sealed class Net10HoverContext
    {
        internal readonly ICodeFileDocument Document;
        internal readonly string FileName;
        internal readonly string Text;
        internal readonly TextLocation Position;
        private readonly int start;
        private readonly int end;

        private Net10HoverContext(ICodeFileDocument document, TextLocation position, int offset)
        {
            Document = document;
            FileName = document.FileName;
            Text = document.TextEditor.Document.TextContent;
            Position = position;
            start = offset;
            // The bounds grow in both directions over letters, digits and underscores. For "foo_1
            // +" with the offset on 'o', start becomes 0 and end becomes 5, with end exclusive.
            end = offset + 1;
            while (start > 0 && IsIdentifier(Text[start - 1])) start--;
            while (end < Text.Length && IsIdentifier(Text[end])) end++;
        }

        private static bool IsIdentifier(char ch) { return char.IsLetterOrDigit(ch) || ch == '_'; }

        internal static Net10HoverContext Capture(ICodeFileDocument document, TextLocation position)
        {
            var doc = document.TextEditor.Document;
            if (position.Y < 0 || position.Y >= doc.TotalNumberOfLines) return null;
            var line = doc.GetLineSegment(position.Y);
            // A position at or past the end of the line returns null, so hovering beyond the text
            // captures nothing.
            if (position.X < 0 || position.X >= line.Length) return null;
            int offset = line.Offset + position.X;
            return IsIdentifier(doc.GetCharAt(offset)) ? new Net10HoverContext(document, position, offset) : null;
        }

        internal bool IsCurrent
        {
            get
            {
                // A disposed editor, a renamed file or any text change makes the snapshot stale.
                return !Document.TextEditor.IsDisposed &&
                    string.Equals(FileName, Document.FileName, StringComparison.Ordinal) &&
                    Text == Document.TextEditor.Document.TextContent;
            }
        }

        internal bool Contains(TextLocation position)
        {
            // Only positions on the captured line count; the offset is computed from the current
            // line start and tested against the half-open word range.
            if (!IsCurrent || position.Y != Position.Y || position.X < 0) return false;
            int offset = Document.TextEditor.Document.GetLineSegment(position.Y).Offset + position.X;
            return offset >= start && offset < end;
        }

        internal static string Description(object response)
        {
            var data = response as IDictionary<string, object>;
            object contents;
            return data != null && data.TryGetValue("contents", out contents) ? Content(contents) : null;
        }

        /// <summary>
        /// Accepts a plain string, a dictionary holding a "value" string, or a list of either. List
        /// parts are joined by newlines with blank parts dropped, so an empty list gives an empty
        /// string rather than null.
        /// </summary>
        private static string Content(object value)
        {
            var text = value as string;
            if (text != null) return text;
            var markdown = value as IDictionary<string, object>;
            if (markdown != null)
            {
                object content;
                return markdown.TryGetValue("value", out content) ? content as string : null;
            }
            var items = value as IEnumerable;
            if (items == null) return null;
            var parts = new List<string>();
            foreach (var item in items)
            {
                var part = Content(item);
                if (!string.IsNullOrWhiteSpace(part)) parts.Add(part);
            }
            return string.Join(Environment.NewLine, parts);
        }
    }
}
