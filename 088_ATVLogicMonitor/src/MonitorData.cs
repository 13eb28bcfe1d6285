/*
 * Tracks which device parameters are being watched, using two groups fetched from a parameters
 * manager: a group of parameters that may be monitored and the group of parameters currently
 * monitored. Initialize has to run first, because it fills the list of authorized Ids and sets
 * both groups that the other methods read. For each saved Id found in the authorized group, it
 * builds a MonitoringParameter snapshot of label and value and adds the same parameter to the
 * monitored group. AddMonitoringParameter repeats that step for one Id at runtime.
 * RefreshParameter copies the current value from the monitored group into the matching snapshot.
 */
namespace ATVLogicMonitor
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Parameters;

    public class MonitorData
    {
        #region Constants

        /// <summary>
        /// Attribute names passed to GetAttribute; the attributes they return are cast to Attribute
        /// before being read as a string or an object.
        /// </summary>
        private const string ParameterAttributeLabel = "LongLabel";
        private const string ParameterAttributeValue = "Value";

        /// <summary>
        /// Path that Initialize loads as the monitored group, and the path it loads as the
        /// authorized group.
        /// </summary>
        private const string MonitoringParametersPath = "MDL#DeviceParameters|GRP#ActiveMonitoringParameterList";
        private const string MonitoringAuthorizedParametersPath = "MDL#ATVLogic|GRP#watch authorized parameters";
        private const string MonitoringCurrentParametersPath = "MDL#ATVLogic|CFG#watch parameters";

        #endregion

        #region Data members

        /// <summary>
        /// Ids of every parameter in the authorized group, appended by Initialize;
        /// AddMonitoringParameter accepts an Id only if it is listed here.
        /// </summary>
        private readonly Collection<string> authorizedParameters;
        /// <summary>
        /// Label and value snapshots of monitored parameters, searched by Code in GetParameter.
        /// </summary>
        private readonly Collection<MonitoringParameter> parameters;
        /// <summary>
        /// Both groups are null until Initialize runs, and stay null if a path does not resolve to
        /// an IGroup, because the cast uses as.
        /// </summary>
        private IGroup monitoredData;
        private IGroup groupAuthorized;

        #endregion

        #region Properties

        public Collection<string> AuthorizedParameters
        {
            get
            {
                return this.authorizedParameters;
            }
        }

        public Collection<MonitoringParameter> Parameters
        {
            get
            {
                return this.parameters;
            }
        }

        public IGroup MonitoredData
        {
            get
            {
                return this.monitoredData;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only the collections are created here, so both groups are still null after construction.
        /// </summary>
        public MonitorData()
        {
            this.authorizedParameters = new Collection<string>();
            this.parameters = new Collection<MonitoringParameter>();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Initialize the monitoring parameters.
        /// </summary>
        /// <param name="pm">Parameters Manager</param>
        /// <param name="CurrentParametersList">List of current parameters to refresh</param>
        public void Initialize(ParametersManagerBrick pm, Collection<string> CurrentParametersList)
        {
            // Load monitored parameters
            this.monitoredData = pm.parameterManagerPort.GetElement(MonitoringParametersPath) as IGroup;

            // Load authorized monitoring parameters
            this.groupAuthorized = pm.parameterManagerPort.GetElement(MonitoringAuthorizedParametersPath) as IGroup;
            // Without an authorized group the Id list stays empty, so every later
            // AddMonitoringParameter call returns false.
            if (this.groupAuthorized != null)
            {
                foreach (IParameter parameter in this.groupAuthorized.GetParameters())
                {
                    this.authorizedParameters.Add(parameter.Id);
                }
            }

            // Add monitored parameters from parameters saved in configuration file
            if ((CurrentParametersList != null) && (this.monitoredData != null) && (this.groupAuthorized != null))
            {

                // Saved Ids that are not in the authorized group are skipped, so a saved list of A
                // and X, where only A is authorized, yields one snapshot.
                foreach (string varID in CurrentParametersList)
                {
                    IParameter findParameter;
                    findParameter = this.groupAuthorized.GetParameter(varID);
                    if (findParameter != null)
                    {
                        MonitoringParameter newParameter = new MonitoringParameter() { Code = findParameter.Id };
                        // Label and Value are copied now; Value changes later only through
                        // RefreshParameter.
                        newParameter.Label = ((Attribute)findParameter.GetAttribute(ParameterAttributeLabel)).AsString();
                        newParameter.Value = ((Attribute)findParameter.GetAttribute(ParameterAttributeValue)).AsObject();
                        this.parameters.Add(newParameter);

                        // The same parameter object goes into the monitored group under its own
                        // Id, which is the key RefreshParameter looks up.
                        this.monitoredData.AddParameter(findParameter, findParameter.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search using ordinal, case-sensitive comparison that returns the first snapshot
        /// whose Code matches, or null if none does.
        /// </summary>
        public MonitoringParameter GetParameter(string parameterID)
        {
            MonitoringParameter varParameter = null;
            for (int index = 0; index < this.parameters.Count; index++)
            {
                if (string.Equals(this.parameters[index].Code, parameterID))
                {
                    varParameter = this.parameters[index];
                    break;
                }
            }

            return varParameter;
        }

        public void RefreshParameter(string parameterName)
        {
            MonitoringParameter paramToRefresh = this.GetParameter(parameterName);
            // Nothing happens when the name has no snapshot, the monitored group is missing, or
            // that group no longer holds the Id.
            if (paramToRefresh != null)
            {
                if (this.monitoredData != null)
                {
                    IParameter paramValue = this.monitoredData.GetParameter(paramToRefresh.Code);
                    if (paramValue != null)
                    {
                        paramToRefresh.Value = ((Attribute)paramValue.GetAttribute(ParameterAttributeValue)).AsObject();
                    }
                }
            }
        }

        public bool AddMonitoringParameter(string parameterId)
        {
            bool isParameterAdded = false;
            if (this.authorizedParameters.Contains(parameterId))
            {
                IParameter parameterData = this.groupAuthorized.GetParameter(parameterId);
                // An Id already in the monitored group is refused, so a second call with the same
                // authorized Id returns false and adds no duplicate snapshot.
                if ((parameterData != null) && (this.monitoredData.GetParameter(parameterId) == null))
                {
                    MonitoringParameter newParameter = new MonitoringParameter() { Code = parameterData.Id };
                    newParameter.Label = ((Attribute)parameterData.GetAttribute(ParameterAttributeLabel)).AsString();
                    newParameter.Value = ((Attribute)parameterData.GetAttribute(ParameterAttributeValue)).AsObject();
                    this.Parameters.Add(newParameter);

                    this.monitoredData.AddParameter(parameterData, parameterData.Id);
                    isParameterAdded = true;
                }
            }

            return isParameterAdded;
        }

        public void DeleteMonitoringParameter(IParameter parameter)
        {
            // A null parameter is ignored, and only the monitored group is changed here.
            if (parameter != null)
            {
                this.MonitoredData.RemoveParameter(parameter.Id);
            }
        }

        #endregion
    }
}
