/*
 * Starts the kernel on the test architecture with a single parameters manager brick and checks how
 * its attributes read, write, refuse, convert, save and encode values. ParametersKernel serves as
 * both the techno layer and the remote information provider with do-nothing answers, gives the
 * brick and attributes by paths relative to it, and releases the kernel when disposed. Some tests
 * build attributes directly, without a kernel, to check range and parse rules. Saving the whole
 * architecture needs SaveAllowed registered first.
 */
using System;
using System.IO;
using ArchitectureLayer.Architecture;
using CommonTools.Application;
using CommonTools.IO;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using Xunit;

namespace Tests.Parameters
{
    /// <summary>
    /// Starts the kernel on the test architecture (one parameters manager brick, declared in its
    /// kernel.config) and hands out the brick's port.
    /// </summary>
    public sealed class ParametersKernel : ITechnoLayer, IRemoteInformationProvider, IDisposable
    {
        /// <summary>
        /// This is the brick's element id for the PMTest domain; for other domains the constructor
        /// replaces PMTest with the domain name.
        /// </summary>
        public const string BrickId = "PMTest#DEV#Drive#DeviceModule.CD.ParameterModel";

        private readonly string brickId;

        /// <param name="domain">Domain of the test architecture, also its folder's name (PMTest: Archi).</param>
        public ParametersKernel(string savedData = null, string domain = "PMTest")
        {
            // PMTest's files are in the Archi folder, and every other domain's are in a folder
            // named after the domain, under data/Parameters of the test's base directory. The Bin
            // and Data locations are both set to that folder.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Parameters", domain == "PMTest" ? "Archi" : domain);
            ApplicationInformation.SetAppInfomation("Zallanex Electric", domain, "Bin", folder);
            ApplicationInformation.SetAppInfomation("Zallanex Electric", domain, "Data", folder);
            Kernel = new ArchitectureLayer.Architecture.Kernel();
            FilesManager files = new FilesManager(domain, new string[0]);
            // With no saved data, the kernel initializes from the folder's architecture; otherwise
            // it is rebuilt from the saved text. This object is passed twice, as the techno layer
            // and as the remote information provider.
            bool started = savedData == null
                ? ((IArchiLayer)Kernel).Initialize(this, this, domain, files)
                : ((IArchiLayer)Kernel).InitializeFromData(this, this, savedData, domain, files);
            Assert.True(started);
            brickId = BrickId.Replace("PMTest", domain);
            Brick = Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(brickId);
        }

        public IKernel Kernel { get; private set; }

        public ParametersManagerBrick Brick { get; private set; }

        public IAttribute Attribute(string path)
        {
            // Paths are relative to the brick and joined to its id with '|', for example
            // "MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value".
            return ParametersManager.Valorizations.ElementPath.GetAttribute(brickId + "|" + path, Kernel);
        }

        public void Dispose()
        {
            ((IArchiLayer)Kernel).PrepareToRelease();
        }

        /// <summary>
        /// These members answer null, false or nothing, so the kernel gets no external service
        /// results or remote information. GetDtmID answers PMTest whatever the domain.
        /// </summary>
        public string ExecuteExternalService(string serviceId, string arguments) { return null; }
        public void OnEvent(string eventId, string eventsArgs) { }
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, object serviceOwner, object[] result) { }
        public string GetRemoteInformation(string domainId, string infoId) { return null; }
        public string GetRemoteInformationList(string domainId) { return null; }
        public void NotifyInformationChanged(string infoId, string newValue) { }
        public void NotifyInformationListChanged(string newValue) { }
        public bool SubscribeToRemoteInformationChange(string domainId, string infoId) { return false; }
        public bool UnsubscribeToRemoteInformationChange(string domainId, string infoId) { return false; }
        public string GetDtmID() { return "PMTest"; }
    }

    /// <summary>
    /// Answers the kernel's save check, which the system device answers in a full architecture.
    /// </summary>
    internal sealed class SaveAllowed : ArchitectureLayer.Services.SynchronousService
    {
        public SaveAllowed(ArchitectureLayer.Services.IServiceOwner owner) : base("CheckOperationAllowed", owner) { }

        /// <summary>
        /// Answers a single true, which allows the operation.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments) { return new object[] { true }; }
    }

    public class ParametersManagerTests
    {
        private const string AccValue = "MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value";

        [Fact]
        public void ModelLoadedByTheKernelIsReadAndWrittenByPath()
        {
            using (ParametersKernel pm = new ParametersKernel())
            {
                IAttribute acc = pm.Attribute(AccValue);
                Assert.Equal("30", acc.AsString());
                Assert.True(acc.ChangeFromString(this, "120"));
                // The brick's port sees the change to 120 as an unsigned 16-bit number.
                Assert.Equal((ushort)120, pm.Brick.parameterManagerPort.GetAttribute(AccValue).AsObject());
                Assert.Equal("Yes", GetEthm(pm, "YES"));
            }
        }

        private static string GetEthm(ParametersKernel pm, string code)
        {
            IAttribute ethm = pm.Attribute("MDL#DeviceParameters|CFG#RAM|PRM#ETHM|ATB#Value");
            // The result of the change is ignored; GetEthm answers how the code is displayed, so
            // YES is displayed as Yes.
            ethm.ChangeFromString(null, code);
            return ethm.AsDisplayedValue();
        }

        [Fact]
        public void ValueOutOfTheAttributeRangeIsRefused()
        {
            using (ParametersKernel pm = new ParametersKernel())
            {
                IAttribute acc = pm.Attribute(AccValue);
                // 10000 and 0 are both outside ACC's range, so both are refused and ACC keeps 30.
                // The range service's first result gives the same verdict without changing the
                // value.
                Assert.False(acc.ChangeFromString(this, "10000"));
                Assert.False(acc.ChangeFromString(this, "0"));
                Assert.Equal("30", acc.AsString());
                object[] inRange = pm.Kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", PMServicesType.IsValueInRangeOfAttribute, acc, "10000");
                Assert.Equal(false, inRange[0]);
            }
        }

        [Fact]
        public void ListWithAnItemOutOfRangeOrUnchangedReportsNoChange()
        {
            // The list starts as {1§2}, with § separating items, and UpdateRange limits its items
            // to 0..10.
            ListOfInt16Attribute list = new ListOfInt16Attribute(new BasicType("ListOfInt16", typeof(ListOfInt16Attribute), new Int16Type()), "List", false, "{1§2}");
            list.UpdateRange("[0;10]");
            // One item out of range refuses the whole list, and the same items again count as no
            // change and also answer false; {3} then replaces both items.
            Assert.False(list.ChangeFromString(this, "{1§20}"));
            Assert.False(list.ChangeFromString(this, "{1§2}"));
            Assert.True(list.ChangeFromString(this, "{3}"));
            Assert.Equal("{3}", list.AsString());
        }

        [Fact]
        public void PairWithoutParenthesesOrWithEmptyContentIsRefused()
        {
            PairDoubleAttribute pair = new PairDoubleAttribute(new PairDoubleType(), "Pair", false, "(1;2)");
            // A pair needs parentheses and content: "3;4" and "()" are refused, while "(3;4)" is
            // taken.
            Assert.False(pair.ChangeFromString(this, "3;4"));
            Assert.False(pair._CanParse("()"));
            Assert.True(pair.ChangeFromString(this, "(3;4)"));
            Assert.Equal("(3;4)", pair.AsString());
        }

        [Fact]
        public void ServiceConvertsDisplayedValueToRawAndBack()
        {
            using (ParametersKernel pm = new ParametersKernel())
            {
                IAttribute ethm = pm.Attribute("MDL#DeviceParameters|CFG#RAM|PRM#ETHM|ATB#Value");
                object[] raw = pm.Kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", PMServicesType.GetRawValueFromDisplayedValue, ethm, "Yes");
                Assert.Equal("1", raw[0]);
                object[] displayed = pm.Kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", PMServicesType.GetDisplayedValueFromRawValue, ethm, "1");
                Assert.Equal("Yes", displayed[0]);
            }
        }

        [Fact]
        public void ModelDataSavedAndLoadedBackIsTheSame()
        {
            string saved;
            using (ParametersKernel pm = new ParametersKernel())
            {
                pm.Attribute(AccValue).ChangeFromString(this, "77");
                // SaveAllowed is registered before GetDataToSave, which depends on the
                // CheckOperationAllowed service.
                pm.Kernel.ServicesManager.RegisterSynchronousService(new SaveAllowed(pm.Brick));
                saved = ((IArchiLayer)pm.Kernel).GetDataToSave();
                Assert.Contains("ZippedModelData", saved);
                // SaveModelData and LoadModelData work on one model's data: loading the data saved
                // at 77 over the later 5 brings ACC back to 77.
                string modelData = pm.Brick.SaveModelData("DeviceParameters");
                pm.Attribute(AccValue).ChangeFromString(this, "5");
                pm.Brick.LoadModelData(modelData);
                Assert.Equal("77", pm.Attribute(AccValue).AsString());
            }
            // A second kernel started from the full saved data also gives ACC 77.
            using (ParametersKernel pm = new ParametersKernel(saved))
            {
                Assert.Equal("77", pm.Attribute(AccValue).AsString());
            }
        }

        [Fact]
        public void CommonNotFactVarEncoderPlacesEachParameterAtItsOffsetAndReadsItBack()
        {
            using (ParametersKernel pm = new ParametersKernel())
            {
                IModel model = pm.Brick.GetModel("DeviceParameters");
                byte[] bytes = model.GetFileContent("0.0.8.2", "1");
                Assert.Equal(22, bytes.Length);
                Assert.Equal(3, bytes[0x00]);
                Assert.Equal(new byte[] { 0x02, 0x01 }, new[] { bytes[0x02], bytes[0x03] });
                Assert.Equal(new byte[] { 0x34, 0x12 }, new[] { bytes[0x10], bytes[0x11] });

                // Setting byte 0x00 to 7 and the low byte at 0x10 to 0x78 gives CFG 7 and VFD0
                // 0x1278 = 4728 once the bytes are set back.
                bytes[0x00] = 7;
                bytes[0x10] = 0x78;
                Assert.True(model.SetFileContent("0.0.8.2", "1", bytes));
                Assert.Equal("7", pm.Attribute("MDL#DeviceParameters|CFG#RAM|PRM#CFG|ATB#Value").AsString());
                Assert.Equal("4728", pm.Attribute("MDL#DeviceParameters|CFG#RAM|PRM#VFD0|ATB#Value").AsString());
            }
        }

        [Fact]
        public void Params16bitsEncoderWritesOneLittleEndianWordPerParameterAndReadsThemBack()
        {
            using (ParametersKernel pm = new ParametersKernel())
            {
                IModel model = pm.Brick.GetModel("DeviceParameters");
                // Params16 holds one little-endian word per parameter: 30, 0 is ACC's 30, and
                // 0x02, 0x01 is AUBD's 0x0102 = 258.
                Assert.Equal(new byte[] { 30, 0, 0x02, 0x01 }, model.GetFileContent("Params16", "1"));
                // Writing 0x2C, 0x01 sets ACC to 0x012C = 300, and 5, 0 sets AUBD to 5.
                Assert.True(model.SetFileContent("Params16", "1", new byte[] { 0x2C, 0x01, 5, 0 }));
                Assert.Equal("300", pm.Attribute(AccValue).AsString());
                Assert.Equal("5", pm.Attribute("MDL#DeviceParameters|CFG#RAM|PRM#AUBD|ATB#Value").AsString());
            }
        }

        [Fact]
        public void NumberBeyondSixteenBitsIsRefusedRatherThanWrappedIntoTheRange()
        {
            using (ParametersKernel pm = new ParametersKernel())
            {
                IAttribute acc = pm.Attribute(AccValue);
                // 65537 is 0x10001 and would wrap to 1 if cut to 16 bits; instead it is refused,
                // and ACC stays 30.
                Assert.False(acc.ChangeFrom(this, 65537));
                Assert.Equal("30", acc.AsString());
            }
        }
    }
}
