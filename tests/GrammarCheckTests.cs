/*
 * Runs the grammar-check task pane end to end in the host window. A ribbon click starts the check,
 * and its results are read back as thick underlines in the Word document, red for typos and
 * grammar and blue for refactor hints. The tests then call the pane's public methods (userAction,
 * revertAction, activeAction, showResultByType, reload) with JSON in the shape Action builds, and
 * inspect the document's text, underline colour, highlight and selection. Positions are taken from
 * Sample, so the document must hold Sample from offset 0 with each line break counting as one
 * character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Tests
{
    public class GrammarCheckTests
    {
        private const string Sample = "I has teh book.\nThis is alot of work.\nShe ate a apple and the the pear in order to live.";

        /// <summary>
        /// Returns once "teh" is underlined, which the tests take to mean that the check's marks
        /// are in place.
        /// </summary>
        private static WordHost.HostWindow Checked(string text)
        {
            WordHost.HostWindow host = Host.Start(text);
            Ui.Run(() => host.ClickRibbon("SyntaxCheck"));
            Assert.True(Ui.WaitFor(() => Mark(host, "teh") != null), "nothing was underlined");
            return host;
        }

        /// <summary>The underline colour over the text (the first found after the anchor), or null.</summary>
        private static WdColor? Mark(WordHost.HostWindow host, string text, string after = null)
        {
            return Ui.Run(() =>
            {
                Document doc = host.Application.ActiveDocument;
                string all = doc.Range().Text;
                // With after given, the search starts past the end of after's first match. For
                // example, Mark(host, "a", "ate") skips every earlier "a" and lands on the article
                // in "ate a apple".
                int at = after == null ? all.IndexOf(text) : all.IndexOf(text, all.IndexOf(after) + after.Length);
                // Every character of the span must carry a thick underline, so a span that is only
                // partly underlined gives null; the colour is read from its first character.
                bool marked = Enumerable.Range(at, text.Length).All(i => doc.Range(i, i + 1).Underline == WdUnderline.wdUnderlineThick);
                return marked ? doc.Range(at, at + 1).Font.UnderlineColor : (WdColor?)null;
            });
        }

        /// <summary>
        /// Builds one action object with endPos = start + org.Length; for "alot" at 24 in Sample
        /// this gives startPos 24 and endPos 28.
        /// </summary>
        private static string Action(string org, string correct, string opera, string type, int start)
        {
            return string.Format("{{\"startPos\":{0},\"endPos\":{1},\"orgChunk\":\"{2}\",\"correctChunk\":\"{3}\",\"opera\":\"{4}\",\"type\":\"{5}\"}}",
                start, start + org.Length, org, correct, opera, type);
        }

        private static void Settle()
        {
            Thread.Sleep(500);
            Ui.Run(() => { });
        }

        [Fact]
        public void TheButtonUnderlinesTyposAndGrammarRedAndRefactorHintsBlue()
        {
            WordHost.HostWindow host = Checked(Sample);

            // Besides marking the text, the check makes the first custom task pane visible.
            Assert.True(Ui.Run(() => host.AddIn.CustomTaskPanes[0].Visible));
            Assert.Equal(WdColor.wdColorRed, Mark(host, "teh"));
            Assert.Equal(WdColor.wdColorRed, Mark(host, "alot"));
            Assert.Equal(WdColor.wdColorRed, Mark(host, "a", "ate"));
            Assert.Equal(WdColor.wdColorRed, Mark(host, "the the", "and"));
            Assert.Equal(WdColor.wdColorBlue, Mark(host, "in order to"));
            Assert.Null(Mark(host, "book"));
            Assert.Null(Mark(host, "apple"));

            // An edit of the user's is checked again by the realtime check.
            host.Type(Sample.Length, " See teh end.");
            // Type inserted at Sample.Length, the end of the document, so the new "teh" is found
            // by searching after "See".
            Assert.True(Ui.WaitFor(() => Mark(host, "teh", "See") != null), "the edit was not checked");

            // With the services stopped, a re-check clears the old marks and adds none.
            Net.Down();
            Ui.Run(() => host.Pane().reload());
            Settle();
            Assert.Null(Mark(host, "teh"));
        }

        [Fact]
        public void AcceptUndoAndIgnoreKeepTheOtherErrorsInPlace()
        {
            WordHost.HostWindow host = Checked(Sample);
            AlreMex.YdSyntaxCheckPane pane = host.Pane();
            // Offsets from Sample stay valid for every action below, because each earlier change
            // was either undone or lies after the offset in use.
            int alot = Sample.IndexOf("alot"), twice = Sample.IndexOf("the the");

            // "a lot" is one character longer than "alot", so the red mark on "the the" must move
            // one place to the right.
            Ui.Run(() => pane.userAction(Action("alot", "a lot", "accept", "typo", alot)));
            Assert.Contains("This is a lot of work.", host.Text());
            Assert.Null(Mark(host, "a lot"));
            Assert.Equal(WdColor.wdColorRed, Mark(host, "the the", "and"));
            Settle();

            // revertAction undoes the last accept: the text is Sample again and "alot" is red
            // again.
            Ui.Run(() => pane.revertAction());
            Assert.Contains("This is alot of work.", host.Text());
            Assert.Equal(WdColor.wdColorRed, Mark(host, "alot"));
            Settle();

            // After the shift and its undo, a later error is still found where the page says it is.
            Ui.Run(() => pane.userAction(Action("the the", "the", "accept", "grammar", twice)));
            // Changing "the the" to "the" shortens the line by four characters, and "in order to",
            // later on the same line, must keep its blue mark at its new place.
            Assert.Contains("and the pear", host.Text());
            Assert.Equal(WdColor.wdColorBlue, Mark(host, "in order to"));
            Settle();

            // Ignore keeps the text as it is but drops the mark, and the reload below must not
            // bring that mark back while the unignored "alot" is marked again.
            Ui.Run(() => pane.userAction(Action("teh", "the", "ignore", "typo", Sample.IndexOf("teh"))));
            Assert.Null(Mark(host, "teh"));
            Assert.Contains("I has teh book.", host.Text());
            Ui.Run(() => pane.reload());
            Assert.True(Ui.WaitFor(() => Mark(host, "alot") != null));
            Assert.Null(Mark(host, "teh"));
        }

        [Fact]
        public void TheTypeFilterLeavesOnlyItsMarksAndALaterCheckKeepsIt()
        {
            WordHost.HostWindow host = Checked(Sample);
            AlreMex.YdSyntaxCheckPane pane = host.Pane();

            // Only refactor marks stay under this filter: "in order to" is blue, and the red
            // errors lose their marks.
            Ui.Run(() => pane.showResultByType("refactor"));
            Assert.Equal(WdColor.wdColorBlue, Mark(host, "in order to"));
            Assert.Null(Mark(host, "teh"));
            Assert.Null(Mark(host, "the the"));

            // A reload under the filter keeps it in force, so "alot" stays unmarked until the
            // filter is set back to "all".
            Ui.Run(() => pane.reload());
            Settle();
            Assert.True(Ui.WaitFor(() => Mark(host, "in order to") != null));
            Assert.Null(Mark(host, "alot"));

            Ui.Run(() => pane.showResultByType("all"));
            Assert.Equal(WdColor.wdColorRed, Mark(host, "alot"));
        }

        [Fact]
        public void ActiveActionHighlightsTheErrorAndLogsWithTheAppIdAndWordVersion()
        {
            WordHost.HostWindow host = Checked(Sample);
            int alot = Sample.IndexOf("alot");

            // activeAction with an empty opera highlights the four letters of "alot" in yellow and
            // puts the selection start on them; LBUTTONDOWN then removes the highlight.
            Ui.Run(() => host.Pane().activeAction(Action("alot", "a lot", "", "typo", alot)));
            Assert.Equal(WdColorIndex.wdYellow, Ui.Run(() => host.Application.ActiveDocument.Range(alot, alot + 4).HighlightColorIndex));
            Assert.Equal(alot, Ui.Run(() => host.Application.Selection.Start));
            Ui.Run(() => host.Pane().LBUTTONDOWN());
            Assert.Equal(WdColorIndex.wdNoHighlight, Ui.Run(() => host.Application.ActiveDocument.Range(alot, alot + 4).HighlightColorIndex));

            // The ID must be 32 lowercase hex digits and appear as id= in a logged check_unfold
            // line together with word_version=16.0.
            string id = host.Ribbon().GetAppUniqueID();
            Assert.Matches("^[0-9a-f]{32}$", id);
            Assert.True(Ui.WaitFor(() => Net.Services.LogLines.Any(l => l.Contains("action=check_unfold") && l.Contains("&id=" + id) && l.Contains("word_version=16.0"))));
        }

        /// <summary>
        /// A Shapes collection that holds one given shape, used here for a floating shape anchored
        /// at document offset 7.
        /// </summary>
        private class FloatShapes : Shapes
        {
            public FloatShapes(Shape shape) { items.Add(shape); }
        }

        // A table, hyperlink, shape or comment before an error moves its underline in the document,
        // and accepting the error replaces the underlined text.
        [Theory]
        [InlineData("table", 13)]      // past 2 + 3, by 10 - (2 + 3) + 2
        [InlineData("hyperlink", 12)]  // past 2 + 3, by 9 - 3
        [InlineData("shape", 8)]       // by 6 - 2 - 1, less 1
        [InlineData("shape and anchor", 9)]  // by 6 - 2 - 1, less 1; then at 8, past the anchor at 7, by 1
        [InlineData("comment", 7)]     // past the comment's end, by 1
        [InlineData("comment around", 6)]    // inside the comment's scope: not moved
        public void PositionInfosMoveTheUnderline(string kind, int expected)
        {
            // The document is expected x's followed by "teh xx", so "teh" sits at offset expected
            // while the pane receives it at 6; the pane has to move it by the given info to land
            // on it.
            WordHost.HostWindow host = Host.Start(new string('x', expected) + "teh xx");
            AlreMex.YdSyntaxCheckPane pane = host.Pane();
            Ui.Run(() =>
            {
                host.AddIn.CustomTaskPanes[0].Visible = true;
                Document doc = host.Application.ActiveDocument;
                // All four infos are set empty first, so that only the one set for the current
                // case can move the error.
                pane.SetTableInfo(new Dictionary<int, Tuple<int, int, int>>());
                pane.SetHyperLinkInfo(new Dictionary<int, Tuple<int, int, int, string>>());
                pane.SetCommentInfo(new List<Tuple<int, int>>());
                pane.ResetShapeInfo(doc.Shapes, doc.InlineShapes, new Dictionary<int, Tuple<int, int, int>>());
                if (kind == "table") pane.SetTableInfo(new Dictionary<int, Tuple<int, int, int>> { [0] = Tuple.Create(2, 10, 3) });
                if (kind == "hyperlink") pane.SetHyperLinkInfo(new Dictionary<int, Tuple<int, int, int, string>> { [0] = Tuple.Create(2, 9, 3, "http://a.example") });
                if (kind == "shape") pane.ResetShapeInfo(doc.Shapes, doc.InlineShapes, new Dictionary<int, Tuple<int, int, int>> { [0] = Tuple.Create(2, 6, 1) });
                if (kind == "shape and anchor") pane.ResetShapeInfo(new FloatShapes(new Shape { Anchor = doc.Range(7, 8) }), doc.InlineShapes, new Dictionary<int, Tuple<int, int, int>> { [0] = Tuple.Create(2, 6, 1) });
                if (kind == "comment") pane.SetCommentInfo(new List<Tuple<int, int>> { Tuple.Create(2, 4) });
                if (kind == "comment around") pane.SetCommentInfo(new List<Tuple<int, int>> { Tuple.Create(2, 8) });
                // A single typo item: "teh" at position 6, with the correction "the".
                pane.SetItems(new Dictionary<int, Tuple<string, string, string, int, string, string>> { [0] = Tuple.Create("teh", "拼写错误", "the", 6, "typo", "1") }, true);
            });

            Assert.Equal(WdColor.wdColorRed, Mark(host, "teh"));
            Ui.Run(() => pane.userAction(Action("teh", "the", "accept", "typo", 6)));
            Assert.Equal(new string('x', expected) + "the xx", host.Text());
        }
    }
}
