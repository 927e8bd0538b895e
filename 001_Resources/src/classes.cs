namespace PRIDAVAN
{
    /// <summary>
    /// Class for Sentence taken between Start and EndCommand (group of entities selected)
    /// </summary>
    public class Sentence
    {
        public int id { get; set; }                         // primary key
        public string text { get; set; }                    // Original value "source"
        
        public Sentence()
        {
            id = 0;
            text = "";
        }

        public Sentence(int id, string text)
        {
            this.id = id;
            this.text = text;
        }
    }

    /// <summary>
    /// Class for the translation of a Sentence into a language
    /// </summary>
    public class Translation
    {
        public int id { get; set; }                         // primary key
        public int id_Sentence { get; set; }                // Sentence "id" foregin key
        public string id_Language { get; set; }             // Language Code (es: "uk")
        public string text { get; set; }                    // Translated text
        
        public Translation()
        {
            id = 0;
            id_Sentence = 0;
            id_Language = "en";
            text = "";
        }

        public Translation(int id, int id_Sentence, string id_Language, string text)
        {
            this.id = id;
            this.id_Sentence = id_Sentence;
            this.id_Language = id_Language;
            this.text = text;
        }
    }
}
