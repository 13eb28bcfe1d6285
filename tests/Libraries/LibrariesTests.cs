/*
 * Checks three libraries without a kernel: the consistency checker and component installer on XML
 * product bases, the logic data project's serialisation round trip, and the UI message wrapper.
 * Each test builds its input in memory, from inline XML strings or from blocks added through
 * DataProject.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using AtvLogicDataProject.Architecture;
using AtvLogicDataProject.FunctionBlocks;
using Consistency;
using IDTMUIMessaging;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.Libraries
{
    public class ConsistencyTests
    {
        /// <summary>
        /// Wraps LoadXml so that tests can build documents inline; malformed XML throws here.
        /// </summary>
        private static XmlDocumentCom Xml(string xml)
        {
            XmlDocumentCom doc = new XmlDocumentCom();
            doc.LoadXml(xml);
            return doc;
        }

        /// <summary>
        /// A product base with one installed component, Drives 2.1, and no packages.
        /// </summary>
        private const string Base = "<ProductBase><Components><Component name='Drives' version='2.1'/></Components><Packages/></ProductBase>";

        [Fact]
        public void OlderComponentThanTheInstalledOneIsRefusedWithItsCode()
        {
            XmlDocumentCom db = Xml(Base);
            ErrorList errors = new ConsistencyChecker().CheckConsistency(
                Xml("<MSI><Information name='Drives' version='1.9'/></MSI>").GetXmlDocument(), db.GetXmlDocument());

            Assert.True(errors.hasErrors);
            // Installing Drives 1.9 over 2.1 is refused with Error-001, and the next assert shows
            // the base still holds version 2.1.
            Assert.Contains("Error-001 The component Drives that will be installed is already installed in a higher version.", errors.DumpToString());
            Assert.Contains("version=\"2.1\"", db.InnerXml());
        }

        [Fact]
        public void ComponentInstallerInstallsThenRemovesAComponent()
        {
            XmlDocumentCom db = Xml(Base);
            ComponentInstaller installer = new ComponentInstaller();

            ErrorList messages = installer.InstallComponent(Xml("<MSI><Information name='Logic' version='1.0'/></MSI>"), db);
            Assert.False(messages.hasErrors);
            Assert.Contains("The component Logic has been successfully installed.", messages.DumpToString());
            Assert.NotNull(db.GetXmlDocument().SelectSingleNode("/ProductBase/Components/Component[@name='Logic' and @version='1.0']"));

            // Removal names the component inside a package element. Only Logic leaves the base,
            // while Drives stays.
            installer.RemoveComponent(Xml("<MSI><Package name='P' version='1'><Components><Component name='Logic' version='1.0'/></Components></Package></MSI>"), db);
            Assert.Null(db.GetXmlDocument().SelectSingleNode("/ProductBase/Components/Component[@name='Logic']"));
            Assert.NotNull(db.GetXmlDocument().SelectSingleNode("/ProductBase/Components/Component[@name='Drives']"));
        }
    }

    public class DataProjectTests
    {
        private static FunctionBlock Add(DataProject project, FunctionBlockParamType type, InputOutputParameterInternal.InputOutputParameterInternalType port)
        {
            // The block is named after its type, which is also set on it. It gets one BOOLEAN port
            // named p in the requested direction and is placed at (10, 20) on workspace 0.
            FBParam param = new FBParam(type.ToString(), 1, 0, "c") { Type = type };
            Collection<InputOutputParameterInternal> ports = new Collection<InputOutputParameterInternal>
            {
                new InputOutputParameterInternal(port, "p", "BOOLEAN", "0", "0", 1)
            };
            return project.AddFB(new PointF(10, 20), param, ports, 0);
        }

        [Fact]
        public void SerialiseThenDeserialiseGivesBackTheBlocksAndLinks()
        {
            DataProject project = new DataProject();
            project.Initialize(new SizeF(200, 800));
            FunctionBlock input = Add(project, FunctionBlockParamType.DiscreteInput, InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort);
            FunctionBlock output = Add(project, FunctionBlockParamType.DiscreteOutput, InputOutputParameterInternal.InputOutputParameterInternalType.InputPort);
            // Links the input block's output port to the output block's input port on workspace 0.
            // A null or empty id would mean no link was made.
            string link = project.AddLink(input.HmiParameters.Name, input.ParametersList[0].HmiName,
                output.HmiParameters.Name, output.ParametersList[0].HmiName, 0);
            Assert.False(string.IsNullOrEmpty(link));

            DataProject copy = DataProject.Deserialise(project.Serialise());

            Assert.Equal(project.GetFunctionBlocks(0).Select(b => b.HmiParameters.Name), copy.GetFunctionBlocks(0).Select(b => b.HmiParameters.Name));
            FBLink restored = copy.GetLink(link, 0);
            Assert.Equal(input.HmiParameters.Name, restored.LinkParam.OriginFB);
            Assert.Equal(output.ParametersList[0].HmiName, restored.LinkParam.DestinationPort);
            // Besides the blocks and the link, the copy must hold 3 workspaces.
            Assert.Equal(3, copy.Workspace.Count);
        }
    }

    public class UIComMessageTests
    {
        private static object PassOn(GetInfoRsp response)
        {
            // Serialises the response into a message and builds a second message from those bytes,
            // so Deserialize works only on the transferred data, not on the original object.
            return new UiComResponseMessage(new UiComResponseMessage(response).GetSerialisedData()).Deserialize();
        }

        [Fact]
        public void AMessageOfTheProgramComesBackAndOneCarryingAnotherTypeIsRefused()
        {
            GetInfoRsp copy = (GetInfoRsp)PassOn(new GetInfoRsp("Panel") { InfoId = "Items", Value = new List<string> { "A", "B" } });
            Assert.Equal(new List<string> { "A", "B" }, copy.Value);

            // A List<string> value survives the round trip, while a StringBuilder value is
            // expected to be refused with SerializationException on the way back.
            Assert.Throws<SerializationException>(() => PassOn(new GetInfoRsp("Panel") { InfoId = "Text", Value = new StringBuilder("A") }));
        }
    }
}
