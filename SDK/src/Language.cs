using Mimenia.SDK;
using Mimenia.SDK.Items;

/// <summary>
/// The game's texts, read from Language.json that ships with the SDK; a key without a text shows the key.
/// </summary>
public static class Language
{
    static JsonObject texts;

    public static string Get(string key, params object[] args)
    {
        if (texts == null)
            texts = JsonObject.FromJson(ItemDatabase.ReadData("Language.json"));
        string text = texts.Get<string>(key, key);
        return args.Length > 0 ? string.Format(text, args) : text;
    }

    public static string Localize(this string key)
    {
        return Get(key);
    }

    public static string CapitalLocalize(this string key)
    {
        string text = Get(key);
        return text.Length > 0 ? char.ToUpper(text[0]) + text.Substring(1) : text;
    }
}
