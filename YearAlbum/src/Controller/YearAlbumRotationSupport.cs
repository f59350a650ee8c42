using System.Windows.Forms;
using System.Drawing.Imaging;

namespace YearAlbum.Controller
{
    /// <typeparam name="TArgs">イベントデータ</typeparam>
    /// <param name="sender">イベント発生元オブジェクト</param>
    /// <param name="e">イベントデータ</param>
    public delegate void ThreadCompleteEventHandler<TArgs>(object sender, TArgs e);
}
