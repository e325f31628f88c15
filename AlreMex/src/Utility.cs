/*
 * Resizes images to a fixed size and encodes them as base64 data URIs, sends a usage log as a
 * blocking HTTP GET, exposes localized strings through a lazily created resource manager, and
 * wraps a raw window handle for Windows Forms. The static helpers share no state. The log URL is
 * built from the assembly version, a token taken from the current time, the caller's text, an
 * application ID and the host version. StringList creates one ResourceManager on first access, and
 * every string property reads through it using the optional Culture override.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;

namespace AlreMex
{
    class Utility
    {
        #region 图片操作

        /// <summary>
        /// Stretches the whole source to exactly newSize without keeping its aspect ratio, so
        /// 400x200 into 100x100 squeezes the width by four and the height by two. The caller owns
        /// the returned bitmap, and a zero width or height makes the Bitmap constructor throw.
        /// </summary>
        public static Image ResizeImage(Image srcImage, Size newSize)
        {
            Bitmap newBitmap = new Bitmap(newSize.Width, newSize.Height);
            Graphics g = Graphics.FromImage(newBitmap);
            // These high-quality modes trade speed for smoother edges and fewer artifacts, which
            // matters most when shrinking.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.DrawImage(srcImage, 0, 0, newSize.Width, newSize.Height);
            g.Dispose();
            return newBitmap;
        }

        /// <summary>
        /// Saves the image in its own RawFormat, so the bytes keep the original encoding, then
        /// prepends a data-URI header; a PNG gives "data:image/png;base64,...". Any failure while
        /// saving or converting returns an empty string.
        /// </summary>
        public static string ImageToBase64(Image img)
        {
            string result = "";

            try
            {
                MemoryStream ms = new MemoryStream();
                img.Save(ms, img.RawFormat);
                byte[] arr = new byte[ms.Length];
                // Save leaves the stream at its end, so it must be rewound or Read would copy
                // nothing into arr.
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();

                result = Convert.ToBase64String(arr);

                // ConvertToString gives the format's name, such as "Png" or "Jpeg", which is
                // lowercased for the MIME subtype.
                var imgFormat = new ImageFormatConverter().ConvertToString(img.RawFormat);
                var imgBase64Prefix = string.Format("data:image/{0};base64,", imgFormat.ToLower());
                result = imgBase64Prefix + result;
            }
            catch (Exception)
            {
                // An empty text, not the error message, tells the caller that nothing came out.
                return "";
            }

            return result;
        }

        #endregion

        #region 日志相关

        /// <summary>
        /// The base query ends with "&amp;" because the parameters appended in SendLog start
        /// without a separator.
        /// </summary>
        private const string s_strSendLogUrl = "http://rlogs.example/rlog.php?_npid=pigai_word_pc&_ncat=actions&";

        /// <summary>
        /// Blocks until the server answers and discards the response body. Every exception, from
        /// version lookup to the network, is swallowed, so logging never fails the caller. strLog
        /// is placed right after the rnd value with no separator, so it should begin with its own
        /// "&amp;" to form separate parameters.
        /// </summary>
        public static void SendLog(string strLog)
        {
            try
            {
                Assembly curAssembly = typeof(AlreMex).Assembly;
                AssemblyName a = curAssembly.GetName();
                var strAppVer = a.Version.ToString();

                // Splits the 64-bit file time, a count of 100-nanosecond ticks, into two 32-bit
                // halves. The low cast keeps the bit pattern as a signed int, so 0x80000001
                // becomes negative yet still formats as "80000001" with {0:x}.
                System.Runtime.InteropServices.ComTypes.FILETIME ft = new System.Runtime.InteropServices.ComTypes.FILETIME();
                long ltimeDateTime = DateTime.Now.ToFileTimeUtc();
                ft.dwLowDateTime = (int)(ltimeDateTime & 0xFFFFFFFF);
                ft.dwHighDateTime = (int)(ltimeDateTime >> 32);

                // Gives a value such as "rnd=1d9a2b3:80000001", so successive URLs differ with the
                // current time.
                string strRnd = "rnd=" + String.Format("{0:x}", ft.dwHighDateTime) + ":" + String.Format("{0:x}", ft.dwLowDateTime);

                string strUrl = s_strSendLogUrl + strRnd + strLog + "&id=" + Globals.Ribbons.YdWordRibbonBar.GetAppUniqueID() +
                    "&word_version=" + Globals.AlreMex.Application.Version + "&appver=" + strAppVer;

                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(strUrl);
                req.Method = "GET";
                req.ContentType = "text/html;charset=UTF-8";

                // GetResponse sends the GET and waits; the stream is closed unread because only
                // the request matters.
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                Stream rsps = response.GetResponseStream();
                rsps.Close();
            }
            catch
            {
            }
        }

        #endregion
    }

    // 将 StringList.resx 转换为强类型资源对象
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringList
    {
        /// <summary>
        /// Stays null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// While null, GetString falls back to the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringList()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Creation is not locked, so two threads may each build an instance; the last
                // assignment wins and both read the same embedded resources.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource's full name, or every lookup
                    // below fails at run time.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlreMex.StringList", typeof(StringList).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
	
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each string property looks up the key of the same name with resourceCulture; GetString
        /// returns null if the key is absent.
        /// </summary>
        internal static string DocEmpty
        {
            get
            {
                return ResourceManager.GetString("DocEmpty", resourceCulture);
            }
        }
	
        internal static string DocExpDeleted
        {
            get
            {
                return ResourceManager.GetString("DocExpDeleted", resourceCulture);
            }
        }
	
        internal static string DocExpNotPay
        {
            get
            {
                return ResourceManager.GetString("DocExpNotPay", resourceCulture);
            }
        }
	
        internal static string DocExporting
        {
            get
            {
                return ResourceManager.GetString("DocExporting", resourceCulture);
            }
        }
	
        internal static string DocExpSuccess
        {
            get
            {
                return ResourceManager.GetString("DocExpSuccess", resourceCulture);
            }
        }
	
        internal static string DocParseFailed
        {
            get
            {
                return ResourceManager.GetString("DocParseFailed", resourceCulture);
            }
        }
	
        internal static string DocTransExpired
        {
            get
            {
                return ResourceManager.GetString("DocTransExpired", resourceCulture);
            }
        }
	
        internal static string DocTransFailed
        {
            get
            {
                return ResourceManager.GetString("DocTransFailed", resourceCulture);
            }
        }
	
        internal static string DocTransIllegalSrcLang
        {
            get
            {
                return ResourceManager.GetString("DocTransIllegalSrcLang", resourceCulture);
            }
        }
	
        internal static string DocTransInvalidPageIdx
        {
            get
            {
                return ResourceManager.GetString("DocTransInvalidPageIdx", resourceCulture);
            }
        }
	
        internal static string DocTransMaxFreePage
        {
            get
            {
                return ResourceManager.GetString("DocTransMaxFreePage", resourceCulture);
            }
        }

        internal static string DocUnknownError
        {
            get
            {
                return ResourceManager.GetString("DocUnknownError", resourceCulture);
            }
        }
	
        internal static string ExportSuccess
        {
            get
            {
                return ResourceManager.GetString("ExportSuccess", resourceCulture);
            }
        }
	
        internal static string ExportTail
        {
            get
            {
                return ResourceManager.GetString("ExportTail", resourceCulture);
            }
        }
	
        internal static string GettingResult
        {
            get
            {
                return ResourceManager.GetString("GettingResult", resourceCulture);
            }
        }
	
        internal static string MbErrorFormat
        {
            get
            {
                return ResourceManager.GetString("MbErrorFormat", resourceCulture);
            }
        }
	
        internal static string MbNeedSave
        {
            get
            {
                return ResourceManager.GetString("MbNeedSave", resourceCulture);
            }
        }
	
        internal static string MbTitle
        {
            get
            {
                return ResourceManager.GetString("MbTitle", resourceCulture);
            }
        }
	
        internal static string MbTranslating
        {
            get
            {
                return ResourceManager.GetString("MbTranslating", resourceCulture);
            }
        }
	
        internal static string NetworkErrorMsg
        {
            get
            {
                return ResourceManager.GetString("NetworkErrorMsg", resourceCulture);
            }
        }
	
        /// <summary>
        /// The lowercase key "pay" must match the resource entry's spelling exactly.
        /// </summary>
        internal static string pay
        {
            get
            {
                return ResourceManager.GetString("pay", resourceCulture);
            }
        }
	
        /// <summary>
        /// The key "SynatxWebResourceLocation" is spelled as it stands and must match the resource
        /// file for the lookup to succeed.
        /// </summary>
        internal static string SynatxWebResourceLocation
        {
            get
            {
                return ResourceManager.GetString("SynatxWebResourceLocation", resourceCulture);
            }
        }
	
        internal static string TranslatingAll
        {
            get
            {
                return ResourceManager.GetString("TranslatingAll", resourceCulture);
            }
        }
	
        internal static string UploadFailed
        {
            get
            {
                return ResourceManager.GetString("UploadFailed", resourceCulture);
            }
        }
	
        internal static string Uploading
        {
            get
            {
                return ResourceManager.GetString("Uploading", resourceCulture);
            }
        }
	
        internal static string WebResourceLocation
        {
            get
            {
                // Like the other properties, this returns the entry for the current or overridden
                // culture, falling back to the neutral resources when no localized entry exists.
                return ResourceManager.GetString("WebResourceLocation", resourceCulture);
            }
        }
    }

    // 实现IWin32Window接口
    class Win32Window : System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// Holds the handle value only; this object neither owns nor releases the window.
        /// </summary>
        private IntPtr _hwnd;
        /// <summary>
        /// The int handle is widened into an IntPtr, so a 32-bit handle value can be passed where
        /// Windows Forms APIs expect an IWin32Window, such as a dialog owner.
        /// </summary>
        public Win32Window(int handle) { _hwnd = new IntPtr(handle); }
        public IntPtr Handle
        {
            // Returns the stored handle unchanged on every call.
            get { return _hwnd; }
        }
    }
}
