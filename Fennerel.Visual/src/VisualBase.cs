/*
 * Base for visual objects: it supplies default hit-testing built on Region, deep copying by binary
 * serialization, and a VisualUpdate event that can be muted. Display refreshes a shared static
 * unit length from the current Graphics before subclasses draw, so handle sizes computed from
 * PelsWidth follow the latest drawing surface. Subclasses override Region, and Capture, Contain
 * and Intersect all derive their results from it unless overridden too.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;
using System.ComponentModel;

namespace Fennerel.Visual
{
    /// <summary>
    /// 为视觉对象提供基元功能。
    /// </summary>
    [Serializable]
    public abstract class VisualBase : ICloneable
    {
        #region 事件
        /// <summary>
        /// 视觉更新时发生。
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<RegionRefreshEventArgs> VisualUpdate;
        #endregion

        #region 属性
        /// <summary>
        /// Static, so a single value is shared by every visual and holds whatever the last Display
        /// call computed.
        /// </summary>
        [NonSerialized]
        private static float _PelsWidth = 0.2f;
        /// <summary>
        /// Not serialized, so a clone always starts with updates enabled.
        /// </summary>
        [NonSerialized]
        bool _NotUpdataFlag;
        /// <summary>
        /// 获得或设置一个值来表达视觉更新触发开关。
        /// </summary>
        protected bool NotUpdataFlag
        {
            get { return _NotUpdataFlag; }
            set { _NotUpdataFlag = value; }
        }
        /// <summary>
        /// 获得或设置与设备无关单位之公制图像单位长度。
        /// </summary>
        protected static float PelsWidth
        {
            get { return _PelsWidth; }
            private set
            {
                // Unchanged values and values not above float.Epsilon are ignored, so zero or
                // negative widths never replace the stored one.
                if (_PelsWidth != value && value > float.Epsilon)
                {
                    _PelsWidth = value;
                }
            }
        }
        #endregion

        #region IVisual Members

        /// <inheritdoc/>
        public virtual void Display(DrawGraphics ds)
        {
            // Subclasses call this first so PelsWidth matches the current surface before they size
            // anything with it.
            PelsWidth = GetPelsWidth(ds.Graphics);
        }

        /// <inheritdoc/>
        [Browsable(false)]
        [CategoryByCulture("Category_Size", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBase_Region_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBase_Region_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public virtual RectangleF Region
        {
            // The base region is empty, so the default Contain and Capture return false for every
            // point.
            get { return new RectangleF(); }
        }

        /// <inheritdoc/>
        public virtual bool Capture(PointF point)
        {
            return Contain(point);
        }

        /// <inheritdoc/>
        public virtual bool Contain(PointF point)
        {
            return Region.Contains(point);
        }

        /// <inheritdoc/>
        public virtual bool Intersect(RectangleF rect)
        {
            if (Region.IntersectsWith(rect))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得视觉与设备无关单位之公制图像单位长度。
        /// </summary>
        /// <param name="g">绘图表面。</param>
        /// <returns>与设备无关单位之公制图像单位长度。</returns>
        public static float GetPelsWidth(Graphics g)
        {
            // Converts one device unit through GraphicsTransform.DeviceToWorld, giving the world
            // length of a single device unit on this surface.
            float pelsWidth = 1;
            GraphicsTransform.DeviceToWorld(g, ref pelsWidth);
            return pelsWidth;
        }

        /// <inheritdoc/>
        public virtual object Clone()
        {
            // Deep copy: the whole object graph is serialized and read back, so every referenced
            // object must be serializable; event subscribers are not carried over because the
            // event field is not serialized.
            MemoryStream stream = new MemoryStream();
            //实例化一个BinaryFormatter类，用于串行化的数据
            //参数1：指示格式设置程序用于对象串行化的代理选择器
            //参数2：用于指定序列化数据的目标位置。
            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
            //序列化对象
            formatter.Serialize(stream, this);  //第二个参数为要序列化的对象
            // The stream must be rewound after writing, or deserialization would start at the end
            // and find no data.
            stream.Seek(0, SeekOrigin.Begin);
            //反序列化对象
            object obj = formatter.Deserialize(stream);
            //关闭此流，并且释放与之关联的所有资源 
            stream.Close();
            return obj;
        }

        #endregion

        #region 事件处理
        /// <summary>
        /// 触发视觉更新。
        /// </summary>
        /// <param name="e">视觉更新事件参数。</param>
        protected virtual void OnVisualUpdate(RegionRefreshEventArgs e)
        {
            // The event is raised only when it has subscribers and NotUpdataFlag is false; setting
            // the flag suppresses updates.
            if (VisualUpdate != null && NotUpdataFlag == false)
            {
                VisualUpdate(this, e);
            }
        }
        #endregion
    }
}
