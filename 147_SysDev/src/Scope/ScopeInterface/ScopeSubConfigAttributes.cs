using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>
    /// Index of the start and stop triggers in ScopeTriggersArray.
    /// </summary>
    public enum ScopeTriggersNameEnum
    {
        START,
        STOP
    }

    /// <summary>
    /// Configuration of one scope: rate, duration, captured data, its channels (the parameters of
    /// the configuration, in channel order) and its triggers (its sub-configuration Triggers).
    /// </summary>
    public class ScopeSubConfigAttributes
    {
        public ScopeSubConfigAttributes(IConfiguration configuration)
        {
            SelectedRateAttr = (DoubleAttribute)configuration.GetAttribute("SelectedRate");
            SelectedDurationAttr = (DoubleAttribute)configuration.GetAttribute("SelectedDuration");
            CaptureDataEnabledAttr = (BooleanAttribute)configuration.GetAttribute("CaptureDataEnabled");
            CaptureDataDeviceNamesAttr = (ListOfStringsAttribute)configuration.GetAttribute("CaptureDataDeviceNames");
            CaptureDataPathsAttr = (ListOfStringsAttribute)configuration.GetAttribute("CaptureDataPaths");
            CaptureDataValuesAttr = (ListOfStringsAttribute)configuration.GetAttribute("CaptureDataValues");
            ChannelsConfig = new ChannelsConfigAttributes(configuration);
            TriggersConfig = new TriggersConfigAttributes(configuration.GetSubConfiguration("Triggers"));
        }

        public DoubleAttribute SelectedRateAttr { get; private set; }

        public DoubleAttribute SelectedDurationAttr { get; private set; }

        public BooleanAttribute CaptureDataEnabledAttr { get; private set; }

        public ListOfStringsAttribute CaptureDataDeviceNamesAttr { get; private set; }

        public ListOfStringsAttribute CaptureDataPathsAttr { get; private set; }

        public ListOfStringsAttribute CaptureDataValuesAttr { get; private set; }

        public ChannelsConfigAttributes ChannelsConfig { get; private set; }

        public TriggersConfigAttributes TriggersConfig { get; private set; }
    }

    public class ChannelsConfigAttributes
    {
        public ChannelsConfigAttributes(IConfiguration configuration)
        {
            List<ChannelAttributes> channels = new List<ChannelAttributes>();
            foreach (IParameter channel in configuration.GetParameters())
            {
                channels.Add(new ChannelAttributes(channel));
            }
            ChannelsArray = channels.ToArray();
        }

        public ChannelAttributes[] ChannelsArray { get; private set; }
    }

    /// <summary>
    /// A channel: the device and the path of the parameter it shows (an empty path: no parameter).
    /// </summary>
    public class ChannelAttributes
    {
        public ChannelAttributes(IParameter channel)
        {
            ParameterDeviceName = channel.GetAttribute("ParameterDeviceName");
            ParameterPath = (StringAttribute)channel.GetAttribute("ParameterPath");
        }

        public IAttribute ParameterDeviceName { get; private set; }

        public StringAttribute ParameterPath { get; private set; }
    }

    /// <summary>
    /// The selected trigger display and the triggers of each display (the sub-configurations),
    /// by display name.
    /// </summary>
    public class TriggersConfigAttributes
    {
        public TriggersConfigAttributes(IConfiguration configuration)
        {
            SelectedDisplayAttr = configuration.GetAttribute("SelectedDisplay");
            TriggersSubConfigDic = new Dictionary<string, ScopeTriggersSubConfigAttributes>();
            foreach (IConfiguration display in configuration.GetSubConfigurations())
            {
                TriggersSubConfigDic.Add(display.Id, new ScopeTriggersSubConfigAttributes(display));
            }
        }

        public IAttribute SelectedDisplayAttr { get; private set; }

        public Dictionary<string, ScopeTriggersSubConfigAttributes> TriggersSubConfigDic { get; private set; }
    }

    /// <summary>
    /// The acquisition mode and the start and stop triggers (sub-configurations Start and Stop).
    /// </summary>
    public class ScopeTriggersSubConfigAttributes
    {
        public ScopeTriggersSubConfigAttributes(IConfiguration configuration)
        {
            SelectedModeAttr = (StringAttribute)configuration.GetAttribute("SelectedMode");
            ScopeTriggersArray = new ScopeTriggerAttributes[]
            {
                new ScopeTriggerAttributes(configuration.GetSubConfiguration("Start")),
                new ScopeTriggerAttributes(configuration.GetSubConfiguration("Stop"))
            };
        }

        public StringAttribute SelectedModeAttr { get; private set; }

        public ScopeTriggerAttributes[] ScopeTriggersArray { get; private set; }
    }

    /// <summary>
    /// A trigger: its delay, its filter and its conditions (the parameters of the configuration).
    /// </summary>
    public class ScopeTriggerAttributes
    {
        public ScopeTriggerAttributes(IConfiguration configuration)
        {
            SelectedDelayAttr = (DoubleAttribute)configuration.GetAttribute("SelectedDelay");
            SelectedFilterAttr = (DoubleAttribute)configuration.GetAttribute("SelectedFilter");
            List<TriggerConditionAttributes> conditions = new List<TriggerConditionAttributes>();
            foreach (IParameter condition in configuration.GetParameters())
            {
                conditions.Add(new TriggerConditionAttributes(condition));
            }
            TriggerConditionsArray = conditions.ToArray();
        }

        public DoubleAttribute SelectedDelayAttr { get; private set; }

        public DoubleAttribute SelectedFilterAttr { get; private set; }

        public TriggerConditionAttributes[] TriggerConditionsArray { get; private set; }
    }

    /// <summary>
    /// A trigger condition on a parameter of a device: selected or not, its type (GrowingEdge,
    /// FallingEdge, FallingGrowingEdge, WindowsIn, WindowsOut, BinaryAnd, BinaryOr), its values,
    /// whether it has triggered, and how it joins the next condition.
    /// </summary>
    public class TriggerConditionAttributes
    {
        public TriggerConditionAttributes(IParameter condition)
        {
            ParameterDeviceName = condition.GetAttribute("ParameterDeviceName");
            ParameterPath = (StringAttribute)condition.GetAttribute("ParameterPath");
            SelectedAttr = (BooleanAttribute)condition.GetAttribute("Selected");
            TypeAttr = (StringAttribute)condition.GetAttribute("Type");
            Value1Attr = (StringAttribute)condition.GetAttribute("Value1");
            Value2Attr = (StringAttribute)condition.GetAttribute("Value2");
            TriggeredAttr = (BooleanAttribute)condition.GetAttribute("Triggered");
            LinkWithNextConditionAttr = condition.GetAttribute("LinkWithNextCondition");
        }

        public IAttribute ParameterDeviceName { get; private set; }

        public StringAttribute ParameterPath { get; private set; }

        public BooleanAttribute SelectedAttr { get; private set; }

        public StringAttribute TypeAttr { get; private set; }

        public StringAttribute Value1Attr { get; private set; }

        public StringAttribute Value2Attr { get; private set; }

        public BooleanAttribute TriggeredAttr { get; private set; }

        public IAttribute LinkWithNextConditionAttr { get; private set; }
    }
}
