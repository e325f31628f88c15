// Stand-in for the remote services: the HTTP server that tells them apart by host and path.
// Tests may start it in-process and mark a document paid (the billing stand-in answers unpaid
// unless a test does so).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace Services
{
    public class StandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string resultUiFolder;
        private readonly Translator translator = new Translator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "glossary.txt"));
        private readonly ConcurrentDictionary<string, Document> documents = new ConcurrentDictionary<string, Document>();

        /// <summary>Each rlog.php request line, in arrival order.</summary>
        public ConcurrentQueue<string> LogLines { get; } = new ConcurrentQueue<string>();

        public StandIn(int port, string resultUiFolder)
        {
            this.resultUiFolder = resultUiFolder;
            listener.Prefixes.Add(string.Format("http://*:{0}/", port));
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void MarkPaid(string key)
        {
            documents[key].Paid = true;
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                Uri url = context.Request.Url;
                byte[] body;
                using (MemoryStream ms = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                NameValueCollection query = HttpUtility.ParseQueryString(url.Query);
                string path = url.AbsolutePath;
                int status = 200;
                string type = "application/json; charset=utf-8";
                byte[] answer;

                if (url.Host == "translate.example" && path == "/translate_a")
                {
                    string form = context.Request.ContentType == "application/x-www-form-urlencoded" ? Encoding.UTF8.GetString(body) : "";
                    string text = query["i"] ?? HttpUtility.ParseQueryString(form)["i"];
                    answer = Json(translator.Translate(text, query["from"], query["to"]));
                }
                else if ((url.Host == "translate.example" && path.StartsWith("/doctrans/")) || url.Host == "doctrans-debug.example")
                {
                    answer = DocTrans(path.Replace("/doctrans/", "/"), query, context.Request.ContentType, body, ref status, ref type);
                }
                else if (url.Host == "updates.example" && path.EndsWith("/resultui.zip"))
                {
                    string zip = Path.GetTempFileName();
                    File.Delete(zip);
                    ZipFile.CreateFromDirectory(resultUiFolder, zip, CompressionLevel.Optimal, true);
                    answer = File.ReadAllBytes(zip);
                    File.Delete(zip);
                    type = "application/zip";
                }
                else if (url.Host == "rlogs.example" && path == "/rlog.php")
                {
                    LogLines.Enqueue(url.Query);
                    Console.WriteLine("log {0}", url.Query);
                    answer = new byte[0];
                }
                else if (url.Host == "grammar.example" && path == "/syntaxcheck")
                {
                    answer = Json(Grammar.Check((string)JObject.Parse(Encoding.UTF8.GetString(body))["text"]));
                }
                else
                {
                    status = 404;
                    answer = Json(Error(404, "no such service"));
                }

                // As a real server does, a client that accepts gzip gets the answer compressed.
                if ((context.Request.Headers["Accept-Encoding"] ?? "").Contains("gzip"))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (GZipStream gzip = new GZipStream(ms, CompressionMode.Compress)) gzip.Write(answer, 0, answer.Length);
                        answer = ms.ToArray();
                    }
                    response.AddHeader("Content-Encoding", "gzip");
                }
                response.StatusCode = status;
                response.ContentType = type;
                response.ContentLength64 = answer.Length;
                response.OutputStream.Write(answer, 0, answer.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                response.StatusCode = 500;
            }
            response.Close();
        }

        private byte[] DocTrans(string path, NameValueCollection query, string contentType, byte[] body, ref int status, ref string type)
        {
            if (path == "/doc/upload")
            {
                byte[] file = Multipart.FileContent(contentType, body);
                if (file == null)
                {
                    status = 400;
                    return Json(Error(400, "no file part"));
                }
                Document upload = new Document(query["filename"], file, query["from"], query["to"]);
                string key = Guid.NewGuid().ToString("N");
                documents[key] = upload;
                type = "text/plain; charset=utf-8";
                return Encoding.UTF8.GetBytes(key);
            }

            Document doc;
            if (!documents.TryGetValue(query["key"] ?? query["doc"] ?? "", out doc))
            {
                status = 404;
                return Json(Error(404, "unknown key"));
            }
            switch (path)
            {
                case "/progress":
                    return Json(new JObject { ["errorCode"] = 0, ["progress"] = 100, ["pageCount"] = doc.PageCount });
                case "/doc/viewpage":
                    int page = int.Parse(query["page"]);
                    if (page < 0 || page >= doc.PageCount)
                    {
                        status = 400;
                        return Json(Error(400, "invalid page"));
                    }
                    JArray paragraphs = new JArray(doc.Page(page).Select(p => new JObject { ["src"] = p, ["tgt"] = translator.TranslateText(p, doc.From, doc.To) }));
                    return Json(new JObject { ["errorCode"] = 0, ["page"] = page, ["pageCount"] = doc.PageCount, ["paragraphs"] = paragraphs });
                case "/doc/gendoc":
                    doc.Generated = TranslatedDocx(doc);
                    return Json(new JObject { ["errorCode"] = 0 });
                case "/doc/paystatus/query":
                    return Json(new JObject { ["errorCode"] = 0, ["paid"] = doc.Paid });
                case "/doc/pay":
                    type = "image/png";
                    using (Bitmap qr = new Bitmap(120, 120))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        Graphics.FromImage(qr).Clear(Color.White);
                        qr.Save(ms, ImageFormat.Png);
                        return ms.ToArray();
                    }
                case "/doc/download":
                    if (!doc.Paid)
                    {
                        status = 402;
                        return Json(Error(402, "not paid"));
                    }
                    type = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                    return doc.Generated ?? TranslatedDocx(doc);
            }
            status = 404;
            return Json(Error(404, "no such service"));
        }

        private byte[] TranslatedDocx(Document doc)
        {
            return Docx.Build(doc.Paragraphs.Select(p => translator.TranslateText(p, doc.From, doc.To)));
        }

        private static JObject Error(int code, string message)
        {
            return new JObject { ["errorCode"] = code, ["msg"] = message };
        }

        private static byte[] Json(JObject o)
        {
            return Encoding.UTF8.GetBytes(o.ToString(Newtonsoft.Json.Formatting.None));
        }
    }
}
