// Stand-in for the translation service: splits paragraphs on line breaks and sentences on
// 。！？.!?, and translates each sentence through the glossary file (Chinese to English by
// longest match, English to Chinese by word); unknown pieces are kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Services
{
    public class Translator
    {
        private readonly Dictionary<string, string> zhEn = new Dictionary<string, string>();
        private readonly Dictionary<string, string> enZh = new Dictionary<string, string>();
        private readonly int longest;

        public Translator(string glossaryPath)
        {
            foreach (string[] pair in File.ReadAllLines(glossaryPath).Select(l => l.Split('\t')).Where(p => p.Length == 2))
            {
                zhEn[pair[0]] = pair[1];
                if (!enZh.ContainsKey(pair[1].ToLowerInvariant())) enZh[pair[1].ToLowerInvariant()] = pair[0];
            }
            longest = zhEn.Keys.Max(k => k.Length);
        }

        public JObject Translate(string text, string from, string to)
        {
            bool toEnglish = IsChinese(from) && to == "en", toChinese = from == "en" && IsChinese(to);
            if (string.IsNullOrWhiteSpace(text)) return new JObject { ["errorCode"] = "201" };
            if (!toEnglish && !toChinese) return new JObject { ["errorCode"] = "202" };

            JArray result = new JArray();
            foreach (string paragraph in text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                result.Add(new JArray(Regex.Matches(paragraph, @"[^。！？.!?]+[。！？.!?]*|[。！？.!?]+").Cast<Match>()
                    .Select(m => new JObject { ["src"] = m.Value, ["tgt"] = toEnglish ? ToEnglish(m.Value) : ToChinese(m.Value) })));
            }
            return new JObject { ["errorCode"] = "0", ["translateResult"] = result };
        }

        /// <summary>A whole text translated and joined, as the document service shows it.</summary>
        public string TranslateText(string text, string from, string to)
        {
            JObject result = Translate(text, from, to);
            return (string)result["errorCode"] != "0" ? text
                : string.Concat(result["translateResult"].SelectMany(p => p).Select(s => (string)s["tgt"]));
        }

        private static bool IsChinese(string lang)
        {
            return lang != null && lang.StartsWith("zh");
        }

        private static bool IsWordChar(char c)
        {
            return c < 128 && char.IsLetterOrDigit(c);
        }

        private string ToEnglish(string sentence)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < sentence.Length)
            {
                string piece = null;
                for (int n = Math.Min(longest, sentence.Length - i); n > 0 && piece == null; n--)
                {
                    zhEn.TryGetValue(sentence.Substring(i, n), out piece);
                    if (piece != null) i += n;
                }
                if (piece == null)
                {
                    int start = i++;
                    while (IsWordChar(sentence[start]) && i < sentence.Length && IsWordChar(sentence[i])) i++;
                    piece = sentence.Substring(start, i - start);
                }
                if (piece.Trim().Length == 0) continue;
                if (sb.Length > 0 && IsWordChar(sb[sb.Length - 1]) && IsWordChar(piece[0])) sb.Append(' ');
                sb.Append(piece.Trim());
            }
            return sb.Length > 0 ? char.ToUpperInvariant(sb[0]) + sb.ToString(1, sb.Length - 1) : "";
        }

        private string ToChinese(string sentence)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Match m in Regex.Matches(sentence, @"[A-Za-z']+|\S"))
            {
                string piece;
                if (!enZh.TryGetValue(m.Value.ToLowerInvariant(), out piece)) piece = m.Value;
                if (sb.Length > 0 && IsWordChar(sb[sb.Length - 1]) && IsWordChar(piece[0])) sb.Append(' ');
                sb.Append(piece);
            }
            return sb.ToString();
        }
    }
}
