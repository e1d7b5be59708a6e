using System;
using System.Drawing;


namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 适应图形类型，开启后将会适应图形大小（将图像画在图纸上）
    /// </summary>
    public interface IGraphicsReadjust
    {
        /// <summary>
        /// 图纸原点变化（它是图纸大小后面一款的控制器）
        /// </summary>
        event EventHandler OriginLocationChanged;
        /// <summary>
        /// 图象大小改变
        /// </summary>
        event EventHandler GraphicsUnitChanged;
        /// <summary>
        /// 图象方向旋转
        /// </summary>
        event EventHandler GraphicsAngleChanged;
        /// <summary>
        /// 缩放比改变
        /// </summary>
        event EventHandler ZoomScaleChanged;
        /// <summary>
        /// 图像原点位置
        /// </summary>
        PointF OriginLocation { get; set; }
        /// <summary>
        /// 缩放比
        /// </summary>
        SizeF ZoomScale { get; set; }
        /// <summary>
        /// 图像单位
        /// </summary>
        GraphicsUnit GraphicsUnit { get; set; }
        /// <summary>
        /// 图像方向（与List的方向）
        /// </summary>
        float GraphicsAngle { get; set; }
        /// <summary>
        /// 检查并返回OriginLocation的值
        /// </summary>
        /// <returns></returns>
        PointF CheckOriginLocation();
        /// <summary>
        /// 检查并返回ZoomScale的值
        /// </summary>
        /// <returns></returns>
        SizeF CheckZoomScale();
        /// <summary>
        /// 检查并返回GraphicsUnit的值
        /// </summary>
        /// <returns></returns>
        GraphicsUnit CheckGraphicsUnit();
        /// <summary>
        /// 检查并返回GraphicsAngle的值
        /// </summary>
        /// <returns></returns>
        float CheckGraphicsAngle();
        /// <summary>
        /// 从Graphics的矩阵变换中重新调整图像的四个属性值
        /// </summary>
        /// <param name="ds"></param>
        /// <returns>矩阵是否已经变化;true为变化了，false为没变化</returns>
        bool ReadjustGraphics(DrawGraphics ds);
    }
}
