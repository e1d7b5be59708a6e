/*
 * Part of the label work layer that holds its view and selection logic. It computes the drawing
 * region for each view mode and recomputes OriginLocation whenever location, margins or view mode
 * change. It answers command-state queries through CheckOperateState and pushes the same states to
 * listeners from OnSelectedElementsChanged, so the two use matching selection-count thresholds.
 * BuildDataLayer copies the layer's page layout, label counts, data source, background and join
 * settings into the LableDataLayer held in DataLayer, creating that object first when it is null.
 * The selection collections, ViewMode and DataLayer are the state these members share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;
using Fennerel;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms;
using Fennerel.Forms.Drawing;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.Data;
using Fennerel.Math;
using Fennerel.Comment;
using Fennerel.VectorGraphics;
using Fennerel.WorkLayers.Label.Properties;

namespace Fennerel.WorkLayers.Label
{
	public partial class LabelWorkLayer : VisualContainer, IWorkLayer<LableDataLayer>
	{
		/// <summary>
		/// Bounds of the element union merged with the view-mode area. For example, in General mode
		/// with Width 100 and Height 60 and a single element at (90, 50, 20, 20), the result is (0,
		/// 0, 110, 70).
		/// </summary>
		[Browsable(false)]
		public override RectangleF Region
		{
			get
			{
				// Stays the zero rectangle when there are no elements, so the merge near the end
				// is skipped.
				RectangleF elementsRegion = new RectangleF();
				if (Elements.Count >= 1)
				{
					// Seeding with the first element's bounds keeps the point (0, 0) out of the
					// union, because RectangleF.Union takes the minimum and maximum of both
					// rectangles' edges. The loop then unions that first element with itself once,
					// which changes nothing.
					elementsRegion = Elements[0].Region;
					foreach (ActiveElement activeElement in Elements)
					{
						elementsRegion = RectangleF.Union(elementsRegion, activeElement.Region);
					}
				}

				RectangleF region = new RectangleF();
				// ViewMode.Web and any other unlisted value leave region as the zero rectangle at
				// the origin. The union below then still stretches the result to include (0, 0).
				switch (ViewMode)
				{
					case ViewMode.General:
						{
							// General mode uses the label's own size anchored at the origin rather
							// than the base position.
							region = new RectangleF(0, 0, Width, Height);
						} break;
					case ViewMode.PageSet:
						{
							region = base.Region;
						} break;
					case ViewMode.Page:
						{
							region = base.Region;
						} break;
				}

				// RectangleF.IsEmpty is true when the width or height is zero or less, so element
				// bounds with no area do not enlarge the result.
				if (!elementsRegion.IsEmpty)
				{
					region = RectangleF.Union(elementsRegion, region);
				}

				return region;
			}
		}

		/// <summary>
		/// OriginLocation is recomputed before the base call, so anything that call triggers reads
		/// the new origin.
		/// </summary>
		protected override void OnLocationChanged(LocationEventArgs e)
		{
			OriginLocation = CalculateOriginLocation();

			base.OnLocationChanged(e);
		}

		/// <summary>
		/// Margins shift the origin in the same way as location does, so the same recomputation
		/// happens before the base call.
		/// </summary>
		protected override void OnMarginsChanged(EventArgs e)
		{
			OriginLocation = CalculateOriginLocation();

			base.OnMarginsChanged(e);
		}

		/// <summary>
		/// Assigning the current value does nothing, so no input box is closed and no redraw is
		/// requested.
		/// </summary>
		[Browsable(false)]
		public ViewMode ViewMode
		{
			get { return _ViewMode; }
			set
			{
				if (_ViewMode != value)
				{
					_ViewMode = value;

					OnViewModeChanged(EventArgs.Empty);
				}
			}
		}
		[field: NonSerialized]
		public event EventHandler ViewModeChanged;
		/// <summary>
		/// The steps run in a fixed order: open input boxes close, the origin is recomputed for the
		/// new mode, a refresh of the update region is requested, and only then do subscribers get
		/// ViewModeChanged.
		/// </summary>
		protected virtual void OnViewModeChanged(EventArgs e)
		{

			// Any in-place editor is closed first, so none stays open across the change of layout.
			CloseInputBox();

			OriginLocation = CalculateOriginLocation();

			// Refreshes the area returned by GetVisualUpdateRegion, with all three flags set to
			// true.
			base.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));

			if (ViewModeChanged != null)
			{
				ViewModeChanged(this, e);
			}
		}

		/// <summary>
		/// Closes the input box of the element being edited inside and that of TabElement when each
		/// is a DataElement. Only TabElement is cleared afterwards.
		/// </summary>
		internal void CloseInputBox()
		{
			DataElement editingElement = InsideEditingElement as DataElement;
			if (editingElement != null)
			{
				editingElement.CloseInputBox();
			}

			// TabElement is reset to null only when it is a DataElement; a TabElement of any other
			// type is kept as it is.
			if (TabElement is DataElement)
			{
				((DataElement)TabElement).CloseInputBox();

				TabElement = null;
			}
		}

		/// <summary>
		/// Hidden from the property grid by Browsable(false), even though it carries culture-based
		/// category, name and description attributes. The setter acts only when the value actually
		/// changes.
		/// </summary>
		[CategoryByCulture("Category_Appearance", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
		[DisplayNameByCulture("LabelWorkLayer_IsRoundLable_DisplayName", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
		[DescriptionByCulture("LabelWorkLayer_IsRoundLable_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
		[Browsable(false)]
		[Obfuscation(Exclude = true)]
		[TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
		public Boolean IsRoundLable
		{
			get { return _IsRoundLable; }
			set
			{
				if (_IsRoundLable != value)
				{
					_IsRoundLable = value;

					OnIsRoundLableChanged(EventArgs.Empty);
				}
			}
		}

		[field: NonSerialized]
		public event EventHandler IsRoundLableChanged;
		/// <summary>
		/// Subscribers are notified before LableShap is updated, so handlers that read LableShap
		/// still see the previous shape. The shape is then set and the layer is redrawn.
		/// </summary>
		protected virtual void OnIsRoundLableChanged(EventArgs e)
		{
			if (IsRoundLableChanged != null)
			{
				IsRoundLableChanged(this, e);
			}

			if (IsRoundLable)
			{
				LableShap = LabelShap.RoundRectangle;
			}
			else
			{
				LableShap = LabelShap.Rectangle;
			}

			base.OnVisualUpdate(new RegionRefreshEventArgs(this, true));
		}

		/// <summary>
		/// Fills the given OperateInfo for the named command: Effective marks whether the command
		/// is available, and Code or Parameter carries the current value. Unknown names are passed
		/// to the base class. The returned object is normally the argument itself, but for some
		/// colour commands it is null, so callers must check for null.
		/// </summary>
		public override OperateInfo CheckOperateState(OperateInfo operate)
		{
			switch (operate.Command)
			{
				case "MainDataSource":
					operate.Code = MainDataSource;
					break;

				// These stacked labels share the Cut and Copy test, which enables the command when
				// at least one element is selected.
				case "VerticalCenterAlignment":
				case "HorizontalCenterAlignment":
				case "BindDataSourceBySelected":

				case "Cut":
				case "Copy":
					if (SelectedElementsCollection.Count >= 1)
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = true;
						operate.Done = true;
					}
					else
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = false;
						operate.Done = true;
					}
					break;

				case "Paste":
					// Paste is enabled only when the clipboard holds data of type
					// List<IDataLayer>.
					if (Clipboard.GetDataObject().GetDataPresent(typeof(List<IDataLayer>)))
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = true;
						operate.Done = true;
					}
					else
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = false;
						operate.Done = true;
					}
					break;

				case "SetLastLayer":
				case "SetNextLayer":
				case "SetTopLayer":
				case "SetBottomLayer":
					// Declared here and reused by the later cases, because all sections of a
					// switch share one scope.
					DetailContainer detailContainer = SelectedElement as DetailContainer;
					// && binds tighter than ||, so the test means: at least one selected element
					// with at least one unselected element beside it, or the same inside a
					// selected DetailContainer. For example, 2 of 3 elements selected gives 3 >= 3
					// and the command is enabled; all 3 selected gives 3 >= 4 and it is disabled.
					if (SelectedElements.Count >= 1 && (Elements.Count >= (SelectedElements.Count + 1)) || (detailContainer != null && detailContainer.SelectedElements.Count >= 1 && detailContainer.Elements.Count >= (detailContainer.SelectedElements.Count + 1)))
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = true;
						operate.Done = true;
					}
					else
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = false;
						operate.Done = true;
					}
					break;

				case "LeftAlignment":
				case "RightAlignment":
				case "TopAlignment":
				case "BottomAlignment":
				case "SameWidth":
				case "SameHeight":
				case "SameWidthAndHeight":
					detailContainer = SelectedElement as DetailContainer;
					// Alignment and sizing need at least two selected elements, either at the top
					// level or inside the selected DetailContainer.
					if ((detailContainer != null && detailContainer.SelectedElements.Count >= 2) || SelectedElements.Count >= 2)
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = true;
						operate.Done = true;
					}
					else
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = false;
						operate.Done = true;
					}
					break;

				case "VerticalEqual":
				case "HorizontalEqual":
					detailContainer = SelectedElement as DetailContainer;
					// Equal spacing needs at least three selected elements, counted the same way.
					if ((detailContainer != null && detailContainer.SelectedElements.Count >= 3) || SelectedElements.Count >= 3)
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = true;
						operate.Done = true;
					}
					else
					{
						operate.Classified = OperateType.Auto;
						operate.Effective = false;
						operate.Done = true;
					}
					break;

				case "SetFrame":
					// TextLinks is tested before Text, and each reports its SideFrame. For any
					// other selection the operate object is left unchanged, and Classified is not
					// set.
					if (SelectedElement is TextLinks)
					{
						TextLinks textLinks = (TextLinks)SelectedElement;
						operate.Classified = OperateType.Auto;
						operate.Parameter = textLinks.SideFrame;
					}
					else if(SelectedElement is Text)
					{
						operate.Classified = OperateType.Auto;
						Text text = (Text)SelectedElement;
						operate.Parameter = text.SideFrame;
					}
					break;

				// These three cases report the current label count and the number range as
				// Parameter, and Effective is not changed.
				case "SetLableAmount":
					operate.Classified = OperateType.Auto;
					operate.Parameter = LabelAmount;
					break;

				case "SetToLabelNumber":
					operate.Classified = OperateType.Auto;
					operate.Parameter = ToLabelNumber;
					break;

				case "SetFromLabelNumber":
					operate.Classified = OperateType.Auto;
					operate.Parameter = FromLabelNumber;
					break;

				case "ViewMode":
					operate.Classified = OperateType.Auto;
					// Maps the enum to the name a caller compares against. Any value not listed
					// leaves Code as it came in.
					switch (ViewMode)
					{
						case ViewMode.General:
							operate.Code = "General";
							break;
						case ViewMode.PageSet:
							operate.Code = "PageSet";
							break;
						case ViewMode.Page:
							operate.Code = "Page";
							break;
						case ViewMode.Web:
							operate.Code = "Web";
							break;
					}
					break;

				case "OperateMode":
					operate.Classified = OperateType.Auto;
					switch (OperateMode)
					{
						case OperateMode.Design:
							operate.Code = "Design";
							break;
						case OperateMode.Fill:
							operate.Code = "Fill";
							break;
					}
					break;

				case "SetForeColor":
					operate.Classified = OperateType.Auto;
					// With exactly one selected element, a Shape reports its stroke colour and any
					// other element reports ForegroundColor. With none or several selected, the
					// method returns null.
					if (SelectedElements.Count == 1)
					{
						if (SelectedElement is Shape)
						{
							operate.Parameter = ((Shape)SelectedElement).StrokeColor;
						}
						else if (SelectedElement != null)
						{
							operate.Parameter = SelectedElement.ForegroundColor;
						}
					}
					else
					{
						operate = null;
					}
					break;

				case "SetFillColor":
					operate.Classified = OperateType.Auto;
					// Follows the same pattern as SetForeColor, with FillColor for shapes and
					// BackgroundColor for other elements.
					if (SelectedElements.Count == 1)
					{
						if (SelectedElement is Shape)
						{
							operate.Parameter = ((Shape)SelectedElement).FillColor;
						}
						else if (SelectedElement != null)
						{
							operate.Parameter = SelectedElement.BackgroundColor;
						}
					}
					else
					{
						operate = null;
					}
					break;

				case "SetFontColor":
					{
						operate.Classified = OperateType.Auto;
						// Only a single selected DataElement yields a font colour; a single
						// element of any other type makes the method return null. With zero or
						// several selected, the object comes back with only Classified set.
						if (SelectedElements.Count == 1)
						{
							DataElement dataElement = SelectedElement as DataElement;
							if (dataElement != null)
							{
								operate.Parameter = dataElement.FontColor;
							}
							else
							{
								operate = null;
							}
						}
					}
					break;

				// These commands are always reported as available, and Done is not set.
				case "Delete":
				case "Text":
				case "Section":
				case "Polyline":
					operate.Classified = OperateType.Auto;
					operate.Effective = true;
					break;

				case "Operate":
					// Reports the code of the running operation. With no current operation,
					// Parameter is left untouched.
					if (CurrentOperate != null)
					{
						operate.Parameter = CurrentOperate.Code;
					}
					break;

				case "PreviewImage":
					Image image = null;
					// General mode sizes the bitmap from Width and Height with the scale applied
					// before truncation. For example, Width 50 and Height 30 give (Int32)192 by
					// (Int32)117 pixels.
					if (ViewMode == ViewMode.General)
					{
						image = new Bitmap((Int32)(Width * 3.8f + 2f), (Int32)(Height * 3.8f + 3f));
					}
					else
					{
						// Other modes use Region and add 2 after truncation. For example, a Region
						// of 60 by 40 gives 228 + 2 = 230 by 152 + 2 = 154 pixels.
						image = new Bitmap((Int32)(Region.Width * 3.8f) + 2, (Int32)(Region.Height * 3.8f) + 2);
					}
					if (image != null)
					{
						using (Graphics imageGraphics = Graphics.FromImage(image))
						{
							// Drawing happens in millimetre units while the bitmap is sized in
							// pixels. Display renders the whole Region into it.
							imageGraphics.PageUnit = GraphicsUnit.Millimeter;
							Display(new DrawGraphics(imageGraphics, Region));
						}
						// The bitmap is handed to the caller through Parameter and is not disposed
						// here; only the Graphics object is.
						operate.Parameter = image;
					}
					break;

				case "BackgroundNotPrint":
					{
						// This flag is reported through Effective, and Classified and Done are
						// left unset.
						operate.Effective = BackgroundNotPrint;
					} break;

				default:
					// The base result is ignored, and the same operate object is returned below.
					base.CheckOperateState(operate);
					break;
			}
			return operate;
		}

		/// <summary>
		/// Pushes the enabled or disabled state of each selection-dependent command to listeners,
		/// so they stay current without polling CheckOperateState. The base handling runs
		/// afterwards, and then the property-editing objects are refreshed.
		/// </summary>
		protected override void OnSelectedElementsChanged(EventArgs e)
		{
			DetailContainer detailContainer = SelectedElement as DetailContainer;
			// Counts a selection inside the selected DetailContainer as well as one at the top
			// level.
			if ((detailContainer != null && detailContainer.SelectedElements.Count >= 1) || SelectedElementsCollection.Count >= 1)
			{
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Cut", true, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Copy", true, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetForeColor", true, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFillColor", true, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFontColor", true, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Lock", true, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Unlock", true, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetToForeground", true, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetToBackground", true, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BindDataSourceBySelected", true, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalCenterAlignment", true, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalCenterAlignment", true, OperateType.Auto)));

				// The layer-order commands need at least one unselected element to move past. For
				// example, 4 elements with 4 selected gives 4 - 4 = 0, and all four are disabled.
				if ((detailContainer != null && detailContainer.Elements.Count - detailContainer.SelectedElements.Count >= 1) || Elements.Count - SelectedElementsCollection.Count >= 1)
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetTopLayer", true, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetBottomLayer", true, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetNextLayer", true, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetLastLayer", true, OperateType.Auto)));
				}
				else
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetTopLayer", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetBottomLayer", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetNextLayer", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetLastLayer", false, OperateType.Auto)));
				}

				// Column insertion and removal apply only when the selected element is a
				// TextLinks.
				if(SelectedElement is TextLinks)
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("InsertColumn", true, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RemoveColumn", true, OperateType.Auto)));
				}
				else
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("InsertColumn", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RemoveColumn", false, OperateType.Auto)));
				}

				if(SelectedElement is Text || SelectedElement is TextLinks)
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFrame", true, OperateType.Auto)));
				}
				else
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFrame", false, OperateType.Auto)));
				}
				// Uses the same thresholds as CheckOperateState: two selected elements for
				// alignment and sizing, three for equal spacing.
				if ((detailContainer != null && detailContainer.SelectedElements.Count >= 2) || SelectedElementsCollection.Count >= 2)
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("LeftAlignment", true, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RightAlignment", true, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("TopAlignment", true, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BottomAlignment", true, OperateType.Auto)));

					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameHeight", true, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidth", true, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidthAndHeight", true, OperateType.Auto)));

					if ((detailContainer != null && detailContainer.SelectedElements.Count >= 3) || SelectedElementsCollection.Count >= 3)
					{
						OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalEqual", true, OperateType.Auto)));
						OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalEqual", true, OperateType.Auto)));
					}
					else
					{
						OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalEqual", false, OperateType.Auto)));
						OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalEqual", false, OperateType.Auto)));
					}
				}
				else
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("LeftAlignment", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RightAlignment", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("TopAlignment", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BottomAlignment", false, OperateType.Auto)));

					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameHeight", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidth", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidthAndHeight", false, OperateType.Auto)));

					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalEqual", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalEqual", false, OperateType.Auto)));
				}
			}
			else
			{
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Cut", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Copy", false, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("LeftAlignment", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RightAlignment", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("TopAlignment", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BottomAlignment", false, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalCenterAlignment", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalCenterAlignment", false, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameHeight", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidth", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidthAndHeight", false, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetTopLayer", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetBottomLayer", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetNextLayer", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetLastLayer", false, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetTopLayer", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetToForeground", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetToBackground", false, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalEqual", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalEqual", false, OperateType.Auto)));

				if (!(SelectedElement is TextLinks))
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("InsertColumn", false, OperateType.Auto)));
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RemoveColumn", false, OperateType.Auto)));
				}

				if (!(SelectedElement is Text) && !(SelectedElement is TextLinks))
				{
					OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFrame", false, OperateType.Auto)));
				}

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetForeColor", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFillColor", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFontColor", false, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Lock", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Unlock", false, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BindDataSourceBySelected", false, OperateType.Auto)));

				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalEqual", false, OperateType.Auto)));
				OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalEqual", false, OperateType.Auto)));
			}

			// The base handler runs after all states have been pushed, and listeners of the
			// property-editing objects are notified last.
			base.OnSelectedElementsChanged(e);

			OnPropertyEditingObjectsChanged(e);
		}

		/// <summary>
		/// Copies the layer's settings into DataLayer, creating it through NewDataLayer when it is
		/// null. If creation also yields null, the method returns without doing anything. Page
		/// size, margins and background colour are rebuilt as the data layer's own types instead of
		/// being assigned directly.
		/// </summary>
		public void BuildDataLayer()
		{
			if (DataLayer == null)
			{
				DataLayer = NewDataLayer();
			}

			if (DataLayer == null)
			{
				return;
			}

			// Label grid layout: the counts and spacing in each direction, then the label size.
			DataLayer.VerticalAmount = VerticalAmount;
			DataLayer.VerInterspace = VerInterspace;

			// A new Paper is built from the layer's paper size, raw kind, paper name and printer
			// name.
			DataLayer.PaperSize = new Paper(PaperSize.Width, PaperSize.Height, 
								PaperSize.RawKind, PaperSize.PaperName, PaperSize.PrinterName);

			DataLayer.Margins = new Fennerel.DataLayers.Margins(Margins.Left, 
									Margins.Right, Margins.Top, Margins.Bottom);
			DataLayer.Landscape = Landscape;
			DataLayer.IsRoundLable = IsRoundLable;
			DataLayer.HorizontalAmount = HorizontalAmount;
			DataLayer.HorInterspace = HorInterspace;
			DataLayer.Width = Width;
			DataLayer.Height = Height;
			DataLayer.LableAmount = LabelAmount;
			
			// With no print data source, every data source field is set to an empty string rather
			// than keeping its earlier value.
			if (PrintDataSource != null)
			{
				DataLayer.DataSourceName = PrintDataSource.Name;
				DataLayer.BindingName = PrintDataSource.BindingName;
				DataLayer.ConnectionString = PrintDataSource.ConnectionString;
				DataLayer.DataSourceType = PrintDataSource.TypeName;
				DataLayer.TableName = PrintDataSource.TableName;
				DataLayer.SQLCode = PrintDataSource.SQLCode;
			}
			else
			{
				DataLayer.DataSourceName = "";
				DataLayer.BindingName = "";
				DataLayer.ConnectionString = "";
				DataLayer.DataSourceType = "";
				DataLayer.TableName = "";
				DataLayer.SQLCode = "";
			}

			DataLayer.BackgroundMetafile = BackgroundMetafile;
			// The colour is copied one ARGB component at a time into the data layer's own Color
			// type.
			DataLayer.BackgroundColor = new Fennerel.DataLayers.Color(BackgroundColor.A, 
						BackgroundColor.R, BackgroundColor.G, BackgroundColor.B);

			DataLayer.IsGray = IsGray;
			DataLayer.VCorrect = VCorrect;
			DataLayer.HCorrect = HCorrect;
			DataLayer.MainDataSource = MainDataSource;
			DataLayer.BackgroundNotPrint = BackgroundNotPrint;
			DataLayer.Resolution = Resolution;

			// JoinItems // 
			// Joins removed from JoinItems since the last call leave the data layer; the others
			// stay, so an unchanged list records nothing. Contains keeps exact repeats out.
			for (int i = DataLayer.JoinItems.Count - 1; i >= 0; i--)
			{
				DataLayers.JoinItem stored = DataLayer.JoinItems[i];
				if (!JoinItems.Contains(new Fennerel.Data.JoinItem(stored.LeftName, stored.LeftItemName, stored.RightName, stored.RightItemName)))
					DataLayer.JoinItems.RemoveAt(i);
			}
			foreach (Fennerel.Data.JoinItem item in JoinItems)
			{
				DataLayers.JoinItem dataItem = new DataLayers.JoinItem(item.LeftName,
							  item.LeftItemName, item.RightName, item.RightItemName);
				if (!DataLayer.JoinItems.Contains(dataItem))
				{
					DataLayer.JoinItems.Add(dataItem);
				}
			}
		} 
	}
}
