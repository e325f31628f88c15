// Stand-in for Word's object model (Microsoft.Office.Interop.Word), which can't run here.
// Only the types and members the add-in calls: an Application over one plain-text Document, whose
// ranges really replace text and keep per-character underline, underline colour and highlight.
// Paragraphs end in '\r', as in Word. A plain text has no shapes, tables, links or comments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1, wdUnderlineThick = 6 }

    public enum WdColor { wdColorAutomatic = -16777216, wdColorBlue = 16711680, wdColorRed = 255 }

    public enum WdColorIndex { wdNoHighlight = 0, wdYellow = 7 }

    public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler(Selection Sel);

    public class Application
    {
        public Application(Document document)
        {
            ActiveDocument = document;
            ActiveWindow = new Window();
            document.SelectionChanged += () => WindowSelectionChange?.Invoke(Selection);
        }

        /// <summary>
        /// A fixed value, whereas Word reports the version that is installed.
        /// </summary>
        public string Version { get; set; } = "16.0";
        public Document ActiveDocument { get; }
        public Window ActiveWindow { get; }
        public Selection Selection { get { return ActiveDocument.Selection; } }
        public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;
    }

    /// <summary>The host sets Hwnd and the locator that gives a character's screen rectangle.</summary>
    public class Window
    {
        public int Hwnd { get; set; }
        /// <summary>
        /// The default locator gives an empty rectangle for every position, so GetPoint yields all
        /// zeros until the host sets one, whereas Word computes real screen coordinates.
        /// </summary>
        public Func<int, Rectangle> Locator { get; set; } = pos => Rectangle.Empty;

        public void GetPoint(out int ScreenPixelsLeft, out int ScreenPixelsTop, out int ScreenPixelsWidth, out int ScreenPixelsHeight, object obj)
        {
            // The object is cast to Range, so only ranges work here and only their Start is
            // located, whereas Word also accepts shapes and measures the whole object.
            Rectangle r = Locator(((Range)obj).Start);
            ScreenPixelsLeft = r.Left; ScreenPixelsTop = r.Top; ScreenPixelsWidth = r.Width; ScreenPixelsHeight = r.Height;
        }
    }

    public class Document
    {
        internal struct CharFormat
        {
            public WdUnderline Underline;
            public WdColor UnderlineColor;
            public WdColorIndex Highlight;
        }

        internal readonly StringBuilder text = new StringBuilder();
        internal readonly List<CharFormat> formats = new List<CharFormat>();

        public Document(string content)
        {
            // Word always keeps a final paragraph mark at the end of the main story; this stub
            // keeps the content as given, so "" gives an empty document whose Content.Text is "".
            content = content.Replace("\r\n", "\r").Replace('\n', '\r');
            text.Append(content);
            for (int i = 0; i < content.Length; i++) formats.Add(NewFormat());
            Selection = new Selection(this);
        }

        /// <summary>Raised after the text or its formatting changed.</summary>
        public event Action Changed;
        internal event Action SelectionChanged;

        public Selection Selection { get; }
        public Shapes Shapes { get; } = new Shapes();
        public InlineShapes InlineShapes { get; } = new InlineShapes();
        public Tables Tables { get; } = new Tables();
        public Hyperlinks Hyperlinks { get; } = new Hyperlinks();
        public Comments Comments { get; } = new Comments();

        public Range Range(int Start = 0, int End = -1)
        {
            return new Range(this, Start, End < 0 ? text.Length : End);
        }

        public Range Content { get { return Range(); } }

        /// <summary>The stand-in keeps no undo stack.</summary>
        public void UndoClear() { }

        internal static CharFormat NewFormat()
        {
            return new CharFormat { UnderlineColor = WdColor.wdColorAutomatic };
        }

        internal void Replace(int start, int end, string value)
        {
            value = value ?? "";
            CharFormat f = start < end ? formats[start] : NewFormat();
            text.Remove(start, end - start).Insert(start, value);
            formats.RemoveRange(start, end - start);
            for (int i = 0; i < value.Length; i++) formats.Insert(start + i, f);
            int shift = value.Length - (end - start);
            if (Selection.Start >= end) Selection.SetRange(Selection.Start + shift, Selection.End + shift, false);
            else if (Selection.End > text.Length) Selection.SetRange(Math.Min(Selection.Start, text.Length), text.Length, false);
            OnChanged();
        }

        internal void Format(int start, int end, Func<CharFormat, CharFormat> change)
        {
            for (int i = start; i < end; i++) formats[i] = change(formats[i]);
            OnChanged();
        }

        internal void OnChanged() { Changed?.Invoke(); }
        internal void OnSelectionChanged() { SelectionChanged?.Invoke(); }
    }

    public class Range
    {
        private readonly Document doc;

        internal Range(Document document, int start, int end)
        {
            doc = document;
            Start = Math.Max(0, Math.Min(start, doc.text.Length));
            End = Math.Max(Start, Math.Min(end, doc.text.Length));
        }

        public int Start { get; }
        public int End { get; }

        public string Text
        {
            get { return doc.text.ToString(Start, End - Start); }
            set { doc.Replace(Start, End, value); }
        }

        public WdUnderline Underline
        {
            // Only the first character is read, whereas Word returns wdUndefined (9999999) when
            // the characters in the range differ; an empty range gives wdUnderlineNone here.
            get { return Start < End ? doc.formats[Start].Underline : WdUnderline.wdUnderlineNone; }
            set { doc.Format(Start, End, f => { f.Underline = value; return f; }); }
        }

        public WdColorIndex HighlightColorIndex
        {
            // As with Underline, a mixed range reports its first character rather than Word's
            // wdUndefined.
            get { return Start < End ? doc.formats[Start].Highlight : WdColorIndex.wdNoHighlight; }
            set { doc.Format(Start, End, f => { f.Highlight = value; return f; }); }
        }

        public Font Font { get { return new Font(this, doc); } }

        public void Select()
        {
            doc.Selection.SetRange(Start, End, true);
        }
    }

    public class Font
    {
        private readonly Range range;
        private readonly Document doc;

        internal Font(Range r, Document d) { range = r; doc = d; }

        public WdUnderline Underline
        {
            get { return range.Underline; }
            set { range.Underline = value; }
        }

        public WdColor UnderlineColor
        {
            get { return range.Start < range.End ? doc.formats[range.Start].UnderlineColor : WdColor.wdColorAutomatic; }
            set { doc.Format(range.Start, range.End, f => { f.UnderlineColor = value; return f; }); }
        }
    }

    public class Selection
    {
        private readonly Document doc;

        internal Selection(Document d) { doc = d; }

        public int Start { get; private set; }
        public int End { get; private set; }
        public Range Range { get { return doc.Range(Start, End); } }

        /// <summary>Moves the selection, as the user's caret or the add-in does.</summary>
        public void SetRange(int start, int end, bool notify = true)
        {
            Start = start; End = end;
            if (notify) doc.OnSelectionChanged();
        }

        /// <summary>Replaces the selected text and leaves the caret after it.</summary>
        public void TypeText(string Text)
        {
            int start = Start;
            doc.Replace(Start, End, Text);
            SetRange(start + Text.Length, start + Text.Length);
        }
    }

    public class WordCollection<T> : IEnumerable
    {
        /// <summary>
        /// Nothing ever adds to these lists, so every such collection stays empty and has no
        /// indexer, unlike Word's 1-based collections.
        /// </summary>
        protected readonly List<T> items = new List<T>();
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Shape { public Range Anchor { get; set; } }
    public class Shapes : WordCollection<Shape> { }
    public class InlineShape { public Range Range { get; set; } }
    public class InlineShapes : WordCollection<InlineShape> { }
    public class Table { public Range Range { get; set; } }
    public class Tables : WordCollection<Table> { }
    public class Hyperlink { public Range Range { get; set; } public string Address { get; set; } public string TextToDisplay { get; set; } }
    public class Hyperlinks : WordCollection<Hyperlink> { }
    public class Comment { public Range Scope { get; set; } }
    public class Comments : WordCollection<Comment> { }
}
