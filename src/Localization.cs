using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's strings in each language. A sheet is a table (data/Resources/Localization/&lt;sheet&gt;.csv): a
/// header "KEY,EN,FR,…" naming the languages, then one key a row with its text in each. The global sheet
/// is always loaded; levels load and unload their own. A key that is not found reads as itself.
/// </summary>
public static class Localization
{
    public const string c_globalSheet = "Global";
    private const string c_sheetFolder = "Localization/";
    private const string c_languagePref = "Language";

    public static LanguageCode s_language = LanguageCode.EN;
    public static bool s_useLocalization = true;

    private static readonly Dictionary<string, Dictionary<string, Dictionary<LanguageCode, string>>> s_sheets =
        new Dictionary<string, Dictionary<string, Dictionary<LanguageCode, string>>>();
    private static readonly List<LanguageCode> s_validLanguages = new List<LanguageCode>();
    private static Action s_languageChanged;
    private static Action s_postLanguageChanged;

    /// <summary>
    /// Loads the global sheet, takes the language the player last chose, and lets labels with a text key ask for
    /// their text.
    /// </summary>
    public static void Initialize()
    {
        UILabel.localize = (sheet, key) => Get(key, sheet);
        LoadLanguageSheet(c_globalSheet);
        if (Enum.TryParse(PlayerPrefs.GetString(c_languagePref), out LanguageCode chosen) && s_validLanguages.Contains(chosen))
        {
            s_language = chosen;
        }
    }

    public static void LoadLanguageSheet(string sheetName)
    {
        TextAsset asset = Resources.Load<TextAsset>(c_sheetFolder + sheetName);
        if (asset == null)
        {
            Debug.LogWarning("Localization sheet not found: " + sheetName);
            return;
        }
        var sheet = new Dictionary<string, Dictionary<LanguageCode, string>>();
        List<LanguageCode> columns = null;
        foreach (string line in asset.text.Split('\n'))
        {
            List<string> cells = SplitCsvLine(line.TrimEnd('\r'));
            if (cells.Count == 0 || cells[0].Length == 0)
            {
                continue;
            }
            if (columns == null)
            {
                columns = new List<LanguageCode>();
                for (int i = 1; i < cells.Count; i++)
                {
                    LanguageCode code = (LanguageCode)Enum.Parse(typeof(LanguageCode), cells[i].Trim(), true);
                    columns.Add(code);
                    if (sheetName == c_globalSheet && !s_validLanguages.Contains(code))
                    {
                        s_validLanguages.Add(code);
                    }
                }
                continue;
            }
            var texts = new Dictionary<LanguageCode, string>();
            for (int i = 1; i < cells.Count && i - 1 < columns.Count; i++)
            {
                texts[columns[i - 1]] = cells[i];
            }
            sheet[cells[0]] = texts;
        }
        s_sheets[sheetName] = sheet;
    }

    public static void UnloadLanguageSheet(string sheetName)
    {
        if (sheetName != c_globalSheet)
        {
            s_sheets.Remove(sheetName);
        }
    }

    /// <summary>
    /// A cell may be quoted ("a, b"), with "" standing for a quote inside it.
    /// </summary>
    private static List<string> SplitCsvLine(string line)
    {
        var cells = new List<string>();
        var cell = new System.Text.StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (quoted)
            {
                if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
                else if (c == '"') quoted = false;
                else cell.Append(c);
            }
            else if (c == '"') quoted = true;
            else if (c == ',') { cells.Add(cell.ToString()); cell.Clear(); }
            else cell.Append(c);
        }
        if (line.Length > 0)
        {
            cells.Add(cell.ToString());
        }
        return cells;
    }

    public static bool Has(string key)
    {
        return Has(key, string.Empty);
    }

    /// <summary>
    /// Looks in the named sheet first, then in every loaded sheet.
    /// </summary>
    public static bool Has(string key, string sheetName)
    {
        return Find(key, sheetName) != null;
    }

    public static string Get(string key)
    {
        return Get(key, string.Empty);
    }

    public static string Get(string key, string sheetName)
    {
        if (string.IsNullOrEmpty(key))
        {
            return string.Empty;
        }
        Dictionary<LanguageCode, string> texts = Find(key, sheetName);
        string text;
        if (texts != null && texts.TryGetValue(s_language, out text))
        {
            return text;
        }
        return key;
    }

    private static Dictionary<LanguageCode, string> Find(string key, string sheetName)
    {
        if (key == null)
        {
            return null;
        }
        Dictionary<string, Dictionary<LanguageCode, string>> sheet;
        Dictionary<LanguageCode, string> texts;
        if (!string.IsNullOrEmpty(sheetName) && s_sheets.TryGetValue(sheetName, out sheet) && sheet.TryGetValue(key, out texts))
        {
            return texts;
        }
        foreach (Dictionary<string, Dictionary<LanguageCode, string>> each in s_sheets.Values)
        {
            if (each.TryGetValue(key, out texts))
            {
                return texts;
            }
        }
        return null;
    }

    public static List<LanguageCode> GetValidLanguages()
    {
        return new List<LanguageCode>(s_validLanguages);
    }

    public static List<string> GetValidLanguageNames()
    {
        return s_validLanguages.ConvertAll(code => code.ToString());
    }

    /// <summary>
    /// Switches to a language the global sheet has: the listeners hear of it, every label with a text key
    /// takes its new text, then the post listeners hear of it. Any other language is refused.
    /// </summary>
    public static bool TrySetLanguage(LanguageCode language)
    {
        if (!s_validLanguages.Contains(language))
        {
            return false;
        }
        s_language = language;
        PlayerPrefs.SetString(c_languagePref, language.ToString());
        PlayerPrefs.Save();
        s_languageChanged?.Invoke();
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
        {
            label.OnLocalize();
        }
        s_postLanguageChanged?.Invoke();
        return true;
    }

    public static void RegisterLanguageChanged(Action callback) { s_languageChanged += callback; }
    public static void UnregisterLanguageChanged(Action callback) { s_languageChanged -= callback; }
    public static void RegisterPostLanguageChanged(Action callback) { s_postLanguageChanged += callback; }
    public static void UnregisterPostLanguageChanged(Action callback) { s_postLanguageChanged -= callback; }
}
