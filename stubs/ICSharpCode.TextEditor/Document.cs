// Stand-in for the ICSharpCode.TextEditor library, which no registry here serves: the document,
// its markers and the highlighting strategy, with only the members that Nester calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ICSharpCode.TextEditor.Document
{
    public enum TextMarkerType { SolidBlock, Underlined }

    /// <summary>A coloured range of the document's text.</summary>
    public class TextMarker
    {
        public TextMarker(int offset, int length, TextMarkerType textMarkerType, Color color)
        {
            Offset = offset;
            Length = length;
            TextMarkerType = textMarkerType;
            Color = color;
        }

        public int Offset { get; private set; }
        public int Length { get; private set; }
        public TextMarkerType TextMarkerType { get; private set; }
        public Color Color { get; private set; }
    }

    /// <summary>The markers of a document, painted in the order they were added.</summary>
    public class MarkerStrategy
    {
        private readonly List<TextMarker> markers = new List<TextMarker>();

        public IList<TextMarker> TextMarker
        {
            get { return markers; }
        }

        public void AddMarker(TextMarker marker)
        {
            markers.Add(marker);
        }

        public void RemoveAll(Predicate<TextMarker> match)
        {
            markers.RemoveAll(match);
        }
    }

    /// <summary>Nothing is highlighted: every strategy shows plain text.</summary>
    public interface IHighlightingStrategy
    {
        string Name { get; }
    }

    public static class HighlightingStrategyFactory
    {
        private class PlainHighlightingStrategy : IHighlightingStrategy
        {
            public string Name { get; set; }
        }

        public static IHighlightingStrategy CreateHighlightingStrategy(string name)
        {
            return new PlainHighlightingStrategy { Name = name };
        }
    }

    /// <summary>
    /// The text with its lines. Offsets count characters of the text as it was set, line ends
    /// (CRLF, LF or CR) included; a position is a column (X) and a line (Y), both from 0.
    /// </summary>
    public class TextDocument
    {
        private string text = string.Empty;
        private readonly List<int> lineStarts = new List<int> { 0 };

        public TextDocument()
        {
            MarkerStrategy = new MarkerStrategy();
        }

        public MarkerStrategy MarkerStrategy { get; private set; }
        public IHighlightingStrategy HighlightingStrategy { get; set; }
        public bool ReadOnly { get; set; }

        public string TextContent
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                lineStarts.Clear();
                lineStarts.Add(0);
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    if (text[i] == '\n' || text[i] == '\r')
                        lineStarts.Add(i + 1);
                }
            }
        }

        public int TotalNumberOfLines
        {
            get { return lineStarts.Count; }
        }

        public string GetText(int offset, int length)
        {
            return text.Substring(offset, length);
        }

        /// <summary>The line's text without its line end.</summary>
        public string GetLineText(int line)
        {
            int start = lineStarts[line];
            int end = line + 1 < lineStarts.Count ? lineStarts[line + 1] : text.Length;
            while (end > start && (text[end - 1] == '\n' || text[end - 1] == '\r'))
                end--;
            return text.Substring(start, end - start);
        }

        public int GetLineNumberForOffset(int offset)
        {
            int line = lineStarts.BinarySearch(offset);
            return line >= 0 ? line : ~line - 1;
        }

        public Point OffsetToPosition(int offset)
        {
            int line = GetLineNumberForOffset(offset);
            return new Point(offset - lineStarts[line], line);
        }

        /// <summary>A column past the line's end stops at the end; a line past the last, at the last.</summary>
        public int PositionToOffset(Point position)
        {
            int line = Math.Max(0, Math.Min(position.Y, lineStarts.Count - 1));
            int column = Math.Max(0, Math.Min(position.X, GetLineText(line).Length));
            return lineStarts[line] + column;
        }
    }
}
