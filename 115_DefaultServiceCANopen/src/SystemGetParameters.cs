/*
 * Serves "SystemGetParameters" for a system device. It turns an XML request of Param elements into
 * CANopenParameter requests seeded with "0", lets every sub-device that has a GetParameters
 * service fill them in, and writes the results back as XML under GetParametersRet. If the system
 * device has no sub-devices, it returns a one-element array holding null instead of an XML string.
 */
using System.Collections.Generic;
using System.Text;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using Tools.Xml;
using System.Xml;
using Tools.Collection;

namespace DefaultServiceCANopen
{
	[ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
	public class SystemGetParameters : ParametersIndex
	{
		public SystemGetParameters(IServiceOwner owner)
			: base("SystemGetParameters", owner)
		{

		}
		protected override object[] InternalDoExecute(params object[] arguments)
		{			
			object[] retObjects = null;

            // Re-casts the owner to SystemDeviceBrick; the cast throws if the owner is another
            // kind of device.
            deviceOwner = (SystemDeviceBrick)this.owner;
			if (deviceOwner.SubDevices == null ||
				deviceOwner.SubDevices.Count == 0)
			{
				retObjects = new object[1];
                retObjects[0] = null;
				return retObjects;
			}

			DoubleDictionnary<uint, uint, CANopenParameter> paramRequestDictionary = new DoubleDictionnary<uint, uint, CANopenParameter>();

			XmlReader xmlReader = Reading.CreateXmlReader((string)arguments[0]);
			while (xmlReader.ReadToFollowing("Param"))
			{
				uint index		= uint.Parse(xmlReader.GetAttribute("index"));
				uint subIndex	= uint.Parse(xmlReader.GetAttribute("subIndex"));
				// The "0" seed is what a parameter reports when no child matches it: for example,
				// <Param index="4096" subIndex="1"/> that no child knows comes back with
				// value="0".
				paramRequestDictionary.Add(index, subIndex, new CANopenParameter (index, subIndex, "0"));
			}
			
	
			foreach (IDeviceBrick child in deviceOwner.SubDevices.Values)
			{
				// All children share one request dictionary, so a later child that knows the same
				// key overwrites an earlier child's value.
				if (child.SynchronousServiceExists("GetParameters"))
				{
					child.ExecuteSynchronousDeviceService("GetParameters", paramRequestDictionary);
				}
			}

			string outputBuffer = GenerateOutputBuffer(paramRequestDictionary.Values);			
			retObjects = new object[] { outputBuffer };
			return retObjects;

		}

		private string GenerateOutputBuffer(IEnumerable<CANopenParameter> parameters)
		{
			StringBuilder sb = new StringBuilder();
            XmlWriter writer = Writing.CreateXmlWriter(true, true, sb);
            Writing.StartBuffer(writer, "GetParametersRet");
			

			foreach(CANopenParameter param in parameters)
			{
				writer.WriteStartElement("Param");
				writer.WriteAttributeString("index", param.index.ToString());
				writer.WriteAttributeString("subIndex", param.subIndex.ToString());
				writer.WriteAttributeString("value", param.value);
				writer.WriteEndElement();
			}

			Writing.CloseBuffer(writer);
			return sb.ToString();
		}
	}
}
