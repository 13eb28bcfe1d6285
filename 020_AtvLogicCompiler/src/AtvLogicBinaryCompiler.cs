using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using ArchitectureLayer.Architecture;
using AtvLogicDataProject.Architecture;
using AtvLogicDataProject.Config;
using AtvLogicDataProject.FunctionBlocks;
using AtvLogicInterfaces;
using AtvLogicCompiler.Properties;
using ParametersManager.Drive;

namespace AtvLogicCompiler
{
    /// <summary>
    /// Allow the compilation of an DataProject to binary usable by the drive. 
    /// </summary>
    public class AtvLogicBinaryCompiler
    {
        /// <summary>
        /// The settings supply the output path and name, the constant block name prefix, the type
        /// names and the link block ids and names.
        /// </summary>
        private static readonly Settings settings = Settings.Default;

        /// <summary>
        /// Structure that memorize an Event FunctionBlocks to link.
        /// </summary>
        internal struct LinkFB
        {
            /// <summary>
            /// Index of the workspace in DataProject.Workspace. The link is emitted only into that
            /// task's body.
            /// </summary>
            public int workspaceId;
            public byte functionBlockId;
            /// <summary>
            /// Index in the signal table of the source signal, which is the IN port or constant
            /// entry feeding the PSA/PSL entry.
            /// </summary>
            public byte inputSignal;
            /// <summary>
            /// Index in the signal table of the PSA/PSL entry the link writes to.
            /// </summary>
            public byte outputSignal;
        }

        /// <summary>
        /// Binary file header formatting values.
        /// </summary>
        private enum BinGenFileHead
        {
            /// <summary>
            /// High part of the binary file size (up to DFB 11.06.02 included)
            /// </summary>
            FileSizeH,

            /// <summary>
            /// Low part of the binary file size (up to DFB 11.06.02 included)
            /// </summary>
            FileSizeL,

            /// <summary>
            /// Binary Format Version
            /// </summary>
            BinaryFormatVersion,

            /// <summary>
            /// Catalog version used to compile the program (up to DFB 11.06.02 included)
            /// </summary>
            CatalogVersion,

            /// <summary>
            /// Application Binary DFB version
            /// </summary>
            BinaryVersion,

            /// <summary>
            /// Program Number
            /// </summary>
            ProgramNumber,

            /// <summary>
            /// High part of password, see Icmds specification.
            /// </summary>
            PasswordH,

            /// <summary>
            /// Low part of password, see Icmds specification.
            /// </summary>
            PasswordL,

            /// <summary>
            /// Aux Task duration - unit is 10ms. 
            /// Reserved since DFB, for future use (12.00.00). Put to 0x00. 
            /// </summary>
            AuxTime,

            /// <summary>
            /// Header size
            /// </summary>
            HeaderSize
        }

        /// <summary>
        /// Compilation error types.
        /// </summary>
        private enum ErrorType
        {
            /// <summary>
            /// Enum for internal error.
            /// </summary>
            InternalError,

            /// <summary>
            /// Enum for error to create the text file.
            /// </summary>
            ErrorCreatingFile,

            /// <summary>
            /// Enum for error generating the header
            /// </summary>
            ErrorGeneratingHeader,

            /// <summary>
            /// Enum for error generating the signal.
            /// </summary>
            ErrorGeneratingSignals,

            /// <summary>
            /// Enum for error generating the body.
            /// </summary>
            ErrorGeneratingBody,

            /// <summary>
            /// Enum for the same execute order error.
            /// </summary>
            ErrorSameExecuteOrder,

            /// <summary>
            /// Enum for virtual input not connected error.
            /// </summary>
            ErrorNoVirtualInputConnected,

            /// <summary>
            /// Enum for virtual output not connected error.
            /// </summary>
            ErrorNoVirtualOutputConnected,

            /// <summary>
            /// Enum for bad virtual port id.
            /// </summary>
            ErrorBadVirtualPortId,

            /// <summary>
            /// Enum for max memory capability erooe.
            /// </summary>
            ErrorMaxMemory,

            /// <summary>
            /// Error for max binary size error.
            /// </summary>
            ErrorMaxBinary,

            /// <summary>
            /// Enum for pre/post task cpu capability error.
            /// </summary>
            ErrorPrePostTaskcpu,

            /// <summary>
            /// Enum for aux task cpu capability error.
            /// </summary>
            ErrorAuxTaskcpu,

            /// <summary>
            /// Enum for error a compiled application is incompatible with the catalog of the drive.
            /// </summary>
            ErrorIncompatibleCatalog
        }

        /// <summary>
        /// Compilation warning types.
        /// </summary>
        private enum WarningType
        {
            /// <summary>
            /// Enum for report output not connected warning.
            /// </summary>
            WarningOutoutNotConnected,

            /// <summary>
            /// Enum for virtual input port use multiple time warning.
            /// </summary>
            WarningSameInputPortUsedMultipleTimes,

            /// <summary>
            /// Enum for virtual output port use multiple time warning.
            /// </summary>
            WarningSameOutputPortUsedMultipleTimes,

            /// <summary>
            /// Function block inputs are not connected warning.
            /// </summary>
            WarningFBInputsNotConnected,
        }

        /// <summary>
        /// Size in bytes of the function blocks coordinates buffer.
        /// </summary>
        private const int CoordinateBufferSize = 200;

        /// <summary>
        /// Size in bytes of the coordinates buffer header.
        /// </summary>
        private const int CoordinateBufferHeaderSize = 2;

        /// <summary>
        /// Index of the version in the coordinates buffer.
        /// </summary>
        private const int CoordinateBufferVersion = 1;

        /// <summary>
        /// Binary file size for a signal block.
        /// </summary>
        private const int SignalSize = 4;

        /// <summary>
        /// PSL data type.
        /// </summary>
        private const int PSLSignalType = 8;

        /// <summary>
        /// PSA data type.
        /// </summary>
        private const int PSASignalType = 32;

        /// <summary>
        /// CSL data type.
        /// </summary>
        private const int CSLSignalType = 16;

        /// <summary>
        /// CSA data type.
        /// </summary>
        private const int CSASignalType = 64;

        /// <summary>
        /// Content saved in the Binary version field of the binary file <see cref="BinGenFileHead"/>
        /// </summary>
        private const byte BinaryVersion_1 = 0x01;
        /// <summary>
        /// Written when the compile does not come from the device. InsertIOCoordinates checks for
        /// this value to decide whether to move the coordinates.
        /// </summary>
        private const byte BinaryVersion_2 = 0x02;

        /// <summary>
        /// Is the virtual IO used buffer.
        /// </summary>
        private List<byte> ioIndexList;

        /// <summary>
        /// Binary file head part buffer.
        /// </summary>
        private byte[] head;

        /// <summary>
        /// Signals info part of binary file buffer.
        /// </summary>
        private byte[] signals;

        /// <summary>
        /// Binary file body workspace generated buffer with position (Task 4 bytes + FB moves).
        /// </summary>
        private List<byte[]> taskBuffer = new List<byte[]>();

        /// <summary>
        /// Ref to a compilation final report.
        /// </summary>
        private CompileReportData reportData;

        /// <summary>
        /// Drive parameters used to compile the file.
        /// </summary>
        private DriveParameters driveParameters;

        /// <summary>
        /// Server used in order to have informations about the ATV Logic adapters.
        /// </summary>
        private IAtvLogicKerComFmk comFmk;

        /// <summary>
        /// Memorize the total memory usage during compilation.
        /// </summary>
        private int totalMemoryUsage;

        /// <summary>
        /// Dictionary of match beetwen InputParameter and index in signals buffer.
        /// A signal can refer to multiple connector.
        /// </summary>
        private Dictionary<InputOutputParameterInternal, int> signalIndex = new Dictionary<InputOutputParameterInternal, int>();

        /// <summary>
        /// List of all inEvent to inform the drive that a linked is required between there Inputs/Outputs.
        /// </summary>
        private List<LinkFB> connectedIOList = new List<LinkFB>();

        /// <summary>
        /// Holds the block positions appended after the padded image. Bytes 0 and 1 are the header;
        /// block k sits at bytes 2 + 2k (X) and 3 + 2k (Y).
        /// </summary>
        private byte[] coordinatesBuffer;
        /// <summary>
        /// Number of block positions reserved in coordinatesBuffer so far. It keeps counting after
        /// the buffer is full, so it can exceed the 99 slots that fit.
        /// </summary>
        private int blocksNumberInbuffer;

        /// <summary>
        /// Get the intermediary representation of the data project for one drive.
        /// Content of the Signal info block and Function block info of each eWorkspace;
        /// </summary>
        public byte[] uploadedData { get; set; }

        /// <summary>
        /// Initialize a new instance of the <see cref="AtvLogicBinaryCompiler"/> class.
        /// Create a compiler instance.
        /// </summary>
        /// <param name="comFmk">AtvLogic communication framework.</param>
        public AtvLogicBinaryCompiler(IAtvLogicKerComFmk comFmk)
        {
            // Used only to resolve the binary output directory.
            this.comFmk = comFmk;
        }

        /// <summary>
        /// Do the compilation of an given DataProject into a binary textfile
        /// </summary>
        /// <param name="dataproject">Data project containing the drive param.</param>
        /// <param name="parameters">Drive parameters.</param>
        /// <param name="isLoadFromDevice">Flag precising if the compilation comes from device.</param>
        /// <returns><see cref="CompileReportData"/> containing the report informations.</returns>
        public CompileReportData DoCompile(DataProject dataproject, DriveParameters parameters, bool isLoadFromDevice)
        {
            //update the executed order
            this.SortFunctionBlocksByExecutionOrder(dataproject, WorkspaceFbd.WorkspaceType.Pre);
            // Pre, Post and Aux are sorted in place before any generation step reads the
            // workspaces.
            this.SortFunctionBlocksByExecutionOrder(dataproject, WorkspaceFbd.WorkspaceType.Post);
            this.SortFunctionBlocksByExecutionOrder(dataproject, WorkspaceFbd.WorkspaceType.Aux);

            // All per-compile state is reset here. This lets one instance compile again and again
            // without keeping results from an earlier run.
            this.totalMemoryUsage = 0;
			this.blocksNumberInbuffer = 0;

            this.reportData = new CompileReportData();
            this.head = null;
            this.signals = null;
            this.coordinatesBuffer = new byte[CoordinateBufferSize];

			// Byte 0 gets the high byte of CoordinateBufferVersion. Byte 1 is written twice, so it
			// ends up holding the binary version, not the low byte.
			short headerAndVersion = CoordinateBufferVersion;
			this.coordinatesBuffer [0] = (byte)(headerAndVersion >> 8);
			this.coordinatesBuffer [1] = (byte)(headerAndVersion % 256);
			// InsertIOCoordinates reads byte 1 back to decide whether the IO coordinates are
			// inserted.
			this.coordinatesBuffer[CoordinateBufferVersion] = isLoadFromDevice ? BinaryVersion_1 : BinaryVersion_2;

			this.taskBuffer.Clear();
            if (this.ioIndexList != null)
            {
                this.ioIndexList.Clear();
            }
            else
            {
                // The list is sized for every virtual port the drive offers (CSA + CSL + PSA +
                // PSL). It is kept and cleared across compiles.
                this.ioIndexList = new List<byte>(parameters.NMaxCsa + parameters.NMaxCsl + parameters.NMaxPsa + parameters.NMaxPsl);
            }

            // signalIndex and connectedIOList are filled by GenerateSignals and read by
            // GenerateWorkSpace. They must be empty before the signals are generated.
            this.signalIndex.Clear();
            this.connectedIOList.Clear();

            this.driveParameters = parameters;

            // compute the file path
            string filePath = Path.Combine(
                this.comFmk.GetParametersManager().Kernel.GetFullAbsoluteBinPath(settings.BinaryFilePath),
                settings.ProjectName);

            // Only compiler version 1 is produced. Any other requested version reports an
            // incompatible catalog and builds no image.
            if (parameters.CompilerRequestedVersion == 1)
            {
               try
                {
                    List<byte> tmpData = new List<byte>(CoordinateBufferSize + driveParameters.MaxBinarySize);
                    // Link signal ids are stamped again by IsLinked while the signals are
                    // generated, so old stamps are cleared first.
                    dataproject.ResetAllLinkSignalID();
                    // The order matters. The header comes first so ProgramNumber can be
                    // incremented per task. The signals come before the workspaces because the
                    // workspaces look up signalIndex and connectedIOList.
                    this.head = this.GenerateHeader(dataproject, parameters);
                    this.signals = this.GenerateSignals(dataproject);
                    int binarySize = this.head.Length + this.signals.Length;
                    // Workspaces are emitted in their project order, and workspaceCount is the id
                    // that LinkFB.workspaceId refers to.
                    for (int workspaceCount = 0; workspaceCount < dataproject.Workspace.Count; workspaceCount++)
                    {
                        byte[] workspaceBytes = this.GenerateWorkSpace(parameters, dataproject.Workspace[workspaceCount], workspaceCount, isLoadFromDevice);

                        // in order to disable aux workspace if nothing inside
                        if (workspaceBytes != null && workspaceBytes.Length > 4 && workspaceBytes[3] > 0)
                        {
                            this.taskBuffer.Add(workspaceBytes);
                            binarySize += workspaceBytes.Length;
                            // ProgramNumber ends up as the number of task blocks really written.
                            this.head[(byte)BinGenFileHead.ProgramNumber]++;
                        }
                    }

                    // This must run after every workspace. The block positions are counted while
                    // the workspaces are generated, and the IO positions are inserted in front of
                    // them.
                    IList<byte> ioCoordinates = this.GenerateIOFunctionBlocksCoordinates(this.signals, dataproject);
                    this.InsertIOCoordinates(isLoadFromDevice, ioCoordinates);

                    if (binarySize < 0)
                    {
                        binarySize = 65535 + (binarySize - 1);
                    }

                    // The size is stored big-endian in two bytes. Example: 1000 bytes gives H = 3,
                    // L = 232.
                    byte binarySizeH = (byte)(binarySize / 256);
                    byte binarySizeL = (byte)(binarySize % 256);

                    this.head[(byte)BinGenFileHead.FileSizeH] = binarySizeH;
                    this.head[(byte)BinGenFileHead.FileSizeL] = binarySizeL;

                    // Image layout: header, signal table, then each kept task block in order.
                    tmpData.AddRange(this.head);

                    if (this.signals != null && this.signals.Length > 0)
                    {
                        tmpData.AddRange(this.signals);
                    }

                    foreach (byte[] taskItem in this.taskBuffer)
                    {
                        tmpData.AddRange(taskItem);
                    }

                    // The size is taken before padding, so BinarySize is the size of the
                    // meaningful content only.
                    int bytesCount = tmpData.Count;

                    // The image is zero-padded up to MaxBinarySize, and the coordinates follow
                    // right after. An image at or above MaxBinarySize gets neither padding nor
                    // coordinates.
                    if (tmpData.Count < driveParameters.MaxBinarySize)
                    {
                        List<byte> padding = new List<byte>(driveParameters.MaxBinarySize - tmpData.Count);
                        for (int padCount = tmpData.Count; padCount < driveParameters.MaxBinarySize; padCount++)
                        {
                            padding.Add(0x00);
                        }

                        tmpData.AddRange(padding);
						tmpData.AddRange(this.coordinatesBuffer);
                    }

                    // The report always gives BinaryVersion_1 here, whatever value was put in the
                    // coordinates header.
                    this.reportData.BinaryVersion = BinaryVersion_1;
                    this.reportData.Data = tmpData.ToArray();
                    this.reportData.AvailableMemory = this.driveParameters.MaxMemory;
                    this.reportData.AvailableBinarySize = this.driveParameters.MaxBinarySize;
                    this.reportData.AvailablePrePostTaskCpu = this.driveParameters.MaxDurationPrePost;
                    // The Aux CPU limit comes from the project's configured Aux duration, not from
                    // the drive parameters.
                    this.reportData.AvailableAuxTaskCpu = dataproject.Confappli.CurrentAuxDuration;
                    this.reportData.BinarySize = bytesCount;
                    this.reportData.ReportMemoryUsed = this.totalMemoryUsage;
                }
                catch (Exception)
                {
                    // Any exception while building the image ends the compile with this single
                    // error. The limit checks below are then skipped.
                    this.GenerateError(ErrorType.ErrorCreatingFile);
                    return this.reportData;
                }

                //save file on file system rather than data project in memory
                try
                {
                    //save binary
                    using (FileStream targetFile = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
                    {
                        using (BinaryWriter binWriter = new BinaryWriter(targetFile))
                        {
                            if (this.reportData.Data != null)
                            {
                                byte[] bufferData = this.reportData.Data as byte[];
                                if (bufferData != null && bufferData.Length > 0)
                                {
                                    binWriter.Write(bufferData, 0, bufferData.Length);
                                }
                            }

                        }
                    }
                }
                catch (Exception)
                {
                }


                // if the content is too big
                if (this.reportData.BinarySize > this.reportData.AvailableBinarySize)
                {
                    this.GenerateError(ErrorType.ErrorMaxBinary);
                }

                // if the memory capability has been exceeded
                if (this.totalMemoryUsage > this.reportData.AvailableMemory)
                {
                    this.GenerateError(ErrorType.ErrorMaxMemory);
                }

                // if the pre post tasks cpu capability has been exceeded
                if (this.reportData.ReportPrePostTaskCpu > this.reportData.AvailablePrePostTaskCpu)
                {
                    this.GenerateError(ErrorType.ErrorPrePostTaskcpu);
                }

                // if the aux task cpu capability has been exceeded
                if (this.reportData.ReportAuxTaskCpu > this.reportData.AvailableAuxTaskCpu)
                {
                    this.GenerateError(ErrorType.ErrorAuxTaskcpu);
                }
            }
            else
            {
                this.GenerateError(ErrorType.ErrorIncompatibleCatalog);
            }

            // Any error, from any step, discards both the data and the written file, so callers
            // never get a partial image.
            if (this.reportData.ListError.Count > 0 && File.Exists(filePath))
            {
                this.reportData.Data = null;
                File.Delete(filePath);
            }

            return this.reportData;
        }

        /// <summary>
        /// Generate the text file header.
        /// </summary>
        /// <returns>A byte[]</returns>
        /// <param name="dataproject">Data project containing the drive param.</param>
        /// <param name="parameters">Drive parameters.</param>
        private byte[] GenerateHeader(DataProject dataproject, DriveParameters parameters)
        {
            //fill header (9 bytes)
            byte[] head = new byte[9];
            head[(byte)BinGenFileHead.FileSizeH] = 0x00;
            head[(byte)BinGenFileHead.FileSizeL] = 0x00;
            head[(byte)BinGenFileHead.BinaryFormatVersion] = 0x01;
            head[(byte)BinGenFileHead.CatalogVersion] = parameters.CatalogVersion;
            head[(byte)BinGenFileHead.BinaryVersion] = (byte)dataproject.Confappli.Version;
            head[(byte)BinGenFileHead.ProgramNumber] = 0x00;

            int passwordInt;
            // A password that does not parse as an int leaves both password bytes at 0. Example:
            // "1234" gives H = 4, L = 210.
            if (int.TryParse(dataproject.Password, out passwordInt))
            {
                byte passwordH = (byte)(passwordInt / 256);
                byte passwordL = (byte)(passwordInt % 256);
                head[(byte)BinGenFileHead.PasswordH] = passwordH;
                head[(byte)BinGenFileHead.PasswordL] = passwordL;
            }

            // Example: a CurrentAuxDuration of 50000 is stored as 5. The byte cast keeps only the
            // low 8 bits of the quotient.
            int auxDuration = (dataproject.Confappli.CurrentAuxDuration / 10000);
            head[(byte)BinGenFileHead.AuxTime] = (byte)auxDuration;
            return head;
        }

        /// <summary>
        /// Generate the text file signal.
        /// </summary>
        /// <returns>A byte []</returns>
        /// <param name="dataproject">Data project containing the drive param.</param>
        private byte[] GenerateSignals(DataProject dataproject)
        {
            bool errorMoreThan255Connectors;
            List<byte> signalsTable = new List<byte>();
            // The count is written into one byte at the end, so only indexes 0 to 255 fit.
            int signalCount = 0;
            signalsTable.Add((byte)0x00);           // Signal count

            // a boolean array for tell if one portcsl has been used yet
            bool[] csaCslIndex = new bool[this.driveParameters.NMaxCsa + this.driveParameters.NMaxCsl];

            // browse all workspace
            for (int workspaceCount = 0; workspaceCount < dataproject.Workspace.Count; workspaceCount++)
            {
                // browse all function block in the current workspace
                foreach (FunctionBlock currFB in dataproject.Workspace[workspaceCount].ListInternalFunctionBlock)
                {
                    // Port names are collected per function block, so each bad port is reported
                    // once for that block.
                    Collection<string> errorBadPort = new Collection<string>();
                    errorMoreThan255Connectors = false;

                    // if the current FunctionBlock is IN type
                    if (currFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput ||
                        currFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput)
                    {
                        // An IN block must be linked and have a connected port. Otherwise an
                        // internal error with code 668 is reported and no signal is added.
                        InputOutputParameterInternal port = GetIOConnectedPort(currFB);

                        // if the current FunctionBlock is linked to something
                        if (port != null && IsLinked(currFB.HmiParameters.Name, port.HmiName, dataproject.Workspace[workspaceCount], signalCount))
                        {
                            // find if is PSA or PSL
                            byte isPsaPsl = this.IsPsaPsl(currFB.HmiParameters.Name, port.HmiName, dataproject.Workspace[workspaceCount]);

                            // get the virtual port id
                            byte portId = this.GetVirtualPortId(currFB);
                            bool indexed = false;

                            // A port id of 0 means the port number is missing or out of range.
                            // Such ports are never marked in csaCslIndex and always get a new
                            // entry.
                            if (portId != 0)
                            {
                                if (currFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput)
                                {
                                    // Port ids for CSA start at CsaValue and ids for CSL start at
                                    // CslValue. Subtracting the base gives a 0-based slot.
                                    indexed = csaCslIndex[portId - this.driveParameters.CsaValue];
                                    csaCslIndex[portId - this.driveParameters.CsaValue] = true;
                                }
                                else
                                {
                                    indexed = csaCslIndex[portId - this.driveParameters.CslValue + this.driveParameters.NMaxCsa];
                                    csaCslIndex[portId - this.driveParameters.CslValue + this.driveParameters.NMaxCsa] = true;
                                }
                            }

                            // The first use of a port adds a new entry. Later uses reuse the index
                            // of the existing entry.
                            if (!indexed)
                            {
                                if (currFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput)
                                {
                                    signalsTable.Add(this.driveParameters.SignalTypeCsa);
                                }
                                else
                                {
                                    signalsTable.Add(this.driveParameters.SignalTypeCsl);
                                }

                                if (portId != 0)
                                {
                                    signalsTable.Add(portId);
                                }
                                else
                                {
                                    // A placeholder 0 keeps the entry 4 bytes long so the offsets
                                    // stay right. The error is reported after the block is
                                    // processed.
                                    errorMoreThan255Connectors = true;
                                    if (!errorBadPort.Contains(currFB.HmiParameters.Name))
                                    {
                                        errorBadPort.Add(currFB.HmiParameters.Name);
                                    }

                                    // dummy added to continue the analysis
                                    signalsTable.Add((byte)0x00);
                                }

                                signalsTable.Add((byte)0x00);
                                signalsTable.Add((byte)0x00);

                                // store the index for later use (connexion to FBs)
                                this.signalIndex.Add(port, signalCount);
                                signalCount++;
                            }
                            else
                            {
                                // must find the already declared port and associate it to the connector
                                int index = 0;

                                // look for the same signal definition : ATV68 limit : indexes must be matched
                                byte csaCslType = currFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput ? (byte)this.driveParameters.SignalTypeCsa : (byte)this.driveParameters.SignalTypeCsl;

                                for (; index < signalCount; index++)
                                {
                                    // 1 + 4·index is the type byte of entry index, and the next
                                    // byte is its port id.
                                    if ((signalsTable[1 + (index * SignalSize)] == csaCslType) && (signalsTable[1 + (index * SignalSize) + 1] == portId))
                                    {
                                        break;
                                    }
                                }

                                this.signalIndex.Add(port, index);
                            }

                            // if the link targeting this FunctionBlock is a PSA or PSL
                            if (isPsaPsl != 0)
                            {
                                // get the function block connected to port PSL/PSA
                                FunctionBlock fbIO = GetConnectedIO(currFB.HmiParameters.Name, port.HmiName, dataproject.Workspace[workspaceCount]);
                                // Only OUT_A is treated as PSA. Any other connected OUT block is
                                // emitted as PSL.
                                bool isPSA = fbIO.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput;
                                if (isPSA)
                                {
                                    signalsTable.Add(this.driveParameters.SignalTypePsa);
                                }
                                else
                                {
                                    signalsTable.Add(this.driveParameters.SignalTypePsl);
                                }

                                byte fbiOPortId = this.GetVirtualPortId(fbIO);
                                if (fbiOPortId != 0)
                                {
                                    signalsTable.Add(fbiOPortId);
                                }
                                else
                                {
                                    errorMoreThan255Connectors = true;
                                    if (!errorBadPort.Contains(fbIO.HmiParameters.Name))
                                    {
                                        errorBadPort.Add(fbIO.HmiParameters.Name);
                                    }

                                    // dummy added to continue the analysis
                                    signalsTable.Add((byte)0x00);
                                }

                                // flag for is VPVLI for PSA/PSL
                                signalsTable.Add((byte)0x00);
                                signalsTable.Add((byte)0x00);

                                LinkFB linkFb = default(LinkFB);
                                linkFb.workspaceId = workspaceCount;
                                // The source is the IN port entry, whether it was added or reused
                                // above.
                                linkFb.inputSignal = (byte)this.signalIndex[port];
                                linkFb.outputSignal = (byte)signalCount;
                                if (isPSA)
                                {
                                    linkFb.functionBlockId = settings.Link_S16_Id;
                                }
                                else
                                {
                                    linkFb.functionBlockId = settings.Link_B_Id;
                                }

                                connectedIOList.Add(linkFb);
                                signalCount++;
                            }
                        }
                        else
                        {
                            this.GenerateError(ErrorType.InternalError, 668);
                        }
                    }

                    // else if the current FunctionBlock is not an OUT type
                    else if (currFB.FunctionBlockParameter.Type != FunctionBlockParamType.AnalogOutput &&
                             currFB.FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteOutput)
                    {
                        // A constant block becomes one signal of the type of its Input connector.
                        // The two value bytes come from the block's Value parameter, and the port
                        // id is 0.
                        if (currFB.FunctionBlockParameter.Name.StartsWith(settings.Constant))
                        {
                            byte dataTypeConstant = 0;

                            // constant value, can be not connected -> in place of the portId we place the value
                            byte[] valueArray = null;

                            byte isPsaPsl = 0;
                            InputOutputParameterInternal port = null;

                            // If several output ports are linked, the last linked one becomes
                            // the port, while the type comes from the last output port found.
                            foreach (InputOutputParameterInternal parameter in currFB.ParametersList)
                            {
                                if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort)
                                {
                                    // link could be a PSA or PSL
                                    if (IsLinked(currFB.HmiParameters.Name, parameter.HmiName, dataproject.Workspace[workspaceCount], signalCount))
                                    {
                                        port = parameter;
                                        isPsaPsl = this.IsPsaPsl(currFB.HmiParameters.Name, parameter.HmiName, dataproject.Workspace[workspaceCount]);
                                    }

                                    // get the type for the signal descriptor
                                    if (string.Equals(parameter.Type, settings.Bool_string))
                                    {
                                        dataTypeConstant = this.driveParameters.SignalTypeBoolean;
                                    }
                                    else if (string.Equals(parameter.Type, settings.S16_string))
                                    {
                                        dataTypeConstant = this.driveParameters.SignalTypeS16;
                                    }
                                    else
                                    {
                                        dataTypeConstant = this.driveParameters.SignalTypeU16;
                                    }
                                }
                                else if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                                {
                                    valueArray = GetValueFromParameter(parameter);
                                }
                            }

                            // A constant with no linked output, or with no Input connector at all,
                            // adds no signal.
                            if (dataTypeConstant != 0 && port != null)
                            {
                                signalsTable.Add(dataTypeConstant);

                                // declare the constant value
                                byte constantPortId = 0;
                                signalsTable.Add(constantPortId);

                                // A 1-byte value is placed in the low byte. A value of any other
                                // length gives 0,0. A null value adds no value bytes.
                                if (valueArray != null)
                                {
                                    if (valueArray.Length == 1)
                                    {
                                        signalsTable.Add(0x00);
                                        signalsTable.Add(valueArray[0]);
                                    }
                                    else if (valueArray.Length == 2)
                                    {
                                        signalsTable.Add(valueArray[0]);
                                        signalsTable.Add(valueArray[1]);
                                    }
                                    else
                                    {
                                        signalsTable.Add(0x00);
                                        signalsTable.Add(0x00);
                                    }
                                }

                                // associate the output to the matching index
                                this.signalIndex.Add(port, signalCount);
                                signalCount++;
                            }

                            // A linked constant wired to an OUT block also gets a PSA/PSL entry
                            // and a link block, with the constant's entry as the source.
                            if (isPsaPsl != 0)
                            {
                                // get the function block connected to port
                                FunctionBlock fbIO = GetConnectedIO(currFB.HmiParameters.Name, port.HmiName, dataproject.Workspace[workspaceCount]);
                                if (fbIO.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
                                {
                                    signalsTable.Add(this.driveParameters.SignalTypePsa);
                                }
                                else
                                {
                                    signalsTable.Add(this.driveParameters.SignalTypePsl);
                                }

                                byte fbiOPortId = this.GetVirtualPortId(fbIO);
                                if (fbiOPortId != 0)
                                {
                                    signalsTable.Add(fbiOPortId);
                                }
                                else
                                {
                                    errorMoreThan255Connectors = true;
                                    if (!errorBadPort.Contains(fbIO.HmiParameters.Name))
                                    {
                                        errorBadPort.Add(fbIO.HmiParameters.Name);
                                    }

                                    // dummy added to continue the analysis
                                    signalsTable.Add((byte)0x00);
                                }

                                // flag for is VPVLI for PSA/PSL
                                signalsTable.Add((byte)0x00);
                                signalsTable.Add((byte)0x00);

                                LinkFB linkFb = default(LinkFB);
                                linkFb.workspaceId = workspaceCount;
                                linkFb.inputSignal = (byte)(signalCount - 1);
                                linkFb.outputSignal = (byte)signalCount;

                                if (fbIO.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
                                {
                                    linkFb.functionBlockId = settings.Link_S16_Id;
                                }
                                else
                                {
                                    linkFb.functionBlockId = settings.Link_B_Id;
                                }

                                connectedIOList.Add(linkFb);

                                signalCount++;
                            }
                        }
                        else
                        {
                            // For an ordinary block, each linked output port adds one entry. A
                            // connector wired straight to an OUT block becomes that PSA/PSL entry,
                            // so no link block is needed.
                            foreach (InputOutputParameterInternal parameter in currFB.ParametersList)
                            {
                                // find the begin of the link
                                if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort)
                                {
                                    if (IsLinked(currFB.HmiParameters.Name, parameter.HmiName, dataproject.Workspace[workspaceCount], signalCount))
                                    {
                                        byte isPsaPsl = this.IsPsaPsl(currFB.HmiParameters.Name, parameter.HmiName, dataproject.Workspace[workspaceCount]);

                                        // if it is a imediate write in a PSA/PSL case
                                        if (isPsaPsl != 0)
                                        {
                                            byte portId = this.GetVirtualPortId(currFB.HmiParameters.Name, parameter.HmiName, dataproject.Workspace[workspaceCount]);
                                            // isPsaPsl is already the drive's PSA or PSL type
                                            // code, so it serves directly as the entry type.
                                            signalsTable.Add(isPsaPsl);
                                            if (portId != 0)
                                            {
                                                signalsTable.Add(portId);
                                            }
                                            else
                                            {
                                                errorMoreThan255Connectors = true;
                                                FunctionBlock fbIO = GetConnectedIO(currFB.HmiParameters.Name, parameter.HmiName, dataproject.Workspace[workspaceCount]);
                                                if (!errorBadPort.Contains(fbIO.HmiParameters.Name))
                                                {
                                                    errorBadPort.Add(fbIO.HmiParameters.Name);
                                                }

                                                // dummy added to continue the analysis
                                                signalsTable.Add((byte)0x00);
                                            }

                                            // flag for is VPVLI for PSA/PSL
                                            signalsTable.Add((byte)0x00);
                                            signalsTable.Add((byte)0x00);
                                        }
                                        else
                                        {
                                            // get the type for the signal descriptor
                                            if (string.Equals(parameter.Type, settings.Bool_string))
                                            {
                                                signalsTable.Add(this.driveParameters.SignalTypeBoolean);
                                            }
                                            else if (string.Equals(parameter.Type, settings.S16_string))
                                            {
                                                signalsTable.Add(this.driveParameters.SignalTypeS16);
                                            }
                                            else
                                            {
                                                signalsTable.Add(this.driveParameters.SignalTypeU16);
                                            }

                                            // never bind to a virtual port in this card
                                            signalsTable.Add((byte)0x01);
                                            signalsTable.Add((byte)0x00);
                                            signalsTable.Add((byte)0x00);
                                        }

                                        // associate the output to the matching index
                                        this.signalIndex.Add(parameter, signalCount);
                                        signalCount++;
                                    }
                                }
                            }
                        }
                    }

                    // report the error to the warning log
                    if (errorMoreThan255Connectors)
                    {
                        for (int cnt = 0; cnt < errorBadPort.Count; cnt++)
                        {
                            this.GenerateError(ErrorType.ErrorBadVirtualPortId, errorBadPort[cnt], workspaceCount);
                        }
                    }
                }
            }

            // into the first byte is put the signal count
            signalsTable[0] = (byte)signalCount;

            return signalsTable.ToArray();
        }

        /// <summary>
        /// Generate the text file body workspace.
        /// </summary>
        /// <returns>A byte []</returns>
        /// <param name="parameters">Parameters drive</param>
        /// <param name="workspace">Data project containing the drive param.</param>
        /// <param name="workspaceId">Workspace id</param>
        /// <param name="isLoadedFromDevice">Flag precising if the compilation comes from device.</param>
        private byte[] GenerateWorkSpace(DriveParameters parameters, WorkspaceFbd workspace, int workspaceId, bool isLoadedFromDevice)
        {
            List<byte> bodyTable = new List<byte>();
            int cpuTimeDuration = 0;

            switch (workspace.Type)
            {
                case AtvLogicDataProject.Architecture.WorkspaceFbd.WorkspaceType.Pre:
                    bodyTable.Add(this.driveParameters.TaskPre);
                    break;
                case AtvLogicDataProject.Architecture.WorkspaceFbd.WorkspaceType.Post:
                    bodyTable.Add(this.driveParameters.TaskPost);
                    break;
                case AtvLogicDataProject.Architecture.WorkspaceFbd.WorkspaceType.Aux:
                    bodyTable.Add(this.driveParameters.TaskAux);
                    break;
                default:
                    bodyTable.Add(0x00);
                    this.GenerateError(ErrorType.InternalError, 670);
                    break;
            }

            // block length set in the end
            bodyTable.Add(0x00);
            bodyTable.Add(0x00);

            // set the nbr of block in the next function (setNbrBlock)
            bodyTable.Add(0x00);

            // add list into collection
            List<FunctionBlock> orderedList = new List<FunctionBlock>(workspace.ListInternalFunctionBlock);

            //sort function block in collection
            orderedList.Sort(new Comparison<FunctionBlock>(CompareExecOrder));

            bool sameExecuteOrder = false;
            bool virtualInputNotConnected = false;
            bool virtualOutputNotConnected = false;
            for (int cpt = 0; cpt < orderedList.Count - 1; cpt++)
            {
                // IO blocks and EXEC_ORDER blocks are not checked. Note that only the earlier
                // block of each pair is tested for its type.
                if (orderedList[cpt].FunctionBlockParameter.Type != FunctionBlockParamType.AnalogInput &&
                    orderedList[cpt].FunctionBlockParameter.Type != FunctionBlockParamType.AnalogOutput &&
                    orderedList[cpt].FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteInput &&
                    orderedList[cpt].FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteOutput &&
                    orderedList[cpt].FunctionBlockParameter.Type != FunctionBlockParamType.Constant &&
                     orderedList[cpt].FunctionBlockParameter.ExecuteOrder == orderedList[cpt + 1].FunctionBlockParameter.ExecuteOrder)
                {
                    sameExecuteOrder = true;
                }
            }

            if (sameExecuteOrder)
            {
                this.GenerateError(ErrorType.ErrorSameExecuteOrder, workspaceId);
            }

            // add event link function block
            foreach (LinkFB item in this.connectedIOList)
            {
                if (item.workspaceId == workspaceId)
                {
                    bodyTable.Add(item.functionBlockId);
                    bodyTable.Add(item.inputSignal);
                    bodyTable.Add(item.outputSignal);

                    //increment number of block
                    bodyTable[3]++;

                    int cpuTimeDurationFB = 0;
                    int memoryUsage = 0;
                    // get the memory and duration usage
                    if (item.functionBlockId == settings.Link_B_Id)
                    {
                        // A name missing from the tables counts as 0 CPU time and 0 memory.
                        parameters.TimeDuration.TryGetValue(settings.Link_B_Name, out cpuTimeDurationFB);
                        parameters.MemoryUsage.TryGetValue(settings.Link_B_Name, out memoryUsage);
                    }
                    else if (item.functionBlockId == settings.Link_S16_Id)
                    {
                        parameters.TimeDuration.TryGetValue(settings.Link_S16_Name, out cpuTimeDurationFB);
                        parameters.MemoryUsage.TryGetValue(settings.Link_S16_Name, out memoryUsage);
                    }

                    cpuTimeDuration += cpuTimeDurationFB;
                    this.totalMemoryUsage += memoryUsage;
                }
            }

            Collection<FunctionBlock> addedIO = new Collection<FunctionBlock>();

            // add function block
            foreach (FunctionBlock fb in orderedList)
            {
                bool noInputConnected = true;
                bool fbInputsConnected = true;
                bool feVirtualOutputDeclared = false;
                bool foundSamePortVirtualIn = false;
                bool foundSamePortVirtualOut = false;

                if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput ||
                         fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput)
                {
                    // The IN/OUT block's port connector must be linked. Otherwise the scan stops
                    // at once and the rest of the blocks are not emitted.
                    if (IsLinked(fb.HmiParameters.Name, GetIOConnectedPort(fb).HmiName, workspace))
                    {
                        virtualInputNotConnected = false;
                        byte virtualPortId = this.GetVirtualPortId(fb);

                        if (virtualPortId != 0)
                        {
                            // ioIndexList is shared by all tasks, so a port id already seen
                            // anywhere in the compile raises a warning for this block.
                            if (ioIndexList.Contains(virtualPortId))
                            {
                                foundSamePortVirtualIn = true;
                            }
                            else
                            {
                                ioIndexList.Add(virtualPortId);
                            }
                        }
                    }
                    else
                    {
                        virtualInputNotConnected = true;
                        break;
                    }
                }
                else if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput ||
                         fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
                {
                    if (IsLinked(fb.HmiParameters.Name, GetIOConnectedPort(fb).HmiName, workspace))
                    {
                        byte virtualPortId = this.GetVirtualPortId(fb);

                        if (virtualPortId != 0)
                        {
                            if (ioIndexList.Contains(virtualPortId))
                            {
                                foundSamePortVirtualOut = true;
                            }
                            else
                            {
                                ioIndexList.Add(virtualPortId);
                            }
                        }
                    }
                    else
                    {
                        virtualOutputNotConnected = true;
                        break;
                    }
                }
                else if (fb.FunctionBlockParameter.Name.StartsWith(settings.Constant))
                {
                    // Only the first parameter is checked. A constant wired straight to a PSA/PSL
                    // adds no body bytes and is covered by its link block, but its position is
                    // still saved here.
                    if (this.IsPsaPsl(fb.HmiParameters.Name, fb.ParametersList[0].HmiName, workspace) != 0)
                    {
                        //fbs which correspond to IOs will be added at the end of the buffer
                        Point savedPoint = AtvLogicDecompiler.SerializedPoint(fb.HmiParameters.Point);
                        // Block k takes bytes 2 + 2k and 3 + 2k. Example: the fourth block (k = 3)
                        // takes bytes 8 and 9. A position that does not fit is dropped, but the
                        // count still goes up.
                        int coordinateIndex = (this.blocksNumberInbuffer * 2) + 2;

                        if (coordinateIndex + 1 < AtvLogicBinaryCompiler.CoordinateBufferSize)
                        {
                            this.coordinatesBuffer[coordinateIndex] = (byte)savedPoint.X;
                            this.coordinatesBuffer[coordinateIndex + 1] = (byte)savedPoint.Y;
                        }
                        addedIO.Add(fb);
                        this.blocksNumberInbuffer += 1;
                    }
                }
                else
                {
					Point savedPoint = AtvLogicDecompiler.SerializedPoint(fb.HmiParameters.Point);
					int coordinateIndex = (this.blocksNumberInbuffer*2) + 2;
					if (coordinateIndex + 1 < AtvLogicBinaryCompiler.CoordinateBufferSize) 
					{
						this.coordinatesBuffer [coordinateIndex] = (byte)savedPoint.X;
						this.coordinatesBuffer [coordinateIndex + 1] = (byte)savedPoint.Y;
					}
                    this.blocksNumberInbuffer += 1;

                    // A function block is emitted as: block id, one byte per input port, one
                    // byte per output port, then the value bytes.
                    bodyTable.Add((byte)fb.FunctionBlockParameter.BlockId);

                    int cpuTimeDurationFB = 0;
                    parameters.TimeDuration.TryGetValue(fb.FunctionBlockParameter.Name, out cpuTimeDurationFB);

                    int memoryUsage = 0;
                    parameters.MemoryUsage.TryGetValue(fb.FunctionBlockParameter.Name, out memoryUsage);

                    cpuTimeDuration += cpuTimeDurationFB;
                    this.totalMemoryUsage += memoryUsage;

                    //increment number of block
                    bodyTable[3]++;

                    // get all inputs
                    foreach (InputOutputParameterInternal parameter in fb.ParametersList)
                    {
                        // Input ports are emitted first. Each one takes the signal index of the
                        // connector at the origin of its link, or 0xFF when not linked.
                        if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.InputPort)
                        {
                            // Set when the block has at least one input port. The warning below
                            // needs at least one such port and none of them linked.
                            noInputConnected = false;
                            if (IsLinked(fb.HmiParameters.Name, parameter.HmiName, workspace))
                            {
                                fbInputsConnected = false;

                                // find the matching signal index
                                InputOutputParameterInternal origin = GetOriginConnector(fb.HmiParameters.Name, parameter.HmiName, workspace);

                                int index;
                                if (this.signalIndex.TryGetValue(origin, out index))
                                {
                                    bodyTable.Add((byte)index);
                                    FunctionBlock IOFB = workspace.GetFB(origin);
                                    // A constant feeding this block has its position saved the
                                    // first time it is met. The constant is not added to addedIO,
                                    // though, so it is saved again each time it is met.
                                    if (IOFB.FunctionBlockParameter.Name.StartsWith(settings.Constant) && !addedIO.Contains(IOFB))
                                    {
                                        //add constants FB in the list
                                        Point savedPointIO = AtvLogicDecompiler.SerializedPoint(IOFB.HmiParameters.Point);
                                        coordinateIndex = (this.blocksNumberInbuffer * 2) + 2;
                                        if (coordinateIndex + 1 < AtvLogicBinaryCompiler.CoordinateBufferSize) 
										{
											this.coordinatesBuffer[coordinateIndex] = (byte)savedPointIO.X;
											this.coordinatesBuffer[coordinateIndex + 1] = (byte)savedPointIO.Y;
										}
                                        this.blocksNumberInbuffer += 1;
                                    }
                                }
                                else
                                {
                                    bodyTable.Add((byte)0xFF);
                                    this.GenerateError(ErrorType.InternalError, fb.HmiParameters.Name, 671);
                                }
                            }
                            else
                            {
                                bodyTable.Add((byte)0xFF);
                            }
                        }
                    }

                    // get all outputs
                    foreach (InputOutputParameterInternal parameter in fb.ParametersList)
                    {
                        // Each output port takes its own signal index, or 0xFF when not linked.
                        // An unlinked one raises the unconnected-output warning.
                        if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort)
                        {
                            if (IsLinked(fb.HmiParameters.Name, parameter.HmiName, workspace))
                            {
                                int index;
                                if (this.signalIndex.TryGetValue(parameter, out index))
                                {
                                    bodyTable.Add((byte)index);
                                }
                                else
                                {
                                    bodyTable.Add((byte)0xFF);
                                    this.GenerateError(ErrorType.InternalError, fb.HmiParameters.Name, 672);
                                }
                            }
                            else
                            {
                                bodyTable.Add((byte)0xFF);
                                feVirtualOutputDeclared = true;
                            }
                        }
                    }

                    // fill the function block structure with parameters
                    foreach (InputOutputParameterInternal parameter in fb.ParametersList)
                    {
                        // port is a value type
                        if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                        {
                            // get the type of the param
                            byte[] value = GetValueFromParameter(parameter);
                            // Bool and U08 values take 1 byte, S16 and U16 take 2 bytes. Values of
                            // other types take none, so the block's size depends on its parameter
                            // types.
                            if (value != null)
                            {
                                if (value.Length >= 1)
                                {
                                    bodyTable.Add(value[0]);
                                }

                                if (value.Length >= 2)
                                {
                                    bodyTable.Add(value[1]);
                                }
                            }
                        }
                    }
                }

                if (fbInputsConnected && !noInputConnected)
                {
                    this.GenerateWarning(WarningType.WarningFBInputsNotConnected, fb.HmiParameters.Name, workspaceId);
                }

                if (feVirtualOutputDeclared)
                {
                    this.GenerateWarning(WarningType.WarningOutoutNotConnected, fb.HmiParameters.Name, workspaceId);
                }

                if (foundSamePortVirtualIn)
                {
                    this.GenerateWarning(WarningType.WarningSameInputPortUsedMultipleTimes, this.GetVirtualPortIdAsString(fb));
                }

                if (foundSamePortVirtualOut)
                {
                    this.GenerateWarning(WarningType.WarningSameOutputPortUsedMultipleTimes, this.GetVirtualPortIdAsString(fb));
                }
            }

            // add the input virtual port definition
            if (virtualInputNotConnected)
            {
                this.GenerateError(ErrorType.ErrorNoVirtualInputConnected, workspaceId);
            }

            // add the output virtual port definition
            if (virtualOutputNotConnected)
            {
                this.GenerateError(ErrorType.ErrorNoVirtualOutputConnected, workspaceId);
            }

            // fill the length block
            int lenght = bodyTable.Count;
            byte lenghtH = (byte)(lenght / 256);
            byte lenghtL = (byte)(lenght % 256);
            bodyTable[1] = lenghtH;
            bodyTable[2] = lenghtL;

            // fill report data
            switch (workspace.Type)
            {
                // Pre and Post share one CPU budget, and Aux has its own.
                case AtvLogicDataProject.Architecture.WorkspaceFbd.WorkspaceType.Pre:
                case AtvLogicDataProject.Architecture.WorkspaceFbd.WorkspaceType.Post:
                    this.reportData.ReportPrePostTaskCpu = this.reportData.ReportPrePostTaskCpu + cpuTimeDuration;
                    break;
                case AtvLogicDataProject.Architecture.WorkspaceFbd.WorkspaceType.Aux:
                    this.reportData.ReportAuxTaskCpu = this.reportData.ReportAuxTaskCpu + cpuTimeDuration;
                    break;
                default:
                    this.GenerateError(ErrorType.InternalError, 673);
                    break;
            }

            return bodyTable.ToArray();
        }

        /// <summary>
        /// Returns the X,Y bytes of each IN/OUT block whose port id appears in a PSL, CSL, PSA or
        /// CSA entry of the signal table, in table order. Positions are rounded and cast to byte,
        /// so only the low 8 bits of each coordinate are kept.
        /// </summary>
        private IList<byte> GenerateIOFunctionBlocksCoordinates(byte[] signals, DataProject dataProject)
        {
            //nombre de signal
            int signalsNumber = signals[0];

            Dictionary<byte, FunctionBlock> references = new Dictionary<byte, FunctionBlock>(driveParameters.NMaxCsa + driveParameters.NMaxCsl + driveParameters.NMaxPsa + driveParameters.NMaxPsl);
            foreach (WorkspaceFbd ws in dataProject.Workspace)
            {
                foreach (FunctionBlock fb in ws.ListInternalFunctionBlock)
                {
                    if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput ||
                        fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput || 
                        fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput || 
                        fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                    {
                        byte vpId = this.GetVirtualPortId(fb);
                        // The first block found for a port id wins. IO blocks with no valid port
                        // share the key 0.
                        if (!references.ContainsKey(vpId))
                        {
                            references.Add(vpId, fb);
                        }
                    }
                }
            }
            List<byte> ioCoordinates = new List<byte>(references.Count);

            // It walks the 4-byte entries. i is the type byte and i + 1 is the port id.
            for (int i = 1; i < 1 + (signalsNumber * SignalSize); i += SignalSize)
            {
                byte refId = signals[i+1];
                if (signals[i] == driveParameters.SignalTypePsl ||
                    signals[i] == driveParameters.SignalTypeCsl ||
                    signals[i] == driveParameters.SignalTypePsa ||
                    signals[i] == driveParameters.SignalTypeCsa)
                {
                    if (references.ContainsKey(refId))
                    {
                        FunctionBlock fb = references[refId];
                        byte coordX = (byte)Math.Round(fb.HmiParameters.Point.X);
                        byte coordY = (byte)Math.Round(fb.HmiParameters.Point.Y);
                        ioCoordinates.Add(coordX);
                        ioCoordinates.Add(coordY);
                    }
                }
            }

            return ioCoordinates;
        }

        /// <summary>
        /// Moves the saved block positions to the right by the number of IO bytes, then writes the
        /// IO positions at offset 2. Example: 3 blocks (bytes 2 to 7) and 4 IO bytes give blocks at
        /// 6 to 11 and IO at 2 to 5.
        /// </summary>
        private void InsertIOCoordinates(bool isLoadedFromDevice, IList<byte> ioCoordinates)
        {
            //If it is from file or checkapplicationinmemory then
            if (!isLoadedFromDevice || (isLoadedFromDevice && coordinatesBuffer[CoordinateBufferVersion] == (byte)BinaryVersion_2)) 
            {
                //Insert io fbs in coordinates buffer
                int endIndex = (2 + Math.Min(blocksNumberInbuffer, (CoordinateBufferSize - CoordinateBufferHeaderSize) / 2) * 2) - 1;
                int initialIndex = endIndex;
                int endIndex2 = endIndex + ioCoordinates.Count;

                // The copy runs from the end backward, so the source bytes are not overwritten
                // before they are moved.
                while (initialIndex >= 2)
                {
                    if (endIndex2 < CoordinateBufferSize)
                    {
                        coordinatesBuffer[endIndex2] = coordinatesBuffer[initialIndex];
                    }
                    initialIndex--;
                    endIndex2--;
                }

                for (int i = 0; i < ioCoordinates.Count && i + 2 < CoordinateBufferSize; i++) 
                {
                    coordinatesBuffer[i + 2] = ioCoordinates[i];
                }
            }
        }

        /// <summary>
        /// Comparison for List.Sort. Nulls come first, then the lower ExecuteOrder. The subtraction
        /// expects orders far from the int limits.
        /// </summary>
        public static int CompareExecOrder(FunctionBlock f1, FunctionBlock f2)
        {
            int result;
            if (f1 == null)
            {
                if (f2 == null)
                {
                    // f1 is null, f2 is null
                    result = 0;
                }
                else
                {
                    // f1 is null, f2 is not null
                    result = -1;
                }
            }
            else
            {
                // f1 is not null
                if (f2 == null)
                {
                    // f1 is not null, f2  is null
                    result = 1;
                }
                else
                {
                    result = f1.FunctionBlockParameter.ExecuteOrder - f2.FunctionBlockParameter.ExecuteOrder;
                }
            }

            return result;
        }

        /// <summary>
        /// Find the connected port to the PSA/PSL block.
        /// </summary>
        /// <param name="fb">IN/OUT Function block.</param>
        /// <returns>Connected connector.</returns>
        private static InputOutputParameterInternal GetIOConnectedPort(FunctionBlock fb)
        {
            InputOutputParameterInternal result = null;

            // find the begin of the link
            if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput || fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput ||
                fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput || fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
            {
                foreach (InputOutputParameterInternal parameter in fb.ParametersList)
                {
                    if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.InputPort)
                    {
                        result = parameter;
                    }
                    else if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort)
                    {
                        result = parameter;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the links that start at originFB/originConnector and returns the first
        /// OUT_A/OUT_D block they reach, or null.
        /// </summary>
        private static FunctionBlock GetConnectedIO(string originFB, string originConnector, WorkspaceFbd workspace)
        {
            FunctionBlock result = null;

            // find the begin of the link
            foreach (FBLink fbLink in workspace.ListInternalLinks)
            {
                if (string.Equals(fbLink.LinkParam.OriginFB, originFB) && string.Equals(fbLink.LinkParam.OriginPort, originConnector))
                {
                    foreach (FunctionBlock fb in workspace.ListInternalFunctionBlock)
                    {
                        if (string.Equals(fb.HmiParameters.Name, fbLink.LinkParam.DestinationFB))
                        {
                            if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput || fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                            {
                                result = fb;
                                break;
                            }
                        }
                    }

                    if (result != null)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get the origin of the connection.
        /// </summary>
        /// <param name="destinationFB">The fb origin name.</param>
        /// <param name="destinationConnector">The fb origin port name.</param>
        /// <param name="workspace">The workspace.</param>
        /// <returns>Returns the output connector.</returns>
        private static InputOutputParameterInternal GetOriginConnector(string destinationFB, string destinationConnector, WorkspaceFbd workspace)
        {
            InputOutputParameterInternal result = null;

            // find the begin of the link
            foreach (FBLink fbLink in workspace.ListInternalLinks)
            {
                if (string.Equals(fbLink.LinkParam.DestinationFB, destinationFB) && string.Equals(fbLink.LinkParam.DestinationPort, destinationConnector))
                {
                    foreach (FunctionBlock fb in workspace.ListInternalFunctionBlock)
                    {
                        if (string.Equals(fb.HmiParameters.Name, fbLink.LinkParam.OriginFB))
                        {
                            foreach (InputOutputParameterInternal parameter in fb.ParametersList)
                            {
                                if (string.Equals(parameter.HmiName, fbLink.LinkParam.OriginPort))
                                {
                                    result = parameter;
                                    break;
                                }
                            }

                            if (result != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Allow to find if a FB exist from it's name and input/output port.
        /// </summary>
        /// <param name="workspace">Current workspace.</param>
        /// <param name="fbName">Searched FB.</param>
        /// <param name="connectorName">Searched port name.</param>
        /// <param name="signalID">Current signal id (debug)</param>
        /// <returns>True if the FB exist.</returns>
        private static bool IsLinked(string fbName, string connectorName, WorkspaceFbd workspace, int signalID)
        {
            bool result = false;

            // we must browse all link to find if any come from this feature function block
            foreach (FBLink fbLink in workspace.ListInternalLinks)
            {
                if ((string.Equals(fbLink.LinkParam.OriginFB, fbName) && string.Equals(fbLink.LinkParam.OriginPort, connectorName)) ||
                    (string.Equals(fbLink.LinkParam.DestinationFB, fbName) && string.Equals(fbLink.LinkParam.DestinationPort, connectorName)))
                {
                    result = true;
                    if (signalID != -1)
                    {
                        fbLink.LinkParam.LinkSignalID = signalID;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Allow to know if an connector is linked to another connector.
        /// </summary>
        /// <param name="fbName">FB name.</param>
        /// <param name="connectorName"> Port name.</param>
        /// <param name="workspace"> Current workspace.</param>
        /// <returns> True if is linked.</returns>
        private static bool IsLinked(string fbName, string connectorName, WorkspaceFbd workspace)
        {
            // -1 means the check only: no link is stamped.
            return IsLinked(fbName, connectorName, workspace, -1);
        }

        /// <summary>
        /// Get the associated value from an parameter.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        /// <returns>A value byte[].</returns>
        private static byte[] GetValueFromParameter(InputOutputParameterInternal parameter)
        {
            byte[] result;
            string value;
            if (!string.IsNullOrEmpty(parameter.ActualValue))
            {
                value = parameter.ActualValue;
            }
            else
            {
                value = parameter.InitialValue;
            }

            if (string.Equals(parameter.Type, Settings.Default.Bool_string))
            {
                result = new byte[1];
                // Only "TRUE" or "1" give 1, so "true" in lower case gives 0.
                if (string.Equals(value, "TRUE") || string.Equals(value, "1"))
                {
                    result[0] = 1;
                }
                else
                {
                    result[0] = 0;
                }
            }
            else if (string.Equals(parameter.Type, Settings.Default.U08_string))
            {
                result = new byte[1];
                if (value.StartsWith("0x"))
                {
                    byte.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result[0]);
                }
                else
                {
                    byte.TryParse(value, out result[0]);
                }
            }
            else if (string.Equals(parameter.Type, Settings.Default.S16_string))
            {
                result = new byte[2];
                short intValue;
                if (value.StartsWith("0x"))
                {
                    value = value.Substring(2);
                    // Only the last 4 hex digits are kept. Example: "0x12345" is read as 0x2345.
                    if (value.Length < 4)
                    {
                        short.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intValue);
                    }
                    else
                    {
                        short.TryParse(value.Substring(value.Length - 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intValue);
                    }
                }
                else
                {
                    short.TryParse(value, out intValue);
                }

                // Big-endian two's complement. Example: -2 gives 0xFF, 0xFE, because -2 % 256 is
                // -2 and the byte cast keeps its low 8 bits.
                result[0] = (byte)(intValue >> 8);
                result[1] = (byte)(intValue % 256);
            }
            else if (string.Equals(parameter.Type, Settings.Default.U16_string))
            {
                result = new byte[2];
                ushort intValue;
                if (value.StartsWith("0x"))
                {
                    ushort.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out intValue);
                }
                else
                {
                    // AllowLeadingSign accepts "+5". A negative value fails the ushort range check
                    // and gives 0.
                    ushort.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out intValue);
                }

                result[0] = (byte)(intValue / 256);
                result[1] = (byte)(intValue % 256);
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Allow to get a string depending of given type int.
        /// </summary>
        /// <param name="task">Type int : 0 for pre, 1 for post, 2 for aux</param>
        /// <returns>pre or post or aux string.</returns>
        private static string AddPrePostAux(int task)
        {
            string result;
            switch (task)
            {
                case 0:
                    result = Resource.Pre;
                    break;

                case 1:
                    result = Resource.Post;
                    break;

                case 2:
                    result = Resource.Aux;
                    break;

                default:
                    result = Resource.InvalidTask;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Determine if an connector is linked to a PSA/PSL connector.
        /// </summary>
        /// <param name="originFB">Title of the FB.</param>
        /// <param name="originConnector">Connector name.</param>
        /// <param name="workspace">Current work space.</param>
        /// <returns>The PSA or PSL signal type, 0 otherwise.</returns>
        private byte IsPsaPsl(string originFB, string originConnector, WorkspaceFbd workspace)
        {
            byte result = 0;
            FunctionBlock fbIO = GetConnectedIO(originFB, originConnector, workspace);
            if (fbIO != null)
            {
                if (fbIO.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                {
                    result = this.driveParameters.SignalTypePsl;
                }
                else if (fbIO.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
                {
                    result = this.driveParameters.SignalTypePsa;
                }
            }

            return result;
        }

        /// <summary>
        /// Allow to get the port id value.
        /// </summary>
        /// <param name="ioFB">Function block.</param>
        /// <returns>Port id value.</returns>
        private byte GetVirtualPortId(FunctionBlock ioFB)
        {
            byte result = 0;
            if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput ||
                ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput ||
                ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput ||
                ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
            {
                foreach (InputOutputParameterInternal parameter in ioFB.ParametersList)
                {
                    if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                    {
                        string strValue = parameter.ActualValue;
                        if (string.IsNullOrEmpty(strValue))
                        {
                            strValue = parameter.InitialValue;
                        }

                        int value = 0;
                        int.TryParse(strValue, out value);

                        // drivers input value is starting from 1 - 0 means not connected
                        if (value <= 0)
                        {
                            break;
                        }

                        value--;

                        // note: we are doing hypothesis that the inputs and outputs FB are already in collection
                        if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput)
                        {
                            if (value >= this.driveParameters.NMaxCsl)
                            {
                                break;
                            }

                            // The byte cast keeps only the low 8 bits of base + offset.
                            result = (byte)(this.driveParameters.CslValue + value);
                        }
                        else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput)
                        {
                            if (value >= this.driveParameters.NMaxCsa)
                            {
                                break;
                            }

                            result = (byte)(this.driveParameters.CsaValue + value);
                        }
                        else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                        {
                            if (value >= this.driveParameters.NMaxPsl)
                            {
                                break;
                            }

                            result = (byte)(this.driveParameters.PslValue + value);
                        }
                        else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
                        {
                            if (value >= this.driveParameters.NMaxPsa)
                            {
                                break;
                            }

                            result = (byte)(this.driveParameters.PsaValue + value);
                        }

                        // Only the first Value parameter is read.
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Allow to find the port id value.
        /// </summary>
        /// <param name="originFB">The FB origin name.</param>
        /// <param name="originConnector">The FB origin connector title.</param>
        /// <param name="workspace">Active workspace.</param>
        /// <returns>Port id value.</returns>
        private byte GetVirtualPortId(string originFB, string originConnector, WorkspaceFbd workspace)
        {
            byte result = 0;
            FunctionBlock fbIO = GetConnectedIO(originFB, originConnector, workspace);
            if (fbIO != null)
            {
                result = this.GetVirtualPortId(fbIO);
            }

            return result;
        }

		/// <summary>
		/// uploadedData starts with a 2-byte big-endian count followed by that many big-endian
		/// 16-bit values. Example: bytes 0,2,0,5,1,0 give [5, 256].
		/// </summary>
		public int[] FormatSignalsValue() 
		{
			int signalsNumber = 256 * this.uploadedData [0] + this.uploadedData [1];
			int[] signalsValue = new int[signalsNumber];
			for (int i = 0; i < signalsNumber; i++) 
			{
				signalsValue[i] = this.uploadedData[i * 2 + 2] * 256 + this.uploadedData[i * 2 + 3];
			}
			return signalsValue;
		}
			
        /// <summary>
        /// Get the port id to string.
        /// </summary>
        /// <param name="ioFB">The function block.</param>
        /// <returns>Port id value to string.</returns>
        private string GetVirtualPortIdAsString(FunctionBlock ioFB)
        {
            // Builds a label such as the analog or discrete text followed by the port number as
            // entered.
            string porttypename = string.Empty;

            if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput || ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
            {
                porttypename = Resource.Analog + " ";
            }
            else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput || ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
            {
                porttypename = Resource.Discrete + " ";
            }

            if (porttypename != string.Empty)
            {
                foreach (InputOutputParameterInternal parameter in ioFB.ParametersList)
                {
                    if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                    {
                        string strValue = parameter.ActualValue;
                        if (string.IsNullOrEmpty(strValue))
                        {
                            strValue = parameter.InitialValue;
                        }

                        porttypename += strValue;
                    }
                }
            }

            return porttypename;
        }

        /// <summary>
        /// Execute the workspace order
        /// </summary>
        /// <param name="dataproject">Dataproject</param>
        /// <param name="workspaceType">Workspace type</param>
        private void SortFunctionBlocksByExecutionOrder(DataProject dataproject, WorkspaceFbd.WorkspaceType workspaceType)
        {
            // Swaps in place in the collection returned by the project. Blocks with ExecuteOrder 0
            // are left where they are. Each slot takes the smallest non-zero order found from
            // there on, so the result is ordered for non-zero entries before the next one.
            Collection<FunctionBlock> functionBlocksInTheworkspaceType = dataproject.GetFunctionBlocks((int)workspaceType);
            for (int i = 0; i < functionBlocksInTheworkspaceType.Count; i++)
            {
                if (functionBlocksInTheworkspaceType[i].FunctionBlockParameter.ExecuteOrder != 0)
                {
                    for (int j = i; j < functionBlocksInTheworkspaceType.Count; j++)
                    {
                        if (functionBlocksInTheworkspaceType[j].FunctionBlockParameter.ExecuteOrder != 0 &&
                            functionBlocksInTheworkspaceType[j].FunctionBlockParameter.ExecuteOrder < functionBlocksInTheworkspaceType[i].FunctionBlockParameter.ExecuteOrder)
                        {
                            //switch items
                            FunctionBlock temp = functionBlocksInTheworkspaceType[i];
                            functionBlocksInTheworkspaceType[i] = functionBlocksInTheworkspaceType[j];
                            functionBlocksInTheworkspaceType[j] = temp;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  Method that handles the compilation errors.
        /// </summary>
        /// <param name="error">The type of error.</param>
        private void GenerateError(ErrorType error)
        {
            // Error types not listed here, and error types passed to the wrong overload, fall back
            // to the default message.
            switch (error)
            {
                case ErrorType.ErrorCreatingFile:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorCreatingFile));
                    break;

                case ErrorType.ErrorGeneratingHeader:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorGeneratingHeader));
                    break;

                case ErrorType.ErrorGeneratingSignals:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorGeneratingSignals));
                    break;

                case ErrorType.ErrorMaxMemory:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorMaxMemory));
                    break;

                case ErrorType.ErrorPrePostTaskcpu:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorPrePostTaskCpu));
                    break;

                case ErrorType.ErrorAuxTaskcpu:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorAuxTaskCpu));
                    break;

                case ErrorType.ErrorIncompatibleCatalog:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorIncompatibleCatalog));
                    break;

                case ErrorType.ErrorMaxBinary:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorMaxBinary));
                    break;

                default:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.DefaultError));
                    break;
            }
        }

        /// <summary>
        ///  Method that handles the compilation errors. Taking task as parameter.
        /// </summary>
        /// <param name="error">The type of error.</param>
        /// <param name="task">The Task where the error occured.</param>
        private void GenerateError(ErrorType error, int task)
        {
            // For every case except InternalError, task is a workspace index that AddPrePostAux
            // turns into a label. For InternalError it is printed as a code number.
            switch (error)
            {
                case ErrorType.InternalError:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.InternalError, task));
                    break;

                case ErrorType.ErrorGeneratingBody:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorGeneratingBody, AddPrePostAux(task)));
                    break;

                case ErrorType.ErrorSameExecuteOrder:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorSameExecuteOrder, AddPrePostAux(task)));
                    break;

                case ErrorType.ErrorNoVirtualInputConnected:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorNoVirtualInputConnected, AddPrePostAux(task)));
                    break;

                case ErrorType.ErrorNoVirtualOutputConnected:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorNoVirtualOutputConnected, AddPrePostAux(task)));
                    break;

                default:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.DefaultError));
                    break;
            }
        }

        /// <summary>
        ///  Method that handles the compilation errors. Taking FB name and task as parameter.
        /// </summary>
        /// <param name="error">The type of error.</param>
        /// <param name="fbName">The name of the FB concerned.</param>
        /// <param name="task">The Task where the error occured.</param>
        private void GenerateError(ErrorType error, string fbName, int task)
        {
            // Same rule: for ErrorBadVirtualPortId, task is a workspace index; for InternalError
            // it is a code number.
            switch (error)
            {
                case ErrorType.InternalError:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.InternalErrorFB, fbName, task));
                    break;

                case ErrorType.ErrorBadVirtualPortId:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.ErrorBadVirtualPortId, fbName, AddPrePostAux(task)));
                    break;

                default:
                    this.reportData.ListError.Add(string.Format(Resource.Culture, Resource.DefaultError));
                    break;
            }
        }

        /// <summary>
        ///  Method that handles the compilation warnings. taking name as parameter
        /// </summary>
        /// <param name="warning">The FB in warning.</param>
        /// <param name="name">The name.</param>
        private void GenerateWarning(WarningType warning, string name)
        {
            switch (warning)
            {
                case WarningType.WarningSameInputPortUsedMultipleTimes:
                    this.reportData.ListWarning.Add(string.Format(Resource.Culture, Resource.WarningSameVirtualPortUsedMultipleTime_Input, name));
                    break;

                case WarningType.WarningSameOutputPortUsedMultipleTimes:
                    this.reportData.ListWarning.Add(string.Format(Resource.Culture, Resource.WarningSameVirtualPortUsedMultipleTime_Output, name));
                    break;

                default:
                    this.reportData.ListWarning.Add(string.Format(Resource.Culture, Resource.DefaultWarning));
                    break;
            }
        }

        /// <summary>
        ///  Method that handles the compilation warnings. taking name and task as parameter.
        /// </summary>
        /// <param name="warning">The FB in warning.</param>
        /// <param name="name">The name.</param>
        /// <param name="task">The Task where the warning occured.</param>
        private void GenerateWarning(WarningType warning, string name, int task)
        {
            switch (warning)
            {
                case WarningType.WarningOutoutNotConnected:
                    this.reportData.ListWarning.Add(string.Format(Resource.Culture, Resource.WarningOutoutNotConnected, name, AddPrePostAux(task)));
                    break;

                case WarningType.WarningFBInputsNotConnected:
                    this.reportData.ListWarning.Add(string.Format(Resource.Culture, Resource.WarningFBInputsNotConnected, name, AddPrePostAux(task)));
                    break;

                default:
                    this.reportData.ListWarning.Add(string.Format(Resource.Culture, Resource.DefaultWarning));
                    break;
            }
        }
    }
}
