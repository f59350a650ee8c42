/*
 * Describes the page area that tiles are packed into: base size, top and bottom margins, gaps
 * between tiles and rows, separate left offsets for odd and even rows, and the row count.
 * TileHeight derives the height that every row shares from these values, and IsValid checks them
 * before TileLayout places any tile. All values are fixed at construction.
 */
using ServiceApplication.Layout.Common;

namespace ServiceApplication.Layout.TileData
{
    /// <summary>詰め込む対象の外枠の情報を管理するクラスです。
    ///  外枠は、プリントオプションの(タイル用の)書類ページサイズと、
    ///  余白情報から構成されます。
    /// </summary>
    internal class Wall
    {
        private double baseWidth;
        private double baseHeight;
        private double topMargin;
        private double bottomMargin;
        private double horizontalMargin;
        private double verticalMargin;
        private double oddLeftMargin;
        private double evenLeftMargin;
        /// <summary>
        /// Row 1 is the first row and counts as odd, so TileLayout starts it at OddLeftMargin.
        /// </summary>
        private int rows;

        /// <summary>幅 [pixcel]
        /// </summary>
        public double BaseWidth
        {
            get { return baseWidth; }
        }

        /// <summary>高さ [pixcel]
        /// </summary>
        public double BaseHeight
        {
            get { return baseHeight; }
        }

        /// <summary>topマージン [pixcel]
        /// </summary>
        public double TopMargin
        {
            get { return topMargin; }
        }

        /// <summary>bottomマージン [pixcel]
        /// </summary>
        public double BottomMargin
        {
            get { return bottomMargin; }
        }

        /// <summary>横間隔 [pixcel]
        /// </summary>
        public double HorizontalMargin
        {
            get { return horizontalMargin; }
        }

        /// <summary>縦間隔 [pixcel]
        /// </summary>
        public double VerticalMargin
        {
            get { return verticalMargin; }
        }

        /// <summary>leftマージン（奇数行目） [pixcel]
        /// </summary>
        public double OddLeftMargin
        {
            get { return oddLeftMargin; }
        }

        /// <summary>leftマージン（偶数行目）  [pixcel]
        /// </summary>
        public double EvenLeftMargin
        {
            get { return evenLeftMargin; }
        }

        /// <summary>行数
        /// </summary>
        public int Rows
        {
            get { return rows; }
        }

        /// <summary>タイルの高さ [pixcel]
        /// </summary>
        public double TileHeight
        {
            get
            {
                // 行数が0以下では、計算できないので、0を返す
                double tileH = 0.0;
                // A rows value of 0 or less would divide by zero or give no usable height, so 0 is
                // returned instead.
                if (rows > 0)
                {
                    // 余白の総和
                    double tMarginSum = topMargin + bottomMargin + (rows - 1) * verticalMargin;

                    // タイルの全体の高さ
                    tileH = (baseHeight - tMarginSum) / rows;
                }
                // Example: baseHeight 1000, top and bottom margins of 20, a vertical gap of 10 and
                // 3 rows give margins 20 + 20 + 2 * 10 = 60 and a row height of 940 / 3, about
                // 313.3. Margins larger than baseHeight make the result negative.
                return tileH;
            }
        }

        /// <summary>コンストラクタ
        /// </summary>
        /// <param name="baseWidth"></param>
        /// <param name="baseHeight"></param>
        /// <param name="topMargin"></param>
        /// <param name="bottomMargin"></param>
        /// <param name="horizontalMargin"></param>
        /// <param name="verticalMargin"></param>
        /// <param name="oddLeftMargin"></param>
        /// <param name="evenLeftMargin"></param>
        /// <param name="rows"></param>
        public Wall(double baseWidth,
                    double baseHeight,
                    double topMargin,
                    double bottomMargin,
                    double horizontalMargin,
                    double verticalMargin,
                    double oddLeftMargin,
                    double evenLeftMargin,
                    int rows)
        {
            // Values are stored as given; nothing is checked until IsValid is called.
            this.baseWidth = baseWidth;
            this.baseHeight = baseHeight;
            this.topMargin = topMargin;
            this.bottomMargin = bottomMargin;
            this.horizontalMargin = horizontalMargin;
            this.verticalMargin = verticalMargin;
            this.oddLeftMargin = oddLeftMargin;
            this.evenLeftMargin = evenLeftMargin;
            this.rows = rows;
        }

        /// <summary>タイリング情報の各値のチェックを行い、正規な情報かどうかをチェックします。
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Every check runs and can only clear the flag, so the result is false if any single
            // rule fails; the result does not say which value was wrong.
            bool ret = true;

            // サイズはマイナス値ではダメ。
            if (this.baseWidth < 0)
            {
                ret = false;
            }
            if (this.baseHeight < 0)
            {
                ret = false;
            }
            // Marginはマイナス値ではダメ。
            if (this.topMargin < 0)
            {
                ret = false;
            }
            if (this.bottomMargin < 0)
            {
                ret = false;
            }
            if (this.horizontalMargin < 0)
            {
                ret = false;
            }
            if (this.verticalMargin < 0)
            {
                ret = false;
            }
            // 左位置はベースサイズを超えるのはダメ。
            if (this.oddLeftMargin > this.baseWidth)
            {
                ret = false;
            }
            // The left offsets are only compared with baseWidth, so a negative offset passes, and
            // TileLayout then starts that row partly left of the page.
            if (this.evenLeftMargin > this.baseWidth)
            {
                ret = false;
            }
            // 行数はマイナス値ではダメ。
            if (this.rows < 0)
            {
                ret = false;
            }
            // 余白の総和が高さよりも大きい場合は不正。
            if (this.TileHeight < 0)
            {
                // TileHeight goes below 0 only when rows is positive and the margins plus the gaps
                // between rows exceed baseHeight.
                ret = false;
            }

            // A rows value of 0 passes every check here, since TileHeight then returns 0 rather
            // than a negative value; TileLayout rejects it afterwards as below its 17-pixel
            // minimum.
            return ret;
        }
    }
}
