/*
 * Answers the "EDSFileProvider" service for a device by returning the absolute path of its EDS
 * file as a one-element array, or null when no path is found. It first looks for
 * EDSProviderConfiguration.xml in the device's data folder and, if present, reads the EDSFilePath
 * attribute of its EDSProviderServiceConfig element. Without that file it asks each sub-device
 * offering the same service and returns the first answer that is a one-element array.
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
	public class DeviceDefaultEDSProvider : SynchronousService
	{
		const string CONFIG_FILE_PATH = "./EDSProviderConfiguration.xml";
		const string SERVICE_ID = "EDSFileProvider";		       

		private DeviceBrick deviceOwner;

		public DeviceDefaultEDSProvider(IServiceOwner serviceOwner)
			: base(SERVICE_ID, serviceOwner)
		{			
			// The owner must be a DeviceBrick; any other owner makes this cast throw at
			// construction.
			this.deviceOwner = (DeviceBrick)serviceOwner;
		}

		protected override object[] DoExecute(params object[] arguments)
		{
			object[] retObjects = null;
			XmlReader xmlReader = null;

			try
			{
				
				string configPath = kernel.GetFullAbsoluteDataPath(deviceOwner, CONFIG_FILE_PATH);
				bool fileExists = false;

				// When the data folder is zipped, existence is checked through the files manager
				// instead of on disk.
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
					// The path read from the configuration is resolved against the owner's data
					// folder, as the configuration path itself was.
					string fullPath = kernel.GetFullAbsoluteDataPath(this.deviceOwner, filePath);
					xmlReader.Close();
					retObjects = new object[] { fullPath };
				}
				else
				{
					//
					// retrieve any child device
					// having EDSProvider service
					//
					foreach (IDeviceBrick child in deviceOwner.SubDevices.Values)
					{
						if (child.SynchronousServiceExists(SERVICE_ID))
						{
							// Answers that are null or not exactly one element long are skipped,
							// and the search moves on to the next child.
							object[] retFilePath = child.ExecuteSynchronousDeviceService(SERVICE_ID);

							if (retFilePath != null &&
								retFilePath.Length == 1)
							{
								retObjects = retFilePath;
								break;
							}
						}
					}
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
