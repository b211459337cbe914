/*
 * Exposes a dictionary of settings items as editable properties through ICustomTypeDescriptor, so
 * TypeDescriptor-based editors see one property per key. Each key gets a SettingsItemDescriptor.
 * The descriptor's get and set read and write the holder's shared dictionary, and the component
 * argument is ignored. Setting a value marks the holder dirty and raises DirtyChanged.
 */
using Brarovo.Framework.Localization.RF;
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Brarovo.Data;

namespace Brarovo.UI {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	internal class SettingsHolder : Component, ICustomTypeDescriptor {
		private bool m_dirty;
		private Dictionary<SettingsItem, object> m_settings;
		private PropertyDescriptorCollection m_collection;

		/// <summary>
		/// On its own this constructor leaves m_settings null and exposes no properties.
		/// </summary>
		public SettingsHolder() {
			m_collection = new PropertyDescriptorCollection(null);
		}

		public SettingsHolder(Dictionary<SettingsItem, object> settings) : this() {
			// Only the reference is stored, so edits through the descriptors change the caller's
			// dictionary.
			m_settings = settings;
			foreach (KeyValuePair<SettingsItem, object> pair in settings) {
				SettingsItemDescriptor d = new SettingsItemDescriptor(
					this,
					pair.Key);
				m_collection.Add(d);
			}
		}

		public bool IsDirty {
			get {
				return m_dirty;
			}
		}

		public event EventHandler DirtyChanged;

		/// <summary>
		/// The event fires on every call, even when the flag is unchanged. The only caller passes
		/// true, so IsDirty never returns to false here.
		/// </summary>
		private void SetDirty(bool dirty) {
			m_dirty = dirty;
			OnDirtyChanged();
		}

		protected virtual void OnDirtyChanged() {
			if (DirtyChanged != null) {
				DirtyChanged(this, new EventArgs());
			}
		}

		internal sealed class SettingsItemDescriptor : PropertyDescriptor {
			private SettingsHolder m_sh;
			private SettingsItem m_item;

			/// <summary>
			/// item.Name becomes the property name used for lookup. FriendlyName is what gets
			/// displayed.
			/// </summary>
			public SettingsItemDescriptor(SettingsHolder sh, SettingsItem item)
				: base(item.Name, null) {
				m_sh = sh;
				m_item = item;
			}

			public override string Description {
				get {
					return m_item.Description;
				}
			}

			protected override Attribute[] AttributeArray {
				get {
					// Password items are marked so editors mask their text. Other items have no
					// extra attributes.
					if (m_item.Type == SettingsItemType.Password) {
						return new Attribute[] { new PasswordPropertyTextAttribute(true) };
					}
					return base.AttributeArray;
				}
			}

			public override string Category {
				get {
					return m_item.CategoryName;
				}
			}

			public override string DisplayName {
				get {
					return m_item.FriendlyName;
				}
			}

			public override Type ComponentType {
				get { return typeof(SettingsHolder); }
			}

			public override bool IsReadOnly {
				get { return false; }
			}

			public override Type PropertyType {
				get {
					// Item types not listed here are exposed as Object.
					switch (m_item.Type) {
						case SettingsItemType.Integer: return typeof(Int32);
						case SettingsItemType.String: return typeof(String);
						case SettingsItemType.Password: return typeof(String);
						default: return typeof(Object);
					}
				}
			}

			public override bool CanResetValue(Object component) {
				return false;
			}

			public override Object GetValue(Object component) {
				// The dictionary indexer throws if the item has been removed from the caller's
				// dictionary since construction.
				return m_sh.m_settings[m_item];
			}

			public override void ResetValue(Object component) {
				// This does not mark the holder dirty, and CanResetValue reports false anyway.
				m_sh.m_settings[m_item] = null;
			}

			public override void SetValue(Object component, Object value) {
				m_sh.m_settings[m_item] = value;
				m_sh.SetDirty(true);
			}

			public override bool ShouldSerializeValue(Object component) {
				return false;
			}
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes() {
			return new AttributeCollection(null);
		}

		string ICustomTypeDescriptor.GetClassName() {
			return null;
		}

		string ICustomTypeDescriptor.GetComponentName() {
			return null;
		}

		TypeConverter ICustomTypeDescriptor.GetConverter() {
			return null;
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() {
			return null;
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() {
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) {
			return null;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() {
			return new EventDescriptorCollection(null);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) {
			return new EventDescriptorCollection(null);
		}

		/// <summary>
		/// Both overloads return the same collection, and the attribute filter is not applied.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() {
			return m_collection;
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) {
			return m_collection;
		}

		/// <summary>
		/// The descriptors ignore the component they are given, so the owner only matters to
		/// callers.
		/// </summary>
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) {
			return this;
		}
	}
}
