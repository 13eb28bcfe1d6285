/*
 * Hosts panels chosen from a tree view inside the fill-docked display area, and tints them with
 * one of two color pairs. When a kernel is supplied, the first parameter manager brick that has
 * the Environment model provides a synchronization attribute; its value picks the color pair,
 * which is pushed to every client-owned panel. Selecting a tree node hides the previous panel,
 * then shows or refreshes the chosen one and applies the current colors. Most methods that touch
 * controls check InvokeRequired and re-post themselves to the UI thread.
 */
namespace DeviceView.TabsPanel.MonitoringPanel
{
	using ExtGUILibrary;
	using ExtGUILibrary.Controls.Syncfusion.ExtPSTreeView;
	using ExtGUILibrary.Panels;
	using GUILibraryInterfaces.BaseClassContainer;
	using GUILibraryInterfaces.LinkerWidgetToPM;
	using ParametersManager.Architecture;
	using ParametersManager.Valorizations.Attributes;
	using ParametersManager.Valorizations.Attributes.Enum;
	using Syncfusion.Windows.Forms.Tools;
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class MonitoringPanel : TreeViewScreenPanel
	{
		private const string REGISTER_CLIENT = "REGISTER_CLIENT";
		private const string UNREGISTER_CLIENT = "UNREGISTER_CLIENT";
		private const string SHOW_DYNAMIC_PANEL = "SHOW_DYNAMIC_PANEL";
		private const string _ENVIRONMENT_MODELID = "Environment";
		/// <summary>
		/// Attribute whose value 0 or 1 picks the not-synchronized or synchronized color pair.
		/// </summary>
		private const string _SYNCHRONIZATION_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
		private const string _COLORS = "COLORS";
		private IAttribute synchronizedAttr;
		/// <summary>
		/// Current color pair: written by InitializeComponent2 and OnSynchronizationChanged, read
		/// by UpdatePanelColors.
		/// </summary>
		private Color mainColor;
		private Color darkColor;

		private readonly Color notSynchronizedMainColor = Color.FromArgb(147, 198, 227);
		private readonly Color notSynchronizedDarkColor = Color.FromArgb(0, 153, 203);
		private readonly Color synchronizedMainColor = Color.FromArgb(255, 205, 122);
		private readonly Color synchronizedDarkColor = Color.FromArgb(254, 159, 65);

		public MonitoringPanel() : base()
		{
			this.InitializeComponent();
			this.InitializeComponent2();
		}
		private void InitializeComponent2()
		{	
			this.RootConfigName = "Monitoring."; 
			this.mainColor = this.notSynchronizedMainColor;
			this.darkColor = this.notSynchronizedDarkColor;

			// Handlers are attached after designer setup, so both events fire into a fully built
			// panel.
			this.OnNodeSelected += MonitoringPanel_OnNodeSelected;
			this.OnNodeClicked += MonitoringPanel_OnNodeClicked;
			
		}
		public override void SetPropertyValue(string propertyName, object propertyValue)
		{
			if (this.InvokeRequired)
			{
				// When called off the UI thread, the whole call is marshalled to the UI thread
				// and the method returns.
				this.Invoke((MethodInvoker)(() => this.SetPropertyValue(propertyName, propertyValue)));
				return;
			}
			base.SetPropertyValue(propertyName, propertyValue);
			switch (propertyName)
			{
				case "KERNEL":
					// The first brick exposing the Environment model wins. If that brick lacks the
					// attribute, the loop stops with nothing subscribed. Otherwise the handler is
					// subscribed and called once, so colors match the current value at once.
					this.kernel = (ArchitectureLayer.Architecture.IKernel)propertyValue;
					if(this.kernel != null)
					{
						foreach(ParametersManagerBrick pmb in this.kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
						{
							if (pmb.parameterManagerPort.GetModel(MonitoringPanel._ENVIRONMENT_MODELID) != null)
							{
								this.synchronizedAttr = pmb.parameterManagerPort.GetAttribute(MonitoringPanel._SYNCHRONIZATION_ATTR_PATH);

								if (this.synchronizedAttr == null)
									break;

								this.synchronizedAttr.ValueChanged += this.OnSynchronizationChanged;
								this.OnSynchronizationChanged(this, this.synchronizedAttr);
								
								return;
							}
						}
					}
					else
					{
						// A null kernel unsubscribes from the attribute found earlier; the field
						// still keeps its reference.
						if (this.synchronizedAttr == null)
							return;

						this.synchronizedAttr.ValueChanged -= this.OnSynchronizationChanged;
					}
					break;
				// These names need nothing beyond the base call above.
				case REGISTER_CLIENT:
				case UNREGISTER_CLIENT:
					break;
				case "UPDATE_CURRENT_SELECTED_PANEL":
					this.DisplayPanel(this.CurrentSelectedPanel);
					break;
			}
		}
		/// <summary>
		/// Removes every child of the host, after destroying the current panel's layout, then adds
		/// and builds the requested panel. From UPDATE_CURRENT_SELECTED_PANEL this is the same
		/// panel, so its layout is torn down and rebuilt.
		/// </summary>
		private void DisplayPanel(IPanelContainer panelToDisplay)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new InvokeDisplayPanel(this.DisplayPanel), new object[] { panelToDisplay });
				return;
			}
			if (this.CurrentSelectedPanel != null)
			{
				this.CurrentSelectedPanel.DestroyLayout();
			}
			this.displayPanel.Controls.Clear();
			if (panelToDisplay != null)
			{
				Control p = (Control)panelToDisplay;
				this.displayPanel.Controls.Add(p);
				p.Dock = DockStyle.Fill;
				panelToDisplay.BuildLayout("");
			}
		}
		private void MonitoringPanel_OnNodeSelected(ExtPSTreeView trView, TreeNodeAdv selectedNode, IPanelContainer panel)
		{
			// The previous panel is hidden only when a different one is chosen. Colors are applied
			// here but not on a click.
			if (panel != this.CurrentSelectedPanel)
				this.HidePanel(this.CurrentSelectedPanel);

			this.ShowOrRefreshPanel(panel);
			this.UpdatePanelColors(panel);
		}
		private void MonitoringPanel_OnNodeClicked(ExtPSTreeView trView, TreeNodeAdv clickedNode, IPanelContainer panel)
		{
			// Acts only when the clicked node is already the selected one, re-showing its panel.
			if (trView.SelectedNode == clickedNode)
			{
				if(panel != this.CurrentSelectedPanel)
					this.HidePanel(this.CurrentSelectedPanel);

				this.ShowOrRefreshPanel(panel);
			}
		}
		private void ShowOrRefreshPanel(IPanelContainer panelToDisplay)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new InvokePanelFunction(this.ShowOrRefreshPanel), new object[] { panelToDisplay });
				return;
			}

			Control p = panelToDisplay as Control;

			// Containers that are not controls, or are unloaded, are skipped.
			if (p == null || panelToDisplay.IsUnloaded)
				return;

			// Layout is built only when the panel first joins the host. Hidden panels stay as
			// children, so later calls just re-show the panel and bring it on top of the others.
			if (!this.displayPanel.Controls.Contains(p))
			{
				panelToDisplay.BuildLayout("");
				this.displayPanel.Controls.Add(p);
			}

			(panelToDisplay as IWidgetControl).SetPropertyValue(SHOW_DYNAMIC_PANEL, true);

			p.Dock = DockStyle.Fill;
			p.Visible = true;
			p.BringToFront();
		}
		private void HidePanel(IPanelContainer panelToHide)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new InvokePanelFunction(this.HidePanel), new object[] { panelToHide });
				return;
			}

			Control p = panelToHide as Control;
			if (p != null)
			{
				p.Visible = false;
				// Undocking a hidden panel keeps it out of the host's fill layout.
				p.Dock = DockStyle.None;
				(panelToHide as IWidgetControl).SetPropertyValue(SHOW_DYNAMIC_PANEL, false);
			}
		}
		private void OnSynchronizationChanged(object sender, IAttribute attribute)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new InvokeOnSynchronizationChanged(this.OnSynchronizationChanged), new object[] { sender, attribute});
				return;
			}

			EnumAttribute<uint> enumAttr = (EnumAttribute<uint>)attribute;
			if (enumAttr != null)
			{
				// Any value other than 0 or 1 keeps the previous pair, but the pair is still
				// pushed to all panels below.
				if ((uint)enumAttr.AsObject() == 0u)
				{
					this.mainColor = this.notSynchronizedMainColor;
					this.darkColor = this.notSynchronizedDarkColor;
				}
				else if ((uint)enumAttr.AsObject() == 1u)
				{
					this.mainColor = this.synchronizedMainColor;
					this.darkColor = this.synchronizedDarkColor;
				}
			}

			// Each panel under each client owner id receives the current pair.
			foreach (string key in this.ClientOwnerIds)
				foreach (IPanelContainer panel in this.PanelsListClientOwners[key])
					this.UpdatePanelColors(panel);
		}
		private void UpdatePanelColors(IPanelContainer panel)
		{
			// Order is main color first, then dark.
			Color[] colors = new Color[2] { this.mainColor, this.darkColor };
			if (panel != null)
				this.UpdatePanelProperty(panel, _COLORS, colors);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// The base size handling is deferred to the message queue, and is skipped while no
			// window handle exists.
			if(this.IsHandleCreated)
				this.BeginInvoke((MethodInvoker)(() => base.OnSizeChanged(e)));
		}

		/// <summary>
		/// These delegates let BeginInvoke re-post the matching methods with their arguments.
		/// </summary>
		private delegate void InvokeDisplayPanel(IPanelContainer panelToDisplay);
		private delegate void InvokePanelFunction(IPanelContainer panel);
		private delegate void InvokeOnSynchronizationChanged(object sender, IAttribute attribute);
	}
}
