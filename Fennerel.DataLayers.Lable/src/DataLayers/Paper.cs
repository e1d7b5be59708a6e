using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的纸张
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public struct Paper
    {
        /// <summary>
        /// Set only by the constructor; default(Paper) has zero size and null names.
        /// </summary>
        private double _Width;
        private double _Height;
        private int _Type;
        private string _Name;
        private string _PrinterName;

        /// <summary>
        /// 初始化 Paper 的新实例
        /// </summary>
        public Paper(double width, double height, int type, string name, string printerName)
        {
            // Strings are stored as given, null included.
            _Width = width;
            _Height = height;
            _Type = type;
            _Name = name;
            _PrinterName = printerName;
        }

        /// <summary>
        /// 获取纸张宽度
        /// </summary>
        public double Width
        {
            get { return _Width; }
        }

        /// <summary>
        /// 获取纸张高度
        /// </summary>
        public double Height
        {
            get { return _Height; }
        }

        /// <summary>
        /// 获取纸张类型
        /// </summary>
        public int Type
        {
            get { return _Type; }
        }

        /// <summary>
        /// 获取纸张名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>
        /// 获取打印机名称
        /// </summary>
        public string PrinterName
        {
            get { return _PrinterName; }
        }

        /// <summary>
        /// Names compare by value, ordinal and case-sensitive; null equals only null, so a null
        /// name differs from an empty one. Sizes compare exactly as doubles.
        /// </summary>
        public static bool operator ==(Paper a, Paper b)
        {
            return a._Width == b._Width && a._Height == b._Height && a._Type == b._Type && a._Name == b._Name && a._PrinterName == b._PrinterName;
        }

        public static bool operator !=(Paper a, Paper b)
        {
            return !(a == b);
        }
    }
}
