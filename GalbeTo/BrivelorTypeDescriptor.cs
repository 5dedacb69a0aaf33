using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing.Design;

namespace GalbeTo {
	#region TypeDescriptor
	/// <summary>
	/// This class implements a custom TypeDescriptor that is identical
	/// to the reflection-based one, except that it provides dynamic
	/// properties.  It accomplishes this by iterating through all the
	/// members in each type for GetProperties(), only allowing those
	/// that match the current set of filter attributes.
	/// </summary>
	public class BrivelorTypeDescriptor : CustomTypeDescriptor {

		/// <summary>
		/// An internal cache for property filtering optimizations.  Getting
		/// the properties from reflection is expensive, especially when we
		/// have to scan for custom attributes, so we cache off those results
		/// to avoid the overhead next time.
		/// </summary>
		private class FilterCache {
			/// <summary>
			/// Attribute set the filtered cache was built for. It is compared element by element
			/// and in order.
			/// </summary>
			public System.Attribute[] Attributes;
			public Dictionary<string, ElanPropertyDescriptor> FilteredProperties;

			/// <summary>
			/// Returns true if the cached and current attribute arrays match.
			/// </summary>
			public bool IsValid(System.Attribute[] other) {
				// A null on either side counts as a miss, so the first filtered call always goes
				// to reflection.
				if (other == null || this.Attributes == null)
					return false;

				if (this.Attributes.Length != other.Length)
					return false;

				for (int i = 0; i < other.Length; i++) {
					// The comparison is order sensitive. The same attributes passed in a different
					// order miss the cache and overwrite it.
					if (!this.Attributes[i].Match(other[i]))
						return false;
				}

				return true;
			}
		}

		private Type objectType;
		private TypeConverter typeConverter;
		private UITypeEditor editor;
		private FilterCache filterCache;
		/// <summary>
		/// The unfiltered result is cached apart from the filtered one, so alternating filtered and
		/// unfiltered calls do not evict each other.
		/// </summary>
		private Dictionary<string, ElanPropertyDescriptor> propertyCache;
		private AttributeCollection attributes;

		/// <summary>
		/// Optional per-object hook that can trim the property list. It is write-only and runs on
		/// every GetProperties call.
		/// </summary>
		private IFilterProperties instance;
		public IFilterProperties Instance {
			set { instance = value; }
		}

		public BrivelorTypeDescriptor(Type objectType) {
			if (objectType == null) {
				throw new ArgumentNullException("objectType");
			}
            // Created up front so the filtering branch can assign into it without a null check.
            filterCache = new FilterCache();
			this.objectType = objectType;
		}

		public override PropertyDescriptorCollection GetProperties() {
			return GetProperties(null);
		}

		/// <summary>
		/// The converter comes from the type's TypeConverterAttribute and is built once. If the
		/// lookup fails, the failure is logged, the base converter is returned and the lookup is
		/// retried on the next call.
		/// </summary>
		public override TypeConverter GetConverter() {
			if (typeConverter == null) {
				TypeConverterAttribute converterAttr = null;
				AttributeCollection attrs = TypeDescriptor.GetAttributes(objectType);
				if (attrs.Count > 0) {
					converterAttr = attrs[typeof(TypeConverterAttribute)] as TypeConverterAttribute;

					if (converterAttr != null) {
						Type type = GetTypeFromName(converterAttr.ConverterTypeName);
						if (type != null && typeof(TypeConverter).IsAssignableFrom(type)) {
							try {
								// Needs a public parameterless constructor. Without one,
								// GetConstructor returns null, Invoke throws, and the exception is
								// logged.
								typeConverter = (TypeConverter)type.GetConstructor(new Type[0]).Invoke(new object[0]);
							}
							catch (Exception ex) {
                                Logger.Log(ex);
							}
						}
					}
				}
			}
			return (typeConverter == null)?base.GetConverter() : typeConverter;
		}

		/// <summary>
		/// Once built, the editor is returned for every later editorBaseType it derives from, and
		/// null for any other. A type that is not a UITypeEditor fails the cast, and that failure is
		/// logged.
		/// </summary>
		public override object GetEditor(Type editorBaseType) {

			if (editor == null) {
				EditorAttribute editorAttr = null;
				AttributeCollection attrs = TypeDescriptor.GetAttributes(objectType);
				if (attrs.Count > 0) {
					editorAttr = attrs[typeof(EditorAttribute)] as EditorAttribute;
					if (editorAttr != null) {
						Type type = GetTypeFromName(editorAttr.EditorTypeName);
						if (type != null && editorBaseType.IsAssignableFrom(type)) {
							try {
								editor = (UITypeEditor)type.GetConstructor(new Type[0]).Invoke(new object[0]);
							}
							catch (Exception ex) {
                                Logger.Log(ex);
							}
						}
					}
				}
			}
			return (editor != null && editorBaseType.IsInstanceOfType(editor)) ? editor : null;

		}

		/// <summary>
		/// Lookup order: the described type's own assembly, then Type.GetType on the full name,
		/// then the name with its assembly part removed.
		/// </summary>
		private Type GetTypeFromName(string typeName) {
			if (typeName == null || (typeName.Length == 0))
				return null;

			int commaIndex = typeName.IndexOf(',');
			Type type = null;
			if (commaIndex == -1) {
				// Only names with no assembly part are looked up in the described type's assembly.
				type = objectType.Assembly.GetType(typeName);
			}
			if (type == null) {
				type = Type.GetType(typeName);
			}
			if ((type == null) && (commaIndex != -1)) {
				// Drops the assembly qualifier and retries, for example "A.B, Lib" becomes "A.B".
				type = Type.GetType(typeName.Substring(0, commaIndex));
			}
			return type;
		}

		public override AttributeCollection GetAttributes() {
            if (attributes == null) {
                // Inherited attributes are included. The collection is built once and reused.
                object[] originalList = objectType.GetCustomAttributes(true);
                Attribute[] newList = new Attribute[originalList.Length];
                originalList.CopyTo(newList, 0);
                attributes = new AttributeCollection(newList);
            }
			return attributes;
		}

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) {

			Dictionary<string, ElanPropertyDescriptor> props;
			bool filtering = ((attributes != null) && (attributes.Length > 0));

			// Check to see if we can use a cached set of properties
			if (filtering && (filterCache != null) && filterCache.IsValid(attributes)) {
				// Works on a copy so the instance hook below cannot change the cached dictionary.
				props = new Dictionary<string, ElanPropertyDescriptor>(filterCache.FilteredProperties);
			}

			else if (!filtering && (propertyCache != null)) {
				props = new Dictionary<string, ElanPropertyDescriptor>(propertyCache);
			}

			// Otherwise, look up the properties with reflection
			else {
				props = new Dictionary<string, ElanPropertyDescriptor>();
				PropertyInfo[] propertyInfos = this.objectType.GetProperties(BindingFlags.Instance | BindingFlags.Public);
				foreach (PropertyInfo p in propertyInfos) {

					// If we are filtering, see if we have to skip this property
					bool match = true;
					if (attributes != null) {
						foreach (Attribute a in attributes) {
							// A property without the attribute is kept. Only a property whose
							// attribute value conflicts with the filter is excluded.
							Attribute other = Attribute.GetCustomAttribute(p, a.GetType());
							if (other != null && !other.Match(a)) {
								match = false;
								break;
							}
						}
					}

					// Create the property descriptor and put it in the filtered collection
					if (match) {
						// Names must be unique. Two public properties with the same name, one
						// hiding the other, make Add throw.
						props.Add(p.Name, new ElanPropertyDescriptor(p, Attribute.GetCustomAttributes(p)));
					}
				}

				// Store the computed properties
				if (filtering) {
                    filterCache.FilteredProperties = new Dictionary<string, ElanPropertyDescriptor>(props);
					// Keeps the caller's array itself, not a copy.
					filterCache.Attributes = attributes;
				}
				else {
                    propertyCache = new Dictionary<string, ElanPropertyDescriptor>(props);
				}
			}

            if (instance != null) {
                // Runs after the cache lookup, so its result can depend on the object's current
                // state.
                instance.FilterCurrentProperties(props);
            }

			// Convert the list of PropertyDescriptors to a collection that the
			// ComponentModel can use
			ElanPropertyDescriptor[] propArray = new ElanPropertyDescriptor[props.Values.Count];
            props.Values.CopyTo(propArray, 0);
            return new PropertyDescriptorCollection(propArray);
		}
	}
	#endregion
}
