/*
 * Provides fixed placement data for barcode images on A4 and A5 album pages.
 * CreateBarcodeImageInfoList builds six mutable records from private constants and returns them in
 * a new list: for each size, one colophon entry and one front entry for each spine width, 10 and
 * 15. Every entry uses the same bar and image size, bar offset and font size. The entries differ
 * only in product size, page type, spine width and image position. ProductSizeName, Type and
 * SpineWidth together tell the six entries apart.
 */
using System;
using System.Collections.Generic;
using ServiceApp.Common.Data;

namespace ServiceApp.YAHomePC.Controller
{
    public class BarcodeImageInfo
    {
        #region 定数定義
        /// <summary>
        /// All three A4 entries take their bar and image dimensions, bar Y offset and font size
        /// from this group. That is a 460x36 bar inside a 540x72 image, which leaves 80 in width
        /// and 36 in height around the bar, with the bar placed 8 from the top.
        /// </summary>
        private const int A4_10MCOVER_BAR_WIDTH = 460;

        private const int A4_10MCOVER_BAR_HEIGHT = 36;

        private const int A4_10MCOVER_BAR_IMAGE_WIDTH = 540;

        private const int A4_10MCOVER_BAR_IMAGE_HEIGHT = 72;

        private const int A4_10MCOVER_BAR_Y_POINT = 8;

        private const int A4_10MCOVER_BAR_FONT_SIZE = 28;

        //画像X
        private const int A4_10MCOVER_BAR_IMAGE_X_POINT = 596;

        //画像Y
        private const int A4_10MCOVER_BAR_IMAGE_Y_POINT = 3447;


        private const int A4_15MCOVER_BAR_WIDTH = 460;

        private const int A4_15MCOVER_BAR_HEIGHT = 36;

        private const int A4_15MCOVER_BAR_IMAGE_WIDTH = 540;

        private const int A4_15MCOVER_BAR_IMAGE_HEIGHT = 72;

        private const int A4_15MCOVER_BAR_Y_POINT = 8;

        private const int A4_15MCOVER_BAR_FONT_SIZE = 28;

        //画像X
        private const int A4_15MCOVER_BAR_IMAGE_X_POINT = 596;
        //画像Y
        private const int A4_15MCOVER_BAR_IMAGE_Y_POINT = 3447;

        /// <summary>
        /// The image position at the end of this group, (2600, 3112), is the one the A4 colophon
        /// entry uses; the A4 front entries use (596, 3447) from the 10MCOVER group.
        /// </summary>
        private const int A4_SPINE_BAR_WIDTH = 460;

        private const int A4_SPINE_BAR_HEIGHT = 36;

        private const int A4_SPINE_BAR_IMAGE_WIDTH = 540;

        private const int A4_SPINE_BAR_IMAGE_HEIGHT = 72;

        private const int A4_SPINE_BAR_Y_POINT = 8;

        private const int A4_SPINE_BAR_FONT_SIZE = 28;

        //画像X
        private const int A4_SPINE_BAR_IMAGE_X_POINT = 2600;
        //画像Y
        private const int A4_SPINE_BAR_IMAGE_Y_POINT = 3112;


        /// <summary>
        /// All three A5 entries take their dimensions, offset and font size from this group, which
        /// has the same values as the A4 one. The A5 front entries also use its image position,
        /// (556, 2472).
        /// </summary>
        private const int A5_10MCOVER_BAR_WIDTH = 460;

        private const int A5_10MCOVER_BAR_HEIGHT = 36;

        private const int A5_10MCOVER_BAR_IMAGE_WIDTH = 540;

        private const int A5_10MCOVER_BAR_IMAGE_HEIGHT = 72;

        private const int A5_10MCOVER_BAR_Y_POINT = 8;

        private const int A5_10MCOVER_BAR_FONT_SIZE = 28;

        //画像X
        private const int A5_10MCOVER_BAR_IMAGE_X_POINT = 556;

        //画像Y
        private const int A5_10MCOVER_BAR_IMAGE_Y_POINT = 2472;


        private const int A5_15MCOVER_BAR_WIDTH = 460;

        private const int A5_15MCOVER_BAR_HEIGHT = 36;

        private const int A5_15MCOVER_BAR_IMAGE_WIDTH = 540;

        private const int A5_15MCOVER_BAR_IMAGE_HEIGHT = 72;

        private const int A5_15MCOVER_BAR_Y_POINT = 8;

        private const int A5_15MCOVER_BAR_FONT_SIZE = 28;

        //画像X
        private const int A5_15MCOVER_BAR_IMAGE_X_POINT = 556;
        //画像Y
        private const int A5_15MCOVER_BAR_IMAGE_Y_POINT = 2472;

        /// <summary>
        /// The image position at the end of this group, (1868, 2245), is the one the A5 colophon
        /// entry uses.
        /// </summary>
        private const int A5_SPINE_BAR_WIDTH = 460;

        private const int A5_SPINE_BAR_HEIGHT = 36;

        private const int A5_SPINE_BAR_IMAGE_WIDTH = 540;

        private const int A5_SPINE_BAR_IMAGE_HEIGHT = 72;

        private const int A5_SPINE_BAR_Y_POINT = 8;

        private const int A5_SPINE_BAR_FONT_SIZE = 28;

        //画像X
        private const int A5_SPINE_BAR_IMAGE_X_POINT = 1868;
        //画像Y
        private const int A5_SPINE_BAR_IMAGE_Y_POINT = 2245;



        /// <summary>
        /// Stored as ProductSizeName on the entries of each size.
        /// </summary>
        private const string SIZE_A4 = "A4";
        private const string SIZE_A5 = "A5";

        /// <summary>
        /// Colophon entries get PAGE_TYPE_COLOPHON; both spine-width entries of each size get
        /// PAGE_TYPE_FRONT.
        /// </summary>
        private const ServiceApp.Common.Data.PageType PAGE_TYPE_FRONT = ServiceApp.Common.Data.PageType.Front;
        private const ServiceApp.Common.Data.PageType PAGE_TYPE_COLOPHON = ServiceApp.Common.Data.PageType.Colophon;
        /// <summary>
        /// Stored in SpineWidth of the front entries only; colophon entries keep the default 0.
        /// </summary>
        private const int SPINE_WIDTH_10 = 10;
        private const int SPINE_WIDTH_15 = 15;

        #endregion

        /// <summary>
        /// None of these properties checks its value; any int, including a negative one, is
        /// accepted.
        /// </summary>
        public int BarWidth
        {
            get { return _barWidth; }
            set { _barWidth = value; }
        }

        public int BarHeight
        {
            get { return _barHeight; }
            set { _barHeight = value; }
        }

        public int BarImageWidth
        {
            get { return _barImageWidth; }
            set { _barImageWidth = value; }
        }

        public int BarImageHeight
        {
            get { return _barImageHeight; }
            set { _barImageHeight = value; }
        }

        public int BarYpoint
        {
            get { return _barYpoint; }
            set { _barYpoint = value; }
        }

        public int BarFontSize
        {
            get { return _barFontSize; }
            set { _barFontSize = value; }
        }

        public int BarImageXpoint
        {
            get { return _barImageXpoint; }
            set { _barImageXpoint = value; }
        }

        public int BarImageYpoint
        {
            get { return _barImageYpoint; }
            set { _barImageYpoint = value; }
        }
        /// <summary>
        /// プロダクトサイズ（"A4" OR "A5"）
        /// </summary>
        public string ProductSizeName
        {
            // Entries from the factory hold "A4" or "A5"; any other string is accepted by the
            // setter.
            get { return _productSizeName; }
            set { _productSizeName = value; }
        }
        /// <summary>
        /// 表紙OR裏表紙
        /// </summary>
        public ServiceApp.Common.Data.PageType Type
        {
            // Holds the enum's zero value until set; the factory sets it on every entry.
            get { return _type; }
            set { _type = value; }
        }

        public int SpineWidth
        {
            get { return _spineWidth; }
            set { _spineWidth = value; }
        }

        #region 生成メソッド
        /// <summary>
        /// バーコード画像情報リストの生成
        /// </summary>
        /// <returns>バーコード画像情報リスト</returns>
        public static List<BarcodeImageInfo> CreateBarcodeImageInfoList()
        {
            // List order is A4 colophon, A4 10, A4 15, A5 colophon, A5 10, A5 15. Each call builds
            // new objects, so changing an entry affects only the list it came from.
            List<BarcodeImageInfo> barImageList = new List<BarcodeImageInfo>();

            //A4用A(裏表紙用)
            BarcodeImageInfo A4_COLOPHON = new BarcodeImageInfo();
            //A4用A(背表紙用10MM)
            BarcodeImageInfo A4_SPINE = new BarcodeImageInfo();
            //A4用A(背表紙用15MM)
            BarcodeImageInfo A4_SPINE_Size = new BarcodeImageInfo();
            //A5用A(裏表紙用)
            BarcodeImageInfo A5_COLOPHON = new BarcodeImageInfo();
            //A5用A(背表紙用10MM)
            BarcodeImageInfo A5_SPINE = new BarcodeImageInfo();
            //A5用A(背表紙用15MM)
            BarcodeImageInfo A5_SPINE_Size = new BarcodeImageInfo();

            #region (A4用A(裏表紙用))のプロパティ設定

            A4_COLOPHON.BarWidth = A4_10MCOVER_BAR_WIDTH;
            A4_COLOPHON.BarHeight = A4_10MCOVER_BAR_HEIGHT;
            A4_COLOPHON.BarImageWidth = A4_10MCOVER_BAR_IMAGE_WIDTH;
            A4_COLOPHON.BarImageHeight = A4_10MCOVER_BAR_IMAGE_HEIGHT;
            A4_COLOPHON.BarYpoint = A4_10MCOVER_BAR_Y_POINT;
            A4_COLOPHON.BarFontSize = A4_10MCOVER_BAR_FONT_SIZE;
            // The A4 colophon takes its image position from the A4_SPINE constants, (2600, 3112),
            // not from the 10MCOVER position that the A4 front entries use.
            A4_COLOPHON.BarImageXpoint = A4_SPINE_BAR_IMAGE_X_POINT;
            A4_COLOPHON.BarImageYpoint = A4_SPINE_BAR_IMAGE_Y_POINT;
            A4_COLOPHON.ProductSizeName = SIZE_A4;
            // SpineWidth is not set here, so it stays 0.
            A4_COLOPHON.Type = PAGE_TYPE_COLOPHON;

            //メンバコレクションに追加
            barImageList.Add(A4_COLOPHON);

            #endregion
            #region (A4用A(背表紙用10MM))のプロパティ設定

            A4_SPINE.BarWidth = A4_10MCOVER_BAR_WIDTH;
            A4_SPINE.BarHeight = A4_10MCOVER_BAR_HEIGHT;
            A4_SPINE.BarImageWidth = A4_10MCOVER_BAR_IMAGE_WIDTH;
            A4_SPINE.BarImageHeight = A4_10MCOVER_BAR_IMAGE_HEIGHT;
            A4_SPINE.BarYpoint = A4_10MCOVER_BAR_Y_POINT;
            A4_SPINE.BarFontSize = A4_10MCOVER_BAR_FONT_SIZE;
            // Both A4 front entries sit at (596, 3447).
            A4_SPINE.BarImageXpoint = A4_10MCOVER_BAR_IMAGE_X_POINT;
            A4_SPINE.BarImageYpoint = A4_10MCOVER_BAR_IMAGE_Y_POINT;
            A4_SPINE.ProductSizeName = SIZE_A4;
            A4_SPINE.Type = PAGE_TYPE_FRONT;
            A4_SPINE.SpineWidth = SPINE_WIDTH_10;
            //メンバコレクションに追加
            barImageList.Add(A4_SPINE);

            #endregion
            #region (A4用A(背表紙用15MM))のプロパティ設定

            A4_SPINE_Size.BarWidth = A4_10MCOVER_BAR_WIDTH;
            A4_SPINE_Size.BarHeight = A4_10MCOVER_BAR_HEIGHT;
            A4_SPINE_Size.BarImageWidth = A4_10MCOVER_BAR_IMAGE_WIDTH;
            A4_SPINE_Size.BarImageHeight = A4_10MCOVER_BAR_IMAGE_HEIGHT;
            A4_SPINE_Size.BarYpoint = A4_10MCOVER_BAR_Y_POINT;
            A4_SPINE_Size.BarFontSize = A4_10MCOVER_BAR_FONT_SIZE;
            A4_SPINE_Size.BarImageXpoint = A4_10MCOVER_BAR_IMAGE_X_POINT;
            A4_SPINE_Size.BarImageYpoint = A4_10MCOVER_BAR_IMAGE_Y_POINT;
            A4_SPINE_Size.ProductSizeName = SIZE_A4;
            A4_SPINE_Size.Type = PAGE_TYPE_FRONT;
            // Only SpineWidth, 15 instead of 10, distinguishes this entry from the previous one.
            A4_SPINE_Size.SpineWidth = SPINE_WIDTH_15;

            //メンバコレクションに追加
            barImageList.Add(A4_SPINE_Size);

            #endregion

            #region (A5用A(裏表紙用))のプロパティ設定

            A5_COLOPHON.BarWidth = A5_10MCOVER_BAR_WIDTH;
            A5_COLOPHON.BarHeight = A5_10MCOVER_BAR_HEIGHT;
            A5_COLOPHON.BarImageWidth = A5_10MCOVER_BAR_IMAGE_WIDTH;
            A5_COLOPHON.BarImageHeight = A5_10MCOVER_BAR_IMAGE_HEIGHT;
            A5_COLOPHON.BarYpoint = A5_10MCOVER_BAR_Y_POINT;
            A5_COLOPHON.BarFontSize = A5_10MCOVER_BAR_FONT_SIZE;
            // The A5 colophon takes its image position from the A5_SPINE constants, (1868, 2245).
            A5_COLOPHON.BarImageXpoint = A5_SPINE_BAR_IMAGE_X_POINT;
            A5_COLOPHON.BarImageYpoint = A5_SPINE_BAR_IMAGE_Y_POINT;
            A5_COLOPHON.ProductSizeName = SIZE_A5;
            A5_COLOPHON.Type = PAGE_TYPE_COLOPHON;

            //メンバコレクションに追加
            barImageList.Add(A5_COLOPHON);

            #endregion
            #region (A5用A(背表紙用10MM))のプロパティ設定

            A5_SPINE.BarWidth = A5_10MCOVER_BAR_WIDTH;
            A5_SPINE.BarHeight = A5_10MCOVER_BAR_HEIGHT;
            A5_SPINE.BarImageWidth = A5_10MCOVER_BAR_IMAGE_WIDTH;
            A5_SPINE.BarImageHeight = A5_10MCOVER_BAR_IMAGE_HEIGHT;
            A5_SPINE.BarYpoint = A5_10MCOVER_BAR_Y_POINT;
            A5_SPINE.BarFontSize = A5_10MCOVER_BAR_FONT_SIZE;
            // Both A5 front entries sit at (556, 2472).
            A5_SPINE.BarImageXpoint = A5_10MCOVER_BAR_IMAGE_X_POINT;
            A5_SPINE.BarImageYpoint = A5_10MCOVER_BAR_IMAGE_Y_POINT;
            A5_SPINE.ProductSizeName = SIZE_A5;
            A5_SPINE.Type = PAGE_TYPE_FRONT;
            A5_SPINE.SpineWidth = SPINE_WIDTH_10;

            //メンバコレクションに追加
            barImageList.Add(A5_SPINE);

            #endregion
            #region (A5用A(背表紙用15MM))のプロパティ設定

            A5_SPINE_Size.BarWidth = A5_10MCOVER_BAR_WIDTH;
            A5_SPINE_Size.BarHeight = A5_10MCOVER_BAR_HEIGHT;
            A5_SPINE_Size.BarImageWidth = A5_10MCOVER_BAR_IMAGE_WIDTH;
            A5_SPINE_Size.BarImageHeight = A5_10MCOVER_BAR_IMAGE_HEIGHT;
            A5_SPINE_Size.BarYpoint = A5_10MCOVER_BAR_Y_POINT;
            A5_SPINE_Size.BarFontSize = A5_10MCOVER_BAR_FONT_SIZE;
            A5_SPINE_Size.BarImageXpoint = A5_10MCOVER_BAR_IMAGE_X_POINT;
            A5_SPINE_Size.BarImageYpoint = A5_10MCOVER_BAR_IMAGE_Y_POINT;
            A5_SPINE_Size.ProductSizeName = SIZE_A5;
            A5_SPINE_Size.Type = PAGE_TYPE_FRONT;
            // As with A4, only the spine width of 15 sets this entry apart from the 10 mm one.
            A5_SPINE_Size.SpineWidth = SPINE_WIDTH_15;

            //メンバコレクションに追加
            barImageList.Add(A5_SPINE_Size);

            #endregion

            // Always returns all six entries, in a list created by this call.
            return barImageList;
        }

        #endregion

        #region field
        /// <summary>
        /// Fields start at 0 or null; each one holds a value only after its property is set, as the
        /// factory does.
        /// </summary>
        private int _barWidth;

        private int _barHeight;

        private int _barImageWidth;

        private int _barImageHeight;

        private int _barYpoint;

        private int _barFontSize;

        private int _barImageXpoint;

        private int _barImageYpoint;

        private string _productSizeName;

        private ServiceApp.Common.Data.PageType _type;

        private int _spineWidth;
        #endregion
    }
}
