using System.Web;
using System.IO.Compression;
using System.Windows;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Screen = System.Windows.Forms.Screen;

namespace AlreMex
{
    /// <summary>
    /// Value type, so assigning or passing a param copies both fields and changes to the copy never
    /// reach the original.
    /// </summary>
    struct param
    {
        public int iEnd;        // 每个写作目标的截止位置
        public int iBuffer;
    }

    struct taskParam
    {
        public int iseq;            // 第几块录入的块数
        public int iBeginPos;       // 每块的起始位置
        /// <summary>
        /// Null, not empty, in a default-constructed taskParam.
        /// </summary>
        public string strContext;   // 每块数的内容
    }
}
