using System;
using System.ComponentModel;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.CommonHelpers;

namespace Norderio.Sculpture.SerializableTypes
{
    /// <summary>
    /// Describes one mold property of a DynamicPropertyCollection to the property grid. The value is
    /// read and written through ModelElementHelper; the editor comes from the property's PropertyEditor.
    /// </summary>
    public class DynamicPropertyDescriptor : PropertyDescriptor
    {
        private DynamicProperty _property;

        public DynamicPropertyDescriptor(DynamicProperty property)
            : base(property.Name, null)
        {
            _property = property;
        }

        public DynamicProperty Property
        {
            get { return _property; }
        }

        public override string Category
        {
            get { return _property.Category; }
        }

        public override string Description
        {
            get { return _property.Description; }
        }

        public override string DisplayName
        {
            get { return string.IsNullOrEmpty(_property.DisplayName) ? _property.Name : _property.DisplayName; }
        }

        public override Type ComponentType
        {
            get { return typeof(DynamicPropertyCollection); }
        }

        public override bool IsReadOnly
        {
            get { return _property.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        /// <summary>
        /// The converter of the property's CLR type, so a Boolean offers True and False and an Int32
        /// refuses other text.
        /// </summary>
        public override TypeConverter Converter
        {
            get { return TypeDescriptor.GetConverter(Type.GetType(_property.Type, false) ?? typeof(string)); }
        }

        public override object GetEditor(Type editorBaseType)
        {
            return editorBaseType == typeof(UITypeEditor) && _property.UITypeEditor != null ? _property.UITypeEditor : base.GetEditor(editorBaseType);
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            ModelElement element = GetElement(component);
            return ModelElementHelper.GetModelElementPropertyValue(GetMolds(element), element, _property.Mold.Name, _property.Name);
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            ModelElement element = GetElement(component);
            using (Transaction transaction = element.Store.TransactionManager.BeginTransaction("Set " + DisplayName))
            {
                ModelElementHelper.SetModelElementPropertyValue(GetMolds(element), element, _property.Mold.Name, _property.Name, value == null ? null : value.ToString());
                transaction.Commit();
            }
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        /// <summary>
        /// The grid hands in the collection (the owner of its properties); other callers may hand in the element.
        /// </summary>
        private static ModelElement GetElement(object component)
        {
            DynamicPropertyCollection collection = component as DynamicPropertyCollection;
            return collection != null ? collection.SelectedElement : (ModelElement)component;
        }

        private static System.Collections.Generic.List<Mold> GetMolds(ModelElement element)
        {
            return element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
        }
    }
}
