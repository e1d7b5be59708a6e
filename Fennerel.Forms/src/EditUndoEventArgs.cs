using System;

namespace Fennerel.Forms
{
    /// <summary>
    /// Event data of EditUndoEventHandler. Nothing raises that event, so it carries nothing.
    /// </summary>
    public class EditUndoEventArgs : EventArgs
    {
    }
}
