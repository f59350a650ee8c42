using System;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// Image data carrying an optional date; a null DateValue means no date has been set.
    /// </summary>
    public class CalendarData : UnmodifiableImageData, ICloneable
    {
        private DateTime? _dateValue;
        public DateTime? DateValue { get { return _dateValue; } set { _dateValue = value; } }

        /// <summary>
        /// インスタンスのクローンを作る
        /// </summary>
        public object Clone()
        {
            // The clone receives the two file paths and DateValue; any other state starts
            // fresh on the new instance.
            return new CalendarData()
            {
                FilePath = this.FilePath,
                FilePath4Print = this.FilePath4Print,
                DateValue = this.DateValue
            };
        }
    }
}
