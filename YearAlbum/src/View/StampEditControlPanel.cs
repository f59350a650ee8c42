using System.Windows.Forms;

namespace YearAlbum.View
{
    internal partial class StampEditControlPanel : BaseEditControlPanel
    {
    }
}
