namespace ServiceApp.Common.Data
{
	/// <summary>
	/// 選択注文情報
	/// </summary>
    public class SelectOrderInfo
	{
		/// <summary>
		/// 選択注文
		/// </summary>
		public SelectOrder SelectOrder;
	}

	/// <summary>
	/// 選択注文
	/// </summary>
    public class SelectOrder
	{
		/// <summary>
		/// 品種
		/// </summary>
		public string ProductID;

		/// <summary>
		/// タイトル
		/// </summary>
		public string Title;
	}
}
