/*
 * Handler signature for events that carry EditUndoEventArgs.
 */
namespace Fennerel.Forms
{
    public delegate void EditUndoEventHandler(object sender, EditUndoEventArgs e);
}
