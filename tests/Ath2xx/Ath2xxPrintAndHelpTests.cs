/*
 * Starts the shipped ATH2xx architecture with a help module spliced into its kernel configuration
 * and checks two services: the printable parameter table and the help file lookup. The constructor
 * patches kernel.config before the kernel starts. xUnit creates one instance per test, so each
 * test gets its own domain, and Dispose releases it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ArchitectureLayer.Architecture;
using CommonDomain.HelpManager.Architecture;
using ParametersManager.Architecture;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Ath2xx
{
    [Collection("Protocols")]
    public class Ath2xxPrintAndHelpTests : IDisposable
    {
        /// <summary>A help manager beside the ATH2xx architecture, with the parameters manager it loads the help model into.</summary>
        private const string HelpModule =
            "<Module id='HelpModule' dataFolder='data'><Brick id='HelpModule.PM' type='ParametersManager.Architecture.ParametersManagerBrick'/>" +
            "<Brick id='HelpModule.HelpManager' type='CommonDomain.HelpManager.Architecture.HelpManagerBrick'>" +
            "<Connect consumedPort='HelpBrickPm' element='HelpModule#HelpModule.PM' providedPort='ParametersManagerPort'/></Brick></Module></StaticTopology>";

        /// <summary>
        /// Built in the constructor and released in Dispose after each test.
        /// </summary>
        private readonly ShippedDomain ath2xx;
        private readonly IKernel kernel;

        /// <summary>
        /// The shipped ATH2xx architecture folder, started as the frame starts it.
        /// </summary>
        public Ath2xxPrintAndHelpTests()
        {
            // The callback gets the architecture folder before startup; HelpModule ends with its
            // own </StaticTopology>, so the replacement inserts the help module as the last one.
            ath2xx = new ShippedDomain("ATH2xx", folder =>
            {
                string config = Path.Combine(folder, "kernel.config");
                File.WriteAllText(config, File.ReadAllText(config).Replace("</StaticTopology>", HelpModule));
            });
            kernel = ath2xx.Kernel;
        }

        [Fact]
        public void PrintedParameterListGivesTheModelValuesInTheDriveColumns()
        {
            ParametersManagerBrick device = kernel.ElementsProvider.GetElement<ParametersManagerBrick>("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel");
            // LSP is set to 150 so its printed current-value cell can be matched.
            device.parameterManagerPort.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LSP|ATB#Value").ChangeFromString(this, "150");

            XmlDocument table = new XmlDocument();
            table.LoadXml(ath2xx.Loader.ExecuteInternalService("GetParameterTableToPrint", "MDL#DeviceParameters|GRP#ParametersListDataSources.TVMenu.MWParameters"));

            // The FdtMapping for CurrentValue names the column that carries current values,
            // ActiveConfValue.
            Assert.Equal("ActiveConfValue", ((XmlElement)table.SelectSingleNode("//FdtMapping[@fdtId='CurrentValue']")).GetAttribute("id"));
            List<string> lsp = new List<string>();
            foreach (XmlElement cell in table.SelectNodes("//Parameter[@id='LSP']/Attribute"))
            {
                // Each cell becomes colId=value; the Modified cell has an empty value, which gives
                // "Modified=".
                lsp.Add(cell.GetAttribute("colId") + "=" + cell.GetAttribute("value"));
            }
            Assert.Equal(new[] { "Code=LSP", "LongLabel=Low speed", "ActiveConfValue=150", "MinValue=0", "MaxValue=500", "Modified=" }, lsp);
        }

        [Fact]
        public void HelpFileTheHelpManagerNamesIsCheckedByTheDrive()
        {
            HelpManagerBrick help = kernel.ElementsProvider.GetElement<HelpManagerBrick>("ATH2xx#HelpModule#HelpModule.HelpManager");
            // Registers a help model whose single parameter, Drive::Topic::1033, points to
            // ATH2xx.chm for language 1033.
            help.RegisterHelpBrick(help,
                "<Model id='Help'><Attributes><Attribute id='HelpContext' dataTypeId='String'/><Attribute id='NavigationType' dataTypeId='UInt32'/></Attributes>" +
                "<Parameters><Parameter id='Drive::Topic::1033'><AttributeReference id='HelpContext' defaultValue='10'/><AttributeReference id='NavigationType' defaultValue='0'/></Parameter></Parameters>" +
                "<Configurations><Configuration id='" + help.Id + "'><ParameterReference id='Drive::Topic::1033'/></Configuration></Configurations></Model>",
                "<Device ID='" + help.Id + "'><Device ID='Drive'><LocalizedInfo DisplayName='Drive' MimeType='application/chm' Path='ATH2xx.chm' LanguageCode='1033'/></Device></Device>");

            // Before the file exists, the lookup gives null; the first log check below expects
            // this case.
            Assert.Null(help.GetHelpData("Drive::Topic::1033"));
            // The drive looks for the file in the program's folder: there, its hash is none of the accepted ones.
            string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HelpManagerBrick).Assembly.CodeBase).LocalPath), "ATH2xx.chm");
            File.WriteAllText(file, "help");
            // Two lookups with the file present, and both still give null.
            Assert.Null(help.GetHelpData("Drive::Topic::1033"));
            Assert.Null(help.GetHelpData("Drive::Topic::1033"));
            // Deleted at once so the program's folder holds no leftover ATH2xx.chm for later runs.
            File.Delete(file);

            // The log must hold both messages: the missing file from the first lookup and the
            // invalid one from the later lookups.
            Assert.Contains(ath2xx.Log, line => line.Contains("The help file does not exist."));
            Assert.Contains(ath2xx.Log, line => line.Contains("The help file is not valid."));
        }

        public void Dispose()
        {
            ath2xx.Dispose();
        }
    }
}
