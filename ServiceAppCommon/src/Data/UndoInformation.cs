/*
 * Keeps what an undo step needs: a frame instance ID, a saved page and a screen ID. Dispose frees
 * the saved page together with its frame data and clears the reference, so a second call does
 * nothing.
 */
namespace ServiceApp.Common.Data
{
    public class UndoInformation
    {
        /// <summary>
        /// æÊÔÆÏXO¼æð
        /// </summary>
        private ulong _frameInstanceId4Undo = 0;
        /// <summary>
        /// Starts at zero until a caller sets it.
        /// </summary>
        public ulong FrameInstanceId4Undo
        {
            get { return _frameInstanceId4Undo; }
            set { _frameInstanceId4Undo = value; }
        }

        /// <summary>
        /// Ypü¶O¼æð
        /// </summary>
        private Page _page4Undo = null;
        /// <summary>
        /// Once set, the page is released with DisposeWithFrameData when Dispose runs.
        /// </summary>
        public Page Page4Undo
        {
            get { return _page4Undo; }
            set { _page4Undo = value; }
        }

        /// <summary>
        /// æÊID(PhotoÌUç¬è±µ¿³p)
        /// </summary>
        private string _screenID4Undo = null;
        public string ScreenID4Undo
        {
            get { return _screenID4Undo; }
            set { _screenID4Undo = value; }
        }

        /// <summary>
        /// o^
        /// </summary>
        public void Dispose()
        {
            if (_page4Undo != null)
            {
                _page4Undo.DisposeWithFrameData();
                _page4Undo = null;
            }
        }
    }
}
