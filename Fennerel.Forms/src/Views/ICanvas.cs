/*
 * Declares what a canvas must offer its host: paint and input calls passed in through the Hand
 * methods, a print sequence whose events share its argument types, page layout settings with
 * change events, and the objects a property editor should show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Data;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.VectorGraphics;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// 画布接口
    /// </summary>
    public interface ICanvas : IGraphicsReadjust, IImpressOperate, IFillContainer, IDisposable
    {
        /// <summary>
        /// Each of these three events pairs with the Landscape, PaperSize or Margins property
        /// declared below.
        /// </summary>
        event EventHandler LandscapeChanged;
        event EventHandler PaperSizeChanged;
        event EventHandler MarginsChanged;

        event EventHandler PropertyEditingObjectsChanged;
        
        event EventHandler<RegionRefreshEventArgs> VisualUpdate;

        /// <summary>
        /// These use the same PrintArgs and PrintPageArgs types as PreparePrint, PostPrint and
        /// PrintPage, so handlers and callers share one argument shape.
        /// </summary>
        event EventHandler<PrintPageArgs> DoPrintPage;
        event EventHandler<PrintArgs> BeginPrint;
        event EventHandler<PrintArgs> EndPrint;

        void HandPaint(DrawEventArgs e);
        void HandKeyPress(KeyPressEventArgs e);
        void HandKeyUp(KeyEventArgs e);
        void HandKeyDown(KeyEventArgs e);
        void HandMouseDown(MouseEventArgs e);
        void HandMouseUp(MouseEventArgs e);
        void HandMouseMove(MouseEventArgs e);
        void HandMouseClick(MouseEventArgs e);
        void HandMouseDoubleClick(MouseEventArgs e);
        void HandDragDrop(DragMouseEventArgs e);
        void HandDragEnter(DragMouseEventArgs e);
        void HandDragLeave(EventArgs e);
        void HandDragOver(DragMouseEventArgs e);

        void PreparePrint(PrintArgs e);
        void PostPrint(PrintArgs e);
        void PrintPage(PrintPageArgs e);

        object[] PropertyEditingObjects { get; }

        int Pages { get; set; }
        int CurrentPage { get; set; }
        int FromPage { get; set; }
        int ToPage { get; set; }

        LengthMargins Margins { get; set; }
        bool Landscape { get; set; }
        RectangleF Region { get; }
        PaperSize PaperSize { get; set; }
    }

    /// <summary>
    /// Inside this namespace these names take precedence over the same-named System.Windows.Forms
    /// delegates, because a namespace's own types win over using imports.
    /// </summary>
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void KeyEventHandle(object sender, KeyEventArgs e);
    public delegate void KeyPressEventHandler(object sender, KeyPressEventArgs e);
    public delegate void DragMouseEventHandler(object sender, DragMouseEventArgs e);
}
