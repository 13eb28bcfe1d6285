/*
 * Serves "GetParameters" by filling in, in place, the value of each requested CANopenParameter
 * from the device parameter whose COIndex and COSubIndex match. Requests with no matching
 * parameter keep whatever value they already had. It returns an empty array, so results reach the
 * caller only through the dictionary it passed in.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using Tools.Collection;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace DefaultServiceCANopen
{
	[ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
	public class GetParameters : ParametersIndex
	{
		const string SERVICE_ID = "GetParameters";

        public GetParameters(IServiceOwner serviceOwner)
			: base(SERVICE_ID, serviceOwner)
		{
			
		}
		// arguments[0] is DoubleDictionnary<uint, uint, CANopenParameter>
		protected override object[] InternalDoExecute(params object[] arguments)
		{
			DoubleDictionnary<uint, uint, CANopenParameter> parameters = (DoubleDictionnary<uint, uint, CANopenParameter>)arguments[0];
			foreach (CANopenParameter param in parameters.Values)
			{
				if (indexDictionary.ContainsKeys(param.index, param.subIndex))
				{
					// The value is read as text from the parameter's Value attribute and
					// overwrites the request's earlier value.
					string paramValue = indexDictionary[param.index, param.subIndex].GetAttribute("Value").AsString();
					param.value = paramValue;
				}
			}
			return new object[0];

		}
	}
}
