/*
 * Lets a property grid show a VertexCollection as its count and expand it into a count entry plus
 * one editable entry per vertex. GetProperties builds those descriptors. Item descriptors read and
 * write vertices by position, and the count descriptor grows or shrinks the collection at its end.
 * Values that are not a VertexCollection fall back to their own converter or to plain type
 * properties.
 */
using System;
using System.Collections;
using System.ComponentModel;
using ZenviNex;
using ZenviNex.Drawing;
using System.Drawing.Design;

/// <summary>
/// This class extends <see cref="PropertiesDeluxeTypeConverter"/> so that
/// vertex collections can be modified.
/// </summary>
internal sealed class VertexTypeConverter : PropertiesDeluxeTypeConverter
{
    public VertexTypeConverter() { }

    public override object ConvertTo(ITypeDescriptorContext context, 
										System.Globalization.CultureInfo culture, 
										object value, Type type)
	{
		// The target type is checked before the value, so a null type throws even for a non-vertex
		// value.
		if (type == null)
		{
			throw new ArgumentNullException(StringTable.LookupString(-1936510916));
		}

		var vertex = value as VertexCollection;
		// The collapsed grid text is just the vertex count, for example "4" for four vertices.
		if ((vertex != null) && (type == typeof(string)))
		{
			return vertex.Count.ToString();
		}
		return base.ConvertTo(context, culture, value, type);
	}

	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
										object value,
										Attribute[] attributes)
	{
		var vertex = value as VertexCollection;
		if (vertex != null)
		{
			ArrayList properties = new ArrayList();
			PropertyDescriptorCollection pdc = base.GetProperties(context, value, attributes);
			foreach (PropertyDescriptor pd in pdc)
			{
				// Only the base property with the looked-up name is kept, wrapped so that editing
				// it resizes the collection. All other base properties are dropped.
				if (pd.Name == StringTable.LookupString(-1936511137))
				{
					properties.Add(new VertexCountDescriptor(vertex, pd));
				}
			}
			// There is one descriptor per current vertex. Both descriptor kinds carry
			// RefreshProperties.All, so changing the count makes the grid rebuild this list.
			for (int i = 0; i < vertex.Count; i++)
			{
				properties.Add(new VertexItemDescriptor(vertex, i));
			}
			PropertyDescriptor[] array = (PropertyDescriptor[])properties.ToArray(typeof(PropertyDescriptor));
			return new PropertyDescriptorCollection(array);
		}
		// Non-vertex values use their own converter's properties, and use plain type properties
		// only when no converter is returned.
		var converter = TypeDescriptor.GetConverter(value);
		if (converter != null)
			return converter.GetProperties(context, value, attributes);
		return TypeDescriptor.GetProperties(value, attributes);
	}

	public override bool GetPropertiesSupported(ITypeDescriptorContext context)
	{
		return (true);
	}

	#region VertexItemDescriptor

    /// <summary>
    /// Exposes the vertex at a fixed position. Its display name is the position placed between two
    /// looked-up strings.
    /// </summary>
    sealed class VertexItemDescriptor : PropertyDescriptor
    {
		readonly VertexCollection polygon;
		readonly int index;
		UITypeEditor editor;

        public VertexItemDescriptor(VertexCollection poly, int i)
			: base(StringTable.LookupString(-1936511153) + i + StringTable.LookupString(-1936511145), new Attribute[] { CategoryAttribute.Data, RefreshPropertiesAttribute.All })
		{
			this.polygon = poly;
			this.index = i;
        }

		public override Type ComponentType
		{
			get { return typeof(VertexCollection); }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

        public override Type PropertyType
		{
			get { return (typeof(Vertex)); }
		}

		public override string Description
		{
			get
			{
				if (this.polygon != null)
				{
					var v = this.polygon[this.index];
					if (v != null)
						return v.ToString();
				}
				return base.Description;
			}
		}

		public override object GetEditor(Type editorBaseType)
		{
			if (editorBaseType == typeof(UITypeEditor))
			{
				if (this.editor == null)
				{
					// The editor is created once per descriptor and reused on later requests.
					this.editor = new VertexCollectionEditor2(this.polygon);
				}
				return this.editor;
			}
			return base.GetEditor(editorBaseType);
		}

		public override object GetValue(object component)
		{
			VertexCollection polygon = component as VertexCollection;
			if (polygon != null)
			{
                // An index past the end, for example after the count was lowered, reads as null
                // instead of throwing.
                if (polygon.Count > this.index)
				    return (polygon[this.index]);
			}
			return (null);
		}

		public override void SetValue(object component, object value)
		{
			VertexCollection polygon = component as VertexCollection;
			if (polygon != null)
			{
				// An out-of-range index writes nothing, yet the change event is still raised. A
				// value that is not a Vertex is stored as null.
				if (polygon.Count > this.index)
					polygon[this.index] = value as Vertex;

				this.OnValueChanged(component, EventArgs.Empty);
			}
		}

		public override void ResetValue(object component)
		{
		}

		public override bool CanResetValue(object component)
		{
			return (false);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return (false);
		}
    }

	#endregion

	#region VertexCountDescriptor

	/// <summary>
	/// Wraps the base count property so the grid edits the number of vertices as an int, keeping
	/// the base property's description.
	/// </summary>
	sealed class VertexCountDescriptor : PropertyDescriptor
	{
		readonly PropertyDescriptor propertyDescriptor;
		VertexCollection polygon;

        public VertexCountDescriptor(VertexCollection polygon, PropertyDescriptor propDescriptor)
			: base(propDescriptor, new Attribute[] { CategoryAttribute.Data, RefreshPropertiesAttribute.All })
		{
			this.polygon = polygon;
			this.propertyDescriptor = propDescriptor;
		}

		public override Type PropertyType
		{
			get { return (typeof(int)); }
		}

		public override Type ComponentType
		{
			get { return (typeof(VertexCollection)); }
		}

		public override bool IsReadOnly
		{
			get { return (false); }
		}

		public override String Description
		{
			get
			{
				if (this.propertyDescriptor != null)
				{
					return (this.propertyDescriptor.Description);
				}
				return (base.Description);
			}
		}

		public override object GetValue(object component)
		{
			var polygon = component as VertexCollection;
			if (polygon != null)
			{
				return (polygon.Count);
			}
			return (null);
		}

		public override void SetValue(object component, object value)
		{
	        var polygon = component as VertexCollection;
			if (polygon != null)
			{
				// The value must be a boxed int. Counts below three are rejected before the
				// collection is touched.
				int count = (int)value;
				if (count < 3)
				{
					throw (new ArgumentOutOfRangeException(StringTable.LookupString(-1936521004)));
				}

				// The sign of the difference picks the direction. Going from 5 to 3 gives -2, so
				// two vertices are removed from the end; going from 3 to 6 adds three new default
				// vertices.
				int delatCount = (count - polygon.Count);
				bool isRemove = (delatCount < 0);

				delatCount = Math.Abs(delatCount);
				for (int i = 0; i < delatCount; i++)
				{
					if (!isRemove)
                        polygon.AddVertex(new Vertex());
					else
						polygon.RemoveAt(polygon.Count - 1);
				}
			}
		}

		public override void ResetValue(object component)
		{
		}

		public override Boolean CanResetValue(object component)
		{
			return (false);
		}

		public override Boolean ShouldSerializeValue(object component)
		{
			return (false);
		}
	}

	#endregion
}
