// Stand-in for the grammar-check service: finds typos from a small misspelling list, grammar faults
// (a/an before a vowel or consonant, a doubled word) and refactor hints from a small wordy-phrase
// list, and answers each sentence with its errors and their positions in the posted text.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Services
{
    public static class Grammar
    {
        private static readonly Dictionary<string, string> Typos = new Dictionary<string, string>
        {
            ["teh"] = "the", ["alot"] = "a lot", ["recieve"] = "receive", ["wich"] = "which",
            ["definately"] = "definitely", ["seperate"] = "separate", ["untill"] = "until", ["occured"] = "occurred",
        };

        private static readonly Dictionary<string, string> Wordy = new Dictionary<string, string>
        {
            ["in order to"] = "to", ["due to the fact that"] = "because", ["at this point in time"] = "now",
            ["a large number of"] = "many", ["in spite of the fact that"] = "although",
        };

        public static JObject Check(string text)
        {
            JArray sentences = new JArray();
            foreach (Match sentence in Regex.Matches(text ?? "", @"(?=\S)[^.!?。！？\r\n]+[.!?。！？]*"))
            {
                List<JObject> errors = new List<JObject>();
                List<Match> words = Regex.Matches(sentence.Value, "[A-Za-z']+").Cast<Match>().ToList();
                for (int i = 0; i < words.Count; i++)
                {
                    string word = words[i].Value, lower = word.ToLowerInvariant();
                    int at = sentence.Index + words[i].Index;
                    Match next = i + 1 < words.Count ? words[i + 1] : null;
                    string fix;
                    if (Typos.TryGetValue(lower, out fix))
                        errors.Add(Error(at, word, SameCase(word, fix), "typo", 1, "拼写错误"));
                    if (next != null && (lower == "a" || lower == "an") && (lower == "a") == "aeiou".Contains(char.ToLowerInvariant(next.Value[0])))
                        errors.Add(Error(at, word, SameCase(word, lower == "a" ? "an" : "a"), "grammar", 2, "冠词误用"));
                    if (next != null && next.Value.ToLowerInvariant() == lower && sentence.Value.Substring(words[i].Index + word.Length, next.Index - words[i].Index - word.Length).Trim().Length == 0)
                        errors.Add(Error(at, sentence.Value.Substring(words[i].Index, next.Index + next.Length - words[i].Index), word, "grammar", 3, "单词重复"));
                }
                foreach (KeyValuePair<string, string> phrase in Wordy)
                {
                    foreach (Match m in Regex.Matches(sentence.Value, @"\b" + phrase.Key + @"\b", RegexOptions.IgnoreCase))
                        errors.Add(Error(sentence.Index + m.Index, m.Value, SameCase(m.Value, phrase.Value), "refactor", 4, "表达冗余，可以简化"));
                }
                sentences.Add(new JObject
                {
                    ["orgSent"] = sentence.Value,
                    ["sentStart"] = sentence.Index,
                    ["errors"] = new JArray(errors.OrderBy(e => (int)e["startPos"])),
                });
            }
            return new JObject { ["errorCode"] = 0, ["sentences"] = sentences };
        }

        private static string SameCase(string original, string fix)
        {
            return char.IsUpper(original[0]) ? char.ToUpperInvariant(fix[0]) + fix.Substring(1) : fix;
        }

        private static JObject Error(int start, string org, string correct, string type, int subType, string reason)
        {
            return new JObject
            {
                ["startPos"] = start, ["endPos"] = start + org.Length, ["orgChunk"] = org, ["correctChunk"] = correct,
                ["type"] = type, ["subType"] = subType.ToString(), ["reason"] = reason,
            };
        }
    }
}
