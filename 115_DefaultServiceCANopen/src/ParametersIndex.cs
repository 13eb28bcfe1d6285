/*
 * Base for the parameter services. On the first call it builds a lookup from (COIndex, COSubIndex)
 * to parameter across every model and root configuration of the owning device, and then it hands
 * each call to the subclass through InternalDoExecute. While building, it subscribes to the Value
 * attribute of each indexed parameter, so any later change raises "OnParameterChanged" through the
 * services manager.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using Tools.Collection;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using Tools.Xml;
using ParametersManager.Valorizations.Attributes;

namespace DefaultServiceCANopen
{
	public abstract class ParametersIndex : SynchronousService
	{

        /// <summary>
        /// Stays null until the first DoExecute builds it.
        /// </summary>
        protected DoubleDictionnary<uint, uint, IParameter> indexDictionary;
		private bool firstExecution;
        protected DeviceBrick deviceOwner;

        protected ParametersIndex(string serviceId, IServiceOwner serviceOwner)
			: base(serviceId, serviceOwner)
		{
			this.firstExecution = true;
            this.deviceOwner = (DeviceBrick)serviceOwner;
		}

        protected abstract object[] InternalDoExecute(params object[] arguments);

        private void BuildDictionary()
		{
			this.indexDictionary = new DoubleDictionnary<uint, uint, IParameter>();
			
			foreach(IModel model in deviceOwner.ParametersManager.GetModels())
			{
				foreach(IConfiguration config in model.GetRootConfigurations())
				{
					BuildDictionary(config);
				}
			}
		}
		private void BuildDictionary(IConfiguration config)
		{
			foreach (IParameter parameter in config.GetParameters())
			{
				IAttribute indexAttribute = parameter.GetAttribute("COIndex");
				if (indexAttribute != null)
				{
					IAttribute subIndexAttribute = parameter.GetAttribute("COSubIndex");
					if (subIndexAttribute != null)
					{
						// The handler is attached before the keys are parsed and before the
						// duplicate check, so a parameter whose key is already taken still raises
						// change events.
						parameter.GetAttribute("Value").ValueChanged += new IAttributeValueChangedHandler(OnAttributeChanged);

						// Keys must be plain decimal text; a form such as "0x1000" makes
						// uint.Parse throw and stops the build.
						uint index = uint.Parse(indexAttribute.AsString());
						uint subIndex = uint.Parse(subIndexAttribute.AsString());
						// The first parameter found for a key is kept: each configuration's own
						// parameters are visited before its sub-configurations, depth first.
						if (!indexDictionary.ContainsKeys(index, subIndex))
						{
							indexDictionary.Add(index, subIndex, parameter);
						}
					}
				}
			}

			foreach(IConfiguration subConfig in config.GetSubConfigurations())
			{
				BuildDictionary(subConfig);
			}
		}

        private void OnAttributeChanged(object sender, IAttribute attribute)
        {
            // notify an attribute value has changed
            kernel.ServicesManager.NotifyEvent("OnParameterChanged", "");
        }

        protected override object[] DoExecute(params object[] arguments)
		{
			if (firstExecution)
			{
				BuildDictionary();
				// The flag is cleared only after the build completes, so a build that throws is
				// tried again on the next call.
				firstExecution = false;
			}
			return InternalDoExecute(arguments);

		}
	}
}
