/*
 * Names the string operation codes the label module passes around as VisualOperateCode values.
 * Each constant's value is identical to its name, and an instance only hands a code string to the
 * base constructor.
 */
using System;
using Fennerel.Visual;

namespace Fennerel.WorkLayers.Label
{
    [Serializable]
    public class LabelOperateCode : VisualOperateCode
    {
        /// <summary>
        /// Codes named after the page layout values: vertical and horizontal spacing, label counts
        /// per column and row, and label height and width.
        /// </summary>
        public const string SetVerInterspace = "SetVerInterspace";
        public const string SetHorInterspace = "SetHorInterspace";
        public const string SetVerticalAmount = "SetVerticalAmount";
        public const string SetHorizontalAmount = "SetHorizontalAmount";
        public const string SetLabelHeight = "SetLabelHeight";
        public const string SetLabelWidth = "SetLabelWidth";

        /// <summary>
        /// A group of category names; as with every constant here, the text equals the identifier,
        /// so a search for either finds both.
        /// </summary>
        public const string CommonSymbol = "CommonSymbol";
        public const string WarningNotify = "WarningNotify";
        public const string FlagState = "FlagState";
        public const string Sport = "Sport";
        public const string Prohibited = "Prohibited";
        public const string Logo = "Logo";
        public const string Certification = "Certification";
        public const string School = "School";
        public const string Produce = "Produce";
        public const string Life = "Life";
        public const string Office = "Office";
        public const string Traffic = "Traffic";
        public const string People = "People";
        public const string Arrow = "Arrow";
        public const string WashingSymbol = "WashingSymbol";
        public const string Environmental = "Environmental";

        /// <summary>
        /// Codes for setting the first and last label number of a range, and for moving content to
        /// the background or foreground.
        /// </summary>
        public const string SetFromLabelNumber = "SetFromLabelNumber";
        public const string SetToLabelNumber = "SetToLabelNumber";
        public const string SetToBackground = "SetToBackground";
        public const string SetToForeground = "SetToForeground";

        /// <summary>
        /// Codes naming the label itself and the two directions.
        /// </summary>
        public const string Label = "Label";
        public const string Horizontal = "Horizontal";
        public const string Vertical = "Vertical";

        /// <summary>
        /// Codes for fetching the data source container, setting which label numbers are selected,
        /// and a curve item.
        /// </summary>
        public const string GetDataSourceContainer = "GetDataSourceContainer";
        public const string SetSelectedLabelNumbers = "SetSelectedLabelNumbers";
        public const string Curve = "Curve";

        /// <summary>
        /// Declares no fields, so a code carries only what the base class keeps for the string.
        /// </summary>
        public LabelOperateCode(string code)
            : base(code)
        {
        }
    }
}
