/*
 * Ribbon logic for the Word add-in. Translation requests run on a background task, and their
 * results are marshalled back to the translation windows. A grammar check snapshots the whole
 * document text and splits it into blocks cut at sentence ends. Each block is posted as JSON, and
 * the error positions are handed to the task pane. m_lock guards the mark list, the clear
 * positions and the ignore set, which the background check and UI-thread handlers share. A
 * one-second timer starts a new check once changed text has stayed the same for one tick.
 * Selection changes activate the matching pane item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using DalsaTro;
using Newtonsoft.Json.Linq;
using Task = System.Threading.Tasks.Task;

namespace AlreMex
{
    public partial class YdWordRibbonBar
    {
        private const string s_strSyntaxCheckUrl = "http://grammar.example/syntaxcheck";
        private const int s_nBlockLength = 2000;       // 每块录入的最大长度
        /// <summary>
        /// CR and LF count too, so a paragraph break is also a valid cut point.
        /// </summary>
        private static readonly char[] s_sentenceEnds = { '.', '!', '?', '。', '！', '？', '\r', '\n' };

        private HttpQueryEngine m_engine = new HttpQueryEngine();
        private InsertFanYiWnd m_insertWnd;
        private simpleFYWnd m_simpleWnd;
        /// <summary>
        /// The last text sent for translation, shown as the source when SimpleFYWndShow creates a
        /// new small window.
        /// </summary>
        private string m_strFanyiText = "";

        private readonly object m_lock = new object();
        /// <summary>
        /// The text of the last check, or the value set by UpdateDocText; the timer compares the
        /// live document against it.
        /// </summary>
        private string m_strDocText = "";
        /// <summary>
        /// The changed text seen on the previous tick; the check starts only when the next tick
        /// sees the same text.
        /// </summary>
        private string m_strPendingText;
        private bool m_bChecking;
        private string m_strCurrentType = "all";
        private Timer m_realTimeTimer;
        private Range m_highLight;
        /// <summary>
        /// Item1 and Item2 are document character positions, and Item3 is the text expected between
        /// them.
        /// </summary>
        private List<Tuple<int, int, string, string>> m_markErrorInfo = new List<Tuple<int, int, string, string>>();
        /// <summary>
        /// Ranges whose underline is removed at the start of the next upload.
        /// </summary>
        private List<Tuple<int, int>> m_clearPos = new List<Tuple<int, int>>();
        /// <summary>
        /// Keys of (absolute start, original chunk, error type). CheckBlocks drops matching errors
        /// from its results.
        /// </summary>
        private HashSet<Tuple<int, string, string>> m_ignoreItems = new HashSet<Tuple<int, string, string>>();

        private void YdWordRibbonBar_Load(object sender, RibbonUIEventArgs e)
        {
            Globals.AlreMex.Application.WindowSelectionChange += Application_WindowSelectionChange;
        }

        private void SyntaxCheck_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.AlreMex.SyntaxCheckTaskPane.Visible = true;
            OnUploadSyntaxContent(true);
        }

        private void InsertTrans_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Window wnd = Globals.AlreMex.Application.ActiveWindow;
            int iLeft, iTop, iWidth, iHeight;
            // GetPoint returns the screen rectangle of the selection, and the insert window opens
            // at its left and top.
            wnd.GetPoint(out iLeft, out iTop, out iWidth, out iHeight, Globals.AlreMex.Application.Selection.Range);
            m_insertWnd = new InsertFanYiWnd();
            m_insertWnd.ShowWnd(wnd.Hwnd, iLeft, iTop);
        }

        #region 翻译

        public void Fanyi(string strText, string strFrom, string strTo)
        {
            // Capturing the window now means a later click that replaces m_insertWnd cannot
            // redirect this result.
            InsertFanYiWnd wnd = m_insertWnd;
            m_strFanyiText = strText;
            // 请求在后台进行，不阻塞翻译窗口
            Task.Factory.StartNew(() =>
            {
                try
                {
                    string strResult = m_engine.GetTranslateResult(strText, strFrom, strTo);
                    // The task runs off the UI thread, so the window is updated through
                    // BeginInvoke. A WebException shows the offline label instead.
                    wnd.BeginInvoke(new MethodInvoker(() => wnd.ShowResult(strResult)));
                }
                catch (WebException)
                {
                    wnd.BeginInvoke(new MethodInvoker(wnd.ShowDisNetLabel));
                }
            });
        }

        public void InsertText(string strText)
        {
            Globals.AlreMex.Application.Selection.TypeText(strText);
        }

        public void SimpleFYWndShow(string strResult)
        {
            // 编辑窗口打开时，译文交给它；否则在选区下方弹出新的小窗口
            if (m_simpleWnd == null || !m_simpleWnd.DetailWndShow())
            {
                if (m_simpleWnd != null)
                {
                    // The old window is closed first so that only one small window stays open.
                    m_simpleWnd.Close();
                }
                Microsoft.Office.Interop.Word.Window wnd = Globals.AlreMex.Application.ActiveWindow;
                int iLeft, iTop, iWidth, iHeight;
                wnd.GetPoint(out iLeft, out iTop, out iWidth, out iHeight, Globals.AlreMex.Application.Selection.Range);
                m_simpleWnd = new simpleFYWnd();
                m_simpleWnd.SetHandle(wnd.Hwnd);
                // Passes the left edge, the horizontal midpoint and the bottom of the selection.
                // For example, left 100, width 60, top 200 and height 20 give 100, 130 and 220.
                m_simpleWnd.SetPosition(iLeft, iLeft + iWidth / 2, iTop + iHeight);
                m_simpleWnd.SetOrgText(m_strFanyiText);
            }
            m_simpleWnd.ShowResult(strResult);
        }

        #endregion

        #region 宿主信息

        public string GetAppUniqueID()
        {
            // CreateSubKey opens the key, or creates it if it is absent. The ID is generated once
            // as 32 hex digits without hyphens ("N" format) and then reused.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlreMex.s_strRegKey))
            {
                string strId = key.GetValue("AppUniqueID") as string;
                if (strId == null)
                {
                    strId = Guid.NewGuid().ToString("N");
                    key.SetValue("AppUniqueID", strId);
                }
                return strId;
            }
        }

        public float GetDpiScale()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Graphics for the whole screen. 96 DPI is scale 1.0, and 144 DPI gives 1.5.
                return g.DpiX / 96.0f;
            }
        }

        public bool IsWord2007()
        {
            // Word 2007 reports a version string starting with "12.".
            return Globals.AlreMex.Application.Version.StartsWith("12.");
        }

        #endregion

        #region 语法检查

        /// <summary>
        /// bFirst only controls whether the browser is shown. The old underlines are removed under
        /// the lock before the pane state is reset.
        /// </summary>
        public void OnUploadSyntaxContent(bool bFirst)
        {
            YdSyntaxCheckPane pane = Globals.AlreMex.SyntaxCheckPane;
            Document doc = Globals.AlreMex.Application.ActiveDocument;
            if (bFirst)
            {
                pane.showWebBrowser();
            }

            // 清除上次检查的标注与结果
            lock (m_lock)
            {
                foreach (Tuple<int, int> pos in m_clearPos)
                {
                    doc.Range(pos.Item1, pos.Item2).Underline = WdUnderline.wdUnderlineNone;
                }
                m_clearPos.Clear();
                m_markErrorInfo.Clear();
            }
            ClearHighLightInfo();
            pane.ClearPos();
            pane.ReSetSyntaxCheckResult();
            // The action sequence is deep-cloned before the pane resets it, because the background
            // task sends this copy with every block.
            JArray actionSeq = (JArray)pane.GetUserActionSeq().DeepClone();
            pane.ReSetActionSeq();
            pane.ReSetCheckInfo();
            pane.ReSetErrorType(m_strCurrentType);

            // 文档中与检查文本位置不同的部分
            Dictionary<int, Tuple<int, int, int>> tableInfo = new Dictionary<int, Tuple<int, int, int>>();
            foreach (Table table in doc.Tables)
            {
                // Keys are the table order from 0. Start, end and text length are all stored so
                // the pane can compare the span of each table with the length of its text.
                tableInfo.Add(tableInfo.Count, Tuple.Create(table.Range.Start, table.Range.End, table.Range.Text.Length));
            }
            List<Tuple<int, int>> commentInfo = new List<Tuple<int, int>>();
            foreach (Comment comment in doc.Comments)
            {
                commentInfo.Add(Tuple.Create(comment.Scope.Start, comment.Scope.End));
            }
            pane.SetTableInfo(tableInfo);
            pane.SetCommentInfo(commentInfo);
            pane.ResetShapeInfo(doc.Shapes, doc.InlineShapes, new Dictionary<int, Tuple<int, int, int>>());
            GetHyperlinksInfo();

            string strText = doc.Range().Text;
            m_strDocText = strText;
            // m_strDocText matches the snapshot so the timer sees no change, and m_bChecking makes
            // ticks skip until CheckBlocks clears it in finally.
            m_bChecking = true;
            List<taskParam> blocks = SplitBlocks(strText);
            Task.Factory.StartNew(() => CheckBlocks(pane, blocks, actionSeq));
        }

        private static List<taskParam> SplitBlocks(string strText)
        {
            List<taskParam> blocks = new List<taskParam>();
            int iBegin = 0;
            while (iBegin < strText.Length)
            {
                // For a text of 4500 chars, the first block takes 2000 chars at most. If the last
                // sentence end at or before index 1999 is at 1850, the block becomes 1851 chars
                // and the next one starts at 1851. When no end is found after iBegin (iCut is -1
                // or equal to iBegin), the full 2000 are kept. The final remainder is never cut,
                // and empty text gives no blocks.
                int iLength = Math.Min(s_nBlockLength, strText.Length - iBegin);
                if (iBegin + iLength < strText.Length)
                {
                    // 在句末断开
                    int iCut = strText.LastIndexOfAny(s_sentenceEnds, iBegin + iLength - 1, iLength);
                    if (iCut > iBegin)
                    {
                        iLength = iCut + 1 - iBegin;
                    }
                }
                taskParam block;
                // iseq is the index of the block in the list.
                block.iseq = blocks.Count;
                block.iBeginPos = iBegin;
                block.strContext = strText.Substring(iBegin, iLength);
                blocks.Add(block);
                iBegin += iLength;
            }
            return blocks;
        }

        private void CheckBlocks(YdSyntaxCheckPane pane, List<taskParam> blocks, JArray actionSeq)
        {
            Dictionary<int, Tuple<string, string, string, int, string, string>> result = new Dictionary<int, Tuple<string, string, string, int, string, string>>();
            Dictionary<int, Tuple<int, int, string, int, int>> info = new Dictionary<int, Tuple<int, int, string, int, int>>();
            try
            {
                foreach (taskParam block in blocks)
                {
                    // Blocks are posted one after another. A WebException in any block skips the
                    // remaining blocks, and no results are sent to the pane.
                    JObject answer = PostSyntaxBlock(block, actionSeq);
                    foreach (JToken sentence in answer["sentences"])
                    {
                        JArray errors = (JArray)sentence["errors"];
                        for (int i = 0; i < errors.Count; i++)
                        {
                            JToken error = errors[i];
                            // Server positions are relative to the block. A block starting at 2000
                            // with startPos 15 and orgChunk "teh" gives start 2015 and end 2018.
                            int iStart = block.iBeginPos + (int)error["startPos"];
                            string strOrg = (string)error["orgChunk"];
                            string strType = (string)error["type"];
                            lock (m_lock)
                            {
                                if (m_ignoreItems.Contains(Tuple.Create(iStart, strOrg, strType)))
                                {
                                    // Continues the inner loop. Leaving the lock block releases
                                    // the lock.
                                    continue;
                                }
                            }
                            // Keys count from 0 across all blocks, so result and info entries with
                            // the same key describe the same error.
                            int key = result.Count;
                            result.Add(key, Tuple.Create(strOrg, (string)error["reason"], (string)error["correctChunk"], iStart, strType, (string)error["subType"]));
                            // Stores the sentence text, the 1-based index of the error within its
                            // sentence, and the number of errors in that sentence.
                            info.Add(key, Tuple.Create(iStart, iStart + strOrg.Length, (string)sentence["orgSent"], i + 1, errors.Count));
                        }
                    }
                    // Invoke waits for the UI thread, so the page info of each block is set before
                    // the next block is posted.
                    pane.Invoke(new MethodInvoker(() => pane.SetPageInfo(block.iseq, block.iBeginPos, block.iBeginPos + block.strContext.Length)));
                }
                pane.Invoke(new MethodInvoker(() =>
                {
                    pane.SetCheckInfo(info);
                    pane.SetItems(result, true);
                }));
            }
            catch (WebException)
            {
                pane.Invoke(new MethodInvoker(() => pane.SetErrorMsg("networkError")));
            }
            finally
            {
                // Runs on success and on failure, so the timer can start the next check.
                m_bChecking = false;
            }
        }

        private JObject PostSyntaxBlock(taskParam block, JArray actionSeq)
        {
            JObject request = new JObject();
            request["seq"] = block.iseq;
            request["text"] = block.strContext;
            // The same action sequence goes with every block of one check.
            request["userActionSeq"] = actionSeq;
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json;charset=UTF-8";
                // The body is encoded as UTF-8 and the response decoded as UTF-8. The reply must
                // contain a "sentences" array for CheckBlocks.
                return JObject.Parse(client.UploadString(s_strSyntaxCheckUrl, request.ToString()));
            }
        }

        public void UpdateDocText()
        {
            // Sets a new baseline so the timer does not treat the current text as an edit.
            m_strDocText = Globals.AlreMex.Application.ActiveDocument.Range().Text;
        }

        public void reSetRealTimeContent()
        {
            m_strPendingText = null;
            UpdateDocText();
        }

        public void StartRealTimeSyntax()
        {
            if (m_realTimeTimer != null)
            {
                return;
            }
            // A WinForms timer that ticks on the UI thread. It is added to components, so the
            // ribbon disposes it, and the guard above makes sure only one is created.
            m_realTimeTimer = new Timer(components);
            m_realTimeTimer.Interval = 1000;
            m_realTimeTimer.Tick += RealTimeTimer_Tick;
            m_realTimeTimer.Start();
        }

        private void RealTimeTimer_Tick(object sender, EventArgs e)
        {
            // Ticks do nothing while a check runs or while the pane is hidden.
            if (m_bChecking || !Globals.AlreMex.SyntaxCheckTaskPane.Visible)
            {
                return;
            }
            string strText = Globals.AlreMex.Application.ActiveDocument.Range().Text;
            // For example, an edit seen on tick 1 becomes pending. If tick 2 reads the same text,
            // the check starts. If the text changed again, it becomes the new pending text. Text
            // equal to the last checked text clears the pending text.
            if (strText == m_strDocText)
            {
                m_strPendingText = null;
            }
            else if (strText != m_strPendingText)
            {
                // 等用户停止输入一秒后再检查
                m_strPendingText = strText;
            }
            else
            {
                m_strPendingText = null;
                OnUploadSyntaxContent(false);
            }
        }

        // 忽略：同一位置的同一错误不再标出
        public void RemoveIgnoreItem(int iPos, string strText, string strType)
        {
            lock (m_lock)
            {
                // Adds the key so that later checks skip this error.
                m_ignoreItems.Add(Tuple.Create(iPos, strText, strType));
            }
        }

        // 撤销忽略
        public void AddIgnoreItem(int iPos, string strText, string strType)
        {
            lock (m_lock)
            {
                // Removes the key so that later checks report this error again.
                m_ignoreItems.Remove(Tuple.Create(iPos, strText, strType));
            }
        }

        public void UpdateMarkErrorInfo(List<Tuple<int, int, string, string>> markInfo)
        {
            lock (m_lock)
            {
                // Stores a copy, so later changes to the caller's list have no effect.
                m_markErrorInfo = new List<Tuple<int, int, string, string>>(markInfo);
            }
        }

        public void AddMarkPos(List<Tuple<int, int, string, string>> markInfo)
        {
            lock (m_lock)
            {
                // Except compares tuples by value and removes duplicates, so entries already
                // present or repeated in markInfo are added only once.
                m_markErrorInfo.AddRange(markInfo.Except(m_markErrorInfo));
            }
        }

        // 采纳或忽略之后：该错误不再标注，其后的错误随文本长度移动
        public void UpdateHoverTextLength(int iStart, int iEnd, int iNewLength)
        {
            // If the mark 10–13 is replaced by 5 chars, the shift is +2: that mark is removed, a
            // mark at 20–25 moves to 22–27, and marks starting before 13 stay where they are.
            int iShift = iNewLength - (iEnd - iStart);
            lock (m_lock)
            {
                m_markErrorInfo = m_markErrorInfo
                    .Where(m => !(m.Item1 == iStart && m.Item2 == iEnd))
                    .Select(m => m.Item1 >= iEnd ? Tuple.Create(m.Item1 + iShift, m.Item2 + iShift, m.Item3, m.Item4) : m)
                    .ToList();
            }
        }

        public void UpdateClearPos(Dictionary<int, Tuple<int, int>> clearPos)
        {
            lock (m_lock)
            {
                // Only the values are kept; the keys are dropped.
                m_clearPos = clearPos.Values.ToList();
            }
        }

        public void AddClearPos(List<Tuple<int, int>> clearPos)
        {
            lock (m_lock)
            {
                m_clearPos.AddRange(clearPos);
            }
        }

        public void GetHyperlinksInfo()
        {
            Dictionary<int, Tuple<int, int, int, string>> linkInfo = new Dictionary<int, Tuple<int, int, int, string>>();
            foreach (Hyperlink link in Globals.AlreMex.Application.ActiveDocument.Hyperlinks)
            {
                // Stores the start, the length of the range, the length of the display text and
                // the address, keyed by order from 0.
                linkInfo.Add(linkInfo.Count, Tuple.Create(link.Range.Start, link.Range.End - link.Range.Start, link.TextToDisplay.Length, link.Address));
            }
            Globals.AlreMex.SyntaxCheckPane.SetHyperLinkInfo(linkInfo);
        }

        public void activeAction(int iStart, int iEnd, string strText)
        {
            // Only one highlight is tracked, so the previous highlight is cleared before the new
            // range is highlighted in yellow and selected.
            ClearHighLightInfo();
            m_highLight = Globals.AlreMex.Application.ActiveDocument.Range(iStart, iEnd);
            m_highLight.HighlightColorIndex = WdColorIndex.wdYellow;
            m_highLight.Select();
        }

        public void ClearHighLightInfo()
        {
            if (m_highLight != null)
            {
                // Resets the highlight to none, not to any color the text had before.
                m_highLight.HighlightColorIndex = WdColorIndex.wdNoHighlight;
                m_highLight = null;
            }
        }

        public void SetCurrentType(string strType)
        {
            // Used by the next upload, which passes it to ReSetErrorType.
            m_strCurrentType = strType;
        }

        // 光标移入已标注的错误时，在侧边栏中激活该项
        private void Application_WindowSelectionChange(Selection Sel)
        {
            Document doc = Globals.AlreMex.Application.ActiveDocument;
            Tuple<int, int, string, string> mark;
            lock (m_lock)
            {
                // A mark matches when the selection start lies in [start, end) and the document
                // text there still equals the stored text, so marks whose text has since been
                // edited are not activated.
                mark = m_markErrorInfo.FirstOrDefault(m => m.Item1 <= Sel.Start && Sel.Start < m.Item2 && doc.Range(m.Item1, m.Item2).Text == m.Item3);
            }
            if (mark != null)
            {
                Globals.AlreMex.SyntaxCheckPane.ActiveItem(mark.Item1, mark.Item2, "click");
            }
        }

        #endregion
    }
}
