using System.Collections.Generic;
using System.Text.RegularExpressions;
using RENLAVO.SysDev.Architecture;

namespace ATV71SystemCommonServices.CommonIdentification
{
    /// <summary>
    /// Service "CheckPhysicalReference": the connected drive is the device of the logical topology
    /// when its reference is one of the supported references (the reference of the topology, or any
    /// of the domain's references when the topology names none; "*" stands for any characters).
    /// Otherwise the drive's identification is checked for a correction. Its result: { identified }.
    /// </summary>
    public abstract class CommonCheckReference : IdentificationService
    {
        private bool identified;

        protected CommonCheckReference(string serviceId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
        }

        /// <summary>
        /// Checks the identification of a drive whose reference is not supported, and has it
        /// corrected; true when it was.
        /// </summary>
        protected abstract bool CheckForIdentParameters(string vendorName, string productReference, List<string> supportedReferencesList);

        protected override object[] DoExecute(params object[] arguments)
        {
            identified = false;
            IdentifyDrive();
            return new object[] { identified };
        }

        protected override void Identified(string[] identification)
        {
            string topologyReference = GetDriveIdentificationAttribute("Drive_Reference").AsString();
            List<string> supportedReferences = new List<string> { string.IsNullOrEmpty(topologyReference) ? kernel.DomainId + "*" : topologyReference };
            string reference = identification[_ReferenceIndex];
            identified = supportedReferences.Exists(supported => Regex.IsMatch(reference, "^" + Regex.Escape(supported).Replace("\\*", ".*") + "$"))
                || CheckForIdentParameters(identification[_VendorIndex], reference, supportedReferences);
        }
    }
}
