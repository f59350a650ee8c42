/*
 * Attribute that marks a property with a kind tag and a path base, both fixed at construction.
 */
using System;

namespace AlroBex.Utility
{
    /// <summary>
    /// プロパティに付ける目印(Tag1: 種類 "FilePath" など、Tag2: パスの基準)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TagAttribute : Attribute
    {
        /// <summary>
        /// ファイルパスの基準(Single: テンプレート、ORDERSPOOL: 注文スプール)
        /// </summary>
        public enum FilePathType
        {
            Single,
            ORDERSPOOL,
        }

        /// <summary>
        /// With one argument, Tag2 defaults to Single. AttributeUsage allows the tag on properties
        /// only, at most once each.
        /// </summary>
        public TagAttribute(string tag1) : this(tag1, FilePathType.Single)
        {
        }

        public TagAttribute(string tag1, FilePathType tag2)
        {
            Tag1 = tag1;
            Tag2 = tag2;
        }

        public string Tag1 { get; private set; }

        public FilePathType Tag2 { get; private set; }
    }
}
