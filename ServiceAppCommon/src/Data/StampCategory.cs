/*
 * Holds one stamp category as plain get/set properties without checks: a numeric ID, a name, a
 * display name, a selectable flag that defaults to false, and its list of stamps.
 */
using System.Collections.Generic;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// スタンプカテゴリ
    /// </summary>
    public class StampCategory
    {
        /// <summary>ID</summary>
        private int _id = 0;

        /// <summary>名前</summary>
        private string _name;

        /// <summary>表示名</summary>
        private string _displayName;

        /// <summary>選択可能か</summary>
        private bool _isSelectable = false;

        /// <summary>スタンプデータリスト</summary>
        private List<StampData> _stampDataList = null;

        /// <summary>ID</summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>名前</summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>表示名</summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>選択可能か</summary>
        public bool IsSelectable
        {
            get { return _isSelectable; }
            set { _isSelectable = value; }
        }

        /// <summary>スタンプデータリスト</summary>
        public List<StampData> StampDataList
        {
            // The list starts as null, not empty, and the setter accepts null, so callers must
            // check before iterating. The getter returns the stored list itself, so changes made
            // through it change this category.
            get { return _stampDataList; }
            set { _stampDataList = value; }
        }
    }
}
