using System;
using System.Collections.Generic;

using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations; 
using ParametersManager.Valorizations.Parameters;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces.Architecture;
using KernelInterfaces.Commun;
using DeviceView.ControlPanel.Common;

namespace DeviceView.ControlPanel.Architecture
{
    /// <summary>
    /// Raised by the background loop, so handlers run on that loop's thread.
    /// </summary>
    public delegate void IStateValueChangedHandler(object sender, MonitoredState state);
    public delegate void ICommandValueChangedHandler(object sender, MonitoredCommand command);

	/// <summary>
	/// Classe propre à chaque interface , 
	/// </summary>
	public class CommandPanelManagerEvents
	{
		//Evenement state value changed
		public IStateValueChangedHandler stateChanged;

		//Evenement State
		public ICommandValueChangedHandler commandChanged;

		///liste des states value a monitorer
		public List<MonitoredState> statesListToMonitore = new List<MonitoredState>();
		///liste des commandes value a monitorer
		public List<MonitoredCommand> commandsListToMonitore = new List<MonitoredCommand>();
			
		public CommandPanelManagerEvents()
		{
			
		}
	}

	/// <summary>
	/// Contrainte d'un manager par carte !! CONCEPT BS
	/// </summary>
	public class CommandPanelManager : ICommandPanelManager, IAsynchronousServiceLauncher
	{
	
		#region Attributes
		private Dictionary<string, List<Common.State>> dicoZoneIdStates = new Dictionary<string, List<Common.State>>();
		private Dictionary<string, List<Common.Command>> dicoZoneIdsCommands = new Dictionary<string, List<Common.Command>>();
	
		private const string SERVICE_ID = "CommandManagerService";
		#endregion

		#region Proprietes
		//IKernel
		public IKernel Kernel{get;set;}
		//Systeme Device qui va etre controle par l'interface
		public SystemDeviceBrick SystemDevice{get;set;}
		//ParameterManager du system device BDR1, BDR2...
		public IParametersManagerPort SystemExtraDataPM{get;set;}
		
		//Evenement propre à la classe, la valeur de la synchronization peut aussi indiquer de la valeur doit on bloquer le component panel
		public CommandPanelManagerEvents commandManagerEvents;

		/// <summary>
		/// Passed to the loop as a ushort; BeforeRun casts it back to ushort, so the two types must
		/// stay the same.
		/// </summary>
		private const ushort synchroFrequency = 200; // Monitoring frequency (in ms)
		#endregion

		
		#region Constructeur
		/// <summary>
		/// Constructeur paramètres du constructeur systemDevice
		/// </summary>
		/// <param name="systemDevice"></param>
		public CommandPanelManager(SystemDeviceBrick systemDevice)
		{
            this.Kernel = systemDevice.Kernel;
            this.SystemDevice = systemDevice;
            this.SystemExtraDataPM = systemDevice.ExtraDataParametersManager;
            // Records in the device's extra data that the command panel is in use.
            IAttribute att = this.SystemExtraDataPM.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#CommandPanelUses|ATB#Name");
            if (att != null) att.ChangeFromString(this, "ControlPanel");
            this.commandManagerEvents = new CommandPanelManagerEvents();
            this.commandManagerEvents.stateChanged += new IStateValueChangedHandler(notifyStateChanged);
            this.commandManagerEvents.commandChanged += new ICommandValueChangedHandler(notifyCommandChanged);
		}
		#endregion

		#region Dispose
		public void Release()
		{
			// The service is stopped before the handlers are detached, so the loop has no chance
			// to call into a half-released manager.
			this.SystemDevice.StopAsynchronousDeviceService(CommandPanelManager.SERVICE_ID);
			
			this.commandManagerEvents.stateChanged -= new IStateValueChangedHandler(notifyStateChanged);
			this.commandManagerEvents.commandChanged -= new ICommandValueChangedHandler(notifyCommandChanged);
		}
		#endregion

		#region Fonction pour les states
		
		/// <summary>
		/// Function to register zones states defined in ControlPanelDevice.
		/// Called by each ControlPanel ZoneII
		/// </summary>
		public void RegisterZoneIdStates(List<Common.State> states)
		{
			// Several zones may share one attribute id. Only the first registration adds a
			// monitored entry, and later ones just join the fan-out list.
			foreach(Common.State state in states)
			{
				if(this.dicoZoneIdStates.ContainsKey(state.Id))
				{
					List<Common.State> listeState = this.dicoZoneIdStates[state.Id];
					listeState.Add(state);
					this.dicoZoneIdStates[state.Id]= listeState;
				}
				else
				{	
					this.dicoZoneIdStates.Add(state.Id, new List<Common.State>{state});
					this.commandManagerEvents.statesListToMonitore.Add(new MonitoredState(state.Id, state.attribute));
				}
			}
		}

		/// <summary>
		/// Evenement state Changed.
		/// Envoi a tous les zones concernees la methode Input, 
		/// permettant la syncronisation avec les machines states
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="state"></param>
		private void notifyStateChanged(object sender, MonitoredState state)
		{
			//Recuperation de la liste des states par Id 
			string Id = state.Id;

			// Every id raised here was registered in RegisterZoneIdStates, so the dictionary
			// lookup always finds its entry.
			foreach(Common.State stateDico in this.dicoZoneIdStates[Id])
			{
				//Affectation de la valeur, et envoi a la methode Input en passant par l'evenement stateChanged
				stateDico.value = state.value;
				// The value is set before the handler is called, because handlers read it from the
				// State.
				stateDico.stateChanged(this);
			}
		}
		#endregion

		#region Fonction pour les commands
		/// <summary>
		/// Function to register zones Commands defined in ControlPanelDevice.
		/// Called by each ControlPanel ZoneII
		/// </summary>
		public void RegisterServiceIdCommands(List<Common.Command> commands)
		{
			foreach(Common.Command command in commands)
			{
				if(this.dicoZoneIdsCommands.ContainsKey(command.Id))
				{
					List<Common.Command> listCommand = this.dicoZoneIdsCommands[command.Id];
					listCommand.Add(command);
					this.dicoZoneIdsCommands[command.Id]= listCommand;
				}
				else
				{
					this.dicoZoneIdsCommands.Add(command.Id, new List<Common.Command>{command});
					this.commandManagerEvents.commandsListToMonitore.Add(new MonitoredCommand(command.Id, command.attribute));
				}
			}
		}

		/// <summary>
		/// Evenement Command Changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="command"></param>
		private void notifyCommandChanged(object sender, MonitoredCommand command)
		{
			//Recuperation de la liste des commandes par Id 
			string Id = command.Id;

			foreach(Common.Command commandDico in this.dicoZoneIdsCommands[Id])
			{
				// The command's service is executed once for each registered Command, including
				// those sharing an id.
				object[] result = this.LaunchCommandService(commandDico.ServiceId);
				commandDico.commandChanged(this, result);
			}
		}
		#endregion

		/// <summary>
		/// Lance la commande qui va permettre de monitorer les states et les commands
		/// </summary>
		/// <returns></returns>
		public bool LaunchMonitoreService()
		{
			//Lancement du monitore service
			this.SystemDevice.ExecuteAsynchronousDeviceService(CommandPanelManager.SERVICE_ID, this, new object[]{synchroFrequency, this.commandManagerEvents});
			return true;
		}

		public object[] LaunchCommandService(string serviceId)
		{
			//Lancement du RW service
			this.Kernel.ServicesManager.SynchronousServiceRegistered(serviceId);
            return this.Kernel.ServicesManager.ExecuteInternalService(serviceId);
		}

		/// <summary>
		/// Retreive the numbers of zone defined in the ExtraDataPM
		/// </summary>
		/// <param name="ParameterManagerToUse"></param>
		/// <returns></returns>
		public List<string> RetreiveDicoZoneIDControl(IParametersManagerPort ParameterManagerToUse)
		{
			List<string> zonesId = new List<string>();
			
			IConfiguration configZones = ParameterManagerToUse.GetElement("MDL#ExtraDataPM|CFG#CommandPanelZones") as IConfiguration;
			if(configZones != null)
			{
				foreach(IParameter parameter in configZones.GetParameters())
				{
					string zoneId = parameter.GetAttribute("panelId").AsString();
					zonesId.Add(zoneId);
				}
			}
			
			return zonesId;
		}

		
		#region IAsynchronousServiceLauncher
		public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
		{
		}
		#endregion
	}

    /// <summary>
    /// Asynchronous Service running in background
    /// </summary>
    [DefaultService(true)]
    public class CommandManagerAsynchronousService : AsynchronousServiceLoop
	{
        #region Constantes
        private const string SERVICE_ID = "CommandManagerService";
        #endregion Constantes

        #region Fields
        private CommandPanelManagerEvents commandPanelManagerEvents;
		#endregion Fields

		#region Constructor
		public CommandManagerAsynchronousService(IDeviceBrick serviceOwner) : base(CommandManagerAsynchronousService.SERVICE_ID, serviceOwner)
		{
			
		}
		#endregion Constructor

		#region Overridden Methods
		public override bool BeforeRun(params object[] arguments)
		{      
			// The interval and events object are only read when exactly two arguments are given;
			// otherwise the loop steps run with no events object.
			if(arguments != null && arguments.Length == 2)
			{
				ushort commandSynchronisationIntervalMs = (ushort)arguments[0];
                this.ChangeWaitTime(commandSynchronisationIntervalMs);
                this.commandPanelManagerEvents = (CommandPanelManagerEvents)(arguments[1]);
			}

            // Seeds the stored command values from current attribute values, so a non-boolean
            // command is not fired on the first step just for differing from an empty start.
            InitializeCommandsValues();

			return true;
		}

		public override object[] AfterRun(bool interupted, params object[] arguments)
		{
			return new object[]{true};
		}

		protected override void DoOneStep()
		{   
            this.ReadAllStates();
            this.ReadAllCommands();
		}

		#endregion Overridden Methods

		#region Private Method
		private void ReadAllStates()
		{
			// Reads each attribute as a string and raises stateChanged only when it differs from
			// the last stored value. The stored value is updated first, so the handlers see the
			// new one.
			for(ushort i=0; i<this.commandPanelManagerEvents.statesListToMonitore.Count; i++)
			{
				MonitoredState monitoredState = this.commandPanelManagerEvents.statesListToMonitore[i];
				string readState = monitoredState.attribute.AsString();

				if((monitoredState.value != readState))
				{
					this.commandPanelManagerEvents.statesListToMonitore[i].value = readState;
					this.commandPanelManagerEvents.stateChanged(this, monitoredState);
				}
			}
		}

		private void ReadAllCommands()
		{
			for(ushort i=0; i<this.commandPanelManagerEvents.commandsListToMonitore.Count; i++)
			{
				MonitoredCommand monitoredCommand = this.commandPanelManagerEvents.commandsListToMonitore[i];
				string readCommand = monitoredCommand.attribute.AsString();
					
				//si boolean, il faut envoyer la commande a chaque fois que la valeur est TrueString
				if(monitoredCommand.attribute.DataType.Id == "Boolean")
				{
					if(readCommand == Boolean.TrueString)
					{
						//Envoi de la commande
						this.commandPanelManagerEvents.commandChanged(this, monitoredCommand);
						//Remettre a false
						this.commandPanelManagerEvents.commandsListToMonitore[i].attribute.ChangeFromString(this, Boolean.FalseString);
					}
				}
				else if((monitoredCommand.value != readCommand))
				{
					this.commandPanelManagerEvents.commandsListToMonitore[i].value = readCommand;
					this.commandPanelManagerEvents.commandChanged(this, monitoredCommand);
				}
			}
		}
        
        /// <summary>
        /// Initialise un tableau de   variables String pour la gestion des valeurs des commands
        /// </summary>
        private void InitializeCommandsValues()
        {
            for (ushort i = 0; i < this.commandPanelManagerEvents.commandsListToMonitore.Count; i++)
            {
                string readCommand = this.commandPanelManagerEvents.commandsListToMonitore[i].attribute.AsString();
                this.commandPanelManagerEvents.commandsListToMonitore[i].value = readCommand;
            }
        }
		#endregion Private Method
	}
}
