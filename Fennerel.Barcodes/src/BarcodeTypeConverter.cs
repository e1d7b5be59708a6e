using System;
using System.Collections;
using System.ComponentModel;

namespace Fennerel.Barcodes
{
    /// <summary>
    /// Lists each barcode type once: the aliases (UPCSupplement2, UPCSupplement5, MSI) share
    /// the value of another name.
    /// </summary>
    public class BarcodeTypeConverter : EnumConverter
    {
        public BarcodeTypeConverter(Type type) : base(type) {}

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return Distinct(this.EnumType);
        }

        internal static StandardValuesCollection Distinct(Type enumType)
        {
            ArrayList values = new ArrayList();
            foreach (object value in Enum.GetValues(enumType))
            {
                if (!values.Contains(value))
                {
                    values.Add(value);
                }
            }
            return new StandardValuesCollection(values);
        }
    }
}
