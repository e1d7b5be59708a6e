/*
 * Wraps one object so that component-model queries made on the wrapper are answered for that
 * object. Each descriptor method passes PackOfObject to TypeDescriptor, and GetPropertyOwner
 * returns the wrapped object so property values are read and written on it. Only GetProperties
 * with an attribute filter differs: it wraps each returned descriptor in a
 * CustomPropertyDescriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Fennerel.Forms.Design
{
    public class CustomProperty : ICustomTypeDescriptor
    {
        /// <summary>
        /// The given object becomes the target of all the queries below.
        /// </summary>
        public CustomProperty(object obj)
        {
            PackOfObject = obj;
        }
        /// <summary>
        /// Leaves PackOfObject null, so it should be assigned before any descriptor method is
        /// called.
        /// </summary>
        public CustomProperty()
        { }

        private object _PackOfObject;
        public object PackOfObject
        {
            get { return _PackOfObject; }
            set { _PackOfObject = value; }
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(PackOfObject);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(PackOfObject);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(PackOfObject);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(PackOfObject);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(PackOfObject);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(PackOfObject);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(PackOfObject, editorBaseType);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(PackOfObject);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(PackOfObject);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<CustomPropertyDescriptor> pdList = new List<CustomPropertyDescriptor>();
            // Properties are fetched with the caller's attribute filter; entries that are not a
            // PropertyDescriptor are skipped, and each kept one is wrapped so float properties get
            // the SingleConverter.
            foreach (object LoopVariable in TypeDescriptor.GetProperties(PackOfObject, attributes))
            {
                var pd = LoopVariable as PropertyDescriptor;
                if (pd != null)
                {
                    CustomPropertyDescriptor cpd = new CustomPropertyDescriptor(pd);
                    pdList.Add(cpd);
                }
            }
            return new PropertyDescriptorCollection(pdList.ToArray());
        }

        /// <summary>
        /// Without a filter the plain descriptors are returned unwrapped, so the float converter
        /// does not apply here.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            return TypeDescriptor.GetProperties(PackOfObject);
        }

        /// <summary>
        /// Whatever descriptor is asked about, the owner is the wrapped object rather than this
        /// wrapper.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this.PackOfObject;
        }
    }
}
