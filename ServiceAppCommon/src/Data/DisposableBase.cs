using System;

namespace ServiceApp.Common.Template
{
    /// <summary>
    /// Dispose パターンの基底クラス。派生クラスは Dispose(bool) を上書きする。
    /// </summary>
    [Serializable]
    public abstract class DisposableBase : IDisposable
    {
        /// <summary>
        /// 使用中のリソースを解放する
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
