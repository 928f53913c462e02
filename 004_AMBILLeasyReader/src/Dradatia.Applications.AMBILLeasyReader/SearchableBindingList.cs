using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

namespace Dradatia.Applications.AMBILLeasyReader
{
    /// <summary>
    /// https://msdn.microsoft.com/en-us/library/ms404296(v=vs.110).aspx
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SearchableBindingList<T> : BindingList<T>
    {
        public SearchableBindingList() : base() { }
        public SearchableBindingList(IList<T> list) : base(list) { }

        protected override bool SupportsSearchingCore
        {
            get
            {
                // Indicate the collection supports finding values.
                return true;
            }
        }

        /// <summary>
        /// Linear scan from index; an index at or past Count finds nothing. The key's own Equals
        /// decides the match, so a boxed int 5 does not match a long property value of 5.
        /// </summary>
        protected virtual int FindCore(PropertyDescriptor prop, object key, int index)
        {
            // Get the property info for the specified property.
            PropertyInfo propInfo = typeof(T).GetProperty(prop.Name);
            T item;

            // A null key never matches, even items whose property is null; it returns -1.
            if (key != null)
            {
                // Loop through the items to see if the key
                // value matches the property value.
                for (int i = index; i < Count; ++i)
                {
                    item = Items[i];
                    if (key.Equals(propInfo.GetValue(item, null)))
                        return i;
                }
            }
            return -1;
        }
        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            return FindCore(prop, key, 0);
        }

        public int Find(string property, object key, int index)
        {
            // Check the properties for a property with the specified name.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            // The name is matched ignoring case. FindCore then looks the property up by the
            // descriptor's exact name.
            PropertyDescriptor prop = props.Find(property, true);

            // If there is not a match, return -1 otherwise pass search to FindCore.
            if (prop == null)
                return -1;
            else
                return FindCore(prop, key, index);
        }

        public int Find(string property, object key)
        {
            return Find(property, key, 0);
        }
    }
}
