/*
 * Draws an NW-7 label as black bars on a white bitmap and saves it as JPEG, and separately
 * computes a modulo-9 check digit. The two methods share no state, so a digit from CalcCheckNine
 * is drawn only if it is part of the label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace ServiceApp.YAHomePC.Controller
{
    /// <summary>
    /// NW-7（Codabar）バーコードの作成
    /// </summary>
    public static class BarcodeNW7
    {
        /// <summary>細いエレメントの幅[px]</summary>
        private const int NARROW = 2;
        /// <summary>太いエレメントの幅[px]</summary>
        private const int WIDE = 5;
        /// <summary>バーの高さ[px]</summary>
        private const int HEIGHT = 80;

        /// <summary>キャラクタごとの 7 エレメント（バー・スペース交互、'1' が太い）</summary>
        private static readonly Dictionary<char, string> PATTERNS = new Dictionary<char, string>
        {
            { '0', "0000011" }, { '1', "0000110" }, { '2', "0001001" }, { '3', "1100000" }, { '4', "0010010" },
            { '5', "1000010" }, { '6', "0100001" }, { '7', "0100100" }, { '8', "0110000" }, { '9', "1001000" },
            { '-', "0001100" }, { '$', "0011000" },
            { 'A', "0011010" }, { 'B', "0101001" }, { 'C', "0001011" }, { 'D', "0001110" },
        };

        /// <summary>
        /// チェックデジット（9DR: 9で割った余り）
        /// </summary>
        public static int CalcCheckNine(long value)
        {
            // C# remainder keeps the sign of value: 1234 gives 1 (9 × 137 + 1), and -1234 gives
            // -1.
            return (int)(value % 9);
        }

        /// <summary>
        /// スタート・ストップ文字を含むラベルのバーコードを描画し、JPEGで保存する
        /// </summary>
        public static void CreateBarcodeBitmap(string label, Image image, string filePath)
        {
            // Widths are summed first because the bitmap size is fixed at creation; '0' (0000011)
            // takes 5×2 + 2×5 = 20 px plus a 2 px gap, 22 px.
            int width = 0;
            foreach (char c in label)
            {
                foreach (char e in PATTERNS[char.ToUpperInvariant(c)])
                {
                    width += e == '1' ? WIDE : NARROW;
                }
                width += NARROW;
            }
            // An empty label leaves width at 0, which the Bitmap constructor rejects with an
            // ArgumentException.
            using (Bitmap bmp = new Bitmap(width, HEIGHT))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                int x = 0;
                foreach (char c in label)
                {
                    string pattern = PATTERNS[char.ToUpperInvariant(c)];
                    for (int i = 0; i < pattern.Length; i++)
                    {
                        int w = pattern[i] == '1' ? WIDE : NARROW;
                        // Even positions are bars and odd positions are spaces, so each 7-element
                        // character starts and ends with a bar.
                        if (i % 2 == 0)
                        {
                            g.FillRectangle(Brushes.Black, x, 0, w, HEIGHT);
                        }
                        x += w;
                    }
                    x += NARROW;
                }
                bmp.Save(filePath, ImageFormat.Jpeg);
            }
        }
    }
}
