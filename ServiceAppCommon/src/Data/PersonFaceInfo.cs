/*
 * Holds a face image path and a size type code; SetFaceSizeType derives the code by opening the
 * image. Images under 64 pixels in both width and height get 1, all others 0, e.g. 48x80 gives 0.
 * SIZE_NONE (-1) is declared for the no-face case but is not set here.
 */
using System;
using System.Drawing;

namespace ServiceApp.Common.Data
{
    using Exception = System.Exception;
    /// <summary>
    /// 顔画像印刷用の顔画像情報
    /// </summary>
    public class PersonFaceInfo
    {
        /// <summary>
        /// 顔画像のパス
        /// </summary>
        public string FaceImagePath { get; set; }
        /// <summary>
        /// 顔画像サイズタイプ
        /// </summary>
        public int FaceSizeType { get; set; }

        /// <summary>
        /// FaceSizeType の値
        /// </summary>
        public static class SHOWING_SIZE_ENUM
        {
            /// <summary>顔画像なし</summary>
            public const int SIZE_NONE = -1;
        }

        /// <summary>
        /// 画像サイズタイプをセットする
        /// </summary>
        public void SetFaceSizeType()
        {
            try
            {
                // The bitmap is opened only to read its size, and using disposes it so the file is
                // released at once.
                using (Bitmap bitmapInfo = new Bitmap(FaceImagePath))
                {
                    //画像のサイズをチェック
                    if (bitmapInfo.Width < 64 && bitmapInfo.Height < 64)
                    {
                        //本人顔の場合
                        FaceSizeType = 1;
                    }
                    else
                    {
                        //本人顔以外
                        FaceSizeType = 0;
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                // Both catch blocks rethrow with throw;, so a missing or unreadable file reaches
                // the caller and FaceSizeType keeps its previous value.
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
