/*
 * Serves "SystemEDSFileProvider" for a system device. It reads the EDSFilePath attribute of the
 * EDSProviderServiceConfig element in EDSProviderConfiguration.xml, found in the owner's data
 * folder, and returns that path, resolved, as a one-element array. If the configuration file is
 * absent it returns null and does not fall back to sub-devices.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using System.Xml;
using System.IO;
using Tools.Collection;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using Tools.Xml;
using ParametersManager.Valorizations.Attributes;

namespace DefaultServiceCANopen
{
	[ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
	public class SystemDefaultEDSProvider : SynchronousService
	{

		private SystemDeviceBrick deviceOwner;

		public SystemDefaultEDSProvider(IServiceOwner serviceOwner)
			: base("SystemEDSFileProvider", serviceOwner)
		{						
		}

		protected override object[] DoExecute(params object[] arguments)
		{
			object[] retObjects = null;
			XmlReader xmlReader = null;

			try
			{
				// The owner is cast on every call rather than in the constructor, so an owner that
				// is not a SystemDeviceBrick only fails when the service runs.
				deviceOwner = (SystemDeviceBrick)this.owner;

				string configPath = kernel.GetFullAbsoluteDataPath(deviceOwner, "./EDSProviderConfiguration.xml");
				bool fileExists = false;

				if (kernel.FilesManager.DataFolderZipped)
				{
					fileExists = kernel.FilesManager.IsFileExist(configPath);
				}
				else
				{
					fileExists = File.Exists(configPath);
				}

				if (fileExists)
				{
					xmlReader = Reading.CreateXmlReaderFromFile(kernel.FilesManager, configPath);
					xmlReader.ReadToFollowing("EDSProviderServiceConfig");
					string filePath = xmlReader.GetAttribute("EDSFilePath");
					xmlReader.Close();

					// The configured path is resolved against the owner's data folder, in the same
					// way as the configuration path.
					string fullPath = kernel.GetFullAbsoluteDataPath(this.deviceOwner, filePath);
					retObjects = new object[] { fullPath };
				}

			}
			finally
			{
				if (xmlReader != null)
					xmlReader.Close();
			}

			return retObjects;
		}

	}
}
