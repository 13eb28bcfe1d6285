/*
 * Supplies the image paths for a printed topology through overrides of properties the base class
 * declares. The brand logo path is fixed, and the drive image is picked from the current drive's
 * reference string. A nested ValueSetting type pairs a descriptor with a unit.
 */
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using System;
using System.Resources;
using ParametersManager.Valorizations.Attributes;
using System.Drawing.Imaging;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Configurations;

namespace ATV320SystemServices.DataToPrint
{
    public class PrintTopology : GetTopologyTableToPrint
    {
        private const string _DRIVE_IMAGE_PATH = "ATV320\\ATV320Notebook.png";
        private const string _DRIVESolar_IMAGE_PATH = "ATV320\\ATV320Solar.png";
        private const string _DRIVEVario_IMAGE_PATH = "ATV320\\ATV320Vario.png";
        private const string _BRAND_IMAGE_PATH = "ATV320\\BrandLogoForPrinting.gif";
        private const string _PANEL_TOPOLOGY_INFORMATION = "DeviceView.TabsPanel.TopologyPanel.TopologyInformationPanel";
        private const string _COLOR_LIGHTGRAY = "#C0C0C0";
        private const string _COLOR_LIGHTLIGHTGRAY = "#F0F0F0";
        public PrintTopology(IDeviceBrick serviceOwner) : base(serviceOwner) { }

        protected override string BrandImagePath { get { return _BRAND_IMAGE_PATH; } }
        protected override string DriveImagePath
        {
            get
            {
                string driveImageToUse = string.Empty;
                // Every step of the chain is null-conditional. A missing configuration,
                // sub-configuration, parameter or attribute gives null, and the property then
                // returns an empty path.
                string driveReference = m_topologyConfig?.GetSubConfiguration("Drive_Current")?.GetParameter("Drive_Identification")?.GetAttribute("Drive_Reference")?.AsString();
                if (!string.IsNullOrEmpty(driveReference))
                {
                    // Suffixes are tested in order. A reference ending in 412 gets the solar
                    // image, one ending in W* gets the vario image, and any other non-empty
                    // reference gets the notebook image.
                    if (driveReference.EndsWith("412"))
                    {
                        driveImageToUse = _DRIVESolar_IMAGE_PATH;
                    }
                    else if (driveReference.EndsWith("W*"))
                    {
                        driveImageToUse = _DRIVEVario_IMAGE_PATH;
                    }
                    else
                    {
                        driveImageToUse = _DRIVE_IMAGE_PATH;
                    }
                }
                return driveImageToUse;
            }
        }

        /// <summary>
        /// Holds a descriptor and a unit that are set once in the constructor; UnitSeparator is a
        /// single space.
        /// </summary>
        internal class ValueSetting
        {
            public const string UnitSeparator = " ";
            public string Descriptor { get; private set; }
            public string Unit { get; private set; }

            public ValueSetting(string descriptor, string unit)
            {
                Descriptor = descriptor;
                Unit = unit;
            }
        }
    }
}
