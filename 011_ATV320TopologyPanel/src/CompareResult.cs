/*
 * A Windows Forms panel for an ATV320 drive that shows only the parameters whose values differ in
 * a comparison. All of its work happens in BuildLayout, after the base layout is built, and is
 * skipped when kernel is null. It binds the domain's parameter manager as the "DeviceParameters"
 * source and reads the active configuration from the device brick. That configuration becomes an
 * index that picks the parameter list to show. It also relabels two columns in a shared model and
 * applies a filter for differing values.
 */
using GUIDeviceLibrary.Compare;
using GUILibraryInterfaces.BaseClassContainer;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENLAVO.SysDev.Architecture;

namespace ATV320TopologyPanel.src
{
	public class CompareResult : GUIDeviceLibrary.Compare.CompareResult
	{

		/// <summary>
		/// The placeholder takes kernel.DomainId, so domain "D1" gives
		/// "D1#DEV#Drive#DeviceModule.CD.ParameterModel".
		/// </summary>
		private const string PMPortPath = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
		/// <summary>
		/// Unlike the other paths, this one has no placeholder, so the same brick is looked up
		/// whatever the domain.
		/// </summary>
		private const string TempPortPath = "ATV320#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel";
		public const string ATV320DeviceBrickId = "{0}#DEV#Drive#DeviceModule.DD.Device";

		/// <summary>
		/// Stays in force when no device brick or no ATV320 manager is found, which leads to index
		/// "0".
		/// </summary>
		string activeConfID = "Cfg0User";
		/// <summary>
		/// The placeholder takes the index from the switch, so "Cfg2User" gives
		/// "ParametersListDataSources.TVMenu.2AllParameters".
		/// </summary>
		string PMDataSourceID = "ParametersListDataSources.TVMenu.{0}AllParameters";
		ATV320ParametersManager.IATV320ParametersManagerPort ps2ParameterManagerBrick;
		/// <summary>
		/// Cached across calls and looked up only while null, so later BuildLayout calls reuse the
		/// first brick found.
		/// </summary>
		private DeviceBrick deviceBrick;
		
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
				// Every matching brick overwrites pmPort, so the last match wins. If none match,
				// pmPort stays null and is still passed to SetDataSourcePM.
				foreach (ParametersManagerBrick parameterManagerBrick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
				{
					if (parameterManagerBrick.parameterManagerPort.PMId.Equals(String.Format(PMPortPath, kernel.DomainId)))
					{
						pmPort = parameterManagerBrick.parameterManagerPort;
					}
				}

				if (deviceBrick == null && kernel != null)
				{
					deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(String.Format(ATV320DeviceBrickId, kernel.DomainId));
				}

				if (deviceBrick != null)
				{
					// The 'as' cast yields null for other manager types, which keeps the previous
					// activeConfID.
					ps2ParameterManagerBrick = deviceBrick.parametersManager as ATV320ParametersManager.IATV320ParametersManagerPort;
					if (ps2ParameterManagerBrick != null)
						activeConfID = ps2ParameterManagerBrick.GetActiveConfID();
				}

				SetDataSourcePM(pmPort, "DeviceParameters");

				string confIndex = "0";

				// Any other ID keeps confIndex at "0".
				switch (activeConfID)
				{
					case "Cfg0User":
						confIndex = "0";
						break;
					case "Cfg1User":
						confIndex = "1";
						break;
					case "Cfg2User":
						confIndex = "2";
						break;
				}
			
				ParametersManagerBrick tempBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(TempPortPath);
				if (tempBrick != null)
				{
					// A missing model, configuration, parameter or attribute only skips the
					// relabelling. The data selection and filter below still run.
					IModel downloadModel = tempBrick.GetModel("DownloadCompareResultPM");
					IModel compareModel = tempBrick.GetModel("FullMenuGridPanelPM");

					if (downloadModel != null && compareModel != null)
					{
						IConfiguration downloadConfiguration = downloadModel.GetConfiguration("Columns");
						IConfiguration compareConfiguration = compareModel.GetConfiguration("Columns");

						if (downloadConfiguration != null && compareConfiguration != null)
						{
							IParameter ActiveConfValueDTM = downloadConfiguration.GetParameter("ActiveConfValue");
							IParameter ActiveConfValueDevice = compareConfiguration.GetParameter("ActiveConfValue");
							IParameter comparedConfValue = downloadConfiguration.GetParameter("CompareValue");

							if (ActiveConfValueDTM != null && ActiveConfValueDevice != null && comparedConfValue != null)
							{
								IAttribute dtmLabelAttribute = ActiveConfValueDTM.GetAttribute("Label");
								IAttribute deviceLabelAttribute = ActiveConfValueDevice.GetAttribute("Label");
								IAttribute comparedLabelAttribute = comparedConfValue.GetAttribute("Label");

								if (dtmLabelAttribute != null && comparedLabelAttribute != null && deviceLabelAttribute != null)
								{
									// Both labels are built from the compare model's label, which
									// is never changed here. A label "Value" gives "Value (DTM)"
									// and "Value (Device)", and repeat calls don't stack suffixes.
									dtmLabelAttribute.ChangeFromString(this, deviceLabelAttribute.AsString() + " (DTM)");
									comparedLabelAttribute.ChangeFromString(this, deviceLabelAttribute.AsString()+ " (Device)");
								}
							}
						}
					}
				}

				SelectDisplayedData(String.Format(PMDataSourceID, confIndex));

				// A single filter keeps only rows whose IsDifferentFromValue is "True".
				Dictionary<string, string> filters = new Dictionary<string, string>
				{
					{ "IsDifferentFromValue", "True" }
				};

				SetFilterData(filters);
			}
		}

		#region Inisitalisation
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
