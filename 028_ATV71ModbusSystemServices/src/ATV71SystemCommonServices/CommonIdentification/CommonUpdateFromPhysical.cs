using RENLAVO.SysDev.Architecture;

namespace ATV71SystemCommonServices.CommonIdentification
{
    /// <summary>
    /// Service "UpdateTopologyFromPhysical": the logical topology takes the identification of the
    /// connected drive (reference, firmware version) and the type of its option card. Its result: {
    /// the drive answered }.
    /// </summary>
    public abstract class CommonUpdateFromPhysical : IdentificationService
    {
        protected CommonUpdateFromPhysical(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
        }

        /// <summary>
        /// Reads one register of the drive, as a string; null when it does not answer.
        /// </summary>
        protected abstract string ReadParameter(ushort address);

        protected override object[] DoExecute(params object[] arguments)
        {
            return new object[] { IdentifyDrive() != null };
        }

        protected override void Identified(string[] identification)
        {
            GetDriveIdentificationAttribute("Drive_Reference").ChangeFromString(this, identification[_ReferenceIndex]);
            GetDriveIdentificationAttribute("Drive_Firmware Version").ChangeFromString(this, identification[_VersionIndex]);
            string optionCardType = ReadParameter(_OptionCardTypeAddress);
            if (optionCardType != null)
            {
                GetDriveIdentificationAttribute("Drive_O1CT").ChangeFromString(this, optionCardType);
            }
        }
    }
}
