/*
 * Holds one design record: an integer Id, a OnePointDesignType and two style lists, each a field
 * behind a plain property. Nothing here creates the lists, so YearTextStyleList and IconStyleList
 * are null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// ひとことデザインの情報を持つクラス
    /// </summary>
    public class OnePointDesign
    {
       
        #region メンバ変数(プロパティ)

        private int _id;
        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private OnePointDesignType _type;
        /// <summary>
        /// 種類
        /// </summary>
        public OnePointDesignType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private List<int> _yearTextStyleList;
        /// <summary>
        /// 年文字スタイル
        /// </summary>
        public List<int> YearTextStyleList
        {
            get { return _yearTextStyleList; }
            set { _yearTextStyleList = value; }
        }

        /// <summary>
        /// A list of pairs rather than a dictionary, so duplicate keys are allowed and entry order
        /// is kept.
        /// </summary>
        private List<KeyValuePair<string, string>> _iconStyleList;
        /// <summary>
        /// アイコンスタイル
        /// </summary>
        public List<KeyValuePair<string, string>> IconStyleList
        {
            get { return _iconStyleList; }
            set { _iconStyleList = value; }
        }

        #endregion

    }
}
