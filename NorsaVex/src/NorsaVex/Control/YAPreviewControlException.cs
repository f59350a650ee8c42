using System;

namespace NorsaVex.Control
{
    /// <summary>
    /// Raised by YAPreviewControl when the preview cannot be set up or turned.
    /// </summary>
    public class YAPreviewControlException : Exception
    {
        public YAPreviewControlException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
