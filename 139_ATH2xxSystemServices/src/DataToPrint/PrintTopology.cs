/*
 * Supplies the image paths used when printing a topology. The brand logo is fixed. The drive image
 * is picked from the drive reference held in the current topology configuration. The base class
 * reads these overridden properties. ValueSetting pairs a descriptor with a unit for printed
 * values.
 */
using System;
using ParametersManager.Valorizations;
using RENLAVO.SysDev.System;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ATH2xxSystemServices.DataToPrint
{
    public class PrintTopology : GetTopologyTableToPrint
    {
        #region Private variables
        private const string _DRIVE_IMAGE_PATH = "ATH2xx\\ATH2xxDrive.png";
        private const string _DRIVEVario_IMAGE_PATH = "ATH2xx\\ATH2xxVario.png";
        private const string _BRAND_IMAGE_PATH = "ATH2xx\\BrandLogoForPrinting.gif";

        private const string _PANEL_TOPOLOGY_INFORMATION = "DeviceView.TabsPanel.TopologyPanel.TopologyInformationPanel";

        private const string _COLOR_LIGHTGRAY = "#C0C0C0";
        private const string _COLOR_LIGHTLIGHTGRAY = "#F0F0F0";
        #endregion

        #region constructor
        public PrintTopology(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base(serviceOwner)
        {

        }
        #endregion

        #region override class

        protected override string BrandImagePath
        {
            get
            {
                return _BRAND_IMAGE_PATH;
            }
        }

        protected override string DriveImagePath
        {
            get
            {
                // Stays empty when no reference can be read, so a missing configuration yields an
                // empty image path rather than either drive picture.
                string _DRIVE_IMAGE_PATH_Overriden = string.Empty;

                string refName = null;

                if (this.m_topologyConfig != null)
                {
                    // Each ?. step yields null if Drive_Current, Drive_Identification or
                    // Drive_Reference is absent, so refName is null in any of those cases as well
                    // as when m_topologyConfig is null.
                    refName = ((ParametersManager.Valorizations.Attributes.IAttribute)
                               this.m_topologyConfig.GetSubConfiguration("Drive_Current")
                               ?.GetParameter("Drive_Identification")
                               ?.GetAttribute("Drive_Reference"))?.AsString();
                }

                if (!string.IsNullOrEmpty(refName))
                {
                    // Any reference whose text contains "250" anywhere takes the Vario image;
                    // every other non-empty reference takes the standard drive image.
                    if (refName.Contains("250"))
                    {
                        _DRIVE_IMAGE_PATH_Overriden = _DRIVEVario_IMAGE_PATH;
                    }
                    else
                    {
                        _DRIVE_IMAGE_PATH_Overriden = _DRIVE_IMAGE_PATH;
                    }
                }

                return _DRIVE_IMAGE_PATH_Overriden;
            }
        }

        #endregion        

        //Value setting parameters
        internal class ValueSetting
        {
            public const string UnitSeparator = " ";

            public string Descriptor { get; private set; }
            public string Unit { get; private set; }

            /// <summary>
            /// Both values are set only here, and the private setters keep them fixed after
            /// construction.
            /// </summary>
            public ValueSetting(string descriptor, string unit)
            {
                Descriptor = descriptor;
                Unit = unit;
            }
        }
    }
}
