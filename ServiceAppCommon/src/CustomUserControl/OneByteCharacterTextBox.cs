/*
 * A Windows Forms text box that filters typed and pasted characters. With NumberOnly set it
 * accepts only the digits 0 to 9, plus backspace when typing; otherwise it accepts only characters
 * that take one byte in Shift_JIS. Key presses are filtered in OnKeyPress before the base handler
 * runs, and paste messages are caught in WndProc so the clipboard text is filtered instead of
 * being pasted as is.
 */
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ServiceApp.Common.CustomUserControl
{
    /// <summary>
    /// XgóÍEõÌå¦Ì 1oC gÉ§¹·éÆ¢¤[U[Rg[¾¹Ûm
    /// XgóÍEõÌå¦Ì nó gÉ§¹·éÆ¢¤[U[Rg[¾¹Ûm
    /// </summary>
    public class OneByteCharacterTextBox : TextBox
    {
        /// <summary>
        /// Vtg JIS (FMI_SHIFT_JIS)  JISX0208 + JIS X0201
        /// </summary>
        private const string SHIFT_JIS = "Shift_JIS";

        /// <summary>
        /// \t[
        /// </summary>
        private const int WM_PASTE = 0x0302;

        /// <summary>
        /// ¼pP¶ÌæZTCY
        /// </summary>
        private const int HALF_CHAR_SIZE = 1;

        /// <summary>
        /// p
        /// </summary>
        private const string NUM_PATTERN = @"^[0-9]+$";

        /// <summary>
        /// R|[lgÌÇ
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// piÌ`FbN
        /// </summary>
        public bool NumberOnly { get; set; }

        /// <summary>
        /// RgpeBÌT|[g
        /// </summary>
        public override bool AutoSize
        {
            // Passes straight through to the AutoSize of TextBox.
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        /// <summary>
        /// RXgN^
        /// </summary>
        public OneByteCharacterTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// L[vXCxg
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The filters drop a key by setting e.Handled; base.OnKeyPress still runs afterward,
            // so KeyPress subscribers see the event with that flag set.
            if (NumberOnly)
            {
                InputNumberOnly(ref e);
            }
            else
            {
                InputOneByteOnly(ref e);
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// ¼p´P¶Ì¾üÍ
        /// </summary>
        private void InputOneByteOnly(ref KeyPressEventArgs e)
        {
            // A single char is compared with its Shift_JIS byte count: half-width letters, digits
            // and half-width katakana give 1 and pass, while full-width characters give 2 and are
            // dropped; control keys such as backspace are also 1 byte and are kept.
            Encoding enc = Encoding.GetEncoding(SHIFT_JIS);
            int bytes = enc.GetByteCount(e.KeyChar.ToString());
            if (bytes != e.KeyChar.ToString().Length)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// p¾üÍ
        /// </summary>
        private void InputNumberOnly(ref KeyPressEventArgs e)
        {
            // Anything outside '0' to '9' is dropped except backspace, which stays so the user can
            // still delete.
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != '\b')
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// YAGhÌyXgA
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // On WM_PASTE with text on the clipboard, the text is filtered by the same rules as
            // typing and handled here without calling base, so the default paste never runs.
            if (m.Msg == WM_PASTE)
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData != null)
                {
                    if (iData.GetDataPresent(DataFormats.Text))
                    {
                        string pasteData = (string)iData.GetData(DataFormats.Text);
                        string sPastedData = string.Empty;
                        Encoding enc = Encoding.GetEncoding(SHIFT_JIS);

                        // Characters that fail the rule are skipped one by one instead of
                        // rejecting the whole paste: "12-34" becomes "1234" with NumberOnly, and
                        // "AＢC" becomes "AC" without it, because the full-width Ｂ is two bytes.
                        for (int i = 0; i < pasteData.Length; i++)
                        {
                            if (NumberOnly)
                            {
                                //p¾üÍ
                                char ch = pasteData[i];
                                if (!Regex.IsMatch(ch.ToString(), NUM_PATTERN))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                //¼p´PÌÝ
                                if (enc.GetByteCount(pasteData[i].ToString()) != HALF_CHAR_SIZE)
                                {
                                    continue;
                                }
                            }
                            //¼p´pÌÝüÍ
                            sPastedData += pasteData[i];
                        }
                        // The filtered text replaces the whole content of the box instead of being
                        // inserted at the caret, and the current selection is ignored.
                        this.Text = sPastedData;
                        //OGÇþå»Û
                        return;
                    }
                }
            }
            // Other messages, and a paste with no text on the clipboard, go through the normal
            // handling.
            base.WndProc(ref m);
        }
        #region Windows t[ R|[lgðAÁ

        /// <summary> 
        /// gpÌϽðނµÜB
        /// </summary>
        /// <param name="disposing">ûà}l[li·êÎ true AłȂê false łB</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent only when called with
            // disposing set to true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// fU C i[Ì[gIs»Bì¬³êé
        /// Ü¢Ü¹éB
        /// CÉàĢÞC^[tFCX Ìg pæA foBOðÈ»Å«ܹífBgÅjrA\oZbNVð
        /// AÁ»³È¢Å¾³¢B
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion Windows t[ R|[lgðAÁ
    }
}
