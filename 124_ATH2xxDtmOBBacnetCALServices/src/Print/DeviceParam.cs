/*
 * Holds a parameter's code, description and logical address as public fields.
 */
namespace ATH2xxDtm.OB.Bacnet.CAL.Services.Print
{
	internal struct DeviceParam
	{
		public string Code;
		public string Description;
		public string LogicalAddress;
	}
}
