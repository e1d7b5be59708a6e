/*
 * Decorates an existing property descriptor: value access, reset, serialization, component type,
 * property type and read-only checks are all forwarded to the wrapped descriptor. Only Converter
 * changes, giving a SingleConverter for float properties and the base converter otherwise;
 * FloatPrecision is a separate settable value that defaults to 0.01.
 */
using System;
using System.ComponentModel;

namespace Fennerel.Forms.Design
{
    public class CustomPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor basePD;
        private float _FloatPrecision = 0.01f;

        public override System.ComponentModel.TypeConverter Converter
        {
            get
            {
                // A new SingleConverter is created on each access for float properties; any other
                // type, double included, falls through to base.Converter.
                if (basePD.PropertyType == typeof(float))
                {
                    return new Fennerel.Math.Design.SingleConverter();
                }
                return base.Converter;
            }
        }
        public float FloatPrecision
        {
            get { return _FloatPrecision; }
            set { _FloatPrecision = value; }
        }

        /// <summary>
        /// base(pd) copies the name and attributes of pd, and basePD keeps pd for forwarding.
        /// </summary>
        public CustomPropertyDescriptor(PropertyDescriptor pd)
            : base(pd)
        {
            basePD = pd;
        }

        public override bool CanResetValue(object component)
        {
            return basePD.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return basePD.ComponentType; }
        }

        public override object GetValue(object component)
        {
            return basePD.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get { return basePD.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return basePD.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            basePD.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            basePD.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return basePD.ShouldSerializeValue(component);
        }
    }
}
