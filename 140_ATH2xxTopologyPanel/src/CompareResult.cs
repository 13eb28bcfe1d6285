/*
 * Sets up a compare-result panel in BuildLayout. It binds the device parameter manager port as its
 * data source and reads the active configuration from the device's parameter manager. It renames
 * the two compare columns and then shows the parameter list for that configuration, filtered on
 * IsDifferentFromValue. The lookups go through kernel, so nothing happens past the base layout
 * when kernel is null. The deviceBrick and activeConfID fields keep their values between
 * BuildLayout calls.
 */
using System;
using System.Collections.Generic;
using RENLAVO.SysDev.Architecture;
using GUILibraryInterfaces.BaseClassContainer;
using ParametersManager.Architecture;
using ATH2xxParametersManager;
using ParametersManager.Valorizations.Attributes;


namespace ATH2xxTopologyPanel.src
{
    public class CompareResult : GUIDeviceLibrary.Compare.CompareResult
    {
        /// <summary>
        /// The {0} is filled with kernel.DomainId and compared with each ParametersManagerBrick's
        /// PMId.
        /// </summary>
        private const string PMPortPath = @"{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Unlike the other paths, this one takes no domain ID and is looked up as written.
        /// </summary>
        private const string TempPortPath = @"ATH2xx#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel";
        public const string ATH2xxDeviceBrickId = @"{0}#DEV#Drive#DeviceModule.DD.Device";
        /// <summary>
        /// The {0} takes the configuration digit, so "1" gives
        /// ParametersListDataSources.TVMenu.1AllParameters.
        /// </summary>
        private string PMDataSourceID = @"ParametersListDataSources.TVMenu.{0}AllParameters";

        private IATH2xxParametersManagerPort ps2ParameterManagerBrick;
        private DeviceBrick deviceBrick;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays "Cfg0User" until a device parameter manager of the ATH2xx port type reports
        /// another value.
        /// </summary>
        private string activeConfID = "Cfg0User";

        public CompareResult()
        {
            InitializeComponent();
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (kernel != null)
            {
                IParametersManagerPort pmPort = null;

                // The loop has no break, so the last brick with a matching PMId wins; with no
                // match pmPort stays null and is still passed to SetDataSourcePM.
                foreach (ParametersManagerBrick brick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
                {
                    if (brick.parameterManagerPort.PMId.Equals(string.Format(PMPortPath, kernel.DomainId)))
                    {
                        pmPort = brick.parameterManagerPort;
                    }
                }

                // The device brick is looked up only once and then reused by later BuildLayout
                // calls.
                if (deviceBrick == null && kernel != null)
                {
                    deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(string.Format(ATH2xxDeviceBrickId, kernel.DomainId));
                }

                if (deviceBrick != null)
                {
                    ps2ParameterManagerBrick = deviceBrick.parametersManager as IATH2xxParametersManagerPort;
                    // A failed cast leaves activeConfID at its previous value.
                    if (ps2ParameterManagerBrick != null) { activeConfID = ps2ParameterManagerBrick.GetActiveConfID(); }

                }


                SetDataSourcePM(pmPort, "DeviceParameters");

                string confID = "0";
                // Any ID other than the three listed keeps confID at "0"; for example "Cfg2User"
                // gives "2" and the data source ParametersListDataSources.TVMenu.2AllParameters.
                switch (activeConfID)
                {
                    case "Cfg0User":
                        {
                            confID = "0";
                            break;
                        }
                    case "Cfg1User":
                        {
                            confID = "1";
                            break;
                        }
                    case "Cfg2User":
                        {
                            confID = "2";
                            break;
                        }
                };


                // Each null check below skips the relabelling silently, and the data source and
                // filter steps still run.
                ParametersManagerBrick tempPMBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(TempPortPath);
                if (tempPMBrick != null)
                {
                    ParametersManager.Valorizations.Model.IModel downloadPMModel = tempPMBrick.GetModel("DownloadCompareResultPM");
                    ParametersManager.Valorizations.Model.IModel fullMenuPMModel = tempPMBrick.GetModel("FullMenuGridPanelPM");
                    if (downloadPMModel != null && fullMenuPMModel != null)
                    {
                        ParametersManager.Valorizations.Configurations.IConfiguration downloadPMConfiguration = downloadPMModel.GetConfiguration("Columns");
                        ParametersManager.Valorizations.Configurations.IConfiguration fullMenuPMConfiguration = fullMenuPMModel.GetConfiguration("Columns");

                        if(downloadPMConfiguration != null && fullMenuPMConfiguration != null)
                        {
                            ParametersManager.Valorizations.Parameters.IParameter activeConfValueParameter = downloadPMConfiguration.GetParameter("ActiveConfValue");
                            ParametersManager.Valorizations.Parameters.IParameter activeConfValueFMParameter = fullMenuPMConfiguration.GetParameter("ActiveConfValue");
                            ParametersManager.Valorizations.Parameters.IParameter valueParameter = downloadPMConfiguration.GetParameter("CompareValue");
                            if (activeConfValueParameter != null && activeConfValueFMParameter != null && valueParameter != null)
                            {
                                IAttribute actifConfValueParameterLabel = activeConfValueParameter.GetAttribute("Label");
                                IAttribute actifConfValueFMParameterLabel = activeConfValueFMParameter.GetAttribute("Label");
                                IAttribute valueParameterLabel = valueParameter.GetAttribute("Label");
                                if(actifConfValueParameterLabel!= null && valueParameterLabel!=null && actifConfValueFMParameterLabel!=null)
                                {
                                    // Both labels come from the full-menu model's ActiveConfValue
                                    // label, not from their own. A label "Value" therefore gives
                                    // "Value (DTM)" and "Value (Device)", and repeated calls don't
                                    // stack suffixes.
                                    actifConfValueParameterLabel.ChangeFromString(this, actifConfValueFMParameterLabel.AsString() + " (DTM)");
                                    valueParameterLabel.ChangeFromString(this, actifConfValueFMParameterLabel.AsString() + " (Device)");
                                }
                            }
                        }
                    }
                }

                // This selection runs after SetDataSourcePM in the steps above.
                SelectDisplayedData(String.Format(PMDataSourceID, confID));

                Dictionary<string,string> filterDic = new Dictionary<string,string>();
                // The key names a field of the displayed rows and the string "True" is the value
                // to match.
                filterDic.Add("IsDifferentFromValue", "True");

                SetFilterData(filterDic);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the bricks and ports found
            // in BuildLayout are not.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets font-based scaling and a default size of 713 by 432 inside a suspended layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CompareResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CompareResult";
            this.Size = new System.Drawing.Size(713, 432);
            this.ResumeLayout(false);
        }
        #endregion


    }
}
