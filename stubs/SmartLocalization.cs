// Stand-in for the SmartLocalization package: reads the game's language files, Languages/CODE.txt
// beside the program (key=value lines), English by default.
using System.Globalization;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;
    }

    public class LanguageManager
    {
        static LanguageManager instance;
        public static LanguageManager Instance => instance ??= new LanguageManager();

        Dictionary<string, string> texts;

        LanguageManager() => ChangeLanguage("en");

        static string FileOf(string code) => Path.Combine(AppContext.BaseDirectory, "Languages", code + ".txt");

        /// <summary>The device's culture when a language file is there for it, else null.</summary>
        public SmartCultureInfo GetDeviceCultureIfSupported()
        {
            string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return File.Exists(FileOf(code)) ? new SmartCultureInfo { languageCode = code } : null;
        }

        public void ChangeLanguage(string languageCode)
        {
            if (File.Exists(FileOf(languageCode)))
                texts = File.ReadAllLines(FileOf(languageCode)).Where(l => l.Contains('='))
                    .Select(l => l.Split('=', 2)).ToDictionary(p => p[0].Trim(), p => p[1].Trim());
        }

        public string GetTextValue(string key) => texts.GetValueOrDefault(key);
    }
}
