/// <summary>
/// Languages of the game. I18N hands the member's name to Localization as the language.
/// </summary>
public enum Locale
{
    zh,
    en,
    ja,
    ko,
}
