/*
 * Shows an object in a PropertyGrid through a DescriptorWrapper whose property list is filtered by
 * attributes and by names. Setting any of the four filter properties re-reads the wrapped object's
 * descriptors and runs ApplyFilter. A property survives only if it lacks the full set of hidden
 * attributes, has a browsable attribute of each type given, and is not named in HiddenProperties. It must also be
 * named in BrowsableProperties when that list is non-empty. A selected object is handed to the
 * grid as the wrapper, so the grid sees only the list the wrapper reports.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PinyinConversion.Controls
{
    /// <summary>
    /// The FilteredPropertyGrid control provides access to a categorized list of
    /// Property/Value pairs.
    /// </summary>
    public class FilteredPropertyGrid : PropertyGrid
    {
        /// <summary>
        /// Unfiltered descriptors of the current selection. The wrapper often holds this same list
        /// instance, so clearing it changes what the wrapper reports.
        /// </summary>
        private List<PropertyDescriptor> propertyDescriptors;
        private AttributeCollection browsableAttributes;
        private AttributeCollection hiddenAttributes;
        private string[] browsableProperties;
        private string[] hiddenProperties;
        private TypeDescriptors.DescriptorWrapper wrapper;
        private object[] selectedObjects;

        public FilteredPropertyGrid()
        {
            propertyDescriptors = new List<PropertyDescriptor>();
        }

        public AttributeCollection BrowsableAttributes
        {
            get { return browsableAttributes; }
            set
            {
                // Null becomes an empty collection, so the getter returns null only before the
                // first set.
                if (value == null) value = new AttributeCollection(null);
                browsableAttributes = value;
                if (wrapper != null) wrapper.SetPropertyList(propertyDescriptors);
                RefreshPropertyList();
            }
        }

        public AttributeCollection HiddenAttributes
        {
            get { return hiddenAttributes; }
            set
            {
                if (value == null) value = new AttributeCollection(null);
                hiddenAttributes = value;
                if (wrapper != null) wrapper.SetPropertyList(propertyDescriptors);
                RefreshPropertyList();
            }
        }

        public string[] BrowsableProperties
        {
            get { return browsableProperties; }
            set
            {
                // Null becomes an empty array, which ApplyFilter treats as no name restriction.
                if (value == null) value = new string[] { };
                browsableProperties = value;
                RefreshPropertyList();
            }
        }

        public string[] HiddenProperties
        {
            get { return hiddenProperties; }
            set
            {
                if (value == null)
                    value = new string[] { };
                hiddenProperties = value;
                RefreshPropertyList();
            }
        }

        /// <summary>
        /// Hides the base property, so only assignments through this type run the wrapping below.
        /// Code holding a PropertyGrid reference reaches the base setter directly.
        /// </summary>
        public object SelectedObject
        {
            get { return base.SelectedObject; }
            set
            {
                // Any IEnumerable takes this path, including a string. The wrapper wraps the first
                // element, or null when the collection is empty, and the descriptors of all
                // elements are pooled into one list.
                if (value is IEnumerable)
                {
                    object[] objs = ((IEnumerable)value).Cast<object>().ToArray();
                    selectedObjects = objs;
                    propertyDescriptors.Clear();
                    wrapper = new TypeDescriptors.DescriptorWrapper(objs.Length > 0 ? objs[0] : null);
                    base.SelectedObject = wrapper;

                    foreach (object o in objs)
                    {
                        foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(o, new System.Attribute[] { }))
                        {
                            if (!(pd is TypeDescriptors.DescriptorWrapper))
                            {
                                UpdateIntegerProperty(pd);
                                propertyDescriptors.Add(pd);
                                wrapper.SetPropertyList(propertyDescriptors);
                                UpdateStringProperty(pd);
                            }
                        }
                    }

                    base.SelectedObject = wrapper;

                    // Second pass over each element adjusts the browsable filter. The first
                    // property not matching Browsable(true) adds that attribute to
                    // BrowsableAttributes and ends the element's scan. The setter then refreshes
                    // the list.
                    foreach (object o in objs)
                    {
                        foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(o, new System.Attribute[] { }))
                        {
                            if (pd.Attributes.Matches(System.ComponentModel.BrowsableAttribute.Yes) == false)
                            {
                                AddBrowsableAttribute(System.ComponentModel.BrowsableAttribute.Yes);
                                break;
                            }
                            if (pd.Attributes.Matches(System.ComponentModel.BrowsableAttribute.No) == true)
                            {
                                RemoveBrowsableAttribute(System.ComponentModel.BrowsableAttribute.Yes);
                                break;
                            }
                        }
                    }
                    RefreshPropertyList();
                    return;
                }

                // Single object: the grid gets the raw object first, then the wrapper once its
                // descriptors are collected.
                propertyDescriptors.Clear();
                selectedObjects = null;

                base.SelectedObject = value;

                // A null selection clears the grid but keeps the previous wrapper.
                if (value == null) return;

                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(value, new System.Attribute[] { }))
                {
                    if (!(pd is TypeDescriptors.DescriptorWrapper))
                        propertyDescriptors.Add(pd);
                }
                wrapper = new TypeDescriptors.DescriptorWrapper(value);
                wrapper.SetPropertyList(propertyDescriptors);

                ApplyFilter();
            }
        }

        #region Private Methods
        /// <summary>
        /// Rebuilds descriptors from the wrapped object, or from the raw selection when there is no
        /// wrapper. It then swaps in a fresh wrapper and filters it. For a collection this narrows
        /// the list to the first element's properties; ApplyFilter shows them for every element.
        /// </summary>
        private void RefreshPropertyList()
        {
            if (base.SelectedObject == null) return;

            object selected = wrapper != null ? wrapper.GetWrappedObject() : base.SelectedObject;
            propertyDescriptors.Clear();
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(selected, new System.Attribute[] { }))
            {
                if (pd is TypeDescriptors.DescriptorWrapper) continue;
                propertyDescriptors.Add(pd);
            }
            wrapper = new TypeDescriptors.DescriptorWrapper(selected);
            wrapper.SetPropertyList(propertyDescriptors);
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            PropertyDescriptorCollection pdc = wrapper.GetProperties();
            List<PropertyDescriptor> pdl = new List<PropertyDescriptor>();

            foreach (PropertyDescriptor pd in pdc)
            {
                // Contains with an array needs all of the attributes, so a property is hidden only
                // when it carries every one of them.
                if (HiddenAttributes != null && HiddenAttributes.Count > 0 && pd.Attributes.Contains(HiddenAttributes.Cast<System.Attribute>().ToArray()))
                    continue;
                // With Browsable(true) and Category("Data") both required, a property in
                // Category("Layout") is dropped. Attributes of one type are alternatives, so
                // Category("Data") with Category("Layout") lets either through.
                if (BrowsableAttributes != null && !BrowsableAttributes.Cast<System.Attribute>().GroupBy(a => a.GetType()).All(g => g.Any(a => pd.Attributes.Contains(a))))
                    continue;

                if (HiddenProperties != null && Array.IndexOf(HiddenProperties, pd.Name) >= 0)
                    continue;

                if (BrowsableProperties != null && BrowsableProperties.Length > 0 && Array.IndexOf(BrowsableProperties, pd.Name) < 0)
                    continue;

                pdl.Add(pd);
            }

            // Reassigning the wrapper makes the grid re-read the survivors. Several objects get
            // one wrapper each with the survivors' names; the grid shows what they share.
            wrapper.SetPropertyList(pdl);
            if (selectedObjects == null || selectedObjects.Length < 2)
                base.SelectedObject = wrapper;
            else
                base.SelectedObjects = selectedObjects.Select(o =>
                {
                    TypeDescriptors.DescriptorWrapper w = new TypeDescriptors.DescriptorWrapper(o);
                    w.SetPropertyList(TypeDescriptor.GetProperties(o).Cast<PropertyDescriptor>().Where(pd => pdl.Exists(p => p.Name == pd.Name)).ToList());
                    return (object)w;
                }).ToArray();
        }

        /// <summary>
        /// Builds a new collection because AttributeCollection cannot be changed in place.
        /// FromExisting replaces an attribute of the same type, so adding Browsable(true) displaces
        /// Browsable(false).
        /// </summary>
        private void AddBrowsableAttribute(System.Attribute attribute)
        {
            if (BrowsableAttributes != null && BrowsableAttributes.Contains(attribute) == true) return;

            System.ComponentModel.AttributeCollection attributes = new System.ComponentModel.AttributeCollection();
            if (BrowsableAttributes != null)
            {
                foreach (System.Attribute b in BrowsableAttributes)
                {
                    attributes = System.ComponentModel.AttributeCollection.FromExisting(attributes, b);
                }
            }
            attributes = System.ComponentModel.AttributeCollection.FromExisting(attributes, attribute);
            this.BrowsableAttributes = attributes;
        }

        /// <summary>
        /// The == test compares references, so only that exact instance is dropped. That holds for
        /// the shared BrowsableAttribute.Yes used above.
        /// </summary>
        private void RemoveBrowsableAttribute(System.Attribute attribute)
        {
            if (BrowsableAttributes == null || BrowsableAttributes.Contains(attribute) == false) return;

            System.ComponentModel.AttributeCollection attributes = new System.ComponentModel.AttributeCollection();
            foreach (System.Attribute b in BrowsableAttributes)
            {
                if (b == attribute) continue;
                attributes = System.ComponentModel.AttributeCollection.FromExisting(attributes, b);
            }
            this.BrowsableAttributes = attributes;
        }

        private void UpdateIntegerProperty(System.ComponentModel.PropertyDescriptor property)
        {
        }

        private void UpdateStringProperty(System.ComponentModel.PropertyDescriptor property)
        {
        }

        /// <summary>
        /// "Data+Layout" gives two names. Empty segments are kept.
        /// </summary>
        public string[] ParseTextBoxText(string str)
        {
            return str.Split(new char[] { '+' });
        }

        /// <summary>
        /// BrowsableAttributes must already be set. If any CategoryAttribute in it names one of
        /// categorynames, it is replaced by those matching categories, through the setter, so the
        /// grid refreshes. Otherwise it is left unchanged.
        /// </summary>
        public AttributeCollection ParseAttributes(string[] categorynames)
        {
            List<System.Attribute> matches = new List<System.Attribute>();
            foreach (System.Attribute attr in this.BrowsableAttributes)
            {
                if (attr.GetType() == typeof(System.ComponentModel.CategoryAttribute))
                {
                    foreach (string s in categorynames)
                    {
                        System.ComponentModel.CategoryAttribute categoryattr = (System.ComponentModel.CategoryAttribute)attr;

                        if (categoryattr.Category.Equals(s) == false) continue;

                        matches.Add(attr);

                    }
                }
            }

            if (this.BrowsableAttributes.Count > 0 & matches.Count > 0)
            {
                System.Collections.ArrayList kept = new System.Collections.ArrayList();

                foreach (System.Attribute attribute in this.BrowsableAttributes)
                {
                    foreach (System.Attribute match in matches)
                    {
                        if (attribute.Equals(match))
                        {
                            kept.Add(attribute);
                        }
                    }
                }

                System.Attribute[] keptAttributes = (System.Attribute[])kept.ToArray(typeof(System.Attribute));

                this.BrowsableAttributes = new System.ComponentModel.AttributeCollection(keptAttributes);
            }

            return this.BrowsableAttributes;
        }

        #endregion
        #region Dispose
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
