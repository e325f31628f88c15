/*
 * Sends requests to a document translation service and a text translation service, and returns or
 * hands back what they answer. Blocking methods build a URL, send it through their own
 * HttpWebRequest, and either parse the JSON reply or return the raw text. Async methods hand the
 * URL to WebClient's DownloadDataAsync or UploadDataAsync, usually with a Tuple<DownloadType,
 * string> user token that WebClient returns in its completion event args. The m_cookies container
 * is shared by the blocking multipart upload and, through the GetWebRequest override, by every
 * WebClient request. The m_bDebug flag picks the base URL for each document endpoint at the moment
 * its URL is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using System.Diagnostics;
using Newtonsoft.Json.Linq;

namespace DalsaTro
{
    /// <summary>
    /// Derives from WebClient so the async calls use its event-based API, which allows only one
    /// pending operation per instance at a time.
    /// </summary>
    public class HttpQueryEngine : WebClient
    {
        /// <summary>
        /// Item1 of the user token passed to DownloadDataAsync. GetDocument and UpdateResource
        /// carry a save path in Item2, GetPage carries the page index as text, and the other
        /// download kinds carry an empty string.
        /// </summary>
        public enum DownloadType
        {
            GetPage,
            GetDocument,
            GetPayStatus,
            GetQRCode,
            UpdateResource,
            GenerateDocument,      // 生成文档
            QueryProgress
        }

        public string UploadDocumentForTranslate(string strFileName, byte[] fileContent, string strSrcLang, string strDstLang, bool bParseAll)
        {
            // Returns the response body, or an empty string when no cookie container is available
            // or the post fails with a WebException.
            string url = GetUploadUrl(strFileName, strSrcLang, strDstLang, bParseAll);
            // m_cookies starts non-null, so the cookie request runs only after an earlier
            // GetCookie left it null; if it is still null afterward, nothing is posted.
            if (m_cookies == null)
            {
                GetCookie(url);
                if (m_cookies == null)
                {
                    return "";
                }
            }

            // A new random boundary for each call; the same string must appear in the Content-type
            // header and in the body delimiters.
            string bound = GetPostBoundary();
            byte[] postData = GetUploadData(strFileName, fileContent, bound);

            Dictionary<string, string> headers = new Dictionary<string, string>();
            // HttpPost takes this key out of the dictionary and sets it as the request
            // ContentType; the other entries become plain headers.
            headers["Content-type"] = "multipart/form-data; boundary=" + bound;
            headers["MIME-Version"] = "1.0";
            // Paired with AutomaticDecompression in HttpPost, so a gzip reply comes back as
            // readable text.
            headers["Accept-Encoding"] = "gzip";
            return HttpPost(url, postData, m_cookies, headers);
        }

        public void UploadDocumentForTranslateAsync(string strFileName, byte[] fileContent, string strSrcLang, string strDstLang, bool bParseAll)
        {
            // Skips the cookie check; the GetWebRequest override still attaches m_cookies. No user
            // token is passed, so the completion event's UserState is null.
            string url = GetUploadUrl(strFileName, strSrcLang, strDstLang, bParseAll);
            string bound = GetPostBoundary();
            byte[] postData = GetUploadData(strFileName, fileContent, bound);
            Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + bound;
            UploadDataAsync(new Uri(url), "POST", postData);
        }

        public void UploadForFanyi(string content, string from, string to, string id)
        {
            // The signature in the URL is computed over the raw content, while the body carries it
            // URL-encoded.
            string strUrl = GetFanyiUrl(content, from, to, id);

            Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            

            // 构造发送内容
            StringBuilder sb = new StringBuilder();
            // HttpUtility.UrlEncode turns a space into "+", so content "a b" is sent as the body
            // "i=a+b".
            sb.AppendFormat("i={0}", HttpUtility.UrlEncode(content));

            UploadDataAsync(new Uri(strUrl), "POST", Encoding.UTF8.GetBytes(sb.ToString()));
        }

        /**
         * 下载指定章节文档
         * 
         * @param strKey    文档ID
         * @param pageIdx   章节索引
         */
        public void GetPageAsync(string strKey, int pageIdx)
        {
            // An empty key sends nothing; a null key throws on the Length check.
            if (strKey.Length == 0)
            {
                return;
            }
            // Key "abc" with pageIdx 3 gives ".../doc/viewpage?doc=abc&page=3" followed by the
            // common parameters.
            string strUrl = string.Format(GetViewPageUrl(), strKey, pageIdx);

            DownloadDataAsync(new Uri(strUrl),
                new Tuple<DownloadType, string>(DownloadType.GetPage, pageIdx.ToString()));
        }

        /**
         * 导出翻译文档
         * 
         * @param strKey         文档ID
         * @param strSavePath    文档保存路径
         */
        public void ExportDocumentAsync(string strKey, string strSavePath)
        {
            // Nothing is written to disk here; the bytes arrive in the completion event, with the
            // save path in the token.
            if (strKey.Length == 0)
            {
                return;
            }
            string strUrl = string.Format(GetExportUrl(), strKey);

            DownloadDataAsync(new Uri(strUrl),
                new Tuple<DownloadType, string>(DownloadType.GetDocument, strSavePath));
        }

        public void GetPayStatusAsync(string strKey)
        {
            if (strKey.Length == 0)
            {
                return;
            }
            string strUrl = string.Format(GetPayStatusUrl(), strKey);

            DownloadDataAsync(new Uri(strUrl),
                new Tuple<DownloadType, string>(DownloadType.GetPayStatus, ""));
        }

        public void GetPayQRCodeAsync(string strKey, string imei)
        {
            if (strKey.Length == 0)
            {
                return;
            }
            // imei is appended after the common parameters without URL encoding: key "k" and imei
            // "123" end the URL with "&client=PridetoWordPlugin&imei=123".
            string strUrl = string.Format(GetPayUrl(), strKey) + "&imei=" + imei;

            DownloadDataAsync(new Uri(strUrl),
                new Tuple<DownloadType, string>(DownloadType.GetQRCode, ""));
        }
        
        public void GenerateDocumentAsync(string strKey)
        {
            if (strKey.Length == 0)
            {
                return;
            }
            string strUrl = string.Format(GetGenDocUrl(), strKey);

            DownloadDataAsync(new Uri(strUrl),
                new Tuple<DownloadType, string>(DownloadType.GenerateDocument, ""));
        }

        public void QueryProgressAsync(string strKey)
        {
            if (strKey.Length == 0)
            {
                return;
            }
            string strUrl = string.Format(GetProgressUrl(), strKey);

            DownloadDataAsync(new Uri(strUrl),
                new Tuple<DownloadType, string>(DownloadType.QueryProgress, ""));
        }

        private void GetCookie(string strUrl)
        {
            // A new container is assigned before the request so that any cookies set by the
            // response land in it and are used by later requests.
            m_cookies = new CookieContainer();
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(strUrl);

            request.Method = "POST";
            request.ContentType = "";
            // An empty POST made only to obtain cookies; exceptions from GetResponse reach the
            // caller.
            request.ContentLength = 0;
            request.CookieContainer = m_cookies;

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            // Any status other than 200 clears the container, which makes
            // UploadDocumentForTranslate return without posting.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                m_cookies = null;
            }
        }

        /**
         * 获取分析文档的URL地址
         * 
         * @param strFileName   文件名
         * @param strSrcLang    源语言
         * @param strDstLang    目标语言
         * @param bParseAll     是否全文分析
         * 
         * @return              生成的URL地址
         */
        private string GetUploadUrl(string strFileName, string strSrcLang, string strDstLang,bool bParseAll)
        {
            // GetExtension keeps the dot, and the assert asks for at least two characters after
            // it: "a.docx" gives ".docx", then "docx".
            string strSuffix = Path.GetExtension(strFileName);
            Trace.Assert(strSuffix.Length > 2);
            strSuffix = strSuffix.Substring(1);       // 去掉文件名后缀的点

            // bParseAll formats as "True" or "False". Only the file name is URL-encoded; the
            // language codes and the type go in as given.
            return string.Format(GetUploadUrl(), strSrcLang, strDstLang, strSuffix, HttpUtility.UrlEncode(strFileName), bParseAll.ToString());
        }

        private byte[] GetUploadData(string strFileName, byte[] fileContent, string strBound)
        {
            string strSuffix = Path.GetExtension(strFileName);
            // The comparison is exact and case-sensitive, so ".DOCX", ".doc" and any other
            // extension all get the msword type.
            string strType = (strSuffix == ".docx" ? _DocxType : _DocType);

            // 构造附件头
            StringBuilder sb = new StringBuilder(256);
            // Part header: "--boundary", CRLF, the content-disposition line with the form field
            // name and file name, CRLF, content-type, then an empty line that ends the headers.
            sb.Append("--");
            sb.Append(strBound);
            sb.Append(s_strCRLF);
            sb.Append("content-disposition: form-data; name=\"");
            sb.Append(_DocKey);
            sb.Append(string.Format("\"; filename=\"{0}\"", strFileName));
            sb.Append(s_strCRLF);
            sb.Append("content-type: " + strType);
            sb.Append(s_strCRLF);
            sb.Append(s_strCRLF);
            byte[] headBytes = Encoding.UTF8.GetBytes(sb.ToString());


            // 构造附件尾
            StringBuilder sbEnd = new StringBuilder(64);
            // The leading CRLF ends the file data; "--boundary--" closes the multipart body.
            sbEnd.Append(s_strCRLF);
            sbEnd.Append("--");
            sbEnd.Append(strBound);
            sbEnd.Append("--");
            sbEnd.Append(s_strCRLF);
            byte[] endBytes = Encoding.UTF8.GetBytes(sbEnd.ToString());



            // 合并发送内容
            byte[] byteData = new byte[headBytes.Length + fileContent.Length + endBytes.Length];
            
            headBytes.CopyTo(byteData, 0);
            fileContent.CopyTo(byteData, headBytes.Length);
            endBytes.CopyTo(byteData, headBytes.Length + fileContent.Length);

            return byteData;
        }

        private string GetFanyiUrl(string content, string from, string to, string id)
        {
            // salt
            TimeSpan ts = DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1));
            // The salt is milliseconds since the Unix epoch in UTC, and the same value goes into
            // both the signature and the URL.
            Int64 millisecs = (Int64)ts.TotalMilliseconds;
            string salt = millisecs.ToString();

            // sign
            string sign = GetMd5(s_fanyiClient + content + salt + s_fanyiKey);
            
            // url
            string urlFormat = "http://translate.example/translate_a?version=2.0&doctype=json&client={0}&from={1}&to={2}&salt={3}&sign={4}&id={5}";
            // from, to and id are inserted without URL encoding.
            return string.Format(urlFormat, s_fanyiClient, from, to, salt, sign, id);            
        }

        /// <summary>
        /// Returns 32 lowercase hex characters; "x2" keeps leading zeros, so byte 0x0a becomes
        /// "0a".
        /// </summary>
        private string GetMd5(String str)
        {
            MD5 md5 = MD5.Create();
            byte[] hashStr = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder sb = new StringBuilder();
            foreach (byte temp in hashStr)
            {
                sb.Append(temp.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Placeholders are filled by the caller; the common parameters come after them, so they
        /// follow the formatted query.
        /// </summary>
        private string GetUploadUrl()
        {
            return (m_bDebug ? s_strDocTransDebugBaseUrl : s_strDocTransBaseUrl) + 
                "doc/upload?from={0}&to={1}&type={2}&filename={3}&parseAll={4}" + s_strCommonUrlParam;
        }

        private string GetViewPageUrl()
        {
            return (m_bDebug ? s_strDocTransDebugBaseUrl : s_strDocTransBaseUrl) + 
                "doc/viewpage?doc={0}&page={1}" + s_strCommonUrlParam;
        }

        private string GetExportUrl()
        {
            return (m_bDebug ? s_strDocTransDebugBaseUrl : s_strDocTransBaseUrl) + "doc/download?key={0}" + s_strCommonUrlParam;
        }

        private string GetPayStatusUrl()
        {
            return (m_bDebug ? s_strDocTransDebugBaseUrl : s_strDocTransBaseUrl) + "doc/paystatus/query?key={0}" + s_strCommonUrlParam;
        }

        private string GetPayUrl()
        {
            return (m_bDebug ? s_strDocTransDebugBaseUrl : s_strDocTransBaseUrl) + "doc/pay?key={0}" + s_strCommonUrlParam;
        }
        
        private string GetGenDocUrl()
        {
            return (m_bDebug ? s_strDocTransDebugBaseUrl : s_strDocTransBaseUrl) + "doc/gendoc?key={0}" + s_strCommonUrlParam;
        }

        private string GetProgressUrl()
        {
            return (m_bDebug ? s_strDocTransDebugBaseUrl : s_strDocTransBaseUrl) + "progress?key={0}" + s_strCommonUrlParam;
        }
        

        /******************************************************************************************************************/
        /** 文档翻译 相关数据 */
        private const string s_strDocTransDebugBaseUrl = "http://doctrans-debug.example:50001/";
        private const string s_strDocTransBaseUrl = "http://translate.example/doctrans/";
        private const string s_strCommonUrlParam = "&keyfrom=pc.plugin.doctrans&client=PridetoWordPlugin";
        private const string _DocKey = "your_file";
        private const string _DocxType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
        private const string _DocType = "application/msword";
        private const string s_strCRLF = "\r\n";
        /// <summary>
        /// Read each time a URL is built, so a change to Debug affects only URLs built after it.
        /// </summary>
        private bool m_bDebug = false;
        private CookieContainer m_cookies = new CookieContainer();
        public bool Debug { set { m_bDebug = value; } }

        private const string s_strFanyiUrl = "http://translate.example/translate_a?version=2.0&doctype=json";
        private const string s_fanyiKey = "YOUR_FANYI_KEY";
        private const string s_fanyiClient = "YOUR_FANYI_CLIENT";

        private const string s_strWebResourceUpdateUrl = "http://updates.example/cidian/update_res/PridetoAddIns/resultui.zip";

        /// <summary>
        /// 64 possible characters per position, with 16 positions per boundary.
        /// </summary>
        private const string s_strBoundarySource = "-_1234567890abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const int s_nBoundaryLength = 16;


        /******************************************************************************************************************/
        /** 翻译 相关数据 */
        private static string s_strGalsadexSTTranslationURL = "http://translate.example/translate_a?keyfrom={0}&version=2.1&client={1}&i={2}&from={3}&to={4}&doctype=json&salt={5}&sign={6}";
        private static string s_strPrivKey = "YOUR_PRIVATE_KEY";
        private static string s_strClient = "YOUR_CLIENT";

        /// <summary>
        /// Blocks on the request. Each inner list holds the translated sentences of one paragraph.
        /// </summary>
        public List<List<string>> Translate(string strText, string srcLang, string dstLang)  // 查询翻译结果
        {
            string url = PrepareTranslateUrl(strText, srcLang, dstLang);
            string result = HttpGet(url);
            return TransResultFromJson(result);
        }

        /// <summary>
        /// Same request as Translate, but all sentence translations are joined with no separator.
        /// </summary>
        public string GetTranslateResult(string strText, string srcLang, string dstLang)
        {
            string url = PrepareTranslateUrl(strText, srcLang, dstLang);
            string result = HttpGet(url);
            return StringResultFromJson(result);
        }

        private string PrepareTranslateUrl(string strText, string srcLang, string dstLang)
        {
            // Environment.TickCount counts milliseconds since system start as an int, so it can be
            // negative on a machine that has been up for a long time.
            string strTimeStamp = string.Format("{0}", Environment.TickCount);
            string strMd5Val = s_strClient + strText + strTimeStamp + s_strPrivKey;
            // GetMD5 trims its input before hashing, so leading or trailing spaces in strText do
            // not enter the signature, although the URL still carries them.
            strMd5Val = GetMD5(strMd5Val);

            string strUrl = string.Format(s_strGalsadexSTTranslationURL,
                            HttpUtility.UrlEncode("deskdict.word.plugin"),
                            HttpUtility.UrlEncode(s_strClient),
                            HttpUtility.UrlEncode(strText),
                            HttpUtility.UrlEncode(srcLang),
                            HttpUtility.UrlEncode(dstLang),
                            HttpUtility.UrlEncode(strTimeStamp),
                            HttpUtility.UrlEncode(strMd5Val));
            return strUrl;
        }
        
        private List<List<string>> TransResultFromJson(string jsonResult)
        {
            List<List<string>> lstResult = new List<List<string>>();

            // A reply that begins with an XML declaration gives an empty result. A nonzero
            // errorCode also gives an empty result; a missing errorCode throws a
            // NullReferenceException.
            if (jsonResult.StartsWith("<?xml"))
            {
                return lstResult;
            }

            JObject resultObject = JObject.Parse(jsonResult);
            if (resultObject.GetValue("errorCode").ToString() == "0")
            {
                // The expected shape is an array of paragraphs, each an array of objects with a
                // "tgt" field: [[{"tgt":"A"},{"tgt":"B"}],[{"tgt":"C"}]] gives [["A","B"],["C"]].
                JArray translateResult = JArray.Parse(resultObject.GetValue("translateResult").ToString());
                for (int i = 0; i < translateResult.Count; i++)
                {
                    List<string> lstParaTrans = new List<string>();
                    JArray paraTrans = JArray.Parse(translateResult[i].ToString());
                    for (int j = 0; j < paraTrans.Count; j++)
                    {
                        JObject sentenceInfo = JObject.Parse(paraTrans[j].ToString());
                        lstParaTrans.Add(sentenceInfo["tgt"].ToString());
                    }
                    lstResult.Add(lstParaTrans);
                }
            }
            

            return lstResult;
        }

        private string StringResultFromJson(string jsonResult)
        {
            string strResult = "";

            if (jsonResult.StartsWith("<?xml"))
            {
                return strResult;
            }

            JObject resultObject = JObject.Parse(jsonResult);
            if (resultObject.GetValue("errorCode").ToString() == "0")
            {
                JArray translateResult = JArray.Parse(resultObject.GetValue("translateResult").ToString());
                for (int i = 0; i < translateResult.Count; i++)
                {
                    List<string> lstParaTrans = new List<string>();
                    JArray paraTrans = JArray.Parse(translateResult[i].ToString());
                    for (int j = 0; j < paraTrans.Count; j++)
                    {
                        JObject sentenceInfo = JObject.Parse(paraTrans[j].ToString());
                        // For the example above this concatenates to "ABC".
                        strResult += sentenceInfo["tgt"].ToString();
                    }
                }
            }

            return strResult;
        }


        public void UpdateWebFrontAsync(string strAppVersion)
        {
            // The save path is built in a per-version folder under local application data; nothing
            // is written here, and the path travels in the token.
            string strSaveFilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            strSaveFilePath = Path.Combine(strSaveFilePath, "Galsadex", "OfficeAddIns", strAppVersion, "resultui.zip");
            Uri uri = new Uri(s_strWebResourceUpdateUrl);
            DownloadDataAsync(uri,
    new Tuple<DownloadType, string>(DownloadType.UpdateResource, strSaveFilePath));
        }

        private string GetMD5(string strInput)
        {

            // Trims the input, then hashes the UTF-8 bytes. Unlike GetMd5, the output uses
            // uppercase hex.
            byte[] bytes = UTF8Encoding.UTF8.GetBytes(strInput.Trim());
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hashValue = md5.ComputeHash(bytes);
            md5.Clear();
            string strRst = "";
            for (int i = 0; i < hashValue.Length; i++)
            {
                // "X" gives one digit for small bytes, so the padding makes 0x0A become "0A".
                strRst += hashValue[i].ToString("X").PadLeft(2, '0');
            }
            return strRst;
        }


        private string HttpGet(string strUrl)
        {
            // Blocking. A non-success status makes GetResponse throw a WebException, which is not
            // caught here and so reaches Translate and GetTranslateResult callers.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(strUrl);
            request.Method = "GET";
            request.ContentType = "text/html;charset=UTF-8";
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream myResponseStream = response.GetResponseStream();
            StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
            string retString = myStreamReader.ReadToEnd();
            myStreamReader.Close();
            myResponseStream.Close();

            return retString;
        }
        
        /// <summary>
        /// Changes the caller's dictionary by removing "Content-type" from it.
        /// </summary>
        private string HttpPost(string strUrl, byte[] data, CookieContainer cookie, Dictionary<string, string> headers)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(strUrl);

            request.Method = "POST";
            // The key must be exactly "Content-type"; the dictionary's default comparer is
            // case-sensitive, and a missing key throws.
            request.ContentType = headers["Content-type"];
            headers.Remove("Content-type");

            // The length has to be set before the request stream is opened, and the full body must
            // be written before GetResponse.
            request.ContentLength = data.Length;
            request.CookieContainer = cookie;
            // A caller that asks for gzip gets the answer unpacked.
            request.AutomaticDecompression = DecompressionMethods.GZip;

            foreach (KeyValuePair<string, string> header in headers)
            {
                request.Headers[header.Key] = header.Value;
            }

            Stream outStream = request.GetRequestStream();
            outStream.Write(data, 0, data.Length);
            outStream.Close();

            HttpWebResponse response = null;
            try
            {
                // A WebException from a failed response becomes an empty string; other exceptions
                // propagate.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException)
            {
                return "";
            }

            Stream myResponseStream = response.GetResponseStream();
            StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
            string retString = myStreamReader.ReadToEnd();
            myStreamReader.Close();
            myResponseStream.Close();

            return retString;
        }

        private string GetPostBoundary()
        {
            StringBuilder sb = new StringBuilder(s_nBoundaryLength);
            // A new Random is created on each call and seeded from the clock.
            Random ra = new Random();
            for (int i = 0; i < s_nBoundaryLength; ++i) 
            {
                int ranNum = ra.Next(0, s_strBoundarySource.Length);
                sb.Append(s_strBoundarySource[ranNum]);
            }

            return sb.ToString();
        }


        protected override WebRequest GetWebRequest(Uri address)
        {
            // Gives every WebClient request, async uploads and downloads included, the same
            // m_cookies container used by HttpPost; if it is null, no container is attached.
            WebRequest wr = base.GetWebRequest(address);
            if (wr is HttpWebRequest)
            {
                (wr as HttpWebRequest).CookieContainer = m_cookies;
            }
            return wr;
        }
    }
}
