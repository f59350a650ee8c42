/*
 * Singleton holding the order ID and line number of the order in progress. OrderingFacade.Order
 * fills both through SetCurrent, and Cleanup resets both to null.
 */
namespace TorneBex.Controller
{
    /// <summary>
    /// 注文中の ZALTABEX 注文（注文IDと明細番号）を保持する
    /// </summary>
    public class OrderIntegrator
    {
        private static readonly OrderIntegrator _instance = new OrderIntegrator();

        public static OrderIntegrator Instance
        {
            get { return _instance; }
        }

        /// <summary>注文ID（注文前は null）</summary>
        public string CurrentOrderID { get; private set; }

        /// <summary>明細番号（注文前は null）</summary>
        public string CurrentLineNumber { get; private set; }

        /// <summary>
        /// Both values are written in one call, so they are always updated as a pair. The method is
        /// internal, so only this assembly can change them.
        /// </summary>
        internal void SetCurrent(string orderID, string lineNumber)
        {
            CurrentOrderID = orderID;
            CurrentLineNumber = lineNumber;
        }

        /// <summary>
        /// 注文の完了後に注文情報を破棄する
        /// </summary>
        public void Cleanup()
        {
            SetCurrent(null, null);
        }
    }
}
