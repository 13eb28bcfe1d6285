/*
 * Serves "SystemSetParameters" for a system device. It parses an XML request of Param elements
 * that carry index, subIndex and value attributes, then forwards the whole set to every sub-device
 * that offers SetParameters, and returns an empty array.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using Tools.Xml;
using System.Xml;
using Tools.Collection;

namespace DefaultServiceCANopen
{
	[ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
	public class SystemSetParameters : ParametersIndex
	{
		public SystemSetParameters(IServiceOwner serviceOwner)
			: base("SystemSetParameters", serviceOwner)
		{

		}
		protected override object[] InternalDoExecute(params object[] arguments)
		{
			DoubleDictionnary<uint, uint, CANopenParameter> paramRequestDictionary = new DoubleDictionnary<uint, uint, CANopenParameter>();

			XmlReader xmlReader = Reading.CreateXmlReader((string)arguments[0]);
			while (xmlReader.ReadToFollowing("Param"))
			{
				// index and subIndex must be decimal text; a missing attribute or a hex form such
				// as "0x1000" makes uint.Parse throw.
				uint index		= uint.Parse(xmlReader.GetAttribute("index"));
				uint subIndex	= uint.Parse(xmlReader.GetAttribute("subIndex"));
				string value	= xmlReader.GetAttribute("value");
				CANopenParameter param = new CANopenParameter(index, subIndex, value);
				paramRequestDictionary.Add(index, subIndex, param);
			}
			
	
			// Each child receives the same dictionary and applies only the keys it has indexed.
			foreach (IDeviceBrick child in deviceOwner.SubDevices.Values)
			{
				if (child.SynchronousServiceExists("SetParameters"))
				{
					child.ExecuteSynchronousDeviceService("SetParameters", paramRequestDictionary);
				}
			}

			return new object[0];		

		}

		}
}
