/*
 * Carries one index and sub-index pair, with its value as text, between the parameter services.
 */
namespace DefaultServiceCANopen
{	
	public class CANopenParameter
	{
		public uint  index;
		public uint  subIndex;
		public string value;
		
		public CANopenParameter(uint index, uint subIndex, string value)
		{
			this.index    = index;
			this.subIndex = subIndex;
			this.value    = value;
		}
	}
}
