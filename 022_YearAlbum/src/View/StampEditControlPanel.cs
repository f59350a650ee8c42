using System.Windows.Forms;
using ServiceApp.Common.Property;

namespace YearAlbum.View
{
    internal partial class StampEditControlPanel : BaseEditControlPanel
    {
    }
}
