using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>
    /// The attributes the scope shares with the devices' scope services, read from a scope model:
    /// its configuration (root configuration ScopeConfig: the selected scope and one
    /// sub-configuration per scope), its acquisition state (ScopeAcquisition), the links from the
    /// channels to their traces (ScopeTraceChannelLinks: one parameter per channel, in channel
    /// order) and the traces (ScopeTraces: one parameter per trace, by trace id).
    /// </summary>
    public class ScopeInterfaceAttributes
    {
        #region Constants
        private const string _SCOPE_CONFIG = "ScopeConfig";
        private const string _SCOPE_ACQUISITION = "ScopeAcquisition";
        private const string _SCOPE_TRACE_CHANNEL_LINKS = "ScopeTraceChannelLinks";
        private const string _SCOPE_TRACES = "ScopeTraces";
        #endregion

        #region Constructors
        public ScopeInterfaceAttributes(IModel scopeModel)
        {
            ScopeConfig = new ScopeConfigAttributes(scopeModel.GetConfiguration(_SCOPE_CONFIG));
            ScopeAcquisition = new ScopeAcquisitionAttributes(scopeModel.GetConfiguration(_SCOPE_ACQUISITION));
            ScopeTraceChannelLinks = new ScopeTraceChannelLinksAttributes(scopeModel.GetConfiguration(_SCOPE_TRACE_CHANNEL_LINKS));
            ScopeTraces = new ScopeTracesAttributes(scopeModel.GetConfiguration(_SCOPE_TRACES));
        }
        #endregion

        #region Properties
        public ScopeConfigAttributes ScopeConfig { get; private set; }

        public ScopeAcquisitionAttributes ScopeAcquisition { get; private set; }

        public ScopeTraceChannelLinksAttributes ScopeTraceChannelLinks { get; private set; }

        public ScopeTracesAttributes ScopeTraces { get; private set; }
        #endregion
    }

    /// <summary>
    /// The selected scope and the configuration of each scope, by scope name.
    /// </summary>
    public class ScopeConfigAttributes
    {
        public ScopeConfigAttributes(IConfiguration configuration)
        {
            SelectedScopeAttr = configuration.GetAttribute("SelectedScope");
            ScopeSubConfigDic = new Dictionary<string, ScopeSubConfigAttributes>();
            foreach (IConfiguration scope in configuration.GetSubConfigurations())
            {
                ScopeSubConfigDic.Add(scope.Id, new ScopeSubConfigAttributes(scope));
            }
        }

        public IAttribute SelectedScopeAttr { get; private set; }

        public Dictionary<string, ScopeSubConfigAttributes> ScopeSubConfigDic { get; private set; }
    }

    /// <summary>
    /// State of the acquisition. The services ask for a new state (ScopeStateNew); the asked state
    /// becomes the current one, and the current one the last.
    /// </summary>
    public class ScopeAcquisitionAttributes
    {
        public ScopeAcquisitionAttributes(IConfiguration configuration)
        {
            StatusAttr = configuration.GetAttribute("Status");
            ScopeConfigChangedAttr = (BooleanAttribute)configuration.GetAttribute("ScopeConfigChanged");
            ScopeStateCurrentAttr = configuration.GetAttribute("ScopeStateCurrent");
            ScopeStateLastAttr = configuration.GetAttribute("ScopeStateLast");
            ScopeStateNewAttr = configuration.GetAttribute("ScopeStateNew");
            RemainingRecordingTimeAttr = configuration.GetAttribute("RemainingRecordingTime");
            ScopeStateNewAttr.ValueChanged += OnScopeStateNewChanged;
        }

        public IAttribute StatusAttr { get; private set; }

        public BooleanAttribute ScopeConfigChangedAttr { get; private set; }

        public IAttribute ScopeStateCurrentAttr { get; private set; }

        public IAttribute ScopeStateLastAttr { get; private set; }

        public IAttribute ScopeStateNewAttr { get; private set; }

        public IAttribute RemainingRecordingTimeAttr { get; private set; }

        private void OnScopeStateNewChanged(object sender, IAttribute attribute)
        {
            ScopeStateLastAttr.ChangeFromString(sender, ScopeStateCurrentAttr.AsString());
            ScopeStateCurrentAttr.ChangeFromString(sender, attribute.AsString());
        }
    }

    /// <summary>
    /// The link of each channel (in channel order) to its traces.
    /// </summary>
    public class ScopeTraceChannelLinksAttributes
    {
        public ScopeTraceChannelLinksAttributes(IConfiguration configuration)
        {
            List<ScopeTraceChannelLinkAttributes> links = new List<ScopeTraceChannelLinkAttributes>();
            foreach (IParameter link in configuration.GetParameters())
            {
                links.Add(new ScopeTraceChannelLinkAttributes(link));
            }
            ChannelsLinksArray = links.ToArray();
        }

        public ScopeTraceChannelLinkAttributes[] ChannelsLinksArray { get; private set; }
    }

    /// <summary>
    /// The traces of a channel: the index of the active one, and the id of each trace (attributes
    /// Trace0, Trace1 ... give the traces of index 0, 1 ...).
    /// </summary>
    public class ScopeTraceChannelLinkAttributes
    {
        private const string _TRACE_PREFIX = "Trace";

        public ScopeTraceChannelLinkAttributes(IParameter link)
        {
            ActiveTraceAttr = (Int32Attribute)link.GetAttribute("ActiveTrace");
            TracesAttrsDic = new Dictionary<int, IAttribute>();
            foreach (KeyValuePair<string, IExtendedAttribute> attribute in link.GetAttributes())
            {
                int index;
                if (attribute.Key.StartsWith(_TRACE_PREFIX) && int.TryParse(attribute.Key.Substring(_TRACE_PREFIX.Length), out index))
                {
                    TracesAttrsDic.Add(index, attribute.Value);
                }
            }
        }

        public Int32Attribute ActiveTraceAttr { get; private set; }

        public Dictionary<int, IAttribute> TracesAttrsDic { get; private set; }
    }

    /// <summary>
    /// The traces, by trace id.
    /// </summary>
    public class ScopeTracesAttributes
    {
        public ScopeTracesAttributes(IConfiguration configuration)
        {
            TracesDic = new Dictionary<string, ScopeTraceAttributes>();
            foreach (IParameter trace in configuration.GetParameters())
            {
                TracesDic.Add(trace.Id, new ScopeTraceAttributes(trace));
            }
        }

        public Dictionary<string, ScopeTraceAttributes> TracesDic { get; private set; }
    }

    /// <summary>
    /// The points of a trace, written "+{(x;y)§(x;y)...}".
    /// </summary>
    public class ScopeTraceAttributes
    {
        public ScopeTraceAttributes(IParameter trace)
        {
            TraceAttr = trace.GetAttribute("Trace");
        }

        public IAttribute TraceAttr { get; private set; }
    }
}
