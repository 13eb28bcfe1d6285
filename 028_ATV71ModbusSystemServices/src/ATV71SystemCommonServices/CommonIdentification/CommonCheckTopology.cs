using System;
using RENLAVO.SysDev.Architecture;

namespace ATV71SystemCommonServices.CommonIdentification
{
    /// <summary>
    /// Service "CheckPhysicalTopology": the physical topology is valid when the drive answers and
    /// has the option card the logical topology names (any card when it names none). Its result: {
    /// valid }.
    /// </summary>
    public abstract class CommonCheckTopology : IdentificationService
    {
        private bool hasTopologyOptionCard;

        protected CommonCheckTopology(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
        }

        /// <summary>
        /// Reads one register of the drive; null when it does not answer.
        /// </summary>
        protected abstract object ReadParameter(ushort address);

        protected override object[] DoExecute(params object[] arguments)
        {
            hasTopologyOptionCard = false;
            return new object[] { IdentifyDrive() != null && hasTopologyOptionCard };
        }

        protected override void Identified(string[] identification)
        {
            string topologyOptionCard = GetDriveIdentificationAttribute("Drive_O1CT").AsString();
            object optionCardType = string.IsNullOrEmpty(topologyOptionCard) ? null : ReadParameter(_OptionCardTypeAddress);
            hasTopologyOptionCard = string.IsNullOrEmpty(topologyOptionCard) || topologyOptionCard == Convert.ToString(optionCardType);
        }
    }
}
