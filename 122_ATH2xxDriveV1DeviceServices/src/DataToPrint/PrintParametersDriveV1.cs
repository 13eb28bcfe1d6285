/*
 * Maps print document variables to attribute names for the element being printed, choosing the
 * mapping by the prefix of that element's path in the device parameters model. For parameter list
 * entries, six variables map to code, long label, active configuration value, minimum, maximum and
 * modified state. For fault entries, code and label are always mapped. Board fault entries get a
 * status attribute and no value, while other fault entries get a value and no state. Paths outside
 * both groups, and unlisted variables, yield null.
 */
using ATH2xxDriveV1DeviceServices.Download;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using System;
using System.IO;

namespace ATH2xxDriveV1DeviceServices.DataToPrint
{
    public class PrintParametersDriveV1 : GetParameterTableToPrint
    {
        public PrintParametersDriveV1(DeviceBrick serviceOwner) : base(serviceOwner)
        {
        }

        /// <summary>
        /// The element comes from the inherited m_elementToPrint field. A null result means the
        /// variable has no attribute for this element.
        /// </summary>
        protected override string GetFdtDocumentVariableMapping(eFdtDocVariable fdtDocVariable)
        {
            string result = null;

            if (this.m_elementToPrint.Path.StartsWith("MDL#DeviceParameters|GRP#ParametersListDataSources"))
            {
                switch (fdtDocVariable)
                {
                    case eFdtDocVariable.ATType:
                        result = "Code";
                        break;
                    case eFdtDocVariable.ParamLabel:
                        result = "LongLabel";
                        break;
                    case eFdtDocVariable.CurrentValue:
                        result = "ActiveConfValue";
                        break;
                    case eFdtDocVariable.MinValue:
                        result = "MinValue";
                        break;
                    case eFdtDocVariable.MaxValue:
                        result = "MaxValue";
                        break;
                    case eFdtDocVariable.StateID:
                        result = "Modified";
                        break;
                    default:
                        result = null;
                        break;
                }
            }
            else if (this.m_elementToPrint.Path.StartsWith("MDL#DeviceParameters|GRP#FaultDataSources"))
            {
                switch (fdtDocVariable)
                {
                    case eFdtDocVariable.ATType:
                        result = "Code";
                        break;
                    case eFdtDocVariable.ParamLabel:
                        result = "LongLabel";
                        break;
                    case eFdtDocVariable.CurrentValue:
                        //For board failure we don't need value
                        if (this.m_elementToPrint.Path.StartsWith("MDL#DeviceParameters|GRP#FaultDataSources|GRP#FaultDataSources.TVFault.Board"))
                        { }
                        else
                        {
                            result = "Value";
                        }

                        break;
                    case eFdtDocVariable.StateID:
                        //For board failure we don't need value and description labels
                        if (this.m_elementToPrint.Path.StartsWith("MDL#DeviceParameters|GRP#FaultDataSources|GRP#FaultDataSources.TVFault.Board"))
                        {
                            result = "Status";
                        }
                        break;
                    default:
                        result = null;
                        break;
                }
            }
            return result;
        }
    }
}
