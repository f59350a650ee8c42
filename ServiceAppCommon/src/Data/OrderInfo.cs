/*
 * Holds one order's identifiers, reception and customer details, print count, page settings and
 * acceptance times as plain settable properties with no validation. The backing string fields
 * start empty, while ReceptionNo4NewOrder and ReorderNo are auto-properties that start as null.
 * The acceptance times are protected fields, so a subclass can also set them directly.
 */
using System;

namespace ServiceApp.Common.Data
{
	/// <summary>
	/// オーダー情報を管理するクラス
	/// </summary>
	public class OrderInfo
	{
		/// <summary>
		/// 受付開始日時
		/// </summary>
		protected DateTime _acceptanceStart;
		/// <summary>
		/// 受付終了日時
		/// </summary>
		protected DateTime _acceptanceEnd;

		/// <summary>
		/// 受付開始日時
		/// </summary>
		public DateTime AcceptanceStart
		{
			// Acceptance times that were never set hold DateTime's default value,
			// DateTime.MinValue.
			set
			{
				_acceptanceStart = value;
			}
			get
			{
				return _acceptanceStart;
			}
		}
		/// <summary>
		/// 受付終了日時
		/// </summary>
		public DateTime AcceptanceEnd
		{
			set
			{
				_acceptanceEnd = value;
			}
			get
			{
				return _acceptanceEnd;
			}
		}
		/// <summary>
		/// 注文番号
		/// </summary>
		public string OrderNo
		{
			set
			{
				_orderNo = value;
			}
			get
			{
				return _orderNo;
			}
		}
		/// <summary>
		/// 現像所注文番号
		/// </summary>
		public string LabOrderNo
		{
			set
			{
				_labOrderNo = value;
			}
			get
			{
				return _labOrderNo;
			}
		}
		/// <summary>
		/// 受付番号
		/// </summary>
		public string ReceptionNo
		{
			set
			{
				_receptionNo = value;
			}
			get
			{
				return _receptionNo;
			}
		}
		/// <summary>
		/// 新規受付番号
		/// </summary>
		public string ReceptionNo4NewOrder { get; set; }

		/// <summary>
		/// プリントカウント
		/// </summary>
		public int PrintCount
		{
			set
			{
				_printCount = value;
			}
			get
			{
				return _printCount;
			}
		}
		/// <summary>
		/// 顧客名
		/// </summary>
		public string CustomerName
		{
			set
			{
				_customerName = value;
			}
			get
			{
				return _customerName;
			}
		}
		/// <summary>
		/// 顧客電話番号
		/// </summary>
		public string CustomerTel
		{
			set
			{
				_customerTel = value;
			}
			get
			{
				return _customerTel;
			}
		}
		/// <summary>
		/// 受付番号発行設定
		/// </summary>
		public bool IsIssueReceptionNo
		{
			set
			{
				_isIssueReceptionNo = value;
			}
			get
			{
				return _isIssueReceptionNo;
			}
		}
		/// <summary>
		/// 現像所注文番号発行設定
		/// </summary>
		public bool IsIssueLabOrderNumber
		{
			set
			{
				_isIssueLabOrderNumber = value;
			}
			get
			{
				return _isIssueLabOrderNumber;
			}
		}
		/// <summary>
		/// 印刷開始ページ
		/// </summary>
		public int StartedPageNumber
		{
			set
			{
				_startedPageNumber = value;
			}
			get
			{
				return _startedPageNumber;
			}
		}
		/// <summary>
		/// 最大印刷ページ数
		/// </summary>
		public int PageNumber
		{
			set
			{
				_pageNumber = value;
			}
			get
			{
				return _pageNumber;
			}
		}
		/// <summary>
		/// 最大印刷ページ数（AutoLayout前）
		/// </summary>
		public int PageNumberBeforeAutoLayout
		{
			set
			{
				_pageNumberBeforeAutoLayout = value;
			}
			get
			{
				return _pageNumberBeforeAutoLayout;
			}
		}
		/// <summary>
		/// 再オーダー番号
		/// </summary>
		public string ReorderNo { get; set; }

		/// <summary>
		/// These backing strings start empty, so readers of the properties get "" rather than null
		/// until something is assigned.
		/// </summary>
		private string _orderNo = string.Empty;
		private string _labOrderNo = string.Empty;
		private string _receptionNo = string.Empty;
		/// <summary>
		/// A new order prints one copy unless PrintCount is set.
		/// </summary>
		private int _printCount = 1;
		private string _customerName = string.Empty;
		private string _customerTel = string.Empty;
		/// <summary>
		/// Both issue settings are off by default.
		/// </summary>
		private bool _isIssueReceptionNo = false;
		private bool _isIssueLabOrderNumber = false;
		/// <summary>
		/// Page settings start at zero. PageNumberBeforeAutoLayout has its own field, separate from
		/// PageNumber, so the count from before automatic layout is still available after
		/// PageNumber changes.
		/// </summary>
		private int _startedPageNumber = 0;
		private int _pageNumber = 0;
		private int _pageNumberBeforeAutoLayout = 0;

	}
}
