/// <summary>
/// Looks up the words the screens show. The keys are the English words, so in English a key is its
/// own text.
/// </summary>
public static class TextManager
{
    public static string GetText(string key)
    {
        return key;
    }
}
