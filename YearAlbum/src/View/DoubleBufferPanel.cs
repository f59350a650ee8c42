/*
 * Panel whose constructor turns on double buffering for off-screen painting.
 */
using System.Windows.Forms;

namespace YearAlbum.View
{
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            this.DoubleBuffered = true;
        }
    }
}
