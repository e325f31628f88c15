/*
 * Hosts a WebBrowser side pane that lists proofreading results and lets page script accept,
 * dismiss or undo them in the active Word document. Results arrive as int-keyed tuples through
 * SetItems and the Set/Reset methods; the pane turns them into JSON for the page's showResult
 * script function and uses them to underline errors in the document. Result positions are in
 * checked-text coordinates, so GetBuffer, and the inline copies of its steps in MarkErrors and
 * ClearErrors, add offsets for tables, hyperlinks, shapes and comments before touching a Word
 * range. Each accept or dismiss stays pending until the next action or GetUserActionSeq records
 * it, which lets revertAction undo only the latest one. Accepting a correction whose length
 * differs shifts later results on a worker task under m_resultLock, and the list is then redrawn
 * on the UI thread.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using Newtonsoft.Json.Linq;
using Task = System.Threading.Tasks.Task;

namespace AlreMex
{
    /// <summary>
    /// WebBrowser.ObjectForScripting accepts only a COM-visible object, and the constructor hands
    /// this pane to it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class YdSyntaxCheckPane : UserControl
    {
        /// <summary>
        /// Current results keyed by an int id. As SetItems maps them, Item1 is the original chunk,
        /// Item2 the reason, Item3 the correction, Item4 the start in checked-text coordinates,
        /// Item5 the type compared against "typo", "grammar" and "refactor", and Item6 a sub-type
        /// that must parse as an int. userAction removes entries and revertAction adds them back.
        /// </summary>
        private Dictionary<int, Tuple<string, string, string, int, string, string>> syntaxcheckResult = new Dictionary<int, Tuple<string, string, string, int, string, string>>();
        /// <summary>
        /// Per-result sentence data under the same keys as syntaxcheckResult, because
        /// UpdateErrorInfo indexes both with one key. Item1 and Item2 are matched against an
        /// action's start and end, Item3 is the sentence written as orgSent, Item4 is this error's
        /// 1-based slot in the sentence and Item5 the number of slots.
        /// </summary>
        private Dictionary<int, Tuple<int, int, string, int, int>> syntaxcheckInfo = new Dictionary<int, Tuple<int, int, string, int, int>>();
        /// <summary>
        /// Guards syntaxcheckResult and syntaxcheckInfo: UpdateErrorInfo shifts them on a worker task
        /// while the page's next accept or undo changes them on the UI thread.
        /// </summary>
        private readonly object m_resultLock = new object();
        /// <summary>
        /// Table entries read by GetTableBuffer and its inline copies: a position past Item1 +
        /// Item3 is pushed forward by Item2 - (Item1 + Item3) + 2.
        /// </summary>
        private Dictionary<int, Tuple<int, int, int>> syntaxtableInfo = new Dictionary<int, Tuple<int, int, int>>();
        /// <summary>
        /// Hyperlink entries read by GetHyLinkBuffer: Item1 and Item3 bound a span, and positions
        /// inside or past that span are shifted by amounts derived from Item2 - Item3.
        /// </summary>
        private Dictionary<int, Tuple<int, int, int, string>> syntaxcheckHyperlinkInfo = new Dictionary<int, Tuple<int, int, int, string>>();
        /// <summary>
        /// Floating shapes whose anchor ranges are added to positions at or past each anchor start.
        /// This field is read without a null check, so it must be set before any position is
        /// mapped.
        /// </summary>
        private Shapes floatShape = null;
        /// <summary>
        /// Inline shapes; each one starting before a position adds its range length minus its range
        /// text length. Null is allowed here.
        /// </summary>
        private InlineShapes InlineShape = null;
        /// <summary>
        /// Shape entries used by GetShapeBuffer: each one whose Item1 lies before a position adds
        /// Item2 - Item1 - Item3, then one is subtracted per matching entry.
        /// </summary>
        private Dictionary<int, Tuple<int, int, int>> floatinlineShapes = new Dictionary<int, Tuple<int, int, int>>();
        /// <summary>
        /// Comment entries; each one whose Item2 lies before a position adds one to that position.
        /// </summary>
        private List<Tuple<int, int>> commentInfo = new List<Tuple<int, int>>();
        /// <summary>
        /// Recorded decisions: one object per sentence with orgSent and an errorPosInfos array that
        /// holds an isAccepted/isIgnored pair per error slot. SetActionInfo builds it and
        /// GetUserActionSeq returns it.
        /// </summary>
        private JArray userActionSeq = new JArray();
        /// <summary>
        /// Scale sent as dpi in each payload. It starts at 1 and is refreshed only in
        /// SetSyntaxStatus, so SetItems sends the last value read there.
        /// </summary>
        private float m_dpi = 1f;

        /// <summary>
        /// Filter that SetSyntaxStatus and SetItems pass to MarkErrors; ReSetErrorType and
        /// showResultByType set it.
        /// </summary>
        private string strShowType = "all";
        /// <summary>
        /// Document ranges underlined while all types are shown, keyed by the count at the time of
        /// adding, and passed to the ribbon through UpdateClearPos. Only ClearPos empties it.
        /// </summary>
        private Dictionary<int,Tuple<int,int>> clearPos = new Dictionary<int, Tuple<int, int>>();
        /// <summary>
        /// The result entry removed by the latest userAction, kept so revertAction can restore its
        /// text, underline and dictionary entry.
        /// </summary>
        private Tuple<string, string, string, int, string, string> preItem = new Tuple<string, string, string, int, string, string>("", "", "", 0, "", "");
        /// <summary>
        /// The latest action not yet written to userActionSeq: start, end, accepted flag, original
        /// chunk and correction. A pending action is one with Item1 &lt; Item2 and Item2 &gt; 0, so
        /// the all-zero tuple means none.
        /// </summary>
        private Tuple<int, int, bool, string, string> preAction = new Tuple<int, int, bool, string, string>(0, 0, false, "", "");
        /// <summary>
        /// Key of preItem, so revertAction re-adds the entry under its old id.
        /// </summary>
        private int preKey = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel SyntaxCheckMainLayout;
        private System.Windows.Forms.WebBrowser SyntaxCheckWnd;

        public YdSyntaxCheckPane()
        {
            InitializeComponent();
            if(SyntaxCheckWnd != null)
            {
                // Page script calls this pane's public methods, such as userAction, revertAction
                // and showResultByType, through window.external.
                SyntaxCheckWnd.ObjectForScripting = this;
                SyntaxCheckWnd.ScriptErrorsSuppressed = true;
            }

            // Reading Handle forces the window handle to be created on the UI thread now.
            // UpdateErrorInfo later calls this.BeginInvoke from a worker task, and BeginInvoke needs an
            // existing handle.
            IntPtr iHandle = this.Handle;
        }

        /// <summary>
        /// Navigates with the browser hidden. DocumentCompleted hides it again, so the page shows
        /// only once showWebBrowser is called.
        /// </summary>
        public void OpenUrl(string strUrl)
        {
            if (SyntaxCheckWnd != null)
            {
                SyntaxCheckWnd.Visible = false;
                SyntaxCheckWnd.Navigate(strUrl);
            }
        }

        public void showWebBrowser()
        {
            if(SyntaxCheckWnd != null)
            {
                SyntaxCheckWnd.Visible = true;
            }
        }

        /// <summary>
        /// The script function receives the strings as its arguments. When the browser has no
        /// document the call is skipped and the data is not kept.
        /// </summary>
        private void CallJsFunc(string strFunc, string[] args)
        {
            if (SyntaxCheckWnd != null && SyntaxCheckWnd.Document != null)
            {
                SyntaxCheckWnd.Document.InvokeScript(strFunc, args);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the control and then to its HTML document; nothing happens while
        /// no document exists.
        /// </summary>
        public void SetWebFocus()
        {
            if(SyntaxCheckWnd != null && SyntaxCheckWnd.Document != null)
            {
                SyntaxCheckWnd.Select();
                SyntaxCheckWnd.Focus();
                SyntaxCheckWnd.Document.Focus();
            }
        }

        public void SetupUiForDpi()
        {
            //计算DPI值,动态设置图片的大小
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(Handle);
            float scale = g.DpiX / 96.0f;
            g.Dispose();
            System.Drawing.Size imageSize = new System.Drawing.Size();
            imageSize.Width = (int)(24 * scale + 0.5);
            imageSize.Height = (int)(24 * scale + 0.5);
        }

        private void SyntaxCheckWnd_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Applies the ribbon's DPI scale as CSS zoom on the page body; for example, a scale of
            // 1.5 gives the style zoom:1.5.
            float scale = Globals.Ribbons.YdWordRibbonBar.GetDpiScale();
            SyntaxCheckWnd.Document.Body.Style = string.Format("zoom:{0}", scale);
            SyntaxCheckWnd.Visible = false;

        }

        /// <summary>
        /// Stores the caller's dictionaries by reference, not as copies, so the caller and this
        /// pane see each other's changes: removals in userAction and shifts in UpdateErrorInfo
        /// alter the caller's objects too.
        /// </summary>
        public void ResetResultInfo(Dictionary<int, Tuple<string, string, string, int, string, string>> lresult, Dictionary<int, Tuple<int, int, string, int, int>> linfo, Dictionary<int, Tuple<int, int, int, string>> linkinfo, Dictionary<int, Tuple<int, int, int>> tableinfo)
        {
            this.syntaxcheckResult = lresult;
            this.syntaxcheckInfo = linfo;
            this.syntaxcheckHyperlinkInfo = linkinfo;
            this.syntaxtableInfo = tableinfo;
        }

        public void ResetShapeInfo(Shapes FloatShape, InlineShapes inlineShape, Dictionary<int, Tuple<int, int, int>> FloatInlineShapes)
        {
            this.floatShape = FloatShape;
            this.InlineShape = inlineShape;
            this.floatinlineShapes = FloatInlineShapes;
        }

        public void ReSetErrorType(string showType)
        {
            this.strShowType = showType;
        }

        /// <summary>
        /// Unlike the other setters, this one takes a shallow copy, so later clears or shifts of
        /// syntaxcheckInfo leave the caller's dictionary alone.
        /// </summary>
        public void SetCheckInfo(Dictionary<int, Tuple<int, int, string, int, int>> lInfo)
        {
            syntaxcheckInfo = lInfo.ToDictionary(k => k.Key, v => v.Value);
        }

        public void SetHyperLinkInfo(Dictionary<int, Tuple<int, int, int, string>> linkInfo)
        {
            this.syntaxcheckHyperlinkInfo = linkInfo;
        }

        public void SetFloatShapes(Shapes FloatShape, Dictionary<int, Tuple<int, int, int>> FloatInlineShapes)
        {
            this.floatShape = FloatShape;
            this.floatinlineShapes = FloatInlineShapes;
        }

        public void SetInlineShapes(InlineShapes inlineShape)
        {
            this.InlineShape = inlineShape;
        }

        public void SetCommentInfo(List<Tuple<int, int>> comments)
        {
            this.commentInfo = comments;
        }

        public void ReSetActionSeq()
        {
            userActionSeq.Clear();
        }

        /// <summary>
        /// Clears in place, which also empties a dictionary shared through ResetResultInfo.
        /// </summary>
        public void ReSetCheckInfo()
        {
            syntaxcheckInfo.Clear();
        }

        /// <summary>
        /// Empties the results in place and tells the page to clear its list through the status
        /// "clearResult".
        /// </summary>
        public void ReSetSyntaxCheckResult()
        {
            syntaxcheckResult.Clear();
            SetSyntaxStatus("clearResult");
        }

        /// <summary>
        /// The message is sent as the status field of a payload with an empty data array.
        /// </summary>
        public void SetErrorMsg(string errorMsg)
        {
            SetSyntaxStatus(errorMsg);
        }

        public void SetTableInfo(Dictionary<int, Tuple<int, int, int>> TableInfo)
        {
            this.syntaxtableInfo = TableInfo;
        }

        /// <summary>
        /// Actions are written only when the next one starts, so the still-pending last action is
        /// recorded here before returning, and the pending state is then cleared.
        /// </summary>
        public JArray GetUserActionSeq()
        {
            //最后一步Action操作检查
            if (preAction.Item1 < preAction.Item2 && preAction.Item2 > 0)
            {
                SetActionInfo(preAction.Item1, preAction.Item2, preAction.Item3);
                preItem = new Tuple<string, string, string, int, string, string>("", "", "", 0, "", "");
                preAction = new Tuple<int, int, bool, string, string>(0, 0, false, "", "");
                preKey = 0;
            }
            return userActionSeq;
        }
        //设置操作记录
        private void SetActionInfo(int start, int end, bool bAccepted)
        {
            // Finds the syntaxcheckInfo entry whose start and end equal the action's, and marks
            // that error's slot in its sentence record: accepted sets isAccepted, otherwise
            // isIgnored.
            JObject accept = new JObject
            {
                { "isAccepted", bAccepted },
                { "isIgnored", !bAccepted }
            };

            JObject untouched = new JObject();
            untouched.Add("isAccepted", false );
            untouched.Add("isIgnored", false);

            // Locked because UpdateErrorInfo replaces syntaxcheckInfo entries on a worker task.
            lock (m_resultLock)
            {
                foreach (KeyValuePair<int, Tuple<int, int, string, int, int>> kvp in syntaxcheckInfo)
                {
                    if (kvp.Value.Item1 == start && kvp.Value.Item2 == end)
                    {
                        foreach (JToken token in userActionSeq)
                        {
                            // A record for this sentence already exists: only this error's slot is
                            // overwritten, and the method returns at once, leaving the other slots
                            // as earlier actions set them.
                            if (token["orgSent"].ToString() == kvp.Value.Item3)
                            {
                                int cur = kvp.Value.Item4 - 1;
                                token["errorPosInfos"][cur] = accept;
                                return;
                            }
                        }

                        // First action in this sentence: the record gets Item5 slots, all
                        // untouched except this error's.
                        JObject item = new JObject();
                        item["orgSent"] = kvp.Value.Item3;
                        if (kvp.Value.Item5 == 1)
                        {
                            item["errorPosInfos"] = new JArray
                            {
                                accept
                            };
                        }
                        else
                        {
                            JArray arr = new JArray();
                            for (int i = 0; i < kvp.Value.Item5 - 1; i++)
                            {
                                arr.Add(untouched);
                            }
                            // Example: with Item5 = 3 and Item4 = 2, two untouched entries are
                            // added, and inserting at index 1 gives [untouched, accept,
                            // untouched].
                            arr.Insert(kvp.Value.Item4 - 1, accept);

                            item["errorPosInfos"] = arr;
                        }

                        userActionSeq.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the underlines of the group not being shown: "typo" or "grammar" clears refactor
        /// entries, "refactor" clears typo and grammar entries, and "all" clears nothing. Positions
        /// are mapped with the same kinds of offsets, in the same order, as GetBuffer.
        /// </summary>
        private void ClearErrors(string type)
        {
            if (type == "all") return;

            if (syntaxcheckResult == null) return;
            Microsoft.Office.Interop.Word.Document doc = Globals.AlreMex.Application.ActiveDocument;
            foreach (KeyValuePair<int, Tuple<string, string, string, int, string, string>> kvp in syntaxcheckResult)
            {
                if ((kvp.Value.Item5 == "refactor" && (type == "typo" || type == "grammar") )
                    || ((kvp.Value.Item5 == "typo" || kvp.Value.Item5 == "grammar") && type == "refactor"))
                {
                    // A position past the document's text length ends the whole method, so entries
                    // after it in enumeration order are left as they are.
                    if (kvp.Value.Item4 > doc.Range().Text.Length)
                        return;
                    int iErrorPos = kvp.Value.Item4;

                    //table
                    if (syntaxtableInfo.Count > 0)
                    {
                        // Tables compare the unshifted position. Each later step compares the
                        // position plus the offset gathered so far in its own loop.
                        int npos = 0;
                        foreach (KeyValuePair<int, Tuple<int, int, int>> kp in syntaxtableInfo)
                        {
                            if (iErrorPos > kp.Value.Item1 + kp.Value.Item3)
                            {
                                npos += (kp.Value.Item2 - (kp.Value.Item1 + kp.Value.Item3) + 2);
                            }
                        }
                        iErrorPos += npos;
                    }

                    //hyperLink
                    if (syntaxcheckHyperlinkInfo.Count > 0)
                    {
                        int npos = 0;
                        foreach (KeyValuePair<int, Tuple<int, int, int, string>> kp in syntaxcheckHyperlinkInfo)
                        {
                            if (iErrorPos + npos > kp.Value.Item1 + kp.Value.Item3)
                            {
                                npos += (kp.Value.Item2 - kp.Value.Item3);
                            }
                            if (iErrorPos + npos > kp.Value.Item1 && iErrorPos + npos < kp.Value.Item1 + kp.Value.Item3)
                            {
                                npos += (kp.Value.Item2 - kp.Value.Item3 - 1);
                            }
                        }
                        iErrorPos += npos;
                    }

                    //shape
                    if (floatinlineShapes.Count > 0)
                    {
                        int npos = 0;
                        int destSpace = 0;
                        foreach (KeyValuePair<int, Tuple<int, int, int>> kp in floatinlineShapes)
                        {
                            if (iErrorPos + npos > kp.Value.Item1)//増減(插入一个字符才+1, delete不算)
                            {
                                destSpace++;
                                npos += (kp.Value.Item2 - kp.Value.Item1 - kp.Value.Item3);
                            }
                        }
                        iErrorPos = iErrorPos + npos - destSpace;
                    }

                    //del shape
                    if (floatShape.Count > 0)
                    {
                        int npos = 0;
                        foreach (Microsoft.Office.Interop.Word.Shape ns in floatShape)
                        {
                            Microsoft.Office.Interop.Word.Range r = ns.Anchor;
                            if (iErrorPos + npos >= r.Start)
                            {
                                npos += r.End - r.Start;
                            }
                        }
                        iErrorPos += npos;
                    }

                    if (InlineShape != null && InlineShape.Count > 0)
                    {
                        int npos = 0;
                        foreach (Microsoft.Office.Interop.Word.InlineShape ns in InlineShape)
                        {
                            Microsoft.Office.Interop.Word.Range r = ns.Range;
                            if (iErrorPos + npos > r.Start)
                            {
                                npos += (r.End - r.Start - r.Text.Length);
                            }
                        }
                        iErrorPos += npos;
                    }

                    if (commentInfo != null && commentInfo.Count > 0)
                    {
                        int npos = 0;
                        foreach (Tuple<int,int> kvd in commentInfo)
                        {
                            if(iErrorPos + npos > kvd.Item2)
                            {
                                npos += 1;
                            }
                        }
                        iErrorPos += npos;
                    }

                    // The end is clamped to the document end so the range never reaches past it.
                    int end = iErrorPos + kvp.Value.Item1.Length > doc.Range().End ? doc.Range().End : iErrorPos + kvp.Value.Item1.Length;
                    doc.Range(iErrorPos, end).Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone;
                }
            }
        }

        /// <summary>
        /// Underlines results of the given type, typo and grammar in thick red and refactor in
        /// thick blue, and both groups for "all". All positions are mapped first; each range is
        /// then underlined only if its document text still equals the original chunk. Nothing
        /// happens while the pane is hidden, any exception is swallowed, and real-time checking
        /// restarts in either case.
        /// </summary>
        private void MarkErrors(string type)
        {
            if (!this.Visible) return;
            try
            {
                //标注对应的红色或蓝色
                List<Tuple<int, int, string, string>> lTuples = new List<Tuple<int, int, string, string>>();
                foreach (var kvp in syntaxcheckResult)
                {
                    int iErrorPos = kvp.Value.Item4;
                    //table
                    if (syntaxtableInfo.Count > 0)
                    {
                        int npos = 0;
                        foreach (KeyValuePair<int, Tuple<int, int, int>> kp in syntaxtableInfo)
                        {
                            if (iErrorPos > kp.Value.Item1 + kp.Value.Item3)
                            {
                                npos += (kp.Value.Item2 - (kp.Value.Item1 + kp.Value.Item3) + 2);
                            }
                        }
                        iErrorPos += npos;
                    }

                    //hyperLink
                    if (syntaxcheckHyperlinkInfo.Count > 0)
                    {
                        int npos = 0;
                        foreach (KeyValuePair<int, Tuple<int, int, int, string>> kp in syntaxcheckHyperlinkInfo)
                        {
                            if (iErrorPos + npos > kp.Value.Item1 + kp.Value.Item3)
                            {
                                npos += (kp.Value.Item2 - kp.Value.Item3);
                            }
                            if (iErrorPos + npos > kp.Value.Item1 && iErrorPos + npos < kp.Value.Item1 + kp.Value.Item3)
                            {
                                npos += (kp.Value.Item2 - kp.Value.Item3 - 1);
                            }
                        }
                        iErrorPos += npos;
                    }

                    //shape
                    if (floatinlineShapes.Count > 0)
                    {
                        int npos = 0;
                        int destSpace = 0;
                        foreach (KeyValuePair<int, Tuple<int, int, int>> kp in floatinlineShapes)
                        {
                            if (iErrorPos + npos > kp.Value.Item1)
                            {
                                destSpace++;
                                npos += (kp.Value.Item2 - kp.Value.Item1 - kp.Value.Item3);
                            }
                        }
                        iErrorPos = iErrorPos + npos - destSpace;
                    }

                    //del shape
                    if (floatShape.Count > 0)
                    {
                        int npos = 0;
                        foreach (Microsoft.Office.Interop.Word.Shape ns in floatShape)
                        {
                            Microsoft.Office.Interop.Word.Range r = ns.Anchor;
                            if (iErrorPos + npos >= r.Start)
                            {
                                npos += r.End - r.Start;
                            }
                        }
                        iErrorPos += npos;
                    }

                    if (InlineShape != null && InlineShape.Count > 0)
                    {
                        int npos = 0;
                        foreach (Microsoft.Office.Interop.Word.InlineShape ns in InlineShape)
                        {
                            Microsoft.Office.Interop.Word.Range r = ns.Range;
                            if (iErrorPos + npos > r.Start)
                            {
                                npos += (r.End - r.Start - r.Text.Length);
                            }
                        }
                        iErrorPos += npos;
                    }

                    if (commentInfo != null && commentInfo.Count > 0)
                    {
                        int npos = 0;
                        foreach (Tuple<int, int> kvd in commentInfo)
                        {
                            if (iErrorPos + npos > kvd.Item2)
                            {
                                npos += 1;
                            }
                        }
                        iErrorPos += npos;
                    }

                    // Each tuple holds the mapped start, the mapped end (start plus original chunk
                    // length), the original chunk and the type.
                    int iend = iErrorPos + kvp.Value.Item1.Length;
                    lTuples.Add(Tuple.Create<int, int, string, string>(iErrorPos, iend, kvp.Value.Item1, kvp.Value.Item5));
                }

                if (lTuples.Count > 0)
                {
                    Microsoft.Office.Interop.Word.Document doc = Globals.AlreMex.Application.ActiveDocument;
                    foreach (Tuple<int, int, string, string> t in lTuples)
                    {
                        string strRangeText = doc.Range(t.Item1, t.Item2).Text;
                        // CompareTo must return 0, so an exact match is required. An edit that the
                        // offsets do not account for makes the comparison fail, and that result
                        // stays unmarked.
                        if (strRangeText != null && strRangeText.CompareTo(t.Item3) == 0)
                        {
                            if (t.Item4 == "typo" || t.Item4 == "grammar")
                            {
                                if (type == "typo" || type == "grammar" || type == "all")
                                {
                                    doc.Range(t.Item1, t.Item2).Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                                    doc.Range(t.Item1, t.Item2).Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineThick;
                                }
                            }
                            else if (t.Item4 == "refactor")
                            {
                                if (type == "refactor" || type == "all")
                                {
                                    doc.Range(t.Item1, t.Item2).Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlue;
                                    doc.Range(t.Item1, t.Item2).Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineThick;
                                }
                            }

                            // Only the "all" view records ranges in clearPos; keys follow the
                            // count, for example 0, 1, 2 for three marks.
                            if (type == "all")
                                clearPos.Add(clearPos.Count, Tuple.Create<int, int>(t.Item1, t.Item2));
                        }

                    }
                    // Clears Word's undo stack after the underline changes, which also discards
                    // the document's earlier undo history.
                    doc.UndoClear();
                }
                // Every mapped range is passed on, including ones skipped above because their text
                // no longer matched.
                Globals.Ribbons.YdWordRibbonBar.UpdateMarkErrorInfo(lTuples);
                Globals.Ribbons.YdWordRibbonBar.UpdateClearPos(clearPos);
            }
            catch (Exception) { }

            Globals.Ribbons.YdWordRibbonBar.StartRealTimeSyntax();
        }
        public void ClearPos()
        {
            clearPos.Clear();
        }
        /// <summary>
        /// With bEnd set, errors are marked with the current filter before the page is told. The
        /// payload always carries an empty data array, code 1000 and the refreshed DPI scale.
        /// </summary>
        public void SetSyntaxStatus(string strStatus, bool bEnd = false)
        {
            if (bEnd)
            {
                MarkErrors(strShowType);
            }

            this.m_dpi = Globals.Ribbons.YdWordRibbonBar.GetDpiScale();
            JObject allData = new JObject();
            JArray data = new JArray();
            allData["code"] = 1000;
            allData["errMsg"] = "";
            allData["status"] = strStatus;
            allData["data"] = data;
            allData["bEnd"] = bEnd;
            allData["dpi"] = m_dpi;
            CallJsFunc("showResult", new string[] { allData.ToString() });
        }
        /// <summary>
        /// Replaces the results with lResult by reference and sends them all to the page in one
        /// showResult payload. It underlines them only when both bMark and bEnd are true;
        /// UpdateErrorInfo passes bMark false, so only the list is redrawn.
        /// </summary>
        public void SetItems(Dictionary<int, Tuple<string, string, string, int, string, string>> lResult, bool bEnd, bool bMark = true)
        {
            this.syntaxcheckResult = lResult;
            JObject allData = new JObject();
            JArray data = new JArray();
            allData["code"] = 1000;
            allData["errMsg"] = "";
            allData["data"] = data;
            allData["status"] = "result";
            allData["bEnd"] = bEnd;
            lock (m_resultLock)
            {
                foreach (KeyValuePair<int, Tuple<string, string, string, int, string, string>> kp in syntaxcheckResult)
                {
                    JObject item = new JObject();
                    item["type"] = kp.Value.Item5;
                    // int.Parse throws if Item6 is not an integer string, which aborts the update
                    // before the page is called.
                    item["new_sub_error_type"] = int.Parse(kp.Value.Item6);
                    item["orgChunk"] = kp.Value.Item1;
                    item["correctChunk"] = kp.Value.Item3;
                    item["reason"] = kp.Value.Item2;
                    item["startPos"] = kp.Value.Item4;
                    // endPos is derived: for example, startPos 10 with orgChunk "teh" gives 13.
                    item["endPos"] = kp.Value.Item4 + kp.Value.Item1.Length;
                    data.Add(item);
                }
            }
            allData["dpi"] = m_dpi;
            CallJsFunc("showResult", new string[] { allData.ToString() });

            if (bMark)
            {
                if (bEnd)
                {
                    MarkErrors(strShowType);
                }
            }
        }

        /// <summary>
        /// Tells the page which item to make active; the positions and operation are passed through
        /// unchanged.
        /// </summary>
        public void ActiveItem(int startPos, int endPos, string opera)
        {
            JObject allData = new JObject();
            JObject data = new JObject();
            allData["code"] = 1000;
            allData["errMsg"] = "";
            allData["data"] = data;
            data["endPos"] = endPos;
            data["startPos"] = startPos;
            data["opera"] = opera;
            CallJsFunc("activeItem", new string[] { allData.ToString() });
        }

        /// <summary>
        /// Sends the page number with its start and end to the page's setPageInfo function.
        /// </summary>
        public void SetPageInfo(int iPage, int iStart, int iEnd)
        {
            JObject allData = new JObject();
            JObject data = new JObject();
            allData["code"] = 1000;
            allData["errMsg"] = "";
            allData["data"] = data;
            data["end"] = iEnd;
            data["start"] = iStart;
            data["page"] = iPage;
            CallJsFunc("setPageInfo", new string[] { allData.ToString() });
        }
        //采纳
        public void userAction(string json)
        {
            //上次的操作需要记录
            if (preAction.Item1 < preAction.Item2 && preAction.Item2 > 0)
            {
                // The previous action is recorded now that a new one replaces it. Only the latest
                // action stays pending, so only that one can be undone by revertAction.
                SetActionInfo(preAction.Item1, preAction.Item2, preAction.Item3);
                preAction = new Tuple<int, int, bool, string, string>(0, 0, false, "", "");
                preKey = 0;
            }

            // Expects the keys startPos, endPos, orgChunk, correctChunk, opera and type; a missing
            // key or a non-integer position throws.
            JObject jo = JObject.Parse(json);
            int startPos = int.Parse(jo.GetValue("startPos").ToString());
            int endPos = int.Parse(jo.GetValue("endPos").ToString());
            string orgChunk = jo.GetValue("orgChunk").ToString();
            string correctChunk = jo.GetValue("correctChunk").ToString();
            // Any opera other than exactly "accept" counts as a dismissal.
            bool bAccepted = jo.GetValue("opera").ToString().CompareTo("accept") == 0;
            string strType = jo.GetValue("type").ToString();

            preAction = new Tuple<int, int, bool, string, string>(startPos, endPos, bAccepted, orgChunk, correctChunk);
            if (bAccepted)
            {
                // Logging runs on a thread-pool task, so it does not hold up the document edit
                // below.
                Task.Factory.StartNew(() =>
                {
                    Utility.SendLog("&action=check_accept");
                });
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    Utility.SendLog("&action=check_dismiss");
                });
            }

            Microsoft.Office.Interop.Word.Document doc = Globals.AlreMex.Application.ActiveDocument;
            // Offset from checked-text to document positions, computed once from startPos and
            // added to both ends of the range.
            int buff = GetBuffer(startPos);

            lock (m_resultLock)
            {
                foreach (KeyValuePair<int, Tuple<string, string, string, int, string, string>> kp in syntaxcheckResult)
                {
                    // Text, start and end must all match, so results with the same text at
                    // different positions are told apart.
                    if (kp.Value.Item1 == orgChunk && kp.Value.Item4 == startPos && kp.Value.Item4 + kp.Value.Item1.Length == endPos)
                    {
                        int end = kp.Value.Item4 + kp.Value.Item1.Length;
                        doc.Range(kp.Value.Item4 + buff, end + buff).Underline = WdUnderline.wdUnderlineNone;
                        // A dismissal writes the original chunk back over itself, so the text
                        // content stays the same and only the underline is removed.
                        doc.Range(kp.Value.Item4 + buff, end + buff).Text
                            = bAccepted ? kp.Value.Item3 : kp.Value.Item1;
                        // The break right after Remove is needed, because continuing a foreach
                        // over a dictionary that was just changed throws.
                        syntaxcheckResult.Remove(kp.Key);
                        preKey = kp.Key;
                        // Kept with its key so revertAction can restore this exact entry.
                        preItem = kp.Value;
                        Globals.Ribbons.YdWordRibbonBar.reSetRealTimeContent();
                        break;
                    }
                }
            }

            //得到修改后的改变值
            int iBuffer;
            if (bAccepted)
            {
                // Length change from the correction: "a" to "an" gives +1, and "teh" to "the"
                // gives 0, which UpdateErrorInfo ignores. v is a struct, so its values are copied
                // into the task's state object.
                iBuffer = correctChunk.Length - orgChunk.Length;
                param v;
                v.iEnd = endPos;
                v.iBuffer = iBuffer;
                // This runs off the UI thread. UpdateErrorInfo goes back to the UI thread through
                // BeginInvoke to refresh the page.
                Task.Factory.StartNew(obj =>
                {
                    param p = (param)obj;
                    UpdateErrorInfo(p.iBuffer, p.iEnd);
                }, v);
                Globals.Ribbons.YdWordRibbonBar.UpdateDocText();
            }
            else
            {
                // A dismissal leaves the text length unchanged, so no result needs shifting; the
                // ribbon gets the document position startPos + buff.
                Globals.Ribbons.YdWordRibbonBar.RemoveIgnoreItem(startPos + buff, orgChunk, strType);
            }

            // Passes the length now occupying the range: the correction's length if accepted,
            // otherwise the original's.
            Globals.Ribbons.YdWordRibbonBar.UpdateHoverTextLength(startPos, endPos, bAccepted ? correctChunk.Length : orgChunk.Length );

        }

        /// <summary>
        /// Converts a checked-text position to a document offset by summing table, hyperlink,
        /// shape, inline-shape and comment offsets in that order. Each step sees the position
        /// already shifted by the steps before it, so changing the order changes the result.
        /// </summary>
        private int GetBuffer(int start)
        {
            int ipos = 0;
            //table
            ipos += GetTableBuffer(start);

            //hyperLink
            ipos += GetHyLinkBuffer(start + ipos);

            //shape
            ipos += GetShapeBuffer(start + ipos);

            ipos += GetInLineShapeBuffer(start + ipos);

            //comment
            ipos += GetCommentBuffer(start + ipos);

            return ipos;
        }

        /// <summary>
        /// Adds one for each comment whose Item2 is below the position, where the position includes
        /// the count reached so far.
        /// </summary>
        private int GetCommentBuffer(int start)
        {
            int npos = 0;
            if (commentInfo.Count > 0 )
            {
                foreach (Tuple<int, int> kvd in commentInfo)
                {
                    if (start + npos > kvd.Item2)//増減(插入一个字符才+1, delete不算)
                    {
                        npos++;
                    }
                }
            }
            return npos;
        }

        /// <summary>
        /// Each inline shape starting before the position adds its range length minus its text
        /// length, so a shape whose range is as long as its text adds nothing.
        /// </summary>
        private int GetInLineShapeBuffer(int start)
        {
            int npos = 0;
            if (InlineShape != null && InlineShape.Count > 0)
            {
                foreach (Microsoft.Office.Interop.Word.InlineShape ns in InlineShape)
                {
                    Microsoft.Office.Interop.Word.Range r = ns.Range;
                    if (start + npos > r.Start)
                    {
                        npos += (r.End - r.Start - r.Text.Length);
                    }
                }
            }
            return npos;
        }

        /// <summary>
        /// Works in two parts. Entries in floatinlineShapes each add Item2 - Item1 - Item3 and take
        /// off one; for example, Item1 = 50, Item2 = 58 and Item3 = 3 at position 60 give 5 - 1 =
        /// 4. Then each floating shape whose anchor starts at or before the shifted position adds
        /// its anchor length.
        /// </summary>
        private int GetShapeBuffer(int start)
        {
            int npos = 0;
            if (floatinlineShapes.Count > 0)
            {
                int destSpace = 0;
                foreach (KeyValuePair<int, Tuple<int, int, int>> kp in floatinlineShapes)
                {
                    if (start + npos > kp.Value.Item1)//増減(插入一个字符才+1, delete不算)
                    {
                        destSpace++;
                        npos += (kp.Value.Item2 - kp.Value.Item1 - kp.Value.Item3);
                    }
                }
                npos -= destSpace;
            }

            // floatShape is read without a null check, so ResetShapeInfo or SetFloatShapes must
            // have supplied it.
            if (floatShape.Count > 0)
            {
                int nonShape = 0;
                foreach (Microsoft.Office.Interop.Word.Shape ns in floatShape)
                {
                    Microsoft.Office.Interop.Word.Range r = ns.Anchor;
                    if (start + npos + nonShape >= r.Start)
                    {
                        nonShape += (r.End - r.Start);
                    }
                }
                npos += nonShape;
            }

            return npos;
        }

        /// <summary>
        /// Compares the unshifted start. For example, an entry with Item1 = 100, Item3 = 20 and
        /// Item2 = 130 adds 130 - 120 + 2 = 12 to any start above 120, and nothing at exactly 120.
        /// </summary>
        private int GetTableBuffer(int start)
        {
            int ipos = 0;
            if (syntaxtableInfo.Count > 0)
            {
                foreach (KeyValuePair<int, Tuple<int, int, int>> kp in syntaxtableInfo)
                {
                    if (start > kp.Value.Item1 + kp.Value.Item3)
                    {
                        ipos += (kp.Value.Item2 - (kp.Value.Item1 + kp.Value.Item3) + 2);
                    }
                }
            }
            return ipos;
        }

        /// <summary>
        /// A position strictly inside Item1..Item1 + Item3 adds Item2 - Item3 - 1, one strictly
        /// past it adds Item2 - Item3, and one exactly at Item1 + Item3 adds nothing. For example,
        /// Item1 = 10, Item3 = 5 and Item2 = 40 give 34 at 12 and 35 at 20. Later entries see the
        /// shift from earlier ones.
        /// </summary>
        private int GetHyLinkBuffer(int start)
        {
            int ipos = 0;
            if (syntaxcheckHyperlinkInfo.Count == 0)
                return ipos;

            foreach (KeyValuePair<int, Tuple<int, int, int, string>> kp in syntaxcheckHyperlinkInfo)
            {
                if (kp.Value.Item1 < start + ipos
                    && start + ipos < kp.Value.Item1 + kp.Value.Item3)
                {
                    ipos += (kp.Value.Item2 - kp.Value.Item3 - 1);
                }
                else if (start + ipos > kp.Value.Item1 + kp.Value.Item3)
                {
                    ipos += (kp.Value.Item2 - kp.Value.Item3);
                }
            }
            return ipos;
        }

        /// <summary>
        /// Shifts each result starting after iUpdatePos by buffer, in both syntaxcheckResult and
        /// syntaxcheckInfo; for example, accepting "a" as "an" ending at 6 moves a result at 20 to
        /// 21. The new document ranges go to the ribbon as clear and mark positions, and the page
        /// list is redrawn without underlining again.
        /// </summary>
        private void UpdateErrorInfo(int buffer, int iUpdatePos)
        {
            if (buffer == 0) return;
            //更新syntaxcheckResult
            lock (m_resultLock)
            {
                // Keys are gathered first, since changing the dictionary inside the foreach would
                // break the enumeration.
                List<int> needUpdateKey = new List<int>();
                foreach (KeyValuePair<int, Tuple<string, string, string, int, string, string>> kp in syntaxcheckResult)
                {
                    // Strictly after: a result starting exactly at iUpdatePos keeps its position.
                    if (kp.Value.Item4 > iUpdatePos)
                    {
                        needUpdateKey.Add(kp.Key);
                    }
                }

                if (needUpdateKey.Count > 0)
                {
                    List<Tuple<int, int>> lPos = new List<Tuple<int, int>>();
                    List<Tuple<int, int, string, string>> lInfo = new List<Tuple<int, int, string, string>>();
                    foreach (int ikey in needUpdateKey)
                    {
                        Tuple<string, string, string, int, string, string> v = syntaxcheckResult[ikey];
                        syntaxcheckResult[ikey] = Tuple.Create<string, string, string, int, string, string>(v.Item1, v.Item2, v.Item3, v.Item4 + buffer, v.Item5, v.Item6);
                        Tuple<int, int, string, int,int> p = syntaxcheckInfo[ikey];
                        // syntaxcheckInfo must hold every key that syntaxcheckResult holds, or the
                        // indexer throws.
                        syntaxcheckInfo[ikey] = Tuple.Create<int, int, string, int, int>(p.Item1 + buffer, p.Item2 + buffer, p.Item3, p.Item4, p.Item5);

                        int iErrorPos = v.Item4 + buffer;
                        // Document offsets are recomputed from the shifted position, not reused
                        // from before the edit.
                        int ipos = GetBuffer(iErrorPos);
                        int iStart = iErrorPos + ipos;
                        int iEnd = iStart + v.Item1.Length;
                        lPos.Add(Tuple.Create<int, int>(iStart, iEnd));
                        lInfo.Add(Tuple.Create<int,int,string,string>(iStart, iEnd, v.Item1, v.Item5));
                    }
                    MethodInvoker mi = new MethodInvoker(() =>
                    {
                        SetItems(syntaxcheckResult, true, false);
                    });
                    // SetItems runs on the UI thread, where the WebBrowser must be used. BeginInvoke
                    // does not wait for it: SetItems takes the lock that this worker holds.
                    this.BeginInvoke(mi);

                    Globals.Ribbons.YdWordRibbonBar.AddClearPos(lPos);
                    Globals.Ribbons.YdWordRibbonBar.AddMarkPos(lInfo);
                }
            }
            // Runs after the lock is released, even when no result needed shifting.
            Globals.Ribbons.YdWordRibbonBar.GetHyperlinksInfo(); //超链接处理
        }

        /// <summary>
        /// Undoes the pending action: writes the original chunk back, underlines it again, restores
        /// the removed result under its old key and, after an accepted correction, shifts later
        /// results back. The pending state is then cleared, so this action is never written to
        /// userActionSeq.
        /// </summary>
        public void revertAction()
        {
            Microsoft.Office.Interop.Word.Document doc = Globals.AlreMex.Application.ActiveDocument;
            int start = preItem.Item4;
            // nowEnd spans the text now in place: for example, start 5 with "a" accepted as "an"
            // gives nowEnd 7, while end stays 6.
            int nowEnd = preItem.Item4 + (preAction.Item3 ? preItem.Item3.Length : preItem.Item1.Length);
            int end = preItem.Item4 + preItem.Item1.Length;
            // The offset is taken before the text changes.
            int buffer = GetBuffer(preItem.Item4);

            doc.Range(start + buffer, nowEnd + buffer).Text = preItem.Item1;
            doc.Range(start + buffer, end + buffer).Underline = WdUnderline.wdUnderlineThick;
            // Blue for refactor results and red for any other type, matching MarkErrors.
            doc.Range(start + buffer, end + buffer).Font.UnderlineColor =
                preItem.Item5 == "refactor" ? WdColor.wdColorBlue : WdColor.wdColorRed;
            clearPos.Add(clearPos.Count, Tuple.Create<int, int>(start + buffer, end + buffer));

            Globals.Ribbons.YdWordRibbonBar.UpdateClearPos(clearPos);
            Globals.Ribbons.YdWordRibbonBar.reSetRealTimeContent();
            lock (m_resultLock)
            {
                syntaxcheckResult.Add(preKey, preItem);
            }
            Globals.Ribbons.YdWordRibbonBar.UpdateDocText();
            Globals.Ribbons.YdWordRibbonBar.AddIgnoreItem(start + buffer, preItem.Item1, preItem.Item5);

            if (preAction.Item3)
            {
                param v;
                v.iEnd = nowEnd;
                // The reverse of the accept shift: "an" back to "a" gives -1. The restored entry
                // starts before nowEnd, so it is not moved.
                v.iBuffer = preItem.Item1.Length - preItem.Item3.Length;
                Task.Factory.StartNew(obj =>
                {
                    param p = (param)obj;
                    UpdateErrorInfo(p.iBuffer, p.iEnd);
                }, v);
            }
            preKey = 0;
            preItem = new Tuple<string, string, string, int, string, string>("", "", "", 0, "", "");
            preAction = new Tuple<int, int, bool, string, string>(0, 0, false, "", "");
            Task.Factory.StartNew(() =>
            {
                Utility.SendLog("&action=check_undo");
            });
        }

        /// <summary>
        /// Forwards the start, end and chunk of the item chosen in the page to the ribbon, then
        /// logs the unfold.
        /// </summary>
        public void activeAction(string json)
        {
            JObject jo = JObject.Parse(json);
            int startPos = int.Parse(jo.GetValue("startPos").ToString());
            int endPos = int.Parse(jo.GetValue("endPos").ToString());
            string orgChunk = jo.GetValue("orgChunk").ToString();
            Globals.Ribbons.YdWordRibbonBar.activeAction(startPos, endPos, orgChunk);

            Task.Factory.StartNew(() =>
            {
                Utility.SendLog("&action=check_unfold&type=list");
            });
        }

        /// <summary>
        /// Marks the chosen type and clears the other group's underlines. The type is kept for
        /// later marking in SetSyntaxStatus and SetItems.
        /// </summary>
        public void showResultByType(string type)
        {
            MarkErrors(type);
            Globals.Ribbons.YdWordRibbonBar.SetCurrentType(type);
            ClearErrors(type);
            strShowType = type;
            Task.Factory.StartNew(obj =>
            {
                string s = (string)obj;
                Utility.SendLog("&action=check_sort_click&type=" + s);
            }, type);
        }
        /// <summary>
        /// Starts a new content upload and logs a manual refresh; requestNetwork does the same
        /// without logging.
        /// </summary>
        public void reload()
        {
            Globals.Ribbons.YdWordRibbonBar.OnUploadSyntaxContent(false);

            Task.Factory.StartNew(() =>
            {
                Utility.SendLog("&action=check_byhand&type=refresh");
            });
        }

        public void requestNetwork()
        {
            Globals.Ribbons.YdWordRibbonBar.OnUploadSyntaxContent(false);
        }

        /// <summary>
        /// Called from page script on a mouse press; it clears the ribbon's highlight.
        /// </summary>
        public void LBUTTONDOWN()
        {
            Globals.Ribbons.YdWordRibbonBar.ClearHighLightInfo();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser sits in the middle row of a three-row layout whose top and bottom rows are
        /// fixed at 10 pixels, and it starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SyntaxCheckMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.SyntaxCheckWnd = new System.Windows.Forms.WebBrowser();
            this.SyntaxCheckMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // SyntaxCheckMainLayout
            // 
            this.SyntaxCheckMainLayout.ColumnCount = 1;
            this.SyntaxCheckMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SyntaxCheckMainLayout.Controls.Add(this.SyntaxCheckWnd, 0, 1);
            this.SyntaxCheckMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SyntaxCheckMainLayout.Location = new System.Drawing.Point(0, 0);
            this.SyntaxCheckMainLayout.Name = "SyntaxCheckMainLayout";
            this.SyntaxCheckMainLayout.RowCount = 3;
            this.SyntaxCheckMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.SyntaxCheckMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SyntaxCheckMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.SyntaxCheckMainLayout.Size = new System.Drawing.Size(468, 572);
            this.SyntaxCheckMainLayout.TabIndex = 0;
            // 
            // SyntaxCheckWnd
            // 
            this.SyntaxCheckWnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SyntaxCheckWnd.Location = new System.Drawing.Point(3, 13);
            this.SyntaxCheckWnd.MinimumSize = new System.Drawing.Size(20, 20);
            this.SyntaxCheckWnd.Name = "SyntaxCheckWnd";
            this.SyntaxCheckWnd.Size = new System.Drawing.Size(462, 546);
            this.SyntaxCheckWnd.TabIndex = 1;
            this.SyntaxCheckWnd.Visible = false;
            this.SyntaxCheckWnd.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.SyntaxCheckWnd_DocumentCompleted);
            // 
            // YdSyntaxCheckPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.SyntaxCheckMainLayout);
            this.Name = "YdSyntaxCheckPane";
            this.Size = new System.Drawing.Size(468, 572);
            this.SyntaxCheckMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
