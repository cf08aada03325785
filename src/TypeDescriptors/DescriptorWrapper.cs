/*
 * Stands in for another object wherever type descriptors are read, such as in a PropertyGrid.
 * Property queries return a list set from outside. Attributes, class and component name,
 * converter, events and editor come from the wrapped object. GetPropertyOwner returns the wrapped
 * object, so grid edits land on the real instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TypeDescriptors
{
    internal class DescriptorWrapper : ICustomTypeDescriptor
    {
        private object wrappedObject;
        /// <summary>
        /// Null means unset, so GetProperties falls back to all of the wrapped object's properties.
        /// An empty list reports none.
        /// </summary>
        private List<PropertyDescriptor> propertyList;

        internal DescriptorWrapper(object instance)
        {
            wrappedObject = instance;
        }

        public object GetWrappedObject()
        {
            return wrappedObject;
        }

        public void SetWrappedObject(object value)
        {
            wrappedObject = value;
        }

        public List<PropertyDescriptor> GetPropertyList()
        {
            return propertyList;
        }

        public void SetPropertyList(List<PropertyDescriptor> value)
        {
            propertyList = value;
        }

        /// <summary>
        /// Keeps a property only if it carries all the given attributes. A null array keeps
        /// everything.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> props = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor prop in GetProperties())
            {
                if (attributes == null || prop.Attributes.Contains(attributes))
                    props.Add(prop);
            }

            PropertyDescriptor[] propArray = new PropertyDescriptor[props.Count];
            props.CopyTo(propArray, 0);
            return new PropertyDescriptorCollection(propArray);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            List<PropertyDescriptor> props = new List<PropertyDescriptor>();
            // Copied into a new array each call, so later changes to the list show on the next
            // call but not in a collection already returned.
            if (propertyList != null)
                props.AddRange(propertyList);
            else
            {
                foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(wrappedObject, new Attribute[] { }))
                    props.Add(prop);
            }
            PropertyDescriptor[] propArray = new PropertyDescriptor[props.Count];
            props.CopyTo(propArray, 0);
            return new PropertyDescriptorCollection(propArray);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(wrappedObject);
        }
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(wrappedObject);
        }
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(wrappedObject);
        }
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(wrappedObject);
        }
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(wrappedObject);
        }
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(wrappedObject);
        }
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(wrappedObject, editorBaseType);
        }
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(wrappedObject, attributes);
        }
        public EventDescriptorCollection GetEvents()
        {
            // An empty filter array excludes no events.
            return TypeDescriptor.GetEvents(wrappedObject, new Attribute[] { });
        }
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return wrappedObject;
        }
    }
}
