/*
 * Routes editor commands for a label page to the matching edit on the page, its selection or its
 * settings, choosing the branch by the command string in an OperateInfo. Arrangement commands
 * first gather a target set, preferring the children selected inside a selected DetailContainer
 * over the page's own selection. They then call an arrangement helper between HandUndoBegin and
 * HandUndoEnd on the data layer, using the same message for both calls. Setting commands read
 * e.Parameter, e.Code or e.Effective and assign page settings, element colors, lock and background
 * flags, data source bindings or join items. Unknown commands fall through to the base container,
 * and every branch, including those that break early, reaches the notification after the switch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Linq;

using Fennerel;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.Undo;
using Fennerel.Data;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Color = System.Drawing.Color;
using JoinItem = Fennerel.Data.JoinItem;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标签页面工作图层
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class LabelWorkLayer : VisualContainer, IWorkLayer<LableDataLayer>, IWorkLayer
    {
        #region SendCommand(OperateInfo e)
        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="e"></param>
        public override void SendCommand(OperateInfo e)
        {
            // The command string is matched exactly and case-sensitively, so a string that matches
            // no case here, such as "cut" in lower case, goes to the default branch and the base
            // class.
            switch (e.Command)
            {
                // Cut, Copy and Paste call the container's clipboard methods directly and open no
                // undo group here, unlike the arrangement cases below.
                case "Cut"://剪切
                    this.Cut();
                    break;
                case "Copy"://复制
                    this.Copy();
                    break;
                case "Paste":// 粘贴
                    this.Paste();
                    break;
                case "Delete":// 删除
                    // The selected unlocked elements go as with the sheet's Delete key, as one undo step.
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_DeleteSelectedElements, UndoMode.Normal));
                    // The key event is raised inside the undo group, so any removal made while
                    // handling the Delete key falls between Begin and End.
                    this.OnKeyDown(new Fennerel.Forms.Views.KeyEventArgs(System.Windows.Forms.Keys.Delete, null, null));
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_DeleteSelectedElements, UndoMode.Normal));
                    break;
                case "LeftAlignment"://左对齐
                    {
                        // The target array starts as null and stays null when neither selection
                        // holds anything; the check below turns that case into a no-op.
                        ActiveElement[] elements = null;
                        // A selected DetailContainer with at least one selected child takes
                        // priority, and its children are arranged rather than the container. For
                        // example, with a detail block selected and two of its fields picked, only
                        // those two fields move. With the block selected but no field picked, the
                        // page's own selection is used instead.
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            // The array is sized to the count and filled by CopyTo, so the helper
                            // receives a fixed array of references rather than the live
                            // collection.
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        // The emptiness test comes before HandUndoBegin, so a command with nothing
                        // selected returns before any undo group opens, and no Begin is left
                        // without its End.
                        if (elements == null || elements.Length < 1)
                            break;

                        // Begin and End carry the same resource text and bracket only the helper
                        // call, so everything LeftAlignmentElements changes is recorded under that
                        // one message.
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_LeftAlignmentElements, UndoMode.Normal));

                        this.LeftAlignmentElements(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_LeftAlignmentElements, UndoMode.Normal));
                    }
                    break;
                case "RightAlignment"://右对齐
                    {
                        // Right alignment gathers its targets by the same rule as left alignment:
                        // selected children of a selected DetailContainer first, otherwise the
                        // page selection.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_RightAlignmentElements, UndoMode.Normal));

                        this.RightAlignmentElements(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_RightAlignmentElements, UndoMode.Normal));
                    }
                    break;
                case "HorizontalCenterAlignment"://水平中心对齐
                    {
                        // Horizontal centre alignment gathers its targets in the same way and
                        // shares the same empty-selection exit.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_HorizontalCenterAlignmentElements, UndoMode.Normal));

                        this.HorizontalCenterAlignmentElements(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_HorizontalCenterAlignmentElements, UndoMode.Normal));
                    }
                    break;
                case "TopAlignment"://顶端对齐
                    {
                        // Top alignment uses the same gathering rule, so fields inside a detail
                        // block can be lined up against each other without moving the block.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_TopAlignmentElements, UndoMode.Normal));

                        this.TopAlignmentElements(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_TopAlignmentElements, UndoMode.Normal));
                    }
                    break;
                case "BottomAlignment"://底端对齐
                    {
                        // Bottom alignment gathers its targets the same way as the other alignment
                        // cases.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_BottomAlignmentElements, UndoMode.Normal));

                        this.BottomAlignmentElements(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_BottomAlignmentElements, UndoMode.Normal));
                    }
                    break;
                case "VerticalCenterAlignment"://垂直中线对齐
                    {
                        // Vertical centre alignment gathers its targets the same way. With only
                        // one element gathered, the helper is still called, inside an undo group.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_VerticalCenterAlignmentElements, UndoMode.Normal));

                        this.VerticalCenterAlignmentElements(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_VerticalCenterAlignmentElements, UndoMode.Normal));
                    }
                    break;
                case "SetTopLayer"://将选中项置于顶层
                    {
                        // Moving elements to the top or bottom layer takes the whole gathered set,
                        // so several elements can change layer in one undo step.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_SetTop, UndoMode.Normal));

                        this.SetElementTopLayer(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_SetTop, UndoMode.Normal));
                    }
                    break;
                case "SetBottomLayer"://将选中项置于底层
                    {
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_SetBottom, UndoMode.Normal));

                        this.SetElementBottomLayer(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_SetBottom, UndoMode.Normal));
                    }
                    break;
                case "SetLastLayer":// 降至底层
                    {
                        // These two single-step layer moves act on one element: the child selected
                        // inside a selected DetailContainer, or else the page's SelectedElement.
                        // The multi-element selection lists are not used.
                        ActiveElement element = null;
                        // With a detail block selected and one of its fields active, that field
                        // moves; with no field active inside it, the block itself moves.
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElement != null)
                        {
                            element = (this.SelectedElement as DetailContainer).SelectedElement;
                        }
                        else if (this.SelectedElement != null)
                        {
                            element = this.SelectedElement;
                        }

                        // With no selected element, no undo group is opened and nothing changes.
                        if (element == null)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_SetLastLayer, UndoMode.Normal));

                        this.SetElementLastLayer(element);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_SetLastLayer, UndoMode.Normal));
                    }
                    break;
                case "SetNextLayer":// 降低一层
                    {
                        // This step gets its element by the same rule as the case above,
                        // preferring the active child of a selected DetailContainer.
                        ActiveElement element = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElement != null)
                        {
                            element = (this.SelectedElement as DetailContainer).SelectedElement;
                        }
                        else if (this.SelectedElement != null)
                        {
                            element = this.SelectedElement;
                        }

                        if (element == null)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_SetNextLayer, UndoMode.Normal));

                        this.SetElementNextLayer(element);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_SetNextLayer, UndoMode.Normal));
                    }
                    break;
                case "SameHeight":// 相同高度
                    {
                        // The sizing commands use the same gathering rule as alignment, so fields
                        // inside a detail block can be sized against each other.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameHeight, UndoMode.Normal));

                        this.ElementsSameHeight(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameHeight, UndoMode.Normal));
                    }
                    break;
                case "SameWidth":// 相同宽度
                    {
                        // The same-width case gathers its targets like same height, differing only
                        // in the helper it calls and its undo message.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameWidth, UndoMode.Normal));

                        this.ElementsSameWidth(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameWidth, UndoMode.Normal));
                    }
                    break;
                case "SameWidthAndHeight":// 相同大小
                    {
                        // The same-size case also gathers its targets this way, then calls
                        // ElementsSameWidthAndHeight inside one undo group.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameWidthAndHeight, UndoMode.Normal));

                        this.ElementsSameWidthAndHeight(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameWidthAndHeight, UndoMode.Normal));
                    }
                    break;
                case "HorizontalEqual":// 横向等距
                    {
                        // The spacing commands take the gathered set too. The check below only
                        // rejects an empty set, so a single element still reaches
                        // SetElementHorizontalEqual and the undo pair.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_ElementsHorizontalEqual, UndoMode.Normal));

                        this.SetElementHorizontalEqual(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_ElementsHorizontalEqual, UndoMode.Normal));
                    }
                    break;
                case "VerticalEqual":// 纵向等距
                    {
                        // Vertical spacing follows the same gathering and the same empty-set rule
                        // as horizontal spacing.
                        ActiveElement[] elements = null;
                        if (this.SelectedElement as DetailContainer != null && (this.SelectedElement as DetailContainer).SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[(this.SelectedElement as DetailContainer).SelectedElements.Count];
                            (this.SelectedElement as DetailContainer).SelectedElements.CopyTo(elements, 0);
                        }
                        else if (this.SelectedElements.Count >= 1)
                        {
                            elements = new ActiveElement[this.SelectedElements.Count];
                            this.SelectedElements.CopyTo(elements, 0);
                        }

                        if (elements == null || elements.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_ElementsVerticalEqual, UndoMode.Normal));

                        this.SetElementVerticalEqual(elements);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_ElementsVerticalEqual, UndoMode.Normal));
                    }
                    break;
                case "SetFrame":// 设置边框
                    {
                        // The frame comes in e.Parameter; any other type, or null, ends the case
                        // with nothing changed.
                        SideFrame sideFrame = e.Parameter as SideFrame;
                        if (sideFrame == null)
                            break;
                        // A selected TextLinksWorkLayer applies the frame itself through
                        // HandSideFrame, and the case stops there.
                        TextLinksWorkLayer textLinksWorkLayer = this.SelectedElement as TextLinksWorkLayer;
                        if (textLinksWorkLayer != null)
                        {
                            textLinksWorkLayer.HandSideFrame(sideFrame);
                            break;
                        }

                        // Otherwise the frame is assigned directly, but only when the selected
                        // element is a Text; any other selected element is left as it is. Unlike
                        // the arrangement cases, no undo group surrounds the frame change.
                        Text text = this.SelectedElement as Text;
                        if (text == null)
                            break;

                        text.SideFrame = sideFrame;
                    }
                    break;
                case "ViewMode":// 切换视图模式
                    {
                        // The mode name comes in e.Code; a code other than PageSet, Page or
                        // General leaves ViewMode unchanged.
                        switch (e.Code)
                        {
                            case "PageSet":
                                this.ViewMode = ViewMode.PageSet;
                                break;
                            case "Page":
                                this.ViewMode = ViewMode.Page;
                                break;
                            case "General":
                                this.ViewMode = ViewMode.General;
                                break;
                        }
                    }
                    break;
                case "Design":
                    {
                        // e.Effective acts as a switch between two states: true selects Design and
                        // false selects Fill, so no other OperateMode can be reached through this
                        // command.
                        if (e.Effective)
                        {
                            this.OperateMode = OperateMode.Design;
                        }
                        else
                        {
                            this.OperateMode = OperateMode.Fill;
                        }
                    }break;
                case "InsertColumn":
                    {
                        // A column is added only when the selected element is a TextLinks;
                        // otherwise the case ends with nothing changed.
                        TextLinks element = this.SelectedElement as TextLinks;
                        if (element == null)
                            break;

                        CellWorkLayer layer = new CellWorkLayer(20);
                        // Each new cell is a CellWorkLayer centred both horizontally and
                        // vertically.
                        layer.Format = new AlignmentFormat { Horizontal = HorizontalAlignment.Center, Vertical = VerticalAlignment.Center };

                        // The new cell is appended when no cell is selected or when the first
                        // selected cell is the last one. Otherwise it is inserted at that cell's
                        // index, moving that cell and those after it one place on. With three
                        // cells and index 1 selected, the new cell lands at index 1 and the old
                        // cell moves to 2. With index 2 selected, the new cell becomes index 3.
                        if (element.SelectedCells.Count <= 0 || (element.SelectedCells.Count >= 1 && element.Cells.IndexOf(element.SelectedCells[0]) == element.Cells.Count - 1))
                        {
                            element.Cells.Add(layer);
                        }
                        else
                        {
                            element.Cells.Insert(element.Cells.IndexOf(element.SelectedCells[0]), layer);
                        }
                    }
                    break;
                case "RemoveColumn":
                    {
                        TextLinks element = this.SelectedElement as TextLinks;
                        // Nothing is removed unless the selected element is a TextLinks with at
                        // least two cells.
                        if (element == null || element.Cells.Count < 2)
                            break;
                        // Selected cells are walked from last to first, and each one's position is
                        // looked up in Cells at the moment it is removed, so positions shifted by
                        // an earlier removal are found afresh.
                        for (int i = element.SelectedCells.Count - 1; i >= 0;i--)
                        {
                            element.Cells.RemoveAt(element.Cells.IndexOf(element.SelectedCells[i]));
                        }
                    }
                    break;
                case "SetForeColor":
                    {
                        // This case acts only on the page's SelectedElements, not on children
                        // inside a DetailContainer. Each item is cast to VisualElement and
                        // e.Parameter is unboxed to Color, so both must be of those types.
                        foreach (ActiveElement eachElement in this.SelectedElements)
                        {
                            VisualElement visualElement = (VisualElement)eachElement;

                            visualElement.ForegroundColor = (Color)e.Parameter;
                            // Shapes also take the color as StrokeColor, so their outline changes
                            // together with the foreground.
                            Shape shape = visualElement as Shape;
                            if (shape != null)
                                shape.StrokeColor = (Color)e.Parameter;
                        }
                    }
                    break;
                case "SetFillColor":
                    {
                        foreach (ActiveElement eachElement in this.SelectedElements)
                        {
                            VisualElement visualElement = (VisualElement)eachElement;

                            visualElement.BackgroundColor = (Color)e.Parameter;
                            // For shapes, the fill color is set along with the background color.
                            Shape shape = visualElement as Shape;
                            if (shape != null)
                                shape.FillColor = (Color)e.Parameter;
                        }
                    }
                    break;
                case "SetFontColor":
                    {
                        foreach (ActiveElement eachElement in this.SelectedElements)
                        {
                            // The as cast makes the font color apply only to selected DataElement
                            // items; any other selected item is passed over.
                            DataElement dataElement = eachElement as DataElement;
                            if (dataElement != null)
                            {
                                dataElement.FontColor = (Color)e.Parameter;
                            }
                        }
                    }
                    break;
                case "SetLableAmount":// 设置标签个数
                    // These three label-number settings unbox e.Parameter directly to int with no
                    // type test, unlike the paper and layout setters further down.
                    this.LabelAmount = (int)e.Parameter;
                    break;
                case "SetToLabelNumber":// 设置终止标签号
                    this.ToLabelNumber = (int)e.Parameter;
                    break;
                case "SetFromLabelNumber":// 设置起始标签号
                    this.FromLabelNumber = (int)e.Parameter;
                    break;
                case "SelectAll":
                    {
                        // The pause flag stays set while each item's IsSelected is changed and is
                        // then cleared; a single selection-changed event follows for the whole
                        // batch.
                        this.PauseRefreshSelectedElements = true;
                        // Every item in ElementsList is visited, and those whose CanBeSelected is
                        // false are skipped.
                        foreach (ActiveElement item in this.ElementsList)
                        {
                            if (item.CanBeSelected )
                                item.IsSelected = true;
                        }
                        this.PauseRefreshSelectedElements = false;

                        this.OnSelectedElementsChanged(new EventArgs());
                    }
                    break;
                case "Lock":
                    {
                        // Locking and unlocking act on each page-level selected element, with no
                        // undo group around them here.
                        foreach (ActiveElement eachElement in this.SelectedElements)
                        {
                            eachElement.IsLocked = true;
                        }
                    }
                    break;
                case "Unlock":
                    {
                        foreach (ActiveElement eachElement in this.SelectedElements)
                        {
                            eachElement.IsLocked = false;
                        }
                    }
                    break;
                case "BackgroundNotPrint":// 背景不打印
                    {
                        this.BackgroundNotPrint = e.Effective;
                    }
                    break;
                case "SetToBackground":// 设置为背景
                    {
                        // Each selected element is cast to VisualElement and marked as background;
                        // the foreground case below clears the same flag.
                        foreach (ActiveElement eachElement in this.SelectedElements)
                        {
                            ((VisualElement)eachElement).IsBackground = true;
                        }
                    }
                    break;
                case "SetToForeground":// 设置为前景
                    {
                        foreach (ActiveElement eachElement in this.SelectedElements)
                        {
                            ((VisualElement)eachElement).IsBackground = false;
                        }
                    }
                    break;
                case "BindDataSourceBySelected":
                    {
                        // A selection and a non-empty e.Code are required. e.Code holds up to two
                        // lines, the data source name followed by the binding name.
                        if (this.SelectedElements == null || this.SelectedElements.Count < 1 || String.IsNullOrEmpty(e.Code))
                            break;

                        // For "Orders\nCustomerId" the parts are "Orders" and "CustomerId". For
                        // "Orders" alone, only the name is set. For "\nCustomerId", the name is
                        // left as it is and the binding is set only on an element that already has
                        // a TargetDataSource.
                        string[] dataSourses = e.Code.Split('\n');
                        if (dataSourses == null || dataSourses.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));

                        // The foreach types each selected item as a DataElement, and the whole
                        // loop sits inside one undo group.
                        foreach (DataElement e0 in this.SelectedElements)
                        {
                            if (!String.IsNullOrEmpty(dataSourses[0]))
                            {
                                // An element with no data source gets a new TargetDataSource, and
                                // FillDataValid is set only in that case, when a name is being
                                // given.
                                if (e0.TargetDataSource == null)
                                {
                                    e0.TargetDataSource = new TargetDataSource();
                                    e0.FillDataValid = true;
                                }
                                e0.TargetDataSource.Name = dataSourses[0];
                            }
                            // The binding name is written only when a second line is present and
                            // not empty, and only when the element has a source by this point.
                            if (dataSourses.Length >= 2 && !String.IsNullOrEmpty(dataSourses[1]) && e0.TargetDataSource != null)
                            {
                                e0.TargetDataSource.BindingName = dataSourses[1];
                            }
                            // Setting the property to null and then back to the same object makes
                            // its setter run with each value, even though only fields inside the
                            // existing object changed.
                            TargetDataSource dataSourceTemp = e0.TargetDataSource;
                            e0.TargetDataSource = null;
                            e0.TargetDataSource = dataSourceTemp;
                        }
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));
                    }
                    break;
                case "BindDataSourceAll":
                    {
                        // This case works like the selected-elements binding but covers every item
                        // in Elements, whether selected or not.
                        if (this.Elements == null || this.Elements.Count < 1 || String.IsNullOrEmpty(e.Code))
                            break;

                        string[] dataSourses = e.Code.Split('\n');
                        if (dataSourses == null || dataSourses.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));

                        foreach (DataElement e0 in this.Elements)
                        {
                            if (!String.IsNullOrEmpty(dataSourses[0]))
                            {
                                if (e0.TargetDataSource == null)
                                {
                                    e0.TargetDataSource = new TargetDataSource();
                                    e0.FillDataValid = true;
                                }
                                e0.TargetDataSource.Name = dataSourses[0];
                            }
                            if (dataSourses.Length >= 2 && !String.IsNullOrEmpty(dataSourses[1]) && e0.TargetDataSource != null)
                            {
                                e0.TargetDataSource.BindingName = dataSourses[1];
                            }
                            TargetDataSource dataSourceTemp = e0.TargetDataSource;
                            e0.TargetDataSource = null;
                            e0.TargetDataSource = dataSourceTemp;
                        }
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));
                    }
                    break;
                case "BindDataSource":
                    {
                        if (this.Elements == null || this.Elements.Count < 1 || String.IsNullOrEmpty(e.Code))
                            break;

                        string[] dataSourses = e.Code.Split('\n');
                        if (dataSourses == null || dataSourses.Length < 1)
                            break;

                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));

                        foreach (DataElement e0 in this.Elements)
                        {
                            // Only elements that already have a source with a non-empty name are
                            // retargeted. Unlike BindDataSourceAll, no element gains a new
                            // TargetDataSource and FillDataValid is not touched.
                            if (e0.TargetDataSource != null && !String.IsNullOrEmpty(e0.TargetDataSource.Name))
                            {
                                if (!String.IsNullOrEmpty(dataSourses[0]))
                                {
                                    e0.TargetDataSource.Name = dataSourses[0];
                                }
                                if (dataSourses.Length >= 2 && !String.IsNullOrEmpty(dataSourses[1]))
                                {
                                    e0.TargetDataSource.BindingName = dataSourses[1];
                                }
                                TargetDataSource dataSourceTemp = e0.TargetDataSource;
                                e0.TargetDataSource = null;
                                e0.TargetDataSource = dataSourceTemp;
                            }
                        }
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));
                    }
                    break;
                case "SetRelationship":
                    {
                        // The join items arrive as a DataLayerCollection<JoinItem>; any other
                        // value ends the case without clearing the current list.
                        DataLayerCollection<JoinItem> jionItems = e.Parameter as DataLayerCollection<JoinItem>;
                        if (jionItems == null)
                            break;
                        
                        // The existing JoinItems collection is emptied and refilled rather than
                        // replaced, so the page keeps the same collection object.
                        this.JoinItems.Clear();
                        foreach (JoinItem each in jionItems)
                        {
                            this.JoinItems.Add(each);
                        }
                    }
                    break;
                case "SetMainDataSource":
                    {
                        // e.Code is assigned without a check, so an empty or null code is stored
                        // as given.
                        this.MainDataSource =  e.Code;
                    }
                    break;
                case "SetPaper":
                    {
                        // A null parameter, or one that is not a PaperSize, ends the case without
                        // change.
                        PaperSize paperSize = e.Parameter as PaperSize;
                        if (paperSize == null)
                            break;

                        this.PaperSize = paperSize;
                    }
                    break;
                case "SetMargins":
                    {
                        // Margins are replaced only when the parameter is a LengthMargins.
                        if (!(e.Parameter is LengthMargins))
                            break;

                        this.Margins = (LengthMargins)e.Parameter;
                    }
                    break;
                case "SetHCorrect":
                    {
                        // This setter and the others down to the end of the switch test the exact
                        // boxed type and ignore a parameter of any other type. For example, 12.5
                        // passed as a double fails the float test and the value stays unchanged,
                        // while 12.5f is applied.
                        if (!(e.Parameter is float))
                            break;

                        this.HCorrect = (float)e.Parameter;
                    }
                    break;
                case "SetVCorrect":
                    {
                        if (!(e.Parameter is float))
                            break;

                        this.VCorrect = (float)e.Parameter;
                    }
                    break;
                case "SetImageFileName":// 设置模板背景
                    {
                        // e.Code is the path of the background file; an empty or null path ends
                        // the case.
                        if (String.IsNullOrEmpty(e.Code))
                            break;

                        // The file is opened read-only and its bytes are read into a buffer the
                        // length of the stream. The raw bytes are then stored in
                        // BackgroundMetafile, and the using block closes the stream.
                        using (System.IO.FileStream stream = new System.IO.FileStream(e.Code, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            byte[] bufferBytes = new byte[stream.Length];
                            stream.Read(bufferBytes, 0, (int)stream.Length);
                            this.BackgroundMetafile = bufferBytes;
                        }
                    }
                    break;
                case "SetIsGray":
                    {
                        if (!(e.Parameter is bool))
                            break;

                        this.IsGray = (bool)e.Parameter;
                    }
                    break;
                case "SetLabelWidth":
                    {
                        if (!(e.Parameter is float))
                            break;

                        // Width and height set the label's own size from a boxed float.
                        this.Width = (float)e.Parameter;
                    }
                    break;
                case "SetLabelHeight":
                    {
                        if (!(e.Parameter is float))
                            break;

                        this.Height = (float)e.Parameter;
                    }
                    break;
                case "SetHorizontalAmount":
                    {
                        // Amounts must be boxed int values and interspaces boxed float values; the
                        // grid settings are assigned as given, with no range check here.
                        if (!(e.Parameter is int))
                            break;

                        this.HorizontalAmount = (int)e.Parameter;
                    }
                    break;
                case "SetVerticalAmount":
                    {
                        if (!(e.Parameter is int))
                            break;

                        this.VerticalAmount = (int)e.Parameter;
                    }
                    break;
                case "SetHorInterspace":
                    {
                        if (!(e.Parameter is float))
                            break;

                        this.HorInterspace = (float)e.Parameter;
                    }
                    break;
                case "SetVerInterspace":
                    {
                        if (!(e.Parameter is float))
                            break;

                        this.VerInterspace = (float)e.Parameter;
                    }
                    break;
                default:
                    {
                        // Every command name not matched above, including other spellings of the
                        // names here, is passed unchanged to the base container.
                        base.SendCommand(e);
                    }
                    break;
            }
            // A command may change the selection or its values, so the property editor is told.
            OnPropertyEditingObjectsChanged(EventArgs.Empty);
        }
        #endregion
    }
}
