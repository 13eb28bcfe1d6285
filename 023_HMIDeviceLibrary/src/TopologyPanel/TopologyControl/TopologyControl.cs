using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace HMIDeviceLibrary.TopologyPanel.TopologyControl
{
	/// <summary>
	/// Shows the devices of the edited topology (System_Temp of the system device's Topology model) with
	/// their settings: each device's reference whose "SupportedValues" property lists the choices of the
	/// domain gets a combo box of them (the other identification attributes' supported values, as the
	/// drive's VGP, are no choice of the user), and the choice is written into the edited topology. The
	/// topology can be applied once every setting has a value.
	/// </summary>
	public class TopologyControl : UserControl, ITopologyControl
	{
		private const string _EditedTopologyPath = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Temp";
		private const string _SupportedValuesProperty = "SupportedValues";
		private const string _KernelProperty = "KERNEL";

		private readonly TableLayoutPanel settingsTable = new TableLayoutPanel();
		private readonly Dictionary<ComboBox, IAttribute> settings = new Dictionary<ComboBox, IAttribute>();
		private IKernel kernel;
		private TopologyHMIPanel linkedPanel;

		public event TopologyControlAsChangedHandler topologyAsChangedHandler;

		public TopologyControl()
		{
			DeviceSettingsCollection = new DeviceSettingsCollection();
			settingsTable.ColumnCount = 2;
			settingsTable.AutoSize = true;
			settingsTable.Padding = new Padding(20);
			Controls.Add(settingsTable);
		}

		public DeviceSettingsCollection DeviceSettingsCollection { get; set; }

		/// <summary>
		/// Creation and modification edit the same settings.
		/// </summary>
		public void SetTopologyMode(TopologyEditionMode edtionMode)
		{
		}

		/// <summary>
		/// Linked, the control shows the edited topology of the panel's kernel and switches the panel's OK
		/// button with the completeness of the settings.
		/// </summary>
		public void LinkTopologyInterface(bool link, TopologyHMIPanel topologyPanel)
		{
			if (linkedPanel != null)
			{
				topologyAsChangedHandler -= linkedPanel.SetOKButtonState;
				linkedPanel = null;
			}
			if (link)
			{
				linkedPanel = topologyPanel;
				kernel = (IKernel)topologyPanel.GetPropertyValue(_KernelProperty);
				topologyAsChangedHandler += linkedPanel.SetOKButtonState;
				ReInitialize();
			}
		}

		/// <summary>
		/// Shows again the settings of the edited topology.
		/// </summary>
		public void ReInitialize()
		{
			settingsTable.Controls.Clear();
			settings.Clear();
			IConfiguration editedTopology = (IConfiguration)ElementPath.GetElement(string.Format(_EditedTopologyPath, kernel.DomainId), kernel);
			AddSettings(editedTopology);
			OnSettingChanged(null, null);
		}

		private void AddSettings(IConfiguration configuration)
		{
			foreach (IParameter parameter in configuration.GetParameters())
			{
				foreach (IExtendedAttribute attribute in parameter.GetAttributes().Values)
				{
					IAttribute supportedValues = attribute.GetProperty(_SupportedValuesProperty);
					if (supportedValues != null && attribute.Id.EndsWith("_Reference"))
					{
						ComboBox comboBox = new ComboBox();
						comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
						comboBox.Width = 200;
						comboBox.Items.AddRange(((List<string>)supportedValues.AsObject()).ToArray());
						comboBox.SelectedItem = attribute.AsString();
						comboBox.SelectedIndexChanged += OnSettingChanged;
						settings[comboBox] = attribute;
						settingsTable.Controls.Add(new Label { Text = attribute.Id.Replace('_', ' '), AutoSize = true, Anchor = AnchorStyles.Left });
						settingsTable.Controls.Add(comboBox);
					}
				}
			}
			foreach (IConfiguration subConfiguration in configuration.GetSubConfigurations())
			{
				AddSettings(subConfiguration);
			}
		}

		private void OnSettingChanged(object sender, System.EventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			if (comboBox != null)
			{
				settings[comboBox].ChangeFromString(this, (string)comboBox.SelectedItem);
			}
			bool topologyCanBeApplyed = true;
			foreach (IAttribute attribute in settings.Values)
			{
				topologyCanBeApplyed &= !string.IsNullOrEmpty(attribute.AsString());
			}
			if (topologyAsChangedHandler != null)
			{
				topologyAsChangedHandler(topologyCanBeApplyed);
			}
		}
	}
}
