/*
 * Base for elements placed by a location and a size in length units. Setting either property to a
 * new value raises the matching event and then requests a redraw of the element's update region.
 * Region widens the placement box by the blank margins on each side.
 */
using System;
using Fennerel.Forms.Drawing;
using System.Drawing;
using Fennerel.VectorGraphics;
using Fennerel.Measurement;
using System.Reflection;
using Fennerel.Comment;

namespace Fennerel.Visual
{
    ///<summary>
    /// 静态图元角色
    ///</summary>
    public abstract class StaticElement : VisualElement
    {
        #region 公共属性
        LengthPoint _Location;

        ///<summary>
        /// 图元左上角物理坐标
        ///</summary>
        [CategoryByCulture("Category_Size", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("StaticElement_Location_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("StaticElement_Location_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude=true)]
        public LengthPoint Location
        {
            get 
            {
                return _Location;
            }
            set 
            {
                // Only a real change raises LocationChanged, which carries the previous value. The
                // field is updated first, so handlers already see the new Location.
                if (_Location != value)
                {
                    LengthPoint old = _Location;
                    _Location = value;
                    OnLocationChanged(new LocationEventArgs(old));
                }
            }
        }
        private LengthSize _Size = new LengthSize(100, 100);
        [CategoryByCulture("Category_Size", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("StaticElement_Size_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("StaticElement_Size_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public LengthSize Size
        {
            get
            {
                return _Size;
            }
            set
            {
                // A width or height not above float.Epsilon, including zero and negative values,
                // is ignored silently, as is an equal size. SizeChanged is raised with null args.
                if (_Size != value && value.Width > float.Epsilon && value.Height > float.Epsilon)
                {
                    _Size = value;
                    OnSizeChanged(null);
                }
            }
        }

        public override RectangleF Region
        {
            get
            {
                // Margins extend the box outward: Location (10, 20), Size 100 x 50 and margins of
                // 5 on every side give (5, 15, 110, 60).
                return new RectangleF((float)(Location.X - BlankMargins.Left),
                                        (float)(Location.Y - BlankMargins.Top),
                                        (float)(Size.Width + BlankMargins.Left) + (float)BlankMargins.Right,
                                        (float)(Size.Height + BlankMargins.Top + BlankMargins.Bottom));
            }
        }
        #endregion
        #region 构造函数
        protected StaticElement()
        {
        }

        protected StaticElement(LengthPoint location, LengthSize size)
        {
            _Location = location;
            _Size = size;
            // Here a zero width or height replaces both with 1 x 1, unlike the Size setter, which
            // rejects such values. Negative sizes pass through, and no change events fire.
            if (_Size.Width == 0 || _Size.Height == 0)
            {
                _Size = new LengthSize(1, 1);
            }
        }
        #endregion

        /// <summary>
        /// Marking the backing field NonSerialized keeps subscribers out of serialized data.
        /// </summary>
        [field:NonSerialized]
        public event EventHandler<LocationEventArgs> LocationChanged;

        [field: NonSerialized]
        public event EventHandler SizeChanged;

        protected virtual void OnLocationChanged(LocationEventArgs e)
        {
            // Listeners run before the redraw request is raised.
            if (LocationChanged != null)
            {
                LocationChanged(this, e);
            }
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
            
        }

        protected virtual void OnSizeChanged(EventArgs e)
        {
            if (SizeChanged != null)
            {
                SizeChanged(this, e);
            }
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }
    }
    /// <summary>
    /// Carries the location from before the change; handlers read the new one from the sender's
    /// Location.
    /// </summary>
    public class LocationEventArgs : EventArgs
    {
        private LengthPoint _OldLocation;
        public LocationEventArgs(LengthPoint point)
        {
            OldLocation = point;
        }
        public LengthPoint OldLocation { get { return _OldLocation; } private set { _OldLocation = value; } }
    }
}
