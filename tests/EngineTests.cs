/*
 * Runs the document-translation query engine end to end: synchronous translation, the refusal of a
 * second async upload, the document flow from upload to paid export, server errors, the debug base
 * URL and the results-page download. Async calls are turned into plain values by handlers on the
 * engine's completion events that put each result into a BlockingCollection, which the test waits
 * on for up to 15 seconds. The UserState tuples of downloads tell which call finished and with
 * what argument. A test subclass records the host of each web request the engine builds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DalsaTro;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class EngineTests
    {
        /// <summary>The engine as a caller uses it, noting the hosts its async calls reach.</summary>
        private class Engine : HttpQueryEngine
        {
            /// <summary>
            /// Filled in GetWebRequest, so it has one entry per request, repeated hosts included;
            /// the debug test compares it through Distinct().
            /// </summary>
            public readonly List<string> Hosts = new List<string>();

            protected override WebRequest GetWebRequest(Uri address)
            {
                Hosts.Add(address.Host);
                return base.GetWebRequest(address);
            }
        }

        private readonly Engine engine = new Engine();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own Engine with no
        /// handlers left from another test, and Net.Up() runs before it.
        /// </summary>
        public EngineTests()
        {
            Net.Up();
        }

        /// <summary>
        /// The handler is attached before start() runs so that a completion raised at once is not
        /// missed, and it is removed afterwards so that a later Await does not also receive this
        /// call's events.
        /// </summary>
        private DownloadDataCompletedEventArgs Await(Action start)
        {
            BlockingCollection<DownloadDataCompletedEventArgs> done = new BlockingCollection<DownloadDataCompletedEventArgs>();
            DownloadDataCompletedEventHandler handler = (s, e) => done.Add(e);
            engine.DownloadDataCompleted += handler;
            start();
            DownloadDataCompletedEventArgs result;
            Assert.True(done.TryTake(out result, 15000), "no answer");
            engine.DownloadDataCompleted -= handler;
            return result;
        }

        /// <summary>
        /// Result throws when Error is set, so Error is asserted null first; the body is then
        /// parsed as UTF-8 JSON.
        /// </summary>
        private static JObject Json(DownloadDataCompletedEventArgs e)
        {
            Assert.Null(e.Error);
            return JObject.Parse(Encoding.UTF8.GetString(e.Result));
        }

        [Fact]
        public void TranslateGivesEachParagraphItsSentences()
        {
            // Paragraphs are split at the line break and sentences after each 。, so the two
            // sentences before \n make up result[0] and "你好" alone makes up result[1].
            List<List<string>> result = engine.Translate("今天天气很好。我爱你。\n你好", "zh-CHS", "en");

            Assert.Equal(2, result.Count);
            Assert.Equal(new[] { "Today weather very good.", "I love you." }, result[0]);
            Assert.Equal(new[] { "Hello" }, result[1]);
            // GetTranslateResult returns a single string, the sentence translations joined with no
            // separator, as the missing space between the two Chinese sentences shows.
            Assert.Equal("我爱你。你喜欢苹果。", engine.GetTranslateResult("I love you. You like apple.", "en", "zh-CHS"));
        }

        [Fact]
        public void EmptyTextComesBackEmpty()
        {
            // Empty input gives an empty list and an empty string, not an error.
            Assert.Empty(engine.Translate("", "zh-CHS", "en"));
            Assert.Equal("", engine.GetTranslateResult("", "zh-CHS", "en"));
        }

        [Fact]
        public void AnAsyncUploadRefusedWhileOneRunsLeavesTheNextUploadIntact()
        {
            BlockingCollection<UploadDataCompletedEventArgs> done = new BlockingCollection<UploadDataCompletedEventArgs>();
            // Attached once for both rounds, so each TryTake has to take exactly one completion:
            // first the cancelled one, then the successful one.
            engine.UploadDataCompleted += (s, e) => done.Add(e);
            byte[] file = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.docx"));
            Action fanyi = () => engine.UploadForFanyi("我爱你。", "zh-CHS", "en", "1");
            Action document = () => engine.UploadDocumentForTranslateAsync("sample.docx", file, "en", "zh-CHS", true);

            foreach (Tuple<Action, string> upload in new[] { Tuple.Create(fanyi, "I love you."), Tuple.Create(document, "^[0-9a-f]{32}$") })
            {
                // A proxy that never answers keeps the first upload running, so the second is refused.
                TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
                silent.Start();
                // Port 0 lets the OS pick a free port. The listener never replies, so requests
                // that go through this proxy stay pending; the test relies on the engine using
                // WebRequest.DefaultWebProxy.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
                UploadDataCompletedEventArgs e;
                // On the UI thread, as the add-in calls it.
                Ui.Run(() =>
                {
                    upload.Item1();
                    // Repeating the upload while the first is still pending must throw
                    // NotSupportedException; CancelAsync then ends the first, and its completion
                    // must report Cancelled.
                    Assert.Throws<NotSupportedException>(upload.Item1);
                    engine.CancelAsync();
                });
                Assert.True(done.TryTake(out e, 15000) && e.Cancelled);
                silent.Stop();

                // The retry after Net.Up() has to succeed, which shows that the refused call left
                // the engine able to upload again.
                Net.Up();
                Ui.Run(upload.Item1);
                Assert.True(done.TryTake(out e, 15000));
                Assert.Null(e.Error);
                Assert.Matches(upload.Item2, Encoding.UTF8.GetString(e.Result));
            }
        }

        [Theory]
        [InlineData("sample.docx")]
        [InlineData("sample.doc")]
        public void DocumentTranslationGoesFromUploadToExport(string file)
        {
            // The theory runs once for .docx and once for .doc; the key returned by the
            // synchronous upload is passed to every later call.
            string key = engine.UploadDocumentForTranslate(file, File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file)), "en", "zh-CHS", true);
            Assert.Matches("^[0-9a-f]{32}$", key);

            // The calls follow the order a client makes them: progress at 100, then generation,
            // then page 0, whose UserState carries the page index as the string "0".
            Assert.Equal(100, (int)Json(Await(() => engine.QueryProgressAsync(key)))["progress"]);
            Assert.Equal(0, (int)Json(Await(() => engine.GenerateDocumentAsync(key)))["errorCode"]);
            DownloadDataCompletedEventArgs page = Await(() => engine.GetPageAsync(key, 0));
            Assert.Equal(Tuple.Create(HttpQueryEngine.DownloadType.GetPage, "0"), page.UserState);
            Assert.Equal(new[] { "我爱你。", "你喜欢苹果。" }, Json(page)["paragraphs"].Select(p => (string)p["tgt"]));
            Assert.False((bool)Json(Await(() => engine.GetPayStatusAsync(key)))["paid"]);
            byte[] qr = Await(() => engine.GetPayQRCodeAsync(key, "imei")).Result;
            // The first four bytes of the PNG signature show that the QR code arrives as a PNG
            // image.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, qr.Take(4));

            string path = Path.Combine(Path.GetTempPath(), "export.docx");
            DownloadDataCompletedEventArgs unpaid = Await(() => engine.ExportDocumentAsync(key, path));
            // Before payment the export fails with HTTP 402, read from the WebException's
            // response.
            Assert.Equal((HttpStatusCode)402, ((HttpWebResponse)((WebException)unpaid.Error).Response).StatusCode);

            // After MarkPaid the same export succeeds. The test reads the bytes from Result, which
            // must be a .docx zip whose word/document.xml holds the translation, and the UserState
            // must carry the target path.
            Net.Services.MarkPaid(key);
            DownloadDataCompletedEventArgs paid = Await(() => engine.ExportDocumentAsync(key, path));
            Assert.Equal(Tuple.Create(HttpQueryEngine.DownloadType.GetDocument, path), paid.UserState);
            using (ZipArchive docx = new ZipArchive(new MemoryStream(paid.Result)))
            using (StreamReader reader = new StreamReader(docx.GetEntry("word/document.xml").Open()))
            {
                Assert.Contains("我爱你。", reader.ReadToEnd());
            }
        }

        [Fact]
        public void UnknownKeyGivesTheServerError()
        {
            DownloadDataCompletedEventArgs e = Await(() => engine.QueryProgressAsync("nosuchkey"));
            // A server error reaches the caller as Error: a WebException whose response keeps the
            // HTTP status, here 404.
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)((WebException)e.Error).Response).StatusCode);
        }

        [Fact]
        public void DebugSendsCallsToTheDebugBaseUrl()
        {
            // With Debug set, the async upload answers with the key as plain text and the page
            // call reuses it; Hosts must then hold only the debug host, so every request this
            // engine built went there.
            engine.Debug = true;
            BlockingCollection<UploadDataCompletedEventArgs> uploaded = new BlockingCollection<UploadDataCompletedEventArgs>();
            engine.UploadDataCompleted += (s, e) => uploaded.Add(e);
            engine.UploadDocumentForTranslateAsync("sample.docx", File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.docx")), "en", "zh-CHS", true);
            UploadDataCompletedEventArgs up;
            Assert.True(uploaded.TryTake(out up, 15000));
            string key = Encoding.UTF8.GetString(up.Result);

            Assert.Equal("我爱你。", (string)Json(Await(() => engine.GetPageAsync(key, 0)))["paragraphs"][0]["tgt"]);
            Assert.Equal(new[] { "doctrans-debug.example" }, engine.Hosts.Distinct());
        }

        [Fact]
        public void UpdateWebFrontDownloadsTheResultsPage()
        {
            DownloadDataCompletedEventArgs e = Await(() => engine.UpdateWebFrontAsync("1.2.3.4"));

            Tuple<HttpQueryEngine.DownloadType, string> token = (Tuple<HttpQueryEngine.DownloadType, string>)e.UserState;
            Assert.Equal(HttpQueryEngine.DownloadType.UpdateResource, token.Item1);
            Assert.EndsWith(Path.Combine("OfficeAddIns", "1.2.3.4", "resultui.zip"), token.Item2);
            using (ZipArchive zip = new ZipArchive(new MemoryStream(e.Result)))
            {
                Assert.Contains(zip.Entries, entry => entry.FullName == "resultui/index.html");
            }
        }
    }
}
