using System.Drawing;
using ServiceApp.Common.Template;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// 画素情報を保持することのできるクラス。Imageクラスでは、基本的に参照はできない
    /// 前はパレットデータとピクセルデータのみだったが、オリジナルと加工後を保持可能にした。
    /// つまり、一つのオブジェクトで、最初に読み込んだデータを壊さず、編集できるようになった。
    /// 破棄で各Bitmapを破棄してしまうので、各Bitmapを触る場合は、ImageBmp.Disp.Hoge という呼び出し方するようにしてください。
    /// </summary>
    public class ImageBmp : DisposableBase
    {
        /// <summary> クライアントから渡されたオブジェクトが保存される場所 </summary>
        private Bitmap _original;
        /// <summary> 表示する時に使う加工後オブジェクトが保存される場所。メモリを喰わないように適宜解放してね </summary>
        private Bitmap _disp;
        /// <summary> ページめくりをアニメーションさせるときに使う加工後オブジェクトが保存される場所。メモリを喰わないように適宜解放してね </summary>
        private Bitmap _anim;

        /// <summary>
        /// 破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // オリジナルの画像は編集のために保持し続けるようになったので
                // ここで破棄してしまうと、外側のオブジェクトが存在する内に参照する可能性あり
                // その場合、InvalidParameterが発生してしまう。
                // ゆえに、外部からフラグで指定があるときのみ破棄する。
                if (_original != null)
                {
                    // The original is disposed only while ClearOriginal is true (the default).
                    // Otherwise the reference is dropped and the caller keeps ownership.
                    if (_clearOriginal)
                    {
                        _original.Dispose();
                    }
                    _original = null;
                }

                // Dispose済みかどうかcheckしてもDisposeを実行することによる不具合再現で非checkに変更
                if (_disp != null)
                {
                    _disp.Dispose();
                    _disp=null;
                    
                }

                // Dispose済みかどうかcheckしてもDisposeを実行することによる不具合再現で非checkに変更
                if (_anim != null)
                {
                    _anim.Dispose();
                    _anim =null;
                    
                }
            }
        }

        #region プロパティ

        /// <summary>
        /// The original.
        /// </summary>
        public Bitmap Original
        {
            get
            {
                return _original;
            }
            set
            {
                // Assigning a new original disposes the previous one only while ClearOriginal is
                // true. Assigning the same instance keeps the bitmap stored.
                if (_original != null && !ReferenceEquals(_original, value))
                {
                    if (_clearOriginal)
                    {
                        _original.Dispose();
                    }
                    _original = null;
                }
                _original = value;
            }
        }

        /// <summary>
        /// The disp.
        /// </summary>
        public Bitmap Disp
        {
            get
            {
                return _disp;
            }
            // Unlike Original, replacing Disp or Anim does not dispose the old bitmap; the caller
            // must release it.
            set
            {
                _disp = value;
            }
        }

        /// <summary>
        /// The anim.
        /// </summary>
        public Bitmap Anim
        {
            get
            {
                return _anim;
            }
            set
            {
                _anim = value;
            }
        }

        /// <summary> 破棄時にoriginalを破棄するかどうか。デフォルトはtrue </summary>
        public bool ClearOriginal
        {
            set { _clearOriginal = value; }
        }
        private bool _clearOriginal = true;
        #endregion
    }
}
