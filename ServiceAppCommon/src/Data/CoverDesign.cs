/*
 * Plain data holder for one cover choice: its names and IDs, material and softness, creation date,
 * display names, button image paths, transparency, spine value and preview list. It has no logic
 * of its own; every member is an auto-property with public get and set. The DisplayName member
 * uses DisplayNameDictionary, whose own XML handling stores all of its entries as one delimited
 * string.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using AlroBex.Utility;
using System.Diagnostics.CodeAnalysis;
#endregion

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// カバー情報格納構造
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "シリアライズ可能な形でクラス定義を行ったため")]
    public class CoverDesign
    {
        /// <summary>
        /// カバー名
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 元となったカバーId
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// レイアウトID
        /// </summary>
        public string LayoutId
        {
            get;
            set;
        }
        /// <summary>
        /// 機種ごとの情報
        /// </summary>
        public LabData LabData
        {
            get;
            set;
        }

        /// <summary>
        /// 表面素材フラグ
        /// </summary>
        public string Material
        {
            get;
            set;
        }

        /// <summary>
        /// 表紙硬さ
        /// <para>表紙のプラス/マイナスで指定された表紙の硬さ。全機種共通。</para>
        /// 単位:段数
        /// </summary>
        public int Softness
        {
            // Softness is held as a count of steps; no range is enforced, so negative values are
            // kept as given.
            get;
            set;
        }

        /// <summary>
        /// 作成日付
        /// </summary>
        public DateTime CreationDate
        {
            // A DateTime struct, so an instance that never sets it reads DateTime.MinValue rather
            // than null.
            get;
            set;
        }

        /// <summary>
        /// バインド紙表紙
        /// </summary>        
        [TagAttribute("FilePath")]
        public string ConfirmImageFilePath
        {
            // Tagged "FilePath" like the three button image paths below; the tag is the only thing
            // marking these strings as paths.
            get;
            set;
        }

        /// <summary>
        /// 表示名
        /// </summary>
        public DisplayNameDictionary DisplayName
        {
            // Null until assigned; callers must create the dictionary before adding names.
            get;
            set;
        }

        /// <summary>
        /// カバー情報系各ボタン画像パス
        /// </summary>
        [TagAttribute("FilePath")]
        public string CoverButtonFilePath//通常時
        {
            get;
            set;
        }
        /// <summary>
        /// Pressed-state image path, tagged the same way as the normal-state path above.
        /// </summary>
        [TagAttribute("FilePath")]
        public string CoverPressedButtonFilePath//押下時
        {
            get;
            set;
        }
        /// <summary>
        /// Disabled-state image path, tagged the same way as the other button images.
        /// </summary>
        [TagAttribute("FilePath")]
        public string CoverDisableButtonFilePath//Disable
        {
            get;
            set;
        }

        /// <summary>
        /// 背面透過度差
        /// </summary>
        public int Transparent
        {
            // Stored as a plain int with no range check.
            get;
            set;
        }

        /// <summary>
        /// 背表紙の紙</summary>
        public int Spine
        {
            get;
            set;
        }

        /// <summary>
        ///  プレビュー情報
        /// </summary>
        public List<CoverPreview> CoverPreview
        {
            // Not initialized here, so the list is null until a caller assigns one.
            get;
            set;
        }
    }
}
