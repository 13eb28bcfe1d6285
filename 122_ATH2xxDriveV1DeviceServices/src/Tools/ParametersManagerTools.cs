/*
 * Returns a parameter's "Value" attribute, or null when the parameter is null; ConfigurationTools
 * reads CNF1, CNF2, CHM and CNFS through it.
 */
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ATH2xxDriveV1DeviceServices.src.Tools
{
    public class ParametersManagerTools
    {
        /// <summary>
        /// get parameter default value attribute
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public static IAttribute _GetParameterDefaultValueAttribute(IParameter parameter)
        {
            IAttribute result = null;

            if (parameter != null)
            {
                result = parameter.GetAttribute("Value");
            }

            return result;
        }
    }
}
