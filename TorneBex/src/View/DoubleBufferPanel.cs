/*
 * Panel that enables double buffering on construction to reduce repaint flicker.
 */
using System.Windows.Forms;

namespace TorneBex.View
{
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            this.DoubleBuffered = true;
        }
    }
}
