using System;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture.SerializableTypes
{
    /// <summary>
    /// The object the property grid shows for the mold properties of a selected model element: one
    /// property for each browsable mold property applied to the element's type.
    /// </summary>
    public class DynamicPropertyCollection : ICustomTypeDescriptor
    {
        private ModelElement _selectedElement;

        public DynamicPropertyCollection(ModelElement selectedElement)
        {
            _selectedElement = selectedElement;
        }

        public ModelElement SelectedElement
        {
            get { return _selectedElement; }
        }

        #region ICustomTypeDescriptor Members

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection descriptors = new PropertyDescriptorCollection(null);
            ElementType? elementType = CommonHelpers.ModelElementHelper.GetElementType(_selectedElement);
            foreach (Mold mold in _selectedElement.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds)
            {
                foreach (DynamicProperty property in mold.Properties)
                {
                    if (property.AppliedTo == elementType && property.IsBrowsable)
                        descriptors.Add(new DynamicPropertyDescriptor(property));
                }
            }
            return descriptors;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        /// <summary>
        /// The collection owns its properties, so an editor's context.Instance is the collection; asked
        /// for no property, it unwraps to the element, which is how the list editors reach it.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return pd == null ? (object)_selectedElement : this;
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return _selectedElement.GetType().Name;
        }

        public string GetComponentName()
        {
            return null;
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return null;
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return EventDescriptorCollection.Empty;
        }

        public EventDescriptorCollection GetEvents()
        {
            return EventDescriptorCollection.Empty;
        }

        #endregion
    }
}
