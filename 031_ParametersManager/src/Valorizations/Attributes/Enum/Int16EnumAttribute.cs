/*
 * An enum attribute whose codes carry 16-bit signed values; the only thing it adds is turning a
 * stored object into a short.
 */
using System.Globalization;

using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes.Enum
{
	public sealed class Int16EnumAttribute : EnumAttribute<short>
	{
		public Int16EnumAttribute(IDataType myDataType, string myId, bool asConstant, string myInitialValue)
			: base(myDataType, myId, asConstant, myInitialValue)
		{
		}

		protected override short ConvertFromObject(object value)
		{
			// Converted through Int32 first under invariant culture, so a boxed byte 7, an int 7
			// and the string "7" all become 7.
			return (short)System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
	}
}
