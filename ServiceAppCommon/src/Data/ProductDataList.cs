using System.Collections.Generic;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// 商品データリストクラス
    /// </summary>
    public class ProductDataList
    {
        /// <summary>商品データリスト</summary>
        public List<ProductData> ProductList { get; set; }
    }
}
