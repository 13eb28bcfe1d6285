using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ParametersManager.Valorizations.Attributes;

namespace ATV71Dtm.Drive.DeviceServices.Common
{
    /// <summary>
    /// The attributes the user is editing in the screens of a DTM (one instance per kernel).
    /// </summary>
    public class EditingAttributeData
    {
        private const string _EditingAttributeDataId = "EditingAttributeData";

        private readonly List<IAttribute> editingAttributes = new List<IAttribute>();

        /// <summary>
        /// The editing data of this kernel (built when missing).
        /// </summary>
        public static EditingAttributeData _GetEditingAttributeData(IKernel kernel)
        {
            return (EditingAttributeData)ServiceTools._GetDtmData(kernel, _EditingAttributeDataId, delegate { return new EditingAttributeData(); });
        }

        public void NotifyAttributeEditingStart(IAttribute attribute)
        {
            lock (editingAttributes)
            {
                editingAttributes.Add(attribute);
            }
        }

        public void NotifyAttributeEditingEnd(IAttribute attribute)
        {
            lock (editingAttributes)
            {
                editingAttributes.Remove(attribute);
            }
        }
    }
}
