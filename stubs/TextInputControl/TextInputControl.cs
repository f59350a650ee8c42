// Stand-in for the touch-screen text input control (software keyboard) that YearAlbum's title and
// comment popups (0811, 1520) embed: a plain text box with the called members. The keyboard
// pages (Hiragana, Katakana, ...) are kept as set; typing comes from the real keyboard.
using System;
using System.Windows.Forms;
using NorsaVex.Interfaces;

namespace NorsaVex.Control
{
    /// <summary>The keyboard page shown first.</summary>
    public enum DisplayCode
    {
        Hiragana,
        Katakana,
        AlphabetaNumberSymbol,
        Number,
        BoilerPlate,
    }

    /// <summary>Thrown when the control cannot be created.</summary>
    public class TextInputControlException : Exception
    {
        public TextInputControlException(string message) : base(message) { }
    }

    /// <summary>Text input control: the entered text is InputString.</summary>
    public class TextInputControl : UserControl
    {
        private readonly TextBox _textBox = new TextBox();
        public TextInputControl(int languageID, ILogWriterCS logger)
        {
            _textBox.Dock = DockStyle.Top;
            Controls.Add(_textBox);
        }

        public bool AlphabetaNumberSymbol { get; set; }
        public bool BoilerPlate { get; set; }
        public bool Hiragana { get; set; }
        public bool Katakana { get; set; }
        public bool Number { get; set; }
        public int MaxCategory { get; set; }
        public int MaxSentence { get; set; }
        public int MaxEditChar { get; set; }
        public int MaxTextDisplayChar { get; set; }
        public DisplayCode CurrentDisplay { get; set; }

        public int MaxLength
        {
            get { return _textBox.MaxLength; }
            set { _textBox.MaxLength = value; }
        }

        public string DefaultText
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        public string InputString
        {
            get { return _textBox.Text; }
        }
    }
}
