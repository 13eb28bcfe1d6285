/*
 * Serializable description of one sketch view control: its identifiers, label, kind of value
 * control, enumeration items, enabled flag and current value.
 */
using System;
using System.Collections.ObjectModel;

namespace ATV71SketchviewCommon
{
	[Serializable]
	public class SketchviewControlInfo
	{
		public string Id { get; set; }
		public string ParameterCode { get; set; }
		public string LongLabel { get; set; }
		public ValueControlType ValueControlType { get; set; }
		public Collection<string> EnumItems { get; set; }
		public bool ValueControlEnabled { get; set; }
		public Object Value { get; set; }
	}
}
