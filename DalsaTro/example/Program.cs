/*
 * Command-line demo of HttpQueryEngine. It guesses the language, translates the first argument,
 * and with a document argument uploads it and runs four asynchronous requests one at a time. A
 * single completion handler serves every request, and each call waits on one AutoResetEvent that
 * the handler signals.
 */
using System;
using System.IO;
using System.Threading;
using DalsaTro;

namespace Example
{
    // Translates TEXT; with a DOCUMENT (.docx or .doc) also runs upload, progress, page 0, pay status and export.
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: Example TEXT [DOCUMENT]");
                return 2;
            }
            HttpQueryEngine engine = new HttpQueryEngine();
            // Any non-ASCII character makes the UTF-8 byte count exceed the char count. For
            // example, "你好" has 2 chars and 6 bytes, so it is translated from zh-CHS to en.
            bool chinese = args[0].Length != System.Text.Encoding.UTF8.GetByteCount(args[0]);
            string from = chinese ? "zh-CHS" : "en", to = chinese ? "en" : "zh-CHS";
            Console.WriteLine("translation: " + engine.GetTranslateResult(args[0], from, to));
            if (args.Length < 2)
            {
                return 0;
            }

            string key = engine.UploadDocumentForTranslate(Path.GetFileName(args[1]), File.ReadAllBytes(args[1]), from, to, true);
            Console.WriteLine("upload: key " + key);
            AutoResetEvent done = new AutoResetEvent(false);
            engine.DownloadDataCompleted += (s, e) =>
            {
                // UserState carries the request type and a path. Only GetDocument results are
                // written to that path; all other results are printed as UTF-8 text.
                Tuple<HttpQueryEngine.DownloadType, string> token = (Tuple<HttpQueryEngine.DownloadType, string>)e.UserState;
                if (e.Error != null)
                    Console.WriteLine("{0}: {1}", token.Item1, e.Error.Message);
                else if (token.Item1 == HttpQueryEngine.DownloadType.GetDocument)
                    File.WriteAllBytes(token.Item2, e.Result);
                else
                    Console.WriteLine("{0}: {1}", token.Item1, System.Text.Encoding.UTF8.GetString(e.Result));
                // Signalled in every branch, including errors, so the next WaitOne never blocks
                // forever.
                done.Set();
            };
            // Each WaitOne consumes one auto-reset signal, so each request waits for the one
            // before it.
            engine.QueryProgressAsync(key);
            done.WaitOne();
            engine.GetPageAsync(key, 0);
            done.WaitOne();
            engine.GetPayStatusAsync(key);
            done.WaitOne();
            engine.ExportDocumentAsync(key, Path.ChangeExtension(args[1], ".translated.docx"));
            done.WaitOne();
            return 0;
        }
    }
}
