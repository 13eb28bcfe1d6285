using System.Collections.Generic;
using System.Xml;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Default service that gives the current topology of the system as a table to print
    /// (ParameterTable XML): the brand and drive images of the family, then one nested table per
    /// device of the topology with a row per identification attribute. The family supplies the
    /// images.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public abstract class GetTopologyTableToPrint : SynchronousService
    {
        #region Constants
        private const string SERVICE_ID = "GetTopologyTableToPrint";
        private const string TOPOLOGY_MODEL = "Topology";
        private const string CURRENT_TOPOLOGY = "System_Current";
        #endregion

        #region Fields
        private readonly IDeviceBrick device;

        /// <summary>
        /// The current topology (System_Current of the Topology model), read on each run.
        /// </summary>
        protected IConfiguration m_topologyConfig;
        #endregion

        #region Constructors
        protected GetTopologyTableToPrint(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            device = serviceOwner;
        }
        #endregion

        #region Images
        /// <summary>
        /// The brand logo, relative to the data folder.
        /// </summary>
        protected abstract string BrandImagePath { get; }

        /// <summary>
        /// The image of the drive of the topology, relative to the data folder; empty when none.
        /// </summary>
        protected abstract string DriveImagePath { get; }
        #endregion

        #region Service
        protected override object[] DoExecute(params object[] arguments)
        {
            IModel topology = device.ParametersManager == null ? null : device.ParametersManager.GetModel(TOPOLOGY_MODEL);
            m_topologyConfig = topology == null ? null : topology.GetConfiguration(CURRENT_TOPOLOGY);

            XmlDocument document = new XmlDocument();
            XmlElement table = document.CreateElement("ParameterTable");
            table.SetAttribute("id", TOPOLOGY_MODEL);
            table.SetAttribute("label", TOPOLOGY_MODEL);
            table.SetAttribute("brandImage", GetImagePath(BrandImagePath));
            table.SetAttribute("driveImage", GetImagePath(DriveImagePath));
            document.AppendChild(table);
            if (m_topologyConfig != null)
            {
                foreach (IConfiguration deviceConfiguration in m_topologyConfig.GetSubConfigurations())
                {
                    AppendDevice(table, deviceConfiguration);
                }
            }
            return new object[] { document.OuterXml };
        }

        /// <summary>
        /// A nested table for the device, with its identification rows, then its own devices.
        /// </summary>
        private static void AppendDevice(XmlElement parent, IConfiguration deviceConfiguration)
        {
            XmlElement nestedTable = parent.OwnerDocument.CreateElement("NestedTable");
            nestedTable.SetAttribute("id", deviceConfiguration.Id);
            nestedTable.SetAttribute("label", deviceConfiguration.Id);
            parent.AppendChild(nestedTable);
            foreach (IParameter parameter in deviceConfiguration.GetParameters())
            {
                foreach (KeyValuePair<string, IExtendedAttribute> attribute in parameter.GetAttributes())
                {
                    XmlElement row = parent.OwnerDocument.CreateElement("Parameter");
                    row.SetAttribute("id", attribute.Key);
                    row.SetAttribute("label", attribute.Key);
                    row.SetAttribute("value", attribute.Value == null ? string.Empty : attribute.Value.AsDisplayedValue());
                    nestedTable.AppendChild(row);
                }
            }
            foreach (IConfiguration subDevice in deviceConfiguration.GetSubConfigurations())
            {
                AppendDevice(nestedTable, subDevice);
            }
        }

        private string GetImagePath(string relativePath)
        {
            return string.IsNullOrEmpty(relativePath) ? string.Empty : device.Kernel.GetFullAbsoluteDataPath(null, relativePath);
        }
        #endregion
    }
}
