// Stand-in for the document-translation service's storage: an uploaded file's paragraphs, read
// from a .docx (word/document.xml) or, for any other file, from its UTF-16 text runs; and the
// translated .docx it generates.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace Services
{
    public class Document
    {
        private const int ParagraphsPerPage = 10;

        public Document(string name, byte[] content, string from, string to)
        {
            Name = name; From = from; To = to;
            Paragraphs = Docx.Paragraphs(content);
        }

        public string Name { get; }
        public string From { get; }
        public string To { get; }
        public List<string> Paragraphs { get; }
        public bool Paid { get; set; }
        public byte[] Generated { get; set; }
        public int PageCount { get { return Math.Max(1, (Paragraphs.Count + ParagraphsPerPage - 1) / ParagraphsPerPage); } }

        public IEnumerable<string> Page(int page)
        {
            return Paragraphs.Skip(page * ParagraphsPerPage).Take(ParagraphsPerPage);
        }
    }

    public static class Multipart
    {
        /// <summary>The first part's content: what lies between its blank line and the closing boundary
        /// that the Content-Type names; null where the body does not start with that boundary.</summary>
        public static byte[] FileContent(string contentType, byte[] body)
        {
            string latin = Encoding.GetEncoding("ISO-8859-1").GetString(body);
            Match named = Regex.Match(contentType ?? "", "^multipart/form-data; *boundary=([^;,]+)");
            string boundary = "--" + named.Groups[1].Value;
            if (!named.Success || !latin.StartsWith(boundary + "\r\n"))
            {
                return null;
            }
            int start = latin.IndexOf("\r\n\r\n") + 4;
            int end = latin.IndexOf("\r\n" + boundary, start);
            return body.Skip(start).Take(end - start).ToArray();
        }
    }

    public static class Docx
    {
        public static List<string> Paragraphs(byte[] content)
        {
            if (content.Length > 1 && content[0] == 'P' && content[1] == 'K')
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(content)))
                using (StreamReader reader = new StreamReader(zip.GetEntry("word/document.xml").Open()))
                {
                    return Regex.Matches(reader.ReadToEnd(), @"<w:p[ >].*?</w:p>", RegexOptions.Singleline).Cast<Match>()
                        .Select(p => string.Concat(Regex.Matches(p.Value, @"<w:t(?: [^>]*)?>([^<]*)</w:t>").Cast<Match>().Select(t => Unescape(t.Groups[1].Value))))
                        .Where(p => p.Length > 0).ToList();
                }
            }
            string text = Encoding.Unicode.GetString(content, 0, content.Length & ~1);
            return Regex.Matches(text, @"[\p{L}\p{N}\p{P}\p{Zs}]{2,}").Cast<Match>().Select(m => m.Value.Trim()).Where(p => p.Length > 1).ToList();
        }

        public static byte[] Build(IEnumerable<string> paragraphs)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create))
                {
                    Add(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                    Add(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                    Add(zip, "word/document.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
                        + string.Concat(paragraphs.Select(p => "<w:p><w:r><w:t>" + SecurityElement.Escape(p) + "</w:t></w:r></w:p>")) + "</w:body></w:document>");
                }
                return ms.ToArray();
            }
        }

        private static void Add(ZipArchive zip, string name, string text)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write(text);
            }
        }

        private static string Unescape(string xml)
        {
            return xml.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }
    }
}
