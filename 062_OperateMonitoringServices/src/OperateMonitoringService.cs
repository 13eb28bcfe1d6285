using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;

namespace Operate.MonitoringServices
{
    [DefaultService(true)]
    public class OperateMonitoringService : AsynchronousServiceLoop
    {
        protected static class GroupNames
        {
            /// <summary>
            /// Groupe de paramètres interrogés de maniêre cyclique quand le CD est synchronisé
            /// </summary>
            public const string CurrentMonitoring = "OperateMonitoringCurrentParameters";

            /// <summary>
            /// Groupe de paramètres interrogés lors des entrées sur IO de la Gateway
            /// </summary>
            public const string IOMonitored = "OperateIOMonitoredParameters";
        }

        /// <summary>
        /// Valeur de l'attribut caractérisant la synchronisation
        /// </summary>
        private const string SynchronizedYes = "YES";

        /// <summary>
        /// Id du service
        /// </summary>
        public const string ServiceId = "OperateMonitoringService";

        /// <summary>
        /// Id du service du device qui lit des paramètres dans le device
        /// </summary>
        private const string ReadParametersServiceId = "ReadSynchronizedParameter";

        private IList<IParameter> ioMonitoredParameters;
        private readonly IParametersManagerPort devicePm;
        private IGroup currentMonitoringGroup;
        private readonly IAttribute synchronizedAttribute;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Brique device propriétaire du service</param>
        public OperateMonitoringService(IDeviceBrick serviceOwner) : base(ServiceId, serviceOwner)
        {
            this.devicePm = serviceOwner.ParametersManager;
            // The parameter model is looked up by the domain id joined with fixed names using "#".
            // If it is not found, the synchronized attribute stays null and Online is always
            // false.
            var parameterModel = serviceOwner.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(serviceOwner.Kernel.DomainId + "#" + "SystemDeviceModule" + "#" + "SystemDeviceModule.CD.ExtraData.ParameterModel");
            if (parameterModel != null) this.synchronizedAttribute = parameterModel.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");

            // Depends on devicePm being set first. Virtual group names are read here, so an
            // override must not rely on fields of a derived class, which are not yet set.
            this.InitializeIOMonitoredParameters();
        }

        /// <summary>
        /// Le nom du groupe de paramètres surveillé (CurrentMonitoringGroupName)
        /// </summary>
        protected virtual string CurrentMonitoringGroupName
        {
            get { return OperateMonitoringService.GroupNames.CurrentMonitoring; }
        }

        /// <summary>
        /// Le nom du groupe de paramètres surveillant les IOs (IOMonitoredGroupName)
        /// </summary>
        protected virtual string IOMonitoredGroupName
        {
            get { return OperateMonitoringService.GroupNames.IOMonitored; }
        }

        /// <summary>
        /// True only when the synchronized attribute exists and its value is exactly "YES". The
        /// comparison is ordinal and case-sensitive.
        /// </summary>
        protected bool Online
        {
            get
            {
                return this.synchronizedAttribute != null &&
                       string.Equals(this.synchronizedAttribute.AsString(), OperateMonitoringService.SynchronizedYes);
            }
        }

        /// <summary>
        /// Initialise IOMonitoredGroup
        /// </summary>
        private void InitializeIOMonitoredParameters()
        {
            // Without a parameters manager, both group fields stay null.
            if (this.devicePm == null) return;

            // The "as" cast leaves the field null when the element is missing or is not a group.
            this.currentMonitoringGroup = this.devicePm.GetElement("MDL#DeviceParameters|GRP#" + this.CurrentMonitoringGroupName) as IGroup;

            var iomGroup = this.devicePm.GetElement("MDL#DeviceParameters|GRP#" + this.IOMonitoredGroupName) as IGroup;
            // The IO parameters are read once, at construction. Later changes to that group are
            // not seen here.
            if(iomGroup != null) this.ioMonitoredParameters = iomGroup.GetParameters();
        }

        /// <summary>
        /// Tant que le CD est synchronisé, chaque pas lit dans le device les paramètres surveillés
        /// (service du device "ReadSynchronizedParameter")
        /// </summary>
        protected override void DoOneStep()
        {
            if (this.Online)
            {
                ((IDeviceBrick)this.owner).ExecuteSynchronousDeviceService(ReadParametersServiceId, this.GetUploadParameters());
            }
        }

        /// <summary>
        /// Retourne la liste des paramètres taggés pour la surveillance de l'opérationnel
        /// </summary>
        protected virtual IList<IParameter> GetUploadParameters()
        { 
            // A group not resolved at construction contributes no parameters. The current group is
            // read again on every call.
            var arrayCurrentMonitoring = currentMonitoringGroup != null ? currentMonitoringGroup.GetParameters() : new List<IParameter>();
            IList<IParameter> ioParameters = ioMonitoredParameters ?? new List<IParameter>();

            // Capacity is the sum of both counts; for example, 3 IO and 5 current parameters give
            // 8.
            var array = new List<IParameter>(arrayCurrentMonitoring.Count + ioParameters.Count);
            // IO parameters come first, then the current-monitoring ones. Duplicates are kept.
            array.AddRange(ioParameters);
            array.AddRange(arrayCurrentMonitoring);

            return array;
        }
    }
}
