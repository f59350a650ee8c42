using System;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// フォルダツリーで展開したノードの情報
    /// </summary>
    public class ExpandedNodeInfo : ICloneable
    {
        /// <summary>ノードのフルパス（表示名）</summary>
        public string NodeFullPath { get; set; }

        /// <summary>ノードの物理パス</summary>
        public string NodePhysicalPathName { get; set; }

        /// <summary>ノードのチェック状態</summary>
        public bool NodeChecked { get; set; }

        /// <summary>
        /// 複製を作成する
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
