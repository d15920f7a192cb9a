using UnityEngine;
using System;

namespace CyneVik.GameConstructor
{
	/// <summary>
	/// Marks an array field whose length must match another field's, or every serialized field when
	/// no name is given.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class SameArraySizeAttribute : Attribute
	{
		public readonly string FieldName;

		// Use this to specify fields that must be compared for length against the targeted one
		public SameArraySizeAttribute(string name)
		{
			FieldName = name;
		}

		// Use this to specify that this field must be compared for same length against all others serialized in same class
		public SameArraySizeAttribute()
		{
			FieldName = null;
		}
	}

	/// <summary>
	/// Groups a field under the named ad or analytics service.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class ServiceAttribute : Attribute
	{
		public readonly string name;

		public ServiceAttribute(string name)
		{
			this.name = name;
		}
	}

    /// <summary>
    /// Inclusive element-count bounds for an array field; MyRange(5, 5) means exactly five.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class MyRangeAttribute : Attribute
    {
		public int min;
		public int max;

        public MyRangeAttribute(int min, int max)
        {
			this.min = min;
			this.max = max;
        }
    }

	/// <summary>
	/// Marks a field to leave out of exported settings.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class DoNotExportAttribute : Attribute
	{
		public DoNotExportAttribute() {}
	}

	/// <summary>
	/// Marks an asset field whose content may be replaced.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class ContentReplaceAttribute : Attribute
	{
		public ContentReplaceAttribute() {}
	}
}
