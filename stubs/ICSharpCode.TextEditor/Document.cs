// Stand-in for the ICSharpCode.TextEditor library that the IDE's editor is built on (not
// served on NuGet): a plain text document with line segments, offset/position conversion,
// markers and change events, with only the members the IDE plug-in uses.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ICSharpCode.TextEditor
{
    /// <summary>
    /// A position in a document: column X and line Y, both from 0.
    /// </summary>
    public struct TextLocation : IEquatable<TextLocation>
    {
        public TextLocation(int column, int line) { X = column; Y = line; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Line { get { return Y; } }
        public int Column { get { return X; } }
        public bool Equals(TextLocation other) { return X == other.X && Y == other.Y; }
        public override bool Equals(object obj) { return obj is TextLocation && Equals((TextLocation)obj); }
        public override int GetHashCode() { return X * 7919 + Y; }
        public static bool operator ==(TextLocation a, TextLocation b) { return a.Equals(b); }
        public static bool operator !=(TextLocation a, TextLocation b) { return !a.Equals(b); }
        public override string ToString() { return "(Line " + Y + ", Col " + X + ")"; }
    }
}

namespace ICSharpCode.TextEditor.Document
{
    public sealed class LineSegment
    {
        internal LineSegment(int offset, int length) { Offset = offset; Length = length; }
        public int Offset { get; private set; }
        /// <summary>
        /// Length without the line break.
        /// </summary>
        public int Length { get; private set; }
    }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(IDocument document, int offset, int length, string text)
        { Document = document; Offset = offset; Length = length; Text = text; }
        public IDocument Document { get; private set; }
        public int Offset { get; private set; }
        /// <summary>
        /// Length of the removed text.
        /// </summary>
        public int Length { get; private set; }
        /// <summary>
        /// The inserted text.
        /// </summary>
        public string Text { get; private set; }
    }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public enum TextMarkerType { SolidBlock, Underlined, WaveLine }

    public class TextMarker
    {
        public TextMarker(int offset, int length, TextMarkerType textMarkerType, Color color)
        { Offset = offset; Length = length; TextMarkerType = textMarkerType; Color = color; }
        public int Offset { get; set; }
        public int Length { get; set; }
        public TextMarkerType TextMarkerType { get; private set; }
        public Color Color { get; private set; }
    }

    public sealed class MarkerStrategy
    {
        readonly List<TextMarker> markers = new List<TextMarker>();
        internal event EventHandler Changed;
        public IList<TextMarker> TextMarker { get { return markers.AsReadOnly(); } }
        public void AddMarker(TextMarker marker) { markers.Add(marker); Changed?.Invoke(this, EventArgs.Empty); }
        public void RemoveMarker(TextMarker marker) { markers.Remove(marker); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public interface IDocument
    {
        string TextContent { get; set; }
        int TextLength { get; }
        int TotalNumberOfLines { get; }
        LineSegment GetLineSegment(int lineNumber);
        char GetCharAt(int offset);
        string GetText(int offset, int length);
        TextLocation OffsetToPosition(int offset);
        int PositionToOffset(TextLocation position);
        void Insert(int offset, string text);
        void Remove(int offset, int length);
        MarkerStrategy MarkerStrategy { get; }
        event DocumentEventHandler DocumentChanged;
    }

    /// <summary>
    /// A document held as one string; line breaks are "\n", "\r\n" or "\r".
    /// </summary>
    public sealed class DefaultDocument : IDocument
    {
        string text = "";
        List<LineSegment> lines = new List<LineSegment> { new LineSegment(0, 0) };
        public MarkerStrategy MarkerStrategy { get; } = new MarkerStrategy();
        public event DocumentEventHandler DocumentChanged;

        public string TextContent
        {
            get { return text; }
            set { Replace(0, text.Length, value ?? ""); }
        }

        public int TextLength { get { return text.Length; } }
        public int TotalNumberOfLines { get { return lines.Count; } }

        public LineSegment GetLineSegment(int lineNumber)
        {
            // A line number below zero or past the last line is clamped to the first or last line
            // in this stub; the library throws ArgumentOutOfRangeException for it instead.
            return lines[Math.Max(0, Math.Min(lineNumber, lines.Count - 1))];
        }

        public char GetCharAt(int offset) { return text[offset]; }
        public string GetText(int offset, int length) { return text.Substring(offset, length); }

        public TextLocation OffsetToPosition(int offset)
        {
            offset = Math.Max(0, Math.Min(offset, text.Length));
            int low = 0, high = lines.Count - 1;
            while (low < high)
            {
                int mid = (low + high + 1) / 2;
                if (lines[mid].Offset <= offset) low = mid; else high = mid - 1;
            }
            return new TextLocation(Math.Min(offset - lines[low].Offset, lines[low].Length), low);
        }

        public int PositionToOffset(TextLocation position)
        {
            var line = GetLineSegment(position.Y);
            return line.Offset + Math.Max(0, Math.Min(position.X, line.Length));
        }

        public void Insert(int offset, string value) { Replace(offset, 0, value); }
        public void Remove(int offset, int length) { Replace(offset, length, ""); }

        void Replace(int offset, int length, string value)
        {
            text = text.Substring(0, offset) + value + text.Substring(offset + length);
            var list = new List<LineSegment>();
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] != '\n' && text[i] != '\r') continue;
                list.Add(new LineSegment(start, i - start));
                if (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                start = i + 1;
            }
            list.Add(new LineSegment(start, text.Length - start));
            lines = list;
            foreach (var marker in MarkerStrategy.TextMarker)
                if (marker.Offset >= offset + length) marker.Offset += value.Length - length;
            DocumentChanged?.Invoke(this, new DocumentEventArgs(this, offset, length, value));
        }
    }
}
