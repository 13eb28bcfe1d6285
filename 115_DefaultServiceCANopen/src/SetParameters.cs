/*
 * Serves "SetParameters" by writing each requested value, as text, into the device parameter
 * stored under the request's index and sub-index. Requests with no matching parameter are ignored,
 * and an empty array is returned.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using Tools.Collection;
using ParametersManager.Valorizations.Attributes;

namespace DefaultServiceCANopen
{
	[ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
	public class SetParameters : ParametersIndex
	{
		const string SERVICE_ID = "SetParameters";

		public SetParameters(IServiceOwner serviceOwner)
			: base(SERVICE_ID, serviceOwner)
		{

		}
		protected override object[] InternalDoExecute(params object[] arguments)
		{
			DoubleDictionnary<uint, uint, CANopenParameter> parameters = (DoubleDictionnary<uint, uint, CANopenParameter>)arguments[0];
			foreach (CANopenParameter param in parameters.Values)
			{
				// Keys are taken from each request's own fields, not from the dictionary keys it
				// is stored under.
				uint index = param.index;
				uint subIndex = param.subIndex;

				if (indexDictionary.ContainsKeys(index, subIndex))
				{
					indexDictionary[index, subIndex].GetAttribute("Value").ChangeFromString(this, param.value);
				}

			}
			
			return new object[0];

		}
	}
}
