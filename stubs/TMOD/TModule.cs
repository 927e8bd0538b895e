// Stand-in for TMOD.TModule (the client of the machine-translation service); not the real product.
namespace TMOD
{
  /// <summary>
  /// The translation service cannot be reached here: the text comes back marked with the target language code
  /// ("[de] Hallo" for "Hallo" into "de"), so a translated text is told from its original.
  /// </summary>
  public static partial class TModule
  {
    /// <param name="sourceLang">the language of the text; "" lets the service detect it</param>
    public static string doTranslation(string text, string destLang, string sourceLang)
    {
      if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(destLang)) return text;
      return "[" + destLang + "] " + text;
    }
  }
}
