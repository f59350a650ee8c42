namespace ServiceApp.Common.Data
{
    /// <summary>
    /// カテゴリ情報
    /// </summary>
    public class ConfigProduct
    {
        /// <summary>
        /// ID
        /// </summary>        
        public string Id
        {
            // Category settings: the ID, name, type, a visibility state stored as an int and a
            // display order.
            get;
            set;
        }

        /// <summary>
        /// カテゴリ名
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// カテゴリタイプ
        /// </summary>
        public int Type
        {
            // Type and Visible are plain ints whose meaning is decided by the code that reads the
            // settings.
            get;
            set;
        }

        /// <summary>
        /// 表示状態
        /// </summary>
        public int Visible
        {
            get;
            set;
        }

        /// <summary>
        /// 表示順
        /// </summary>
        public int DisplayOrder
        {
            get;
            set;
        }
    }
}
