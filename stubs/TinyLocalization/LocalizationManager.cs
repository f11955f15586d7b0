// Stand-in for the TinyLocalization asset: texts by key and language, read from the plain data
// file Localization.tsv shipped with the game (a header of language codes, then one key a line);
// the language comes from the system, English when it has no column.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace TinyLocalization
{
    public class Language
    {
        public string code;
    }

    public class LocalizationManager
    {
        static LocalizationManager instance;
        public static LocalizationManager Instance { get { return instance ?? (instance = new LocalizationManager()); } }

        public static string DataFile = Path.Combine(System.AppContext.BaseDirectory, "Localization.tsv");
        readonly Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();
        public Language CurrentLanguage { get; private set; }

        LocalizationManager()
        {
            string[] lines = File.ReadAllLines(DataFile);
            string[] codes = lines[0].Split('\t');
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split('\t');
                Dictionary<string, string> byCode = new Dictionary<string, string>();
                for (int c = 1; c < cells.Length && c < codes.Length; c++) byCode[codes[c]] = cells[c];
                texts[cells[0]] = byCode;
            }
            string system = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            CurrentLanguage = new Language { code = System.Array.IndexOf(codes, system) > 0 ? system : "en" };
        }

        public string GetLocalizedText(string key)
        {
            Dictionary<string, string> byCode;
            string text;
            if (!texts.TryGetValue(key, out byCode)) return key;
            return byCode.TryGetValue(CurrentLanguage.code, out text) || byCode.TryGetValue("en", out text) ? text : key;
        }
    }
}
