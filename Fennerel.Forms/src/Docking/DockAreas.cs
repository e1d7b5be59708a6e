/*
 * Flags enum of distinct powers of two, so areas combine bitwise; DockLeft | DockRight is 6, and
 * DockAreasEditor edits it in the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;

namespace Fennerel.Forms.Docking
{
    [Serializable]
    [Flags]
    [Editor(typeof(DockAreasEditor), typeof(UITypeEditor))]
    [Obfuscation(Exclude=true)]
    public enum DockAreas
    {
        Float = 1,
        DockLeft = 2,
        DockRight = 4,
        DockTop = 8,
        DockBottom = 16,
        Document = 32
    }
}
