using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Fennerel.Comment
{
    /// <summary>
    /// 读取类型成员的注释（显示名称、可见性等）
    /// </summary>
    public static class CommentCatch
    {
        /// <summary>
        /// Cache keyed by assembly-qualified class name. A name that does not resolve is stored as
        /// null, so its reflection lookup runs only once.
        /// </summary>
        private static Dictionary<string, ResourceManager> _Managers = new Dictionary<string, ResourceManager>();

        /// <summary>
        /// 从资源类中读取一个字符串；找不到资源类或键时返回键本身
        /// </summary>
        /// <param name="className">资源类的程序集限定名</param>
        /// <param name="key">资源键</param>
        internal static string CatchString(string className, string key)
        {
            ResourceManager manager = null;
            if (className != null)
            {
                // Dictionary is not thread-safe, so every read and write of the cache happens
                // under this lock.
                lock (_Managers)
                {
                    if (!_Managers.TryGetValue(className, out manager))
                    {
                        // The designer class holds its ResourceManager in an internal static
                        // property of that name.
                        Type type = Type.GetType(className, false);
                        PropertyInfo property = type == null ? null : type.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                        manager = property == null ? null : property.GetValue(null, null) as ResourceManager;
                        _Managers[className] = manager;
                    }
                }
            }
            // GetString(key) without a culture uses the current UI culture, so the text follows it
            // on each call.
            string text = manager == null ? null : manager.GetString(key);
            // Falling back to the key means a missing class or resource shows the raw key, e.g.
            // "AggregateType_Sum_DisplayNameByCulture".
            return text ?? key;
        }

        /// <summary>
        /// 取得枚举各成员及其显示名称
        /// </summary>
        /// <param name="enumType">枚举类型</param>
        public static LiaisonCollection CatchEnumName(Type enumType)
        {
            LiaisonCollection result = new LiaisonCollection();
            // An enum's public static fields are its members; its value__ field is an instance
            // field and is excluded.
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                result.Add(new Liaison(field.Name, field.GetValue(null), FieldDisplayName(field)));
            }
            return result;
        }

        /// <summary>
        /// 取得属性值的显示对应（枚举属性为其成员，其他为空集合）
        /// </summary>
        /// <param name="type">属性所属的类型</param>
        /// <param name="property">属性名称</param>
        public static LiaisonCollection CatchPropertyByname(Type type, string property)
        {
            PropertyInfo info = type.GetProperty(property);
            // A missing or non-enum property gives an empty collection, never null.
            if (info != null && info.PropertyType.IsEnum)
                return CatchEnumName(info.PropertyType);
            return new LiaisonCollection();
        }

        /// <summary>
        /// 取得属性所指类型中某一列的值的显示对应
        /// </summary>
        /// <param name="type">属性所属的类型</param>
        /// <param name="property">属性名称</param>
        /// <param name="column">列（子属性）名称</param>
        public static LiaisonCollection CatchPropertyByname(Type type, string property, string column)
        {
            PropertyInfo info = type.GetProperty(property);
            // The column is looked up on the property's type, not on the given type; only an
            // enum-typed column gives entries.
            if (info != null)
                return CatchPropertyByname(info.PropertyType, column);
            return new LiaisonCollection();
        }

        /// <summary>
        /// 取得属性所指类型中某一列的值的显示对应
        /// </summary>
        /// <param name="value">属性所属的对象</param>
        /// <param name="property">属性名称</param>
        /// <param name="column">列（子属性）名称</param>
        public static LiaisonCollection CatchPropertyByname(object value, string property, string column)
        {
            // value must not be null; its runtime type is used, so properties declared on a
            // derived type are found.
            return CatchPropertyByname(value.GetType(), property, column);
        }

        /// <summary>
        /// 取得属性的显示名称（集合中至多一项）
        /// </summary>
        /// <param name="type">属性所属的类型</param>
        /// <param name="property">属性名称</param>
        public static LiaisonCollection CatchPropertyDisplayName(Type type, string property)
        {
            LiaisonCollection result = new LiaisonCollection();
            // The indexer returns null for an unknown name. DisplayName honours
            // DisplayNameByCulture and otherwise falls back to the property name.
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(type)[property];
            if (descriptor != null)
                result.Add(new Liaison(property, null, descriptor.DisplayName));
            return result;
        }

        /// <summary>
        /// 取得属性所指类型中不显示（Browsable(false)）的成员
        /// </summary>
        /// <param name="type">属性所属的类型</param>
        /// <param name="property">属性名称</param>
        public static LiaisonCollection CatchNotDisplayProperty(Type type, string property)
        {
            LiaisonCollection result = new LiaisonCollection();
            PropertyInfo info = type.GetProperty(property);
            if (info != null)
            {
                foreach (PropertyInfo child in info.PropertyType.GetProperties())
                {
                    // Both the member name and the display text are the child's name; no localized
                    // text is looked up here.
                    if (IsNotDisplay(info.PropertyType, child.Name))
                        result.Add(new Liaison(child.Name, null, child.Name));
                }
            }
            return result;
        }

        /// <summary>
        /// 取得属性所指类型中不显示（Browsable(false)）的成员
        /// </summary>
        /// <param name="value">属性所属的对象</param>
        /// <param name="property">属性名称</param>
        public static LiaisonCollection CatchNotDisplayProperty(object value, string property)
        {
            return CatchNotDisplayProperty(value.GetType(), property);
        }

        /// <summary>
        /// 获取属性是否标记为不显示（Browsable(false)）
        /// </summary>
        /// <param name="type">属性所属的类型</param>
        /// <param name="property">属性名称</param>
        public static bool IsNotDisplay(Type type, string property)
        {
            PropertyInfo info = type.GetProperty(property);
            if (info == null)
                return false;
            // A property with no Browsable attribute counts as displayed; only an explicit
            // Browsable(false) gives true.
            BrowsableAttribute browsable = Attribute.GetCustomAttribute(info, typeof(BrowsableAttribute)) as BrowsableAttribute;
            return browsable != null && !browsable.Browsable;
        }

        /// <summary>
        /// 枚举成员的显示名称：DisplayNameByCulture 特性的文本，没有时为成员名称
        /// </summary>
        internal static string FieldDisplayName(FieldInfo field)
        {
            DisplayNameByCultureAttribute attr = Attribute.GetCustomAttribute(field, typeof(DisplayNameByCultureAttribute)) as DisplayNameByCultureAttribute;
            // Only DisplayNameByCulture is read; a plain DisplayName attribute on the field is
            // not.
            return attr == null ? field.Name : attr.DisplayName;
        }
    }
}
