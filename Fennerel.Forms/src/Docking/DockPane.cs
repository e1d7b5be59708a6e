/*
 * Delegate taking no arguments and returning a persist string.
 */
namespace Fennerel.Forms.Docking
{
    public delegate string GetPersistStringCallback();
}
