/*
 * Base class for the zone panels that CommandPanel hosts. Subclasses supply the states and
 * commands to register and an Initialize reset. The helpers build State and Command objects from
 * attribute paths in the system device's extra-data parameter manager and write values back to it.
 * The extra-data manager is found only when the KERNEL property arrives, so the helpers need that
 * property set first. Two flags decide Enabled together, so a zone is enabled only when it is both
 * enabled and allowed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;
using GUILibraryInterfaces.FunctionalPanel;
using static GUILibraryInterfaces.Common.PropertyModel;
using ArchitectureLayer.Architecture;
using KernelInterfaces.Architecture;
using KernelInterfaces.Commun;
using DD.FM.Architecture;

namespace DeviceView.ControlPanel.BaseZone
{
	/// <summary>
	/// Base class for all ZoneX panel to share the main behaviors
	/// </summary>
	public abstract class ZoneBase : FunctionalPanel
	{
		/// <summary>
		/// Stays null until KERNEL is set, and every path helper dereferences it.
		/// </summary>
		private ParametersManagerBrick extraDataSystemDevice;
		/// <summary>
		/// Starts false, so a zone is disabled until EnabledZone(true) is called.
		/// </summary>
		private bool zoneEnabled;
		private bool zoneAllowed = true;

		#region Cycle de la vie
		public override void SetPropertyValue(string propertyName, object propertyValue)
		{
			if(propertyName == "KERNEL")
			{
				// Builds the extra data manager id from the incoming kernel's DomainId and looks it
				// up in that same kernel.
				string extraDataPMID = ((IKernel)propertyValue).DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
				this.extraDataSystemDevice = ((IKernel)propertyValue).ElementsProvider.GetElement<ParametersManagerBrick>(extraDataPMID);
			}

			// Every property, including KERNEL, is forwarded to the base.
			base.SetPropertyValue(propertyName, propertyValue);

		}
		#endregion

		#region CommandPanel interface connection Registration
		public List<Common.State> RegisterStates()
		{   
			// May return null, and CommandPanel skips a null list.
			return this.StatesPathToRegister();
		}

		protected abstract List<Common.State> StatesPathToRegister();

		public List<Common.Command> RegisterCommands()
		{   
			return this.CommandsPathToRegister();
		}

		protected abstract List<Common.Command> CommandsPathToRegister();
		#endregion 

		#region Abstract Methods
		public abstract void Initialize();
		#endregion 

		#region Utils

		/// <summary>
		/// Internal Functions for threads special events a causes des problemes possibles et croix rouge
		/// </summary>
		/// <param name="statePath"></param>
		/// <returns></returns>
		protected Common.State RetreiveStateFromPath(string statePath)
		{   
			Common.State state = null;

			// When the path is not found, null is returned instead of a state.
			IAttribute attributeState = this.extraDataSystemDevice.GetElement(statePath) as IAttribute;
			if(attributeState != null)
			{
				// Using the parent's id gives attributes of the same parameter a shared id, so the
				// manager groups them.
				state = new Common.State(attributeState.Parent.Id, attributeState, statePath, null);
			}    
			return state;
		}

		protected Common.Command RetreiveCommandFromPath(string commanddPath)
		{
			Common.Command command = null;
			IAttribute commandAttribute = this.extraDataSystemDevice.GetElement(commanddPath) as IAttribute;
			if(commandAttribute != null)
			{
				command = new Common.Command(commandAttribute.Parent.Id, commandAttribute, commanddPath, null);
			}    
			return command;
		}

		protected bool WriteCommand_StateInExtraPM(string attributeToWritePath, object value)
		{
			IAttribute attributeToWrite = this.extraDataSystemDevice.GetElement(attributeToWritePath) as IAttribute;
			if(attributeToWrite != null)
			{
				// Returns true even when the path is not found. A null value fails on ToString.
				attributeToWrite.ChangeFromString(this,value.ToString());
			}
			return true;
		}

		protected void EnabledZone(bool activated)
		{
			// Off the UI thread, this reposts itself through BeginInvoke and returns, so the
			// change is applied later.
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(delegate()
				{
					this.EnabledZone(activated);
				}));
				return;
			}

			this.zoneEnabled = activated;
			// For example, EnabledZone(true) while not allowed gives Enabled false. A later
			// AllowedZone(true) then gives true.
			if(this.zoneAllowed ==true)
			{
				this.Enabled = activated;
			}
			else
			{
				this.Enabled = false;
			}
		}

		protected void AllowedZone(bool allowed)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(delegate()
				{
					this.AllowedZone(allowed);
				}));
				return;
			}

			// The allowed flag is stored even when the enabled flag keeps the control disabled.
			this.zoneAllowed = allowed;
			if(this.zoneEnabled ==true)
			{
				this.Enabled = allowed;
			}
			else
			{
				this.Enabled = false;
			}
		}
		#endregion
		
		//Méthode requise pour le Concepteur
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoneBase));
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "ZoneBase";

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
	}
}
