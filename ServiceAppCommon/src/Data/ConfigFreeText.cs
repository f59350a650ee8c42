/*
 * Holds an output setting and ten free-text sentences as plain settable properties, with no checks
 * or defaults; a sentence that was never set is null.
 */
namespace ServiceApp.Common.Data
{
    public class ConfigFreeText
    {
        public int Output { get; set; }
        public string Sentence1 { get; set; }
        public string Sentence2 { get; set; }
        public string Sentence3 { get; set; }
        public string Sentence4 { get; set; }
        public string Sentence5 { get; set; }
        public string Sentence6 { get; set; }
        public string Sentence7 { get; set; }
        public string Sentence8 { get; set; }
        public string Sentence9 { get; set; }
        public string Sentence10 { get; set; }
    }
}
