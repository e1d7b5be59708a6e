using System;
using System.Drawing;
using System.Reflection;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;

namespace Fennerel.Visual
{
    ///<summary>
    /// 静态控件图元：带字体，停靠在容器的某一边（如标尺）。
    ///</summary>
    public abstract class VisualControl : StaticElement
    {
        /// <summary>
        /// The default is 2.8 mm Times New Roman. The setter only stores the value and raises
        /// neither an event nor a refresh.
        /// </summary>
        private Font _Font = new Font("Times New Roman", 2.8f, GraphicsUnit.Millimeter);

        ///<summary>
        /// 控件文字的字体
        ///</summary>
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualControl_Font_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualControl_Font_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public Font Font
        {
            get
            {
                return _Font;
            }
            set
            {
                _Font = value;
            }
        }

        private LocalityStyles _Locality = LocalityStyles.Top;

        ///<summary>
        /// 控件停靠在容器的哪一边
        ///</summary>
        [Obfuscation(Exclude = true)]
        public LocalityStyles Locality
        {
            get
            {
                return _Locality;
            }
            set
            {
                // Only a real change raises LocalityChanged and the refresh.
                if (_Locality != value)
                {
                    _Locality = value;
                    OnLocalityChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The handler list is not serialized, so subscribers are not restored with the control.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler LocalityChanged;

        protected virtual void OnLocalityChanged(EventArgs e)
        {
            if (LocalityChanged != null)
            {
                LocalityChanged(this, e);
            }
            // The refresh runs after the handlers. Its region joins the last refreshed and the
            // current region, so the area at the old side is repainted too.
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }
    }
}
