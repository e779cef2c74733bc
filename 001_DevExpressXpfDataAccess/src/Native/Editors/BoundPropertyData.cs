/*
 * Wraps one name and type as a flat leaf property: Name and DisplayName both return the given
 * name, there is no parent, HasChildren is false, and it is neither a list nor an aggregate.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
	public class BoundPropertyData : IBoundProperty {
		readonly string propertyName;
		readonly Type propertyType;

		public BoundPropertyData(string propertyName, Type propertyType) {
			this.propertyName = propertyName;
			this.propertyType = propertyType;
		}

		/// <summary>
		/// Callers must check HasChildren first, because reading Children throws
		/// NotSupportedException.
		/// </summary>
		public List<IBoundProperty> Children { get { throw new NotSupportedException(); } }
		public string DisplayName { get { return this.propertyName; } }
		public bool HasChildren { get { return false; } }
		public bool IsAggregate { get { return false; } }
		public bool IsList { get { return false; } }
		public string Name { get { return this.propertyName; } }
		public IBoundProperty Parent { get { return null; } }
		public Type Type { get { return this.propertyType; } }
	}
}
