using System;

namespace Fennerel.Forms
{
    /// <summary>
    /// Event data of ItemClickedEventHandler: the clicked item's string.
    /// </summary>
    public class StringEventArgs : EventArgs
    {
        public StringEventArgs(string value)
        {
            this._Value = value;
        }

        private string _Value;
        public string Value
        {
            get { return this._Value; }
        }
    }
}
