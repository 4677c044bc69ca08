// Stand-in for the ICSharpCode.TextEditor library, which no registry here serves: a read-only,
// scrolling view of a TextDocument that paints its markers, with only the members that Nester calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    /// <summary>
    /// These flags are only stored and nothing in this stub reads them, whereas in the library they
    /// switch folding, the icon bar, invalid-line marks, bracket matching, line-end and space marks
    /// and the vertical ruler on or off.
    /// </summary>
    public class TextEditorControl : UserControl
    {
        private readonly TextAreaControl textAreaControl;

        public TextEditorControl()
        {
            Document = new TextDocument();
            textAreaControl = new TextAreaControl(this) { Dock = DockStyle.Fill };
            Controls.Add(textAreaControl);
        }

        public TextDocument Document { get; private set; }

        public TextAreaControl ActiveTextAreaControl
        {
            get { return textAreaControl; }
        }

        public bool EnableFolding { get; set; }
        public bool IsIconBarVisible { get; set; }
        public bool ShowInvalidLines { get; set; }
        public bool ShowMatchingBracket { get; set; }
        public bool ShowEOLMarkers { get; set; }
        public bool ShowSpaces { get; set; }
        public bool ShowVRuler { get; set; }

        public override string Text
        {
            get { return Document.TextContent; }
            set
            {
                Document.TextContent = value;
                textAreaControl.TextArea.UpdateSize();
                textAreaControl.TextArea.Invalidate();
            }
        }

        public override void Refresh()
        {
            textAreaControl.TextArea.UpdateSize();
            base.Refresh();
        }
    }

    /// <summary>Scrolls the text area, which is as large as the whole text.</summary>
    public class TextAreaControl : Panel
    {
        public TextAreaControl(TextEditorControl editor)
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
            TextArea = new TextArea(editor);
            Controls.Add(TextArea);
        }

        public TextArea TextArea { get; private set; }
    }

    public class TextArea : Control
    {
        private readonly TextEditorControl editor;

        public TextArea(TextEditorControl editor)
        {
            this.editor = editor;
            Font = new Font(FontFamily.GenericMonospace, 9F);
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            TextView = new TextView(this);
        }

        public TextView TextView { get; private set; }

        internal TextDocument Document
        {
            get { return editor.Document; }
        }

        internal void UpdateSize()
        {
            int widest = 0;
            for (int line = 0; line < Document.TotalNumberOfLines; line++)
                widest = Math.Max(widest, TextView.ExpandTabs(Document.GetLineText(line)).Length);
            Size = new Size((int)((widest + 2) * TextView.CharWidth) + 2 * TextView.Margin,
                            Document.TotalNumberOfLines * TextView.LineHeight + 2 * TextView.Margin);
        }

        /// <summary>
        /// Every character is painted in the control's ForeColor and the document's
        /// HighlightingStrategy is never read, unlike the library, where the highlighting strategy
        /// colours the text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            foreach (TextMarker marker in Document.MarkerStrategy.TextMarker)
                TextView.PaintMarker(e.Graphics, marker);
            // Each character is drawn at its own column, so the text lines up with the markers
            // and with the columns that clicks are mapped to.
            int first = Math.Max(0, (e.ClipRectangle.Top - TextView.Margin) / TextView.LineHeight);
            int last = Math.Min(Document.TotalNumberOfLines - 1, (e.ClipRectangle.Bottom - TextView.Margin) / TextView.LineHeight);
            using (Brush brush = new SolidBrush(ForeColor))
            {
                for (int line = first; line <= last; line++)
                {
                    string text = TextView.ExpandTabs(Document.GetLineText(line));
                    for (int column = 0; column < text.Length; column++)
                    {
                        if (text[column] != ' ')
                            e.Graphics.DrawString(text[column].ToString(), Font, brush,
                                                  TextView.Margin + column * TextView.CharWidth,
                                                  TextView.Margin + line * TextView.LineHeight,
                                                  StringFormat.GenericTypographic);
                    }
                }
            }
        }
    }

    /// <summary>Maps between points of the text area and lines and columns; a tab stands for four columns.</summary>
    public class TextView
    {
        internal const int Margin = 2;
        private const int TabSize = 4;
        private readonly TextArea area;

        public TextView(TextArea area)
        {
            this.area = area;
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                CharWidth = g.MeasureString(new string('M', 10), area.Font, PointF.Empty, StringFormat.GenericTypographic).Width / 10;
            }
            LineHeight = area.Font.Height;
        }

        internal float CharWidth { get; private set; }
        internal int LineHeight { get; private set; }

        public Rectangle DrawingPosition
        {
            get { return new Rectangle(Margin, Margin, area.Width - 2 * Margin, area.Height - 2 * Margin); }
        }

        /// <summary>The column and line of a point relative to DrawingPosition.</summary>
        public Point GetLogicalPosition(int x, int y)
        {
            int line = Math.Max(0, Math.Min(y / LineHeight, area.Document.TotalNumberOfLines - 1));
            int visualColumn = (int)Math.Max(0, x / CharWidth);
            string text = area.Document.GetLineText(line);
            int column = 0;
            for (int visual = 0; column < text.Length; column++)
            {
                visual += text[column] == '\t' ? TabSize - visual % TabSize : 1;
                if (visual > visualColumn)
                    break;
            }
            return new Point(column, line);
        }

        internal static string ExpandTabs(string text)
        {
            var result = new System.Text.StringBuilder();
            foreach (char c in text)
            {
                if (c == '\t')
                    result.Append(' ', TabSize - result.Length % TabSize);
                else
                    result.Append(c);
            }
            return result.ToString();
        }

        private int VisualColumn(string lineText, int column)
        {
            return ExpandTabs(lineText.Substring(0, Math.Min(column, lineText.Length))).Length;
        }

        internal void PaintMarker(Graphics g, TextMarker marker)
        {
            TextDocument document = area.Document;
            Point start = document.OffsetToPosition(marker.Offset);
            Point end = document.OffsetToPosition(marker.Offset + marker.Length);
            using (Brush brush = new SolidBrush(marker.Color))
            {
                for (int line = start.Y; line <= end.Y; line++)
                {
                    string text = document.GetLineText(line);
                    int from = line == start.Y ? VisualColumn(text, start.X) : 0;
                    int to = line == end.Y ? VisualColumn(text, end.X) : ExpandTabs(text).Length;
                    g.FillRectangle(brush, Margin + from * CharWidth, Margin + line * LineHeight,
                                    (to - from) * CharWidth, LineHeight);
                }
            }
        }
    }
}
