// Stands in for the PropertyBag classes the option grids of 029 and 038 were written against (outside
// code, in no registry). A PropertyBag shown in a PropertyGrid lists its PropertySpecs and asks its
// owner for each value (GetValue) and hands edits back (SetValue). Only the members callers use.
using System.Collections;
using System.ComponentModel;

namespace System.Windows.Forms
{
	public class PropertySpec
	{
		public string Name;
		public string TypeName;
		public string Category;
		public string Description;
		public object DefaultValue;

		public PropertySpec(string name, string type, string category, string description, object defaultValue)
		{
			Name = name;
			TypeName = type;
			Category = category;
			Description = description;
			DefaultValue = defaultValue;
		}
	}

	public class PropertySpecEventArgs : EventArgs
	{
		private PropertySpec m_Property;

		public object Value;

		public PropertySpecEventArgs(PropertySpec property, object val)
		{
			m_Property = property;
			Value = val;
		}

		public PropertySpec Property
		{
			get { return m_Property; }
		}
	}

	public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

	public class PropertySpecCollection : CollectionBase
	{
		public int Add(PropertySpec value)
		{
			return List.Add(value);
		}

		public PropertySpec this[int index]
		{
			get { return (PropertySpec)List[index]; }
		}
	}

	public class PropertyBag : ICustomTypeDescriptor
	{
		private PropertySpecCollection m_Properties = new PropertySpecCollection();

		public event PropertySpecEventHandler GetValue;
		public event PropertySpecEventHandler SetValue;

		public PropertySpecCollection Properties
		{
			get { return m_Properties; }
		}

		internal object OnGetValue(PropertySpec spec)
		{
			PropertySpecEventArgs e = new PropertySpecEventArgs(spec, spec.DefaultValue);
			if (GetValue != null)
				GetValue(this, e);
			return e.Value;
		}

		internal void OnSetValue(PropertySpec spec, object value)
		{
			if (SetValue != null)
				SetValue(this, new PropertySpecEventArgs(spec, value));
		}

		private class SpecDescriptor : PropertyDescriptor
		{
			private PropertyBag m_Bag;
			private PropertySpec m_Spec;

			public SpecDescriptor(PropertyBag bag, PropertySpec spec, Attribute[] attributes) : base(spec.Name, attributes)
			{
				m_Bag = bag;
				m_Spec = spec;
			}

			public override Type ComponentType { get { return m_Bag.GetType(); } }
			/// <summary>
			/// Always editable in this stub; the library's descriptor is read-only when its
			/// attributes match ReadOnlyAttribute.Yes.
			/// </summary>
			public override bool IsReadOnly { get { return false; } }
			public override Type PropertyType { get { return Type.GetType(m_Spec.TypeName); } }
			/// <summary>
			/// No reset is offered and no value shows in bold in this stub. The library's
			/// descriptor allows a reset and reports a value to serialize whenever the value
			/// differs from the spec's DefaultValue, and its ResetValue writes that default back.
			/// </summary>
			public override bool CanResetValue(object component) { return false; }
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) { return false; }
			public override object GetValue(object component) { return m_Bag.OnGetValue(m_Spec); }
			public override void SetValue(object component, object value) { m_Bag.OnSetValue(m_Spec, value); }
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			ArrayList props = new ArrayList();
			foreach (PropertySpec spec in m_Properties)
			{
				ArrayList attrs = new ArrayList();
				if (spec.Category != null)
					attrs.Add(new CategoryAttribute(spec.Category));
				if (spec.Description != null)
					attrs.Add(new DescriptionAttribute(spec.Description));
				props.Add(new SpecDescriptor(this, spec, (Attribute[])attrs.ToArray(typeof(Attribute))));
			}
			return new PropertyDescriptorCollection((PropertyDescriptor[])props.ToArray(typeof(PropertyDescriptor)));
		}

		public PropertyDescriptorCollection GetProperties() { return GetProperties(new Attribute[0]); }
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return null; }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
	}
}
