/*
 * Stores one port's number, type and value as text, as held in the ParameterValues list of
 * DataProject.
 */
namespace AtvLogicDataProject.Architecture
{
    using AtvLogicDataProject.FunctionBlocks;

    public class VirtualPortParameter
    {
        /// <summary>
        /// Gives port 0, the NotAssigned type and an empty value; XmlSerializer needs this
        /// parameterless constructor.
        /// </summary>
        public VirtualPortParameter()
        {
            this.PortNumber = 0;
            this.PortType = FunctionBlockParamType.NotAssigned;
            this.ParameterValue = string.Empty;
        }

        public VirtualPortParameter(int portNumber, FunctionBlockParamType portType, string parameterValue)
        {
            this.PortNumber = portNumber;
            this.PortType = portType;
            this.ParameterValue = parameterValue;
        }

        public int PortNumber { get; set; }

        public FunctionBlockParamType PortType { get; set; }

        public string ParameterValue { get; set; }
    }
}
