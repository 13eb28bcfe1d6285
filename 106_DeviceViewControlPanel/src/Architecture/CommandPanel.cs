/*
 * Hosts the control panel's zone panels in a table and connects them to a CommandPanelManager that
 * monitors their states and commands. LoadCommandPanelZones runs when BuildLayout runs or a reload
 * is requested. It reads each sub-device's zone ids, looks up each zone panel, registers the
 * panel's states and commands with the manager, adds the panel to the table, and then starts the
 * monitoring service. The synchronized and local-forcing states, when their attributes exist, are
 * registered before any zone's states and drive NotifyStopAllCommandPanel. A reload releases the
 * manager, clears the table and loads again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using ParametersManager.Architecture;
using ParametersManager.Descriptors;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using GUILibraryInterfaces.FunctionalPanel;
using DeviceView.ControlPanel.BaseZone;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using KernelInterfaces.Architecture;
using KernelInterfaces.Commun;
using RENLAVO.SysDev.Architecture;

namespace DeviceView.ControlPanel.Architecture
{
	/// <summary>
	/// Description résumée de CommandPanel.
	/// </summary>
	public class CommandPanel : FunctionalPanel
	{
		/// <summary>
		/// Set from the ARCHITECTURE_ELEMENT_OWNER property and nulled on unload, so a later load
		/// fetches it from the property store again.
		/// </summary>
		private SystemDeviceBrick systemDevice;

        /// <summary>
        /// Holds every zone panel found by GetPanel; ids with no panel are skipped;
        /// it is not cleared on unload, so each reload appends again.
        /// </summary>
        private List<ZoneBase> zones = new List<ZoneBase>();
		/// <summary>
		/// Built in AddCommandPanelStates. A value of "NO" disables the panel, and "YES" can enable
		/// it again.
		/// </summary>
		private Common.State isSynchronized;
		/// <summary>
		/// When its value equals Boolean.TrueString, the local forcing screen is shown and the
		/// panel is disabled.
		/// </summary>
		private Common.State isInLocalForcing;

		/// <summary>
		/// Non-null means the zones are loaded. Loading returns early while it is set, and
		/// unloading releases it and sets it back to null.
		/// </summary>
		private CommandPanelManager commandManager;
		/// <summary>
		/// Lets AddToControls post itself to the UI thread through BeginInvoke.
		/// </summary>
		private readonly AddToControlsDelegate addToControlsDelegate;
		private delegate void AddToControlsDelegate(TableLayoutControlCollection controls, Control control);
		private readonly RemoveControlsDelegate removeControlsDelegate;
		private delegate void RemoveControlsDelegate();
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

		#region Constructeur
		public CommandPanel()
		{         
			// Cet appel est requis par le concepteur.
			InitializeComponent();
            // When every cell is filled, the table adds a column for the next zone panel.
            this.tableLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            this.addToControlsDelegate = new AddToControlsDelegate(AddToControls);
            this.removeControlsDelegate = new RemoveControlsDelegate(RemoveControls);
		}
		#endregion 

		#region Cycle de la vie
		public override void SetPropertyValue(string propertyName, object propertyValue)
		{
			// The owner is stored and forwarded to the base, and the method returns so that
			// setting it never triggers a reload.
			if(propertyName.Equals("ARCHITECTURE_ELEMENT_OWNER"))
			{
				systemDevice = propertyValue as SystemDeviceBrick;
				base.SetPropertyValue(propertyName, propertyValue);
                return;
			}

            // The value is ignored. Any other property name is neither handled nor forwarded to
            // the base.
            if (propertyName.Equals("RELOAD_COMMANDPANEL")) this.ReLoadCommandPanelZones();

		}
		public override void BuildLayout(string context)
		{
			// Maintenir la cohérence de représentation de GUILayoutBrick -> Voir base
			base.BuildLayout(context);

            // Runs after the base layout. If no owner can be found, the load does nothing.
            this.LoadCommandPanelZones();
		}
		//RELOAD
        private void ReLoadCommandPanelZones()
        {
            // Unloading first nulls commandManager, so the load below is not skipped by its early
            // return.
            this.UnloadCommandPanelZones();
            this.LoadCommandPanelZones();
        }

		//LOAD
		public void LoadCommandPanelZones()
		{	
			if(this.systemDevice == null)
			{
				this.systemDevice = this.GetPropertyValue("ARCHITECTURE_ELEMENT_OWNER") as SystemDeviceBrick;
				if(this.systemDevice == null) return;
			}
			// Prevents a second load from registering states and zones twice.
			if(this.commandManager != null) return;
			//Creation du manager des commandes
			this.commandManager = new CommandPanelManager(this.systemDevice);
			// With no sub-devices, nothing is registered, but monitoring still starts with empty
			// lists.
			if(this.systemDevice != null && this.systemDevice.SubDevices != null && this.systemDevice.SubDevices.Count >= 1)
			{
				this.commandManager.RegisterZoneIdStates(this.AddCommandPanelStates());
				//POUR TOUTES LES ZONES
				foreach(IDeviceBrick subDevice in this.systemDevice.SubDevices.Values)
				{
					List<string> listZone = this.commandManager.RetreiveDicoZoneIDControl(subDevice.ExtraDataParametersManager);
					if(listZone != null)
					{
						foreach(string zoneId in listZone)
						{
							if(zoneId == null) continue;
						
							// Ids whose panel is missing or is not a ZoneBase give null and are
							// skipped.
							ZoneBase panel = this.GetPanel(zoneId) as ZoneBase;
							//On enregistre la zone
                            if(panel != null) this.zones.Add(panel);
							
							if(panel != null)
							{
								//On recupère les états
								List<Common.State> states = panel.RegisterStates();
                                //On ajoute au MonitorStates
								if(states != null) this.commandManager.RegisterZoneIdStates(states);
								//On recupère les commandes
								List<Common.Command> commands = panel.RegisterCommands();
								//On ajoute au MonitorCommands
								if(commands != null) this.commandManager.RegisterServiceIdCommands(commands);
								// May run later on the UI thread when called from another thread.
								this.AddToControls(this.tableLayoutPanel.Controls, panel);
							}
						}
					}
				}
			}

			//Commande qui permettra de	monitorer les values
			this.commandManager.LaunchMonitoreService();
		}

		//UNLOAD
		private void UnloadCommandPanelZones()
		{
			// A second unload does nothing because the manager is already null.
			if(this.commandManager != null)
			{
				this.commandManager.Release();
				this.commandManager = null;
				this.systemDevice = null;

				if(this.isSynchronized != null) this.isSynchronized.stateChanged -= new Common.ZoneStateValueChangedHandler(this.NotifyStopAllCommandPanel);
	            this.RemoveControls();
			}
		}

		public override void Unload()
		{   
            
            this.UnloadCommandPanelZones();

			// Own teardown happens before the base unload.
			base.Unload();
		}
		#endregion

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandPanel));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// CommandPanel
			// 
			resources.ApplyResources(this, "$this");
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "CommandPanel";

			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = global::GUILibraryInterfaces.Common.PropertyModel.OperationValue.Egal;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = global::GUILibraryInterfaces.Common.PropertyModel.OperationValue.Egal;
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.PSWidgetIdentifer.Operation = global::GUILibraryInterfaces.Common.PropertyModel.OperationValue.Egal;
			this.ResumeLayout(false);

		}
		#endregion
	
		#region Accessible depuis les GUIServices
		#endregion

		#region Delegate manipulation du GUI
		/// <summary>
		/// Off the UI thread, this posts itself with BeginInvoke and returns at once, so the panel
		/// is added asynchronously.
		/// </summary>
		private void AddToControls(TableLayoutControlCollection controls, Control control)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(this.addToControlsDelegate, new object[]{controls, control});
				return;
			}

			controls.Add(control);
		}

		private void RemoveControls()
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(this.removeControlsDelegate);
				return;
			}

			// Removes every zone panel from the table. The zones list keeps its entries.
			this.tableLayoutPanel.Controls.Clear();
		}
		#endregion

		#region Fonctions pour la commande manager
		private List<Common.State> AddCommandPanelStates()
		{
			List<Common.State> states = new List<Common.State>();
			
            // The state id is the attribute's parent id, and the manager groups states under that
            // id.
            IAttribute attSync = this.systemDevice.extraDataParametersManager.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value")as IAttribute;
			if(attSync != null)
			{
				string stateIdSync = attSync.Parent.Id;
                this.isSynchronized = new Common.State(stateIdSync, attSync, "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value", null);
				// Any change to this state, pushed by the manager, re-evaluates the panel's
				// enabled state.
				this.isSynchronized.stateChanged += new Common.ZoneStateValueChangedHandler(this.NotifyStopAllCommandPanel);
				states.Add(this.isSynchronized);
			}

			IAttribute attLocalForcing = this.systemDevice.extraDataParametersManager.GetElement("MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state")as IAttribute;
			if(attLocalForcing != null)
			{
				string stateIdLocalForcing = attLocalForcing.Parent.Id;
				this.isInLocalForcing = new Common.State(stateIdLocalForcing, attLocalForcing, "MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state", null);
				this.isInLocalForcing.stateChanged += new Common.ZoneStateValueChangedHandler(this.NotifyStopAllCommandPanel);
				states.Add(this.isInLocalForcing);
			}
			// The list is empty when neither attribute exists.
			return states;
		}

		public void NotifyStopAllCommandPanel(object sender)
		{
			// The dialog is shown on every notification while local forcing is "True", including
			// notifications caused by sync changes.
			if(this.isInLocalForcing != null && this.isInLocalForcing.value == Boolean.TrueString)
            {
				DisplaySafetyDialogBox safetyDialogBox = new DisplaySafetyDialogBox();
                safetyDialogBox.DisplayLocalForcingScreen(this.kernel);
            }
			
			// For example, Synchronized "NO" disables the panel and calls Initialize on every
			// loaded zone.
			if((this.isSynchronized != null && this.isSynchronized.value == "NO") || (this.isInLocalForcing != null && this.isInLocalForcing.value == Boolean.TrueString))
			{
				this.Enabled = false;

				foreach(ZoneBase zone in this.zones)
				{
                    zone.Initialize();
				}
			}
			else if(this.isSynchronized != null && this.isSynchronized.value == "YES" && this.kernel.UserLevel != UserLevel.Operator)
			{	
				// Reached only when Synchronized is "YES", local forcing is not "True" and the
				// user is not an Operator. In any other case, for example "YES" for an Operator,
				// Enabled keeps its current value.
				this.Enabled = true;
			}
		}
		#endregion
	}
}
