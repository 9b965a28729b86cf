// Plain stand-in for the game's Localization class: the selected language, English until set.
public class Localization
{
    public static Localization instance = new();

    private string language = "English";

    public string GetSelectedLanguage()
    {
        return language;
    }

    public void SetupLanguage(string language)
    {
        this.language = language;
    }
}
