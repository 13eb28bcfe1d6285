using AtvLogicCompiler.Properties;
using AtvLogicDataProject;
using AtvLogicDataProject.FunctionBlocks;
using ParametersManager;
using ParametersManager.Drive;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace AtvLogicCompiler
{
    /// <summary>
    /// Decompiler generates the new project from compiled information
    /// </summary>
    public class AtvLogicDecompiler
    {
        private static readonly Settings settings = Settings.Default;

        #region Enum definition

        /// <summary>
        /// States of the record parser in ExtractDataFromTask. Each task entry is read as
        /// FunctionBlock, then Input, Output and Parameter, then FunctionBlock again for the next
        /// entry. Changing state reads no byte; only reading a port or parameter advances the
        /// position.
        /// </summary>
        enum StateItems
        {
            FunctionBlock,
            Input,
            Output,
            /// <summary>
            /// Parameter bytes are one byte for U08 and BOOLEAN types and two bytes, high byte
            /// first, for U16 and S16 types.
            /// </summary>
            Parameter
        }

        #endregion

        #region Structure definition

        /// <summary>
        /// ABLIDE 3.5 internal use
        /// Stucture grouping elements to return of method ExtractDataFromTask
        /// </summary>
        private struct ElementsToReturn
        {
            /// <summary>
            /// Current task function block collection
            /// </summary>
            public Collection<FunctionBlock> CurrentTaskFBList;

            /// <summary>
            /// Current task link collection
            /// </summary>
            public Collection<FBLink> currentTaskLinksList;
        }

        /// <summary>
        /// Structure definition for sonstant and input/output block generation
        /// </summary>
        private struct IopiBlocks
        {
            /// <summary>
            /// Port parameter of the endpoint. For constants and virtual I/O blocks it is their
            /// first parameter; for ordinary blocks it is the output port that drives the signal.
            /// </summary>
            internal InputOutputParameterInternal IOParameterInternal;
            /// <summary>
            /// HmiParameters.Name of the owning block, which links use to refer to the block.
            /// </summary>
            internal string BlockName;
        }

        /// <summary>
        /// Deserialiation factor from internal IL square size (25 * 25) to Editor size (25 pixels * 25 pixels)
        /// </summary>
        public static float _SQUARE = 25;

        /// <summary>
        /// Deserialiation X origine from internal IL x origine to Editor
        /// </summary>
        public static float _DIAGRAM_X_ORIGIN = 200;

        /// <summary>
        /// Deserialiation Y origine from internal IL y origine to Editor
        /// </summary>
        public static float _DIAGRAM_Y_ORIGIN = 87;

        #endregion

        #region Private variables

        /// <summary>
        /// Binary version
        /// </summary>
        private const byte BinaryVersion_0 = 0;
        /// <summary>
        /// Version 1 images store block coordinate pairs right at the start of the coordinate area.
        /// Version 2 images put one pair per I/O signal first and the block pairs after them.
        /// Version 0 stores no coordinates, and positions are generated instead.
        /// </summary>
        private const byte BinaryVersion_1 = 1;
        private const byte BinaryVersion_2 = 2;

        /// <summary>
        /// Binary version Byte number
        /// </summary>
        private const int BinaryVersionPosition = 2;

        /// <summary>
        /// Display strings
        /// </summary>
        private const string _TRUE = "TRUE";
        private const string _FALSE = "FALSE";
        /// <summary>
        /// Two bytes sit between MaxBinarySize and the coordinate area. The version byte is the
        /// second of them, at index MaxBinarySize + 1, and coordinate pairs begin at MaxBinarySize
        /// + 2.
        /// </summary>
        private const int _COORD_BUFFER_HEADER_SIZE = 2;
        /// <summary>
        /// IL byte code header size
        /// </summary>
        private const int _HEADER_SIZE = 9;

        /// <summary>
        /// IL byte code one signal size
        /// </summary>
        private const int _SIGNAL_SIZE = 4;

        /// <summary>
        /// Link byte identifier.
        /// </summary>
        private const int _LINK_B_ID = 0;

        /// <summary>
        /// Link signed 16 byte identifier.
        /// </summary>
        private const int _LINK_S16_ID = 1;

        #region Constant and input/output block names

        /// <summary>
        /// Constant block name prefix
        /// </summary>
        private const string _BLOCK_PREFIX = "B";

        /// <summary>
        /// Constant fixed value : TRUE name
        /// </summary>
        private const string _BLOCK_CONST_TRUE = "CTE_True";

        /// <summary>
        /// Constant fixed value : FALSE name
        /// </summary>
        private const string _BLOCK_CONST_FALSE = "CTE_False";

        /// <summary>
        /// Constant fixed value : signed 16-bit value name
        /// </summary>
        private const string _BLOCK_CONST_S16 = "CTE_S16";

        /// <summary>
        /// Constant fixed value : unsigned 16-bit value name
        /// </summary>
        private const string _BLOCK_CONST_U16 = "CTE_U16";

        /// <summary>
        /// Virtual input Boolean prefix
        /// </summary>
        private const string _VIRTUAL_INPUT_BOOL_NAME = "INPUT_DISCRETE";

        /// <summary>
        /// Virtual input signed 16 prefix
        /// </summary>
        private const string _VIRTUAL_INPUT_S16_NAME = "INPUT_ANALOG";

        /// <summary>
        /// Virtual output Boolean prefix
        /// </summary>
        private const string _VIRTUAL_OUTPUT_BOOL_NAME = "OUTPUT_DISCRETE";

        /// <summary>
        /// Virtual output signed 16 prefix
        /// </summary>
        private const string _VIRTUAL_OUTPUT_S16_NAME = "OUTPUT_ANALOG";

        /// <summary>
        /// Virtual input index
        /// </summary>
        private const int _VIRTUAL_INPUT_INDEX = 1;

        /// <summary>
        /// Virtual output index
        /// </summary>
        private const int _VIRTUAL_OUTPUT_INDEX = 0;


        #endregion

        /// <summary>
        /// Link name prefix
        /// </summary>
        private const string _LINK_PREFIX = "Link_";

        /// <summary>
        /// Virtua input prefix position
        /// </summary>
        private const string _VIRTUAL_INPUT_PREFIX = "In";

        /// <summary>
        /// Virtual output position
        /// </summary>
        private const string _VIRTUAL_OUTPUT_PREFIX = "Out";

        /// <summary>
        /// Constant used to identify virtual Input block
        /// </summary>
        private const string _VIRTUAL_INPUT_NAME_PREFIX = "INPUT_";

        /// <summary>
        /// Constant used to identify virtual Output block
        /// </summary>
        private const string _VIRTUAL_OUTPUT_NAME_PREFIX = "OUTPUT_";

        /// <summary>
        /// CompiledData byte chain size
        /// </summary>
        private int _COMPILED_DATA_SIZE;

        #region Data type literal

        /// <summary>
        /// Compared with the Type string of each parameter in ParametersList to decide how many
        /// bytes the parameter takes and how its value is formatted.
        /// </summary>
        private const string _BOOL_TYPE = "BOOLEAN";
        private const string _S16_TYPE = "S16";
        private const string _U08_TYPE = "U08";
        private const string _U16_TYPE = "U16";
        #endregion

        /// <summary>
        /// A port byte of 255 means the port is connected to no signal; the byte is still consumed.
        /// GenerateFunctionBlockCoordinates also uses this value as the vertical bound of its
        /// search grid.
        /// </summary>
        private const int _IO_NOT_CONNECTED_VALUE = 255;

        /// <summary>
        /// Constant signal identifier
        /// </summary>
        private const int _CONST_SIGNAL_ID = 0;     //identifiant du signal spécial "CST"

        /// <summary>
        /// FunctionBlock dictionary with function block ID as key
        /// </summary>
        private readonly Dictionary<int, FunctionBlock> IDToFunctionBlock;

        /// <summary>
        /// FunctionBlock dictionary with function block Name as key
        /// </summary>
        private readonly Dictionary<string, FunctionBlock> nameToFunctionBlock;

        /// <summary>
        /// Supplies MaxBinarySize, the three task identifiers, the signal type codes, and the
        /// per-kind base values and maximum counts. These convert signal bytes to 1-based port
        /// numbers and back.
        /// </summary>
        private DriveParameters driveParameters;

        private int virtualInputNB;
        private int virtualOutputNB;
        /// <summary>
        /// Index of the next block coordinate pair to read. It is only ever incremented in this
        /// class, so the Pre, Post and Aux tasks consume successive pairs of the same area.
        /// </summary>
        private int fbPositionId;
        private int coordinateIOBufferPointer;
        /// <summary>
        /// Position in the signal table where the next task's signals are scanned for I/O
        /// coordinates. It starts at 10 and moves forward by each task's signal count.
        /// </summary>
        private int signalPositionInBuffer;
        private int numSignalsProcessed;
        private int numSignalsProcessedPre;
        private int numSignalsProcessedPost;
        private int numSignalsProcessedAux;
        /// <summary>
        /// Version byte of the image being decoded, or 0 when the buffer is too short to contain
        /// one.
        /// </summary>
        private byte compilerVersion;
        /// <summary>
        /// Number of I/O-typed entries in the whole signal table. In version 2 it sizes the I/O
        /// coordinate area at two bytes per entry and caps how far UpdateIOFBCoordinates reads.
        /// </summary>
        private int totalNumberIOFBs;

        #endregion
        #region Public Properties

        /// <summary>
        /// Preparation task function block collection
        /// </summary>
        public Collection<FunctionBlock> FBlistPre { get; private set; }

        /// <summary>
        /// Post  task function block collection
        /// </summary>
        public Collection<FunctionBlock> FBlistPost { get; private set; }

        /// <summary>
        /// Auxialiary task function block collection
        /// </summary>
        public Collection<FunctionBlock> FBlistAux { get; private set; }

        /// <summary>
        /// Preparation task link collection
        /// </summary>
        public Collection<FBLink> LinkslistPre { get; private set; }

        /// <summary>
        /// Post task link collection
        /// </summary>
        public Collection<FBLink> LinkslistPost { get; private set; }

        /// <summary>
        /// Auxtialiary task link collection
        /// </summary>
        public Collection<FBLink> LinkslistAux { get; private set; }

        /// <summary>
        /// Max X of the function blocks added to the preparation task
        /// </summary>
        public float MaxXPre { get; private set; }

        /// <summary>
        /// Max Y of the function blocks added to the preparation task
        /// </summary>
        public float MaxYPre { get; private set; }

        /// <summary>
        /// Max X of the function blocks added to the post task
        /// </summary>
        public float MaxXPost { get; private set; }

        /// <summary>
        /// Max Y of the function blocks added to the post task
        /// </summary>
        public float MaxYPost { get; private set; }

        /// <summary>
        /// Max X of the function blocks added to the auxiliary task
        /// </summary>
        public float MaxXAux { get; private set; }

        /// <summary>
        /// Max Y of the function blocks added to the auxtialiary task
        /// </summary>
        public float MaxYAux { get; private set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Constructor initialiaze dictionaries with function blocks
        /// </summary>
        /// <param name="IDToFunctionBlock">FunctionBlock dictionary with function block ID as key</param>
        /// <param name="nameToFunctionBlock">FunctionBlock dictionary with function block Name as key</param>

        public AtvLogicDecompiler(Dictionary<int, FunctionBlock> IDToFunctionBlock, Dictionary<string, FunctionBlock> nameToFunctionBlock, DriveParameters driveParameters)
        {

            // Templates keyed by the block id byte. ExtractDataFromTask builds each decoded block
            // with new FunctionBlock on the entry found here. An id absent from the dictionary
            // throws KeyNotFoundException.
            this.IDToFunctionBlock = IDToFunctionBlock;
            this.driveParameters = driveParameters;
            // Templates looked up by fixed names for constant and virtual I/O blocks. The
            // dictionary must contain every constant and virtual input or output name used in
            // ExtractDataFromTask, or the lookup throws.
            this.nameToFunctionBlock = nameToFunctionBlock;
        }

        /// <summary>
        ///  Converts a point from editor coordinate system to IL  coordinate system
        /// </summary>
        /// <param name="UnserializedPoint"></param>
        /// <returns></returns>
        public static Point SerializedPoint(PointF UnserializedPoint)
        {
            int U, V;
            // Inverse of UnSerializedPoint: subtracts the origin and divides by the square size,
            // rounding to the nearest grid cell, so (400, 162) gives (8, 3). Math.Round's default
            // rounds exact halves to the even neighbour, so X = 212.5 gives 0.
            U = (int)Math.Round((UnserializedPoint.X - _DIAGRAM_X_ORIGIN) / _SQUARE);
            V = (int)Math.Round((UnserializedPoint.Y - _DIAGRAM_Y_ORIGIN) / _SQUARE);

            // Convert.ToByte throws OverflowException for values outside 0 to 255. Points left of
            // or above the origin, or more than 255 cells away, cannot be serialized.
            byte X_byte = Convert.ToByte(U);
            byte y_byte = Convert.ToByte(V);

            return new Point((int)X_byte, (int)y_byte);
        }

        /// <summary>
        /// Converts a point from I/L coordinate system to  editor coordinate system 
        /// </summary>
        /// <param name="x">byte X function block coordinate in IL system</param>
        /// <param name="y">byte Y function block coordinate in IL system</param>
        /// <returns> new IF point</returns>
        public static PointF UnSerializedPoint(byte x, byte y)
        {
            int X_int = Convert.ToInt32(x);
            int Y_int = Convert.ToInt32(y);

            // Each grid unit is 25 editor pixels from the origin (200, 87), so bytes (8, 3) give
            // (400, 162) and bytes (0, 0) give the origin itself.
            float X = (_SQUARE * X_int) + _DIAGRAM_X_ORIGIN;
            float Y = (_SQUARE * Y_int) + _DIAGRAM_Y_ORIGIN;

            return new PointF(X, Y);
        }

        public void Initialize()
        {
            FBlistPre = new Collection<FunctionBlock>();
            FBlistPost = new Collection<FunctionBlock>();
            FBlistAux = new Collection<FunctionBlock>();

            LinkslistPre = new Collection<FBLink>();
            LinkslistPost = new Collection<FBLink>();
            LinkslistAux = new Collection<FBLink>();
            MaxXPre = 0.0f;
            MaxYPre = 0.0f;
            MaxXPost = 0.0f;
            MaxYPost = 0.0f;
            MaxXAux = 0.0f;
            MaxYAux = 0.0f;
            virtualInputNB = 0;
            virtualOutputNB = 0;
        }

        /// <summary>
        /// Check if application was compiled with a password
        /// </summary>
        /// <param name="buffer">Compiled Application</param>
        /// <param name="dataProjectpassword">Password extracted from compiled application</param>
        /// <returns>TRUE if a password exists even if this is the "0000" password</returns>
        public bool PasswordExists(byte[] buffer, ref string dataProjectpassword)
        {
            int temp;
            // Bytes 6 and 7 hold the password as a big-endian 16-bit number, so 0x04, 0xD2 give
            // 1234 and the string "1234". A value of zero returns false and leaves
            // dataProjectpassword unchanged. Leading zeros are not kept, so 42 yields "42". A
            // buffer shorter than 8 bytes throws IndexOutOfRangeException.
            byte bytePasswordMSB = Convert.ToByte(buffer[6]);
            byte bytePasswordLSB = Convert.ToByte(buffer[7]);
            temp = ((256 * bytePasswordMSB) + bytePasswordLSB);
            // Check if application was compiled with a password
            if (temp > 0)
            {
                dataProjectpassword = Convert.ToString(temp); // Set application password
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Decompile byte stream and fill out function block collections with data extracted from this stream
        /// </summary>
        /// <param name="buffer">byte array to be decompiled</param>
        public void LaunchDecompilation(byte[] buffer)
        {
            /// Get function blocks number
            int numberOfFunctionBlock = (int)buffer[9];

            // The count read from byte 9 is used as the number of 4-byte entries in the signal
            // table, which starts at offset 10. The first task section begins right after the
            // table, so with 5 entries it starts at offset 30.
            int bufferPosition = 10;

            // Coordinate data begins two bytes past MaxBinarySize. ExtractDataFromTask and
            // UpdateIOFBCoordinates recompute the same value before using it.
            _COMPILED_DATA_SIZE = driveParameters.MaxBinarySize + _COORD_BUFFER_HEADER_SIZE;

            /// Test if there are signals to extract
            int signalFirstPosition = bufferPosition + (numberOfFunctionBlock * 4);

            // An image shorter than MaxBinarySize + 1 bytes has no version byte and is treated as
            // version 0. Otherwise the byte at MaxBinarySize + 1 is taken as the version.
            if (buffer.Length < (_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1))
                compilerVersion = BinaryVersion_0;
            else
                compilerVersion = buffer[_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1];

            // A version 2 image keeps its I/O coordinate pairs at the very start of the coordinate
            // area, so reading begins there.
            coordinateIOBufferPointer = _COMPILED_DATA_SIZE;

            // UpdateIOFBCoordinates scans the signal table from this position, task by task.
            signalPositionInBuffer = bufferPosition;

            // Each task section starts with its task identifier byte. The walk stops at the end of
            // the buffer or at the first byte that matches none of the three identifiers.
            while (signalFirstPosition < buffer.Length &&
                 ((buffer[signalFirstPosition] == driveParameters.TaskPre) ||
                 (buffer[signalFirstPosition] == driveParameters.TaskPost) ||
                 (buffer[signalFirstPosition] == driveParameters.TaskAux)))
            {
                // Arguments bind by position: the signal table start (10) becomes the callee's
                // signalFirstPosition, and this task's section start becomes its bufferPosition.
                // The callee also sets numSignalsProcessed, which is read just below.
                ElementsToReturn decompilationResult = ExtractDataFromTask(buffer, bufferPosition, numberOfFunctionBlock, signalFirstPosition, compilerVersion);
                // Keeps each task's count of referenced signals, so UpdateIOFBCoordinates can
                // later step through the signal table in Pre, Post, Aux order.
                if (buffer[signalFirstPosition] == driveParameters.TaskPre)
                    numSignalsProcessedPre = numSignalsProcessed;
                else if (buffer[signalFirstPosition] == driveParameters.TaskPost)
                    numSignalsProcessedPost = numSignalsProcessed;
                else if (buffer[signalFirstPosition] == driveParameters.TaskAux)
                    numSignalsProcessedAux = numSignalsProcessed;

                #region Compute de max size of task
                // Largest X and Y among the task's block positions, starting from 0 so that an
                // empty task yields 0.
                float maxX = 0;
                float maxY = 0;
                for (int i = 0; i < decompilationResult.CurrentTaskFBList.Count; i++)
                {
                    if (decompilationResult.CurrentTaskFBList[i].HmiParameters.Point.X > maxX)
                    {
                        maxX = decompilationResult.CurrentTaskFBList[i].HmiParameters.Point.X;
                    }
                    if (decompilationResult.CurrentTaskFBList[i].HmiParameters.Point.Y > maxY)
                    {
                        maxY = decompilationResult.CurrentTaskFBList[i].HmiParameters.Point.Y;
                    }
                }
                #endregion

                // A task identifier that appears twice in the chain replaces the collections and
                // extents stored for it earlier.
                if (buffer[signalFirstPosition] == driveParameters.TaskPre)
                {
                    FBlistPre = decompilationResult.CurrentTaskFBList;
                    LinkslistPre = decompilationResult.currentTaskLinksList;
                    // When the extent nears the default canvas, a margin is added. With a default
                    // width of 1000, maxX 850 exceeds 800 and becomes 1000, while maxX 700 is
                    // kept. Height uses a 100-pixel threshold and a 50-pixel margin.
                    if (maxX > settings.DefaultSize.Width - 200)
                        MaxXPre = maxX + 150;
                    else
                        MaxXPre = maxX;
                    if (maxY > settings.DefaultSize.Height - 100)
                        MaxYPre = maxY + 50;
                    else
                        MaxYPre = maxY;
                }
                else if (buffer[signalFirstPosition] == driveParameters.TaskPost)
                {
                    // The post task gets the same extent and margin rule as the preparation task.
                    FBlistPost = decompilationResult.CurrentTaskFBList;
                    LinkslistPost = decompilationResult.currentTaskLinksList;
                    if (maxX > settings.DefaultSize.Width - 200)
                        MaxXPost = maxX + 150;
                    else
                        MaxXPost = maxX;
                    if (maxY > settings.DefaultSize.Height - 100)
                        MaxYPost = maxY + 50;
                    else
                        MaxYPost = maxY;
                }
                else if (buffer[signalFirstPosition] == driveParameters.TaskAux)
                {
                    // The auxiliary task gets the same extent and margin rule as well.
                    FBlistAux = decompilationResult.CurrentTaskFBList;
                    LinkslistAux = decompilationResult.currentTaskLinksList;
                    if (maxX > settings.DefaultSize.Width - 200)
                        MaxXAux = maxX + 150;
                    else
                        MaxXAux = maxX;
                    if (maxY > settings.DefaultSize.Height - 100)
                        MaxYAux = maxY + 50;
                    else
                        MaxYAux = maxY;
                }

                ///Define offset to new position of new refered decompiled task
                int dataTaskOffset = (buffer[signalFirstPosition + 1] << 8) + buffer[signalFirstPosition + 2];
                // The two bytes after the identifier give a big-endian offset from this section's
                // start to the next one. An offset of zero ends the walk, which keeps the loop
                // from revisiting the same section.
                if (dataTaskOffset <= 0)
                    break;
                signalFirstPosition += dataTaskOffset;
            }

            // Version 2 first places I/O blocks from their stored coordinate pairs. It then gives
            // any block left at (-1, -1) a free slot.
            if (compilerVersion == BinaryVersion_2)
            {
                UpdateIOFBCoordinates(buffer);
                GenerateVirtualIOPositionRepeatingBlocks();
            }

            // Versions 0 and 1 store no I/O coordinates, so every virtual I/O block gets a
            // generated slot in order of appearance.
            if (compilerVersion != BinaryVersion_2)
                GenerateVirtualIOPosition();

            // Version 0 stores no block coordinates either. I/O-typed blocks are therefore placed
            // on a search grid, and all three extents are recomputed.
            if (compilerVersion == BinaryVersion_0)
                GenerateFunctionBlockCoordinates();
        }
        #endregion

        /// <summary>
        /// Gives each block whose type is one of the four I/O kinds the first grid cell not yet
        /// taken in its own task, scanning rows and then columns. Columns run x = 0, 8, ..., 72 and
        /// rows y = 3, 13, ..., 243, so cell (8, 3) maps to editor point (400, 162). Only positions
        /// assigned here count as taken. A block is left unplaced only when all 250 cells are used,
        /// and then it keeps its current point.
        /// </summary>
        private void GenerateFunctionBlockCoordinates()
        {

            byte squareWidth = 8;
            byte squareHeigth = 10;
            Collection<FunctionBlock>[] collectionArray = new Collection<FunctionBlock>[3] { FBlistPre, FBlistPost, FBlistAux };
            foreach (Collection<FunctionBlock> collection in collectionArray)
            {
                List<PointF> coordinateUsedList = new List<PointF>(collection.Count);
                for (int i = 0; i < collection.Count; i++)
                {
                    if (collection[i].FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput || collection[i].FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput || collection[i].FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput || collection[i].FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                    {
                        // The byte loop bounds stay below 255 minus the step, so x and y never
                        // wrap around.
                        for (byte y = 3; y < _IO_NOT_CONNECTED_VALUE - squareHeigth; y += squareHeigth)
                        {
                            Boolean hasAssigned = false;
                            for (byte x = 0; x < 85 - squareWidth; x += squareWidth)
                            {
                                PointF point = UnSerializedPoint(x, y);
                                if (!coordinateUsedList.Contains(point))
                                {
                                    collection[i].HmiParameters.Point = point;
                                    coordinateUsedList.Add(collection[i].HmiParameters.Point);
                                    hasAssigned = true;
                                    break;
                                }
                            }
                            // Stops the row scan once a cell is assigned, so each block takes
                            // exactly one cell.
                            if (hasAssigned)
                                break;
                        }
                    }
                }

            }
            // Extents are recomputed from all block positions without any margin, replacing the
            // values set during the task walk.
            PointF maximumSize = GetMaximumSize(FBlistPre);
            MaxXPre = maximumSize.X;
            MaxYPre = maximumSize.Y;
            maximumSize = GetMaximumSize(FBlistPost);
            MaxXPost = maximumSize.X;
            MaxYPost = maximumSize.Y;
            maximumSize = GetMaximumSize(FBlistAux);
            MaxXAux = maximumSize.X;
            MaxYAux = maximumSize.Y;

        }

        /// <summary>
        /// Returns the largest X and Y over the blocks, each starting from 0, so an empty
        /// collection gives (0, 0) and negative positions never lower the result.
        /// </summary>
        private PointF GetMaximumSize(Collection<FunctionBlock> functionBlocks)
        {
            float maxX = 0;
            float maxY = 0;
            foreach (FunctionBlock functionBlock in functionBlocks)
            {
                if (functionBlock.HmiParameters.Point.X > maxX)
                {
                    maxX = functionBlock.HmiParameters.Point.X;
                }
                if (functionBlock.HmiParameters.Point.Y > maxY)
                {
                    maxY = functionBlock.HmiParameters.Point.Y;
                }
            }
            return new PointF(maxX, maxY);
        }

        /// <summary>
        /// Converts an I/O block's 1-based port number back to the signal byte used in the image,
        /// reversing ExtractDataFromTask, which stores byte minus base plus 1. A DiscreteInput
        /// holding "3" returns CslValue + 2. The result is 0 for other block types, for unparsable
        /// or non-positive numbers, and for numbers at or above the kind's NMax limit; callers
        /// treat 0 as no port.
        /// </summary>
        private byte GetVirtualPortId(FunctionBlock ioFB)
        {
            byte portId = 0x00;
            if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput ||
                ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput ||
                ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput ||
                ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
            {
                foreach (InputOutputParameterInternal iOpInternal in ioFB.ParametersList)
                {
                    if (iOpInternal.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                    {
                        // The port number comes from the block's first Parameters entry.
                        // ActualValue is preferred, and InitialValue is used when ActualValue is
                        // null or empty.
                        string portCard = iOpInternal.ActualValue;
                        if (string.IsNullOrEmpty(portCard))
                            portCard = iOpInternal.InitialValue;
                        int portId0 = 0;
                        // TryParse leaves 0 when it fails, which the next test turns into a 0
                        // result.
                        int.TryParse(portCard, out portId0);
                        if (portId0 <= 0)
                            break;
                        portId0--;
                        if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput)
                        {
                            if (portId0 < driveParameters.NMaxCsl)
                                portId = (byte)(driveParameters.CslValue + portId0);
                        }
                        else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput)
                        {
                            if (portId0 < driveParameters.NMaxCsa)
                                portId = (byte)(driveParameters.CsaValue + portId0);
                        }
                        else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                        {
                            if (portId0 < driveParameters.NMaxPsl)
                                portId = (byte)(driveParameters.PslValue + portId0);
                        }
                        else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
                        {
                            if (portId0 < driveParameters.NMaxPsa)
                                portId = (byte)(driveParameters.PsaValue + portId0);
                        }
                        // Only the first Parameters entry is examined, whether or not it produced
                        // a port.
                        break;
                    }
                }
            }
            return portId;
        }

        /// <summary>
        /// Handles tasks in Pre, Post, Aux order. That order must match the order of their signals
        /// in the table, because signalPositionInBuffer and coordinateIOBufferPointer carry over
        /// from one call to the next.
        /// </summary>
        private void UpdateIOFBCoordinates(byte[] buffer)
        {
            UpdateIOFBCoordinates(buffer, numSignalsProcessedPre, FBlistPre);
            UpdateIOFBCoordinates(buffer, numSignalsProcessedPost, FBlistPost);
            UpdateIOFBCoordinates(buffer, numSignalsProcessedAux, FBlistAux);
        }

        /// <summary>
        /// Reads this task's share of the signal table, numSignals entries from
        /// signalPositionInBuffer, and pairs each new I/O signal byte with the next two coordinate
        /// bytes. It then moves every I/O block whose port maps to a pair onto that pair. Pairs
        /// stay as raw grid values, like the (0 or 1, slot) points from GenerateVirtualIOPosition,
        /// and are not converted to editor pixels. A task with no signals or no blocks is skipped
        /// and does not advance the signal position.
        /// </summary>
        private void UpdateIOFBCoordinates(byte[] buffer, int numSignals, Collection<FunctionBlock> functionBlockList)
        {
            _COMPILED_DATA_SIZE = driveParameters.MaxBinarySize + _COORD_BUFFER_HEADER_SIZE;
            if (numSignals > 0 && functionBlockList.Count > 0)
            {
                Dictionary<byte, PointF> portCoordinateDictionary = new Dictionary<byte, PointF>(functionBlockList.Count);

                for (int i = signalPositionInBuffer; i < signalPositionInBuffer + numSignals * _SIGNAL_SIZE; i += _SIGNAL_SIZE)
                {
                    byte signalTypeByteId = buffer[i];
                    byte generalSignalIndex = buffer[i + 1];

                    if (signalTypeByteId == driveParameters.SignalTypeCsa || signalTypeByteId == driveParameters.SignalTypeCsl || signalTypeByteId == driveParameters.SignalTypePsa || signalTypeByteId == driveParameters.SignalTypePsl)
                    {
                        // A repeated signal byte reuses its first pair and consumes no new bytes.
                        // Reading stops once totalNumberIOFBs pairs have been consumed across all
                        // tasks together.
                        if (!portCoordinateDictionary.ContainsKey(generalSignalIndex) && coordinateIOBufferPointer < totalNumberIOFBs * 2 + _COMPILED_DATA_SIZE)
                        {
                            portCoordinateDictionary.Add(generalSignalIndex, new PointF(Convert.ToInt32(buffer[coordinateIOBufferPointer]), Convert.ToInt32(buffer[coordinateIOBufferPointer + 1])));
                            coordinateIOBufferPointer += 2;
                        }
                    }
                }
                // Moves past this task's entries so that the next task's scan starts at its own
                // signals.
                signalPositionInBuffer = signalPositionInBuffer + numSignals * _SIGNAL_SIZE;

                foreach (FunctionBlock ioFB in functionBlockList)
                {
                    // Blocks that are not I/O, or whose port number is invalid, give 0 here and
                    // keep their current point.
                    byte portId = GetVirtualPortId(ioFB);
                    if (portId != 0)
                    {
                        if (portCoordinateDictionary.ContainsKey(portId))
                        {

                            // Each of the four I/O kinds receives the stored pair unchanged.
                            if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput)
                            {
                                ioFB.HmiParameters.Point = portCoordinateDictionary[portId];
                            }
                            else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                            {
                                ioFB.HmiParameters.Point = portCoordinateDictionary[portId];
                            }
                            else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput)
                            {
                                ioFB.HmiParameters.Point = portCoordinateDictionary[portId];
                            }
                            else if (ioFB.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
                            {
                                ioFB.HmiParameters.Point = portCoordinateDictionary[portId];
                            }
                        }
                        else
                        {
                            // (-1, -1) marks an I/O block that has no stored pair.
                            // GenerateVirtualIOPositionRepeatingBlocks later searches for exactly
                            // this point.
                            ioFB.HmiParameters.Point = new PointF(-1, -1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts entries of the four I/O signal types among the first numberOfSignals 4-byte
        /// entries of the table at offset 10. ExtractDataFromTask uses the count to size the
        /// version 2 I/O coordinate area.
        /// </summary>
        private int GetNumberIOFBs(byte[] buffer, int numberOfSignals)
        {
            int bufferPosition = 10;
            int numberofIOFBs = 0;
            for (int i = bufferPosition; i < numberOfSignals * _SIGNAL_SIZE + bufferPosition; i += _SIGNAL_SIZE)
            {
                byte signalTypeByteId = buffer[i];
                byte generalSignalIndex = buffer[i + 1];
                if (signalTypeByteId == driveParameters.SignalTypeCsa || signalTypeByteId == driveParameters.SignalTypePsa || signalTypeByteId == driveParameters.SignalTypeCsl || signalTypeByteId == driveParameters.SignalTypePsl)
                    numberofIOFBs++;
            }
            return numberofIOFBs;
        }

        /// <summary>
        /// Extract data concerning a preparation , post ou auxiliary task to generate a function block collection
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="signalFirstPosition"></param>
        /// <param name="nbSignals"></param>
        /// <param name="bufferPosition"></param>
        /// <param name="compilerVersion"></param>
        /// <returns>ELementsToReturn struct that's gathered function block collection and link collection</returns>
        private ElementsToReturn ExtractDataFromTask(byte[] buffer, int signalFirstPosition, int nbSignals, int bufferPosition, byte compilerVersion)
        {
            /// List of signals used for this task for final computation
            List<int> used_BuffInData = new List<int>(nbSignals);

            // The section is parsed twice over the same byte range with the same state machine.
            // The first pass builds blocks and records, per signal index, a source endpoint in
            // signalVariablePreExtracted and a virtual output sink in signalVariablePostExtracted.
            // The second pass turns those records into links. Both passes must consume identical
            // byte counts per entry, or the second pass falls out of step.
            _COMPILED_DATA_SIZE = driveParameters.MaxBinarySize + _COORD_BUFFER_HEADER_SIZE;

            /// Read : 1 next task offset : 16 bits
            byte[] offset = new byte[2];
            // The two bytes after the task identifier form the offset to the next section. On a
            // little-endian host, placing the second byte at index 0 makes BitConverter read them
            // high byte first. The result is signed, so offsets of 0x8000 and above come out
            // negative.
            offset[1] = buffer[bufferPosition + 1];
            offset[0] = buffer[bufferPosition + 2];
            int nextTaskOffSet = BitConverter.ToInt16(offset, 0);

            /// Read : 2 task order
            int task = buffer[bufferPosition + 3];

            /// Computing limit position of data links in buffer
            int dataLinksLimitPosition = bufferPosition + nextTaskOffSet;

            /// Begin of task data links
            int taskDataStartPosition = bufferPosition + 4;

            /// Increment bufferPosition to point on begin of task data links
            bufferPosition = bufferPosition + 4;

            /// Creation of function block collection
            List<PointF> fbCoordinateListWithInterference = new List<PointF>(task);
            // Blocks are added here in the order they are met: each real block when its entry is
            // read, and each constant or virtual block when a port first names its signal.
            Collection<FunctionBlock> currentTaskFBList = new Collection<FunctionBlock>();
            /// Creation of link collection
            Collection<FBLink> currentTaskLinksList = new Collection<FBLink>();
            /// buffer cotintains signal code after links cdata section
            bool[] wasSignalExtracted = new bool[nbSignals];
            // Indexed by signal number. Pre holds where a signal comes from: a constant, a virtual
            // input or a block output port. Post holds the virtual output block the signal drives.
            // Unset slots keep default structs whose fields are null.
            IopiBlocks[] signalVariablePreExtracted = new IopiBlocks[nbSignals];
            IopiBlocks[] signalVariablePostExtracted = new IopiBlocks[nbSignals];
            // One slot per entry in the section, indexed by fbNB, which also advances over bare
            // link entries and leaves their slots null. The byte read into task must therefore be
            // at least the number of entries.
            FunctionBlock[] fbList = new FunctionBlock[task];
            for (int i = 0; i < task; i++)
            {
                fbList[i] = null;
            }

            /// Set initial state of automat 
            StateItems state = StateItems.FunctionBlock;
            // fbId numbers B blocks within this task only, so names restart at B00 in each task.
            // Constants share the sequence with ordinary blocks.
            int fbId = 0;
            int fbNB = 0;
            int current_ioFunctionBlock = -1;
            // Counts of input ports, output ports and parameters for the current entry. Each state
            // uses them to know how many bytes to read.
            int[] currentFBInputOutputParamRepartition = new int[3];
            int i_par_blkinout = 0;
            int num_par_cur = 0;
            int num_sig_in_i_par_blkinout = 0;
            int param_size = 0;
            // Recomputed for each task from the whole signal table, so every task gets the same
            // value.
            totalNumberIOFBs = GetNumberIOFBs(buffer, nbSignals);

            // In version 2, the first totalNumberIOFBs pairs of the coordinate area belong to I/O
            // signals, so block pairs are read after them; 3 I/O entries skip 6 bytes. Other
            // versions read block pairs from the start of the area.
            int initCoordinateBufferPointer = totalNumberIOFBs * 2;
            if (compilerVersion != BinaryVersion_2)
                initCoordinateBufferPointer = 0;

            while (bufferPosition < dataLinksLimitPosition)
            {
                switch (state)
                {
                    /* Read 3 :functionblock id 
                     *  In case of ID = 0 or 1, this block is a special function block.
                     *  In this case, it's a link without function block. IL alway generate ID number 0 or 1 for
                     *  with out/input short circuit*/
                    case StateItems.FunctionBlock:
                        // Ids 0 and 1 mark a bare link entry with one input byte, one output byte
                        // and no block. Any other id is looked up as a block template.
                        current_ioFunctionBlock = (int)buffer[bufferPosition];
                        if (current_ioFunctionBlock == _LINK_B_ID || current_ioFunctionBlock == _LINK_S16_ID)
                        {
                            // The fixed 1, 1, 0 layout makes the first pass read the link's two
                            // signal bytes through the Input and Output states, which may create
                            // their constant or virtual blocks.
                            currentFBInputOutputParamRepartition[0] = 1;
                            currentFBInputOutputParamRepartition[1] = 1;
                            currentFBInputOutputParamRepartition[2] = 0; 
                        }
                        else
                        {
                            // Creation of a new function block
                            fbList[fbNB] = new FunctionBlock(IDToFunctionBlock[current_ioFunctionBlock]);
                            // Formats as the prefix plus at least two digits: fbId 7 gives B07 and
                            // 123 gives B123.
                            fbList[fbNB].HmiParameters.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _BLOCK_PREFIX, fbId);
                            fbId++;
                            fbList[fbNB].GenerateHmiPortNames();

                            PointF point = new PointF(_DIAGRAM_X_ORIGIN, _DIAGRAM_Y_ORIGIN);
                            // A stored position is used only when the image has a version byte and
                            // that byte is not 0. Otherwise the block stays at the diagram origin.
                            if (buffer.Length > (_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1))
                            {
                                if (buffer[_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1] != BinaryVersion_0)
                                {
                                    byte x, y;
                                    do
                                    {
                                        // Reads successive pairs until one is not already held by
                                        // a block of this task, so clashing stored points are
                                        // skipped. Running past the buffer end stops the search
                                        // and keeps the last point read, or the origin if none was
                                        // read.
                                        if (_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer > buffer.Length - 1 || _COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer + 1 > buffer.Length - 1)
                                            break;
                                        x = buffer[_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer];
                                        y = buffer[_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer + 1];
                                        fbPositionId++;
                                        point = UnSerializedPoint(x, y);
                                    }
                                    while (fbCoordinateListWithInterference.Contains(point));
                                }
                            }
                            fbList[fbNB].HmiParameters.Point = point;
                            // Replaces the layout with this block type's real port and parameter
                            // counts.
                            currentFBInputOutputParamRepartition = SetIopiRepartition(fbList[fbNB]); // fb type only

                            currentTaskFBList.Add(fbList[fbNB]); // function block list insertion
                            // Virtual I/O blocks never enter this list, so only B blocks and
                            // constants block each other's stored positions.
                            fbCoordinateListWithInterference.Add(fbList[fbNB].HmiParameters.Point);
                        }

                        i_par_blkinout = 0; // input itex type variable
                        state = StateItems.Input;// next state   
                        bufferPosition++;

                        break;
                    /*Represent a function bloc input */
                    case StateItems.Input:
                        if (i_par_blkinout < currentFBInputOutputParamRepartition[0])
                        {

                            // 255 marks an unconnected input, which gets no endpoint work but
                            // still consumes its byte below.
                            if (buffer[bufferPosition] != _IO_NOT_CONNECTED_VALUE)
                            {
                                num_par_cur = buffer[bufferPosition];
                                if (!used_BuffInData.Contains(num_par_cur))
                                {
                                    used_BuffInData.Add(num_par_cur); // input signal index list identification
                                }
                                // The port byte is a signal index, and each entry is 4 bytes from
                                // the table start, so index 5 sits at offset 30.
                                num_sig_in_i_par_blkinout = signalFirstPosition + (_SIGNAL_SIZE * num_par_cur);
                                if (buffer[num_sig_in_i_par_blkinout] == driveParameters.SignalTypeBoolean)
                                {
                                    // A Boolean signal whose second byte is 0 becomes a constant,
                                    // and its fourth byte picks CTE_False for 0 or CTE_True
                                    // otherwise. wasSignalExtracted ensures each constant produces
                                    // a single block however many ports read it.
                                    if (buffer[num_sig_in_i_par_blkinout + 1] == 0 && !wasSignalExtracted[num_par_cur])
                                    {
                                        // Creation of a boolean constant function block
                                        FunctionBlock fb;
                                        if (buffer[num_sig_in_i_par_blkinout + 3] == 0)
                                        {
                                            fb = new FunctionBlock(nameToFunctionBlock[_BLOCK_CONST_FALSE]);
                                        }
                                        else
                                        {
                                            fb = new FunctionBlock(nameToFunctionBlock[_BLOCK_CONST_TRUE]);
                                        }
                                        fb.HmiParameters.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _BLOCK_PREFIX, fbId);
                                        fbId++;
                                        fb.GenerateHmiPortNames();
                                        PointF point = new PointF(_DIAGRAM_X_ORIGIN, _DIAGRAM_Y_ORIGIN);

                                        if (buffer.Length > (_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1))
                                        {
                                            if (buffer[_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1] != BinaryVersion_0)
                                            {
                                                byte x, y;
                                                do
                                                {
                                                    if (_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer > buffer.Length - 1 || _COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer + 1 > buffer.Length - 1)
                                                        break;
                                                    x = buffer[_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer];
                                                    y = buffer[_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer + 1];
                                                    fbPositionId++;
                                                    point = UnSerializedPoint(x, y);
                                                }
                                                while (fbCoordinateListWithInterference.Contains(point));
                                            }
                                        }
                                        fb.HmiParameters.Point = point;
                                        currentTaskFBList.Add(fb); // function block list insertion
                                        fbCoordinateListWithInterference.Add(fb.HmiParameters.Point);
                                        wasSignalExtracted[num_par_cur] = true;
                                        // The constant's first parameter becomes the signal's
                                        // source endpoint for the link pass.
                                        IopiBlocks toReturn = new IopiBlocks()
                                        {
                                            IOParameterInternal = fb.ParametersList[0],
                                            BlockName = fb.HmiParameters.Name
                                        };
                                        signalVariablePreExtracted[num_par_cur] = toReturn;
                                    }

                                }
                                else if (buffer[num_sig_in_i_par_blkinout] == driveParameters.SignalTypeS16) // sixteen bit constant
                                {
                                    if (buffer[num_sig_in_i_par_blkinout + 1] == 0 && !wasSignalExtracted[num_par_cur])
                                    {
                                        // Creation of a sixteen bits constant function block
                                        FunctionBlock fb = new FunctionBlock(nameToFunctionBlock[_BLOCK_CONST_S16]);
                                        fb.HmiParameters.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _BLOCK_PREFIX, fbId);
                                        fbId++;
                                        // Bytes 2 and 3 of the entry hold the value high byte
                                        // first. For example, 0xFF, 0x38 give -200, which is
                                        // stored as 0xFF38 because Int16 hex formatting shows the
                                        // 16-bit two's complement.
                                        Int16 value = BitConverter.ToInt16(new Byte[] { buffer[num_sig_in_i_par_blkinout + 3], buffer[num_sig_in_i_par_blkinout + 2] }, 0);
                                        // The value goes into the second parameter, while the
                                        // first parameter serves as the endpoint.
                                        fb.ParametersList[1].InitialValue = "0x" + value.ToString("X");
                                        fb.GenerateHmiPortNames();

                                        PointF point = new PointF(_DIAGRAM_X_ORIGIN, _DIAGRAM_Y_ORIGIN);
                                        if (buffer.Length > (_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1))
                                        {
                                            if (buffer[_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1] != BinaryVersion_0)
                                            {
                                                byte x, y;
                                                do
                                                {
                                                    if (_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer > buffer.Length - 1 || _COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer + 1 > buffer.Length - 1)
                                                        break;
                                                    x = buffer[_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer];
                                                    y = buffer[_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer + 1];
                                                    fbPositionId++;
                                                    point = UnSerializedPoint(x, y);
                                                }
                                                while (fbCoordinateListWithInterference.Contains(point));
                                            }
                                        }

                                        fb.HmiParameters.Point = point;
                                        currentTaskFBList.Add(fb); // function block list insertion
                                        fbCoordinateListWithInterference.Add(fb.HmiParameters.Point);
                                        wasSignalExtracted[num_par_cur] = true;
                                        IopiBlocks toReturn = new IopiBlocks()
                                        {
                                            IOParameterInternal = fb.ParametersList[0],
                                            BlockName = fb.HmiParameters.Name
                                        };
                                        signalVariablePreExtracted[num_par_cur] = toReturn;
                                    }
                                }
                                else if (buffer[num_sig_in_i_par_blkinout] == driveParameters.SignalTypeU16) // U16 bit constant
                                {
                                    if (buffer[num_sig_in_i_par_blkinout + 1] == 0 && !wasSignalExtracted[num_par_cur])
                                    {
                                        // Creation of a U16 bits constant function block
                                        FunctionBlock fb = new FunctionBlock(nameToFunctionBlock[_BLOCK_CONST_U16]);
                                        fb.HmiParameters.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _BLOCK_PREFIX, fbId);
                                        fbId++;
                                        fb.GenerateHmiPortNames();
                                        // The same byte order is read unsigned, so 0x01, 0x2C give
                                        // 300, which is stored as 0x12C.
                                        UInt16 value = BitConverter.ToUInt16(new Byte[] { buffer[num_sig_in_i_par_blkinout + 3], buffer[num_sig_in_i_par_blkinout + 2] }, 0);
                                        fb.ParametersList[1].InitialValue = "0x" + value.ToString("X");
                                        PointF point = new PointF(_DIAGRAM_X_ORIGIN, _DIAGRAM_Y_ORIGIN);
                                        if (buffer.Length > (_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1))
                                        {
                                            if (buffer[_COMPILED_DATA_SIZE - _COORD_BUFFER_HEADER_SIZE + 1] != BinaryVersion_0)
                                            {
                                                byte x, y;
                                                do
                                                {
                                                    if (_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer > buffer.Length - 1 || _COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer + 1 > buffer.Length - 1)
                                                        break;
                                                    x = buffer[_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer];
                                                    y = buffer[_COMPILED_DATA_SIZE + fbPositionId * 2 + initCoordinateBufferPointer + 1];
                                                    fbPositionId++;
                                                    point = UnSerializedPoint(x, y);
                                                }
                                                while (fbCoordinateListWithInterference.Contains(point));
                                            }
                                        }

                                        fb.HmiParameters.Point = point;
                                        currentTaskFBList.Add(fb); // function block list insertion
                                        fbCoordinateListWithInterference.Add(fb.HmiParameters.Point);
                                        wasSignalExtracted[num_par_cur] = true;
                                        IopiBlocks toReturn = new IopiBlocks()
                                        {
                                            IOParameterInternal = fb.ParametersList[0],
                                            BlockName = fb.HmiParameters.Name
                                        };
                                        signalVariablePreExtracted[num_par_cur] = toReturn;
                                    }
                                }
                                else if (buffer[num_sig_in_i_par_blkinout] == driveParameters.SignalTypeCsa)// analogical virtual
                                {
                                    if (!wasSignalExtracted[num_par_cur])
                                    {
                                        FunctionBlock fb = new FunctionBlock(nameToFunctionBlock[_VIRTUAL_INPUT_S16_NAME]);
                                        fb.HmiParameters.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _VIRTUAL_INPUT_PREFIX, virtualInputNB);
                                        virtualInputNB++;
                                        fb.ParametersList[1].ActualValue = (buffer[num_sig_in_i_par_blkinout + 1] - driveParameters.CsaValue + 1).ToString();
                                        fb.GenerateHmiPortNames();
                                        currentTaskFBList.Add(fb); // function block list insertion
                                        wasSignalExtracted[num_par_cur] = true;
                                        IopiBlocks toReturn = new IopiBlocks()
                                        {
                                            IOParameterInternal = fb.ParametersList[0],
                                            BlockName = fb.HmiParameters.Name
                                        };
                                        signalVariablePreExtracted[num_par_cur] = toReturn;
                                    }
                                }
                                else if (buffer[num_sig_in_i_par_blkinout] == driveParameters.SignalTypeCsl) //logical virtiual
                                {
                                    if (!wasSignalExtracted[num_par_cur])
                                    {
                                        FunctionBlock fb = new FunctionBlock(nameToFunctionBlock[_VIRTUAL_INPUT_BOOL_NAME]);
                                        // Names come from virtualInputNB, which is shared by
                                        // analog and discrete inputs and across tasks, giving
                                        // In00, In01 and so on.
                                        fb.HmiParameters.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _VIRTUAL_INPUT_PREFIX, virtualInputNB);
                                        virtualInputNB++;
                                        fb.ParametersList[1].ActualValue = (buffer[num_sig_in_i_par_blkinout + 1] - driveParameters.CslValue + 1).ToString();
                                        fb.GenerateHmiPortNames();
                                        currentTaskFBList.Add(fb); // function block list insertion
                                        wasSignalExtracted[num_par_cur] = true;
                                        IopiBlocks toReturn = new IopiBlocks()
                                        {
                                            IOParameterInternal = fb.ParametersList[0],
                                            BlockName = fb.HmiParameters.Name
                                        };
                                        signalVariablePreExtracted[num_par_cur] = toReturn;
                                    }
                                }


                            }
                            // Every input port consumes exactly one byte, whether or not it is
                            // connected.
                            i_par_blkinout++;
                            bufferPosition++;

                        }
                        else
                        {
                            // Switching state reads no byte, so the Output state starts at the
                            // same position.
                            i_par_blkinout = 0;
                            state = StateItems.Output;
                        }
                        break;
                    /*Represent a function bloc output */
                    case StateItems.Output:
                        if (i_par_blkinout < currentFBInputOutputParamRepartition[1])
                        {

                            if (buffer[bufferPosition] != _IO_NOT_CONNECTED_VALUE)
                            {
                                num_par_cur = buffer[bufferPosition];
                                if (!used_BuffInData.Contains(num_par_cur))
                                {
                                    used_BuffInData.Add(num_par_cur); // input signal index list identification
                                }
                                num_sig_in_i_par_blkinout = signalFirstPosition + (_SIGNAL_SIZE * num_par_cur);
                                // Unlike inputs, a new virtual output block is created every time
                                // a port byte names a Psa or Psl signal, and the latest one
                                // becomes the signal's recorded sink.
                                if (buffer[num_sig_in_i_par_blkinout] == driveParameters.SignalTypePsa) // sixteen bit value
                                {
                                    FunctionBlock fb = new FunctionBlock(nameToFunctionBlock[_VIRTUAL_OUTPUT_S16_NAME]);
                                    fb.HmiParameters.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _VIRTUAL_OUTPUT_PREFIX, virtualOutputNB);
                                    virtualOutputNB++;
                                    // The same 1-based conversion as for inputs, using the output
                                    // kind's base value.
                                    fb.ParametersList[1].ActualValue = (buffer[num_sig_in_i_par_blkinout + 1] - driveParameters.PsaValue + 1).ToString();
                                    fb.GenerateHmiPortNames();
                                    currentTaskFBList.Add(fb);// function block list insertion
                                    wasSignalExtracted[num_par_cur] = true;
                                    IopiBlocks toReturn = new IopiBlocks()
                                    {
                                        IOParameterInternal = fb.ParametersList[0],
                                        BlockName = fb.HmiParameters.Name
                                    };
                                    signalVariablePostExtracted[num_par_cur] = toReturn;

                                }
                                else if (buffer[num_sig_in_i_par_blkinout] == driveParameters.SignalTypePsl)// logical type
                                {
                                    FunctionBlock fb = new FunctionBlock(nameToFunctionBlock[_VIRTUAL_OUTPUT_BOOL_NAME]);
                                    fb.HmiParameters.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _VIRTUAL_OUTPUT_PREFIX, virtualOutputNB);
                                    virtualOutputNB++;
                                    fb.ParametersList[1].ActualValue = (buffer[num_sig_in_i_par_blkinout + 1] - driveParameters.PslValue + 1).ToString();
                                    fb.GenerateHmiPortNames();
                                    currentTaskFBList.Add(fb);// function block list insertion
                                    wasSignalExtracted[num_par_cur] = true;
                                    IopiBlocks toReturn = new IopiBlocks()
                                    {
                                        IOParameterInternal = fb.ParametersList[0],
                                        BlockName = fb.HmiParameters.Name
                                    };
                                    signalVariablePostExtracted[num_par_cur] = toReturn;
                                }

                                // For an ordinary block, its output port at ParametersList index
                                // (input count + output number) becomes the signal's source. This
                                // overwrites any constant or virtual input recorded for the same
                                // index. Bare link entries have a null slot and skip this step.
                                if (fbList[fbNB] != null)
                                {
                                    IopiBlocks toReturn = new IopiBlocks()
                                    {
                                        IOParameterInternal = fbList[fbNB].ParametersList[currentFBInputOutputParamRepartition[0] + i_par_blkinout],
                                        BlockName = fbList[fbNB].HmiParameters.Name
                                    };
                                    signalVariablePreExtracted[num_par_cur] = toReturn;
                                }
                            }
                            i_par_blkinout++;
                            bufferPosition++;
                        }
                        else
                        {
                            i_par_blkinout = 0;
                            state = StateItems.Parameter;
                        }
                        break;
                    /*Parameters is represent by 5 classical type U08 , U16 ,S16,boolean*/
                    case StateItems.Parameter:
                        if (i_par_blkinout < currentFBInputOutputParamRepartition[2])
                        {
                            // Parameters follow the ports in ParametersList, so the index is
                            // inputs + outputs + parameter number; with 2 inputs and 1 output,
                            // parameter 0 is index 3.
                            param_size = currentFBInputOutputParamRepartition[0] + currentFBInputOutputParamRepartition[1] + i_par_blkinout;
                            if (fbList[fbNB] != null)
                            {
                                if (String.Equals(fbList[fbNB].ParametersList[param_size].Type, _U08_TYPE))
                                {
                                    // A U08 takes one byte and is stored in hex, so 31 becomes
                                    // 0x1F.
                                    fbList[fbNB].ParametersList[param_size].InitialValue = "0x" + buffer[bufferPosition].ToString("X");
                                }
                                else if (String.Equals(fbList[fbNB].ParametersList[param_size].Type, _U16_TYPE))
                                {
                                    // U16 and S16 take two bytes, high byte first. This extra
                                    // increment plus the shared one after the chain advance two
                                    // bytes, and 0x00, 0x64 give 0x64.
                                    UInt16 value = BitConverter.ToUInt16(new Byte[] { buffer[bufferPosition + 1], buffer[bufferPosition] }, 0);
                                    fbList[fbNB].ParametersList[param_size].InitialValue = "0x" + value.ToString("X");
                                    bufferPosition++;
                                }
                                else if (String.Equals(fbList[fbNB].ParametersList[param_size].Type, _S16_TYPE))
                                {
                                    Int16 value = BitConverter.ToInt16(new Byte[] { buffer[bufferPosition + 1], buffer[bufferPosition] }, 0);
                                    fbList[fbNB].ParametersList[param_size].InitialValue = "0x" + value.ToString("X");
                                    bufferPosition++;
                                }
                                else if (String.Equals(fbList[fbNB].ParametersList[param_size].Type, _BOOL_TYPE))
                                {
                                    // A BOOLEAN takes one byte: 0 becomes FALSE and any other
                                    // value TRUE.
                                    if (buffer[bufferPosition] == 0)
                                    {
                                        fbList[fbNB].ParametersList[param_size].InitialValue = _FALSE;
                                    }
                                    else
                                    {
                                        fbList[fbNB].ParametersList[param_size].InitialValue = _TRUE;
                                    }
                                }
                            }
                            // Types other than the four listed still consume one byte but leave
                            // the value unchanged.
                            i_par_blkinout++;
                            bufferPosition++;
                        }
                        else
                        {
                            /// End of link extraction in buffer restart automat in normal state
                            fbNB++;
                            // Moves on to the next entry. fbNB has just advanced, including for
                            // bare link entries, which keeps fbList indexes aligned between the
                            // two passes.
                            i_par_blkinout = 0;
                            state = StateItems.FunctionBlock;
                        }
                        break;
                }
            }

            /// Init buffer read pos to extract links
            bufferPosition = taskDataStartPosition;
            // The second pass restarts at the first entry with cleared counters, so fbNB again
            // points at the block built for each entry in the first pass.
            state = StateItems.FunctionBlock;
            current_ioFunctionBlock = -1;
            fbNB = 0;
            i_par_blkinout = 0;
            // Link names are counted per task: Link_00, Link_01 and so on.
            int link_id = 0;
            /// begin of link decoding 
            while (bufferPosition < dataLinksLimitPosition)
            {
                switch (state)
                {
                    /// Same as before except that here, there are IDs without FB
                    case StateItems.FunctionBlock:
                        current_ioFunctionBlock = (int)buffer[bufferPosition];
                        // A bare link entry joins a signal's source directly to a virtual output:
                        // byte 1 is the source signal, and byte 2 is the signal whose recorded
                        // sink receives it. It consumes three bytes in all and sets every count to
                        // 0, so the following states only pass through. A sink never recorded in
                        // the first pass has a null IOParameterInternal, and the access throws
                        // NullReferenceException.
                        if (current_ioFunctionBlock == _LINK_B_ID || current_ioFunctionBlock == _LINK_S16_ID)
                        {
                            //Link without fb
                            int signalId = buffer[bufferPosition + 1]; //signal id
                            int inputId = buffer[bufferPosition + 2];  // input id
                            FBLink link = new FBLink(new FBLinkParam(signalVariablePostExtracted[inputId].IOParameterInternal.Type, signalVariablePostExtracted[inputId].IOParameterInternal.InitialValue,
                                signalVariablePreExtracted[signalId].BlockName, signalVariablePreExtracted[signalId].IOParameterInternal.HmiName, signalVariablePostExtracted[inputId].BlockName, signalVariablePostExtracted[inputId].IOParameterInternal.HmiName), new FBLinkHmi());
                            link.LinkHmi.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _LINK_PREFIX, link_id);
                            // Bare links get -1 instead of a signal index.
                            link.LinkParam.LinkSignalID = -1;
                            link_id++;
                            currentTaskLinksList.Add(link); // list insertion
                            bufferPosition += 2;
                            currentFBInputOutputParamRepartition[0] = 0;
                            currentFBInputOutputParamRepartition[1] = 0;
                            currentFBInputOutputParamRepartition[2] = 0; 
                        }
                        else
                        {
                            // Recomputes the counts for the block built at this index in the first
                            // pass; nothing new is created in this pass.
                            currentFBInputOutputParamRepartition = SetIopiRepartition(fbList[fbNB]); // fb type only

                        }

                        i_par_blkinout = 0;
                        state = StateItems.Input;// next state   
                        bufferPosition++;

                        break;

                    case StateItems.Input:
                        if (i_par_blkinout < currentFBInputOutputParamRepartition[0])
                        {

                            // Each connected input gets one link from the signal's recorded source
                            // to this port, typed from the destination port. Links between two
                            // ordinary blocks are created only here, on the input side.
                            if (buffer[bufferPosition] != _IO_NOT_CONNECTED_VALUE)
                            {
                                /// Get the signal extracted 
                                num_par_cur = buffer[bufferPosition];

                                if (!used_BuffInData.Contains(num_par_cur))
                                {
                                    used_BuffInData.Add(num_par_cur); // input signal index list identification
                                }

                                /// create link to collection depending with input port type
                                FBLink link = new FBLink(new FBLinkParam(fbList[fbNB].ParametersList[i_par_blkinout].Type, fbList[fbNB].ParametersList[i_par_blkinout].InitialValue,
                                    signalVariablePreExtracted[num_par_cur].BlockName, signalVariablePreExtracted[num_par_cur].IOParameterInternal.HmiName, fbList[fbNB].HmiParameters.Name, fbList[fbNB].ParametersList[i_par_blkinout].HmiName), new FBLinkHmi());
                                link.LinkHmi.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _LINK_PREFIX, link_id);
                                // The link keeps the signal index it was decoded from.
                                link.LinkParam.LinkSignalID = num_par_cur;
                                link_id++;

                                currentTaskLinksList.Add(link); // list insertion
                            }
                            i_par_blkinout++;
                            bufferPosition++;
                        }
                        else
                        {
                            i_par_blkinout = 0;
                            state = StateItems.Output;
                        }
                        break;

                    case StateItems.Output:
                        if (i_par_blkinout < currentFBInputOutputParamRepartition[1])
                        {

                            if (buffer[bufferPosition] != _IO_NOT_CONNECTED_VALUE)
                            {
                                /// Get the signal extracted 
                                num_par_cur = buffer[bufferPosition];

                                if (!used_BuffInData.Contains(num_par_cur))
                                {
                                    used_BuffInData.Add(num_par_cur); // input signal index list identification
                                }
                                num_sig_in_i_par_blkinout = signalFirstPosition + (_SIGNAL_SIZE * num_par_cur);
                                // Only outputs that drive a virtual output produce a link here,
                                // from this block's output port to the recorded sink. Other
                                // outputs are linked when the input of the block that reads them
                                // is processed.
                                if (buffer[num_sig_in_i_par_blkinout] == driveParameters.SignalTypePsa || buffer[num_sig_in_i_par_blkinout] == driveParameters.SignalTypePsl)
                                {
                                    /// create link to collection depending with input port type, same as before
                                    FBLink link = new FBLink(new FBLinkParam(signalVariablePostExtracted[num_par_cur].IOParameterInternal.Type, signalVariablePostExtracted[num_par_cur].IOParameterInternal.InitialValue, fbList[fbNB].HmiParameters.Name, fbList[fbNB].ParametersList[currentFBInputOutputParamRepartition[0] + i_par_blkinout].HmiName, signalVariablePostExtracted[num_par_cur].BlockName, signalVariablePostExtracted[num_par_cur].IOParameterInternal.HmiName), new FBLinkHmi());
                                    link.LinkHmi.Name = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}", _LINK_PREFIX, link_id);
                                    link.LinkParam.LinkSignalID = num_par_cur;
                                    link_id++;
                                    currentTaskLinksList.Add(link); // list insertion
                                }
                            }
                            i_par_blkinout++;
                            bufferPosition++;
                        }
                        else
                        {
                            i_par_blkinout = 0;
                            state = StateItems.Parameter;
                        }
                        break;



                    case StateItems.Parameter:
                        if (i_par_blkinout < currentFBInputOutputParamRepartition[2])
                        {
                            param_size = currentFBInputOutputParamRepartition[0] + currentFBInputOutputParamRepartition[1] + i_par_blkinout;
                            if (fbList[fbNB] != null)
                            {
                                // Parameters were already decoded in the first pass, so here they
                                // are only skipped: two bytes for U16 and S16, one byte otherwise,
                                // matching the first pass byte for byte.
                                if (String.Equals(fbList[fbNB].ParametersList[param_size].Type, _U16_TYPE) || String.Equals(fbList[fbNB].ParametersList[param_size].Type, _S16_TYPE)) // short parameters skip
                                    bufferPosition++;
                            }
                            i_par_blkinout++;
                            bufferPosition++;
                        }
                        else
                        {
                            /// End of link extraction in buffer restart automat in normal state
                            fbNB++;
                            i_par_blkinout = 0;
                            state = StateItems.FunctionBlock;
                        }
                        break;
                }

            }

            /// used for 32Bit virtual
            numSignalsProcessed = used_BuffInData.Count;

            ElementsToReturn result = new ElementsToReturn();
            result.CurrentTaskFBList = currentTaskFBList;
            result.currentTaskLinksList = currentTaskLinksList;
            return result;
        }

        /// <summary>
        /// Parser into collection to find function block by its name
        /// </summary>
        /// <param name="functionBlockName">Name of the research function block</param>
        /// <param name="functionBlocks">Function block collection</param>
        /// <returns></returns>
        private FunctionBlock GetFunctionBlockByName(string functionBlockName, Collection<FunctionBlock> functionBlocks)
        {
            // Linear scan using string.Equals, which compares ordinally and case-sensitively.
            // Returns the first block with that name, or null when none matches or the collection
            // is empty.
            foreach (FunctionBlock functionBlock in functionBlocks)
            {
                if (string.Equals(functionBlock.HmiParameters.Name, functionBlockName))
                {
                    return functionBlock;
                }
            }
            return null;
        }

        /// <summary>
        /// Set iopi repartition value function block type
        /// </summary>
        /// <param name="functionBlock">current function block</param>
        /// <returns>Array containing iopo type repartition of a dedicated function</returns>
        private int[] SetIopiRepartition(FunctionBlock functionBlock)
        {
            // Index 0 counts input ports, 1 output ports and 2 parameters; entries of any other
            // kind are not counted. Offsets computed from these counts rely on ParametersList
            // listing inputs, then outputs, then parameters.
            int[] tabNbParamIoiOPinout = new int[3];
            tabNbParamIoiOPinout[0] = 0;
            tabNbParamIoiOPinout[1] = 0;
            tabNbParamIoiOPinout[2] = 0;
            foreach (InputOutputParameterInternal inputOutputParam in functionBlock.ParametersList)
            {

                if (inputOutputParam.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.InputPort)
                {
                    tabNbParamIoiOPinout[0] = tabNbParamIoiOPinout[0] + 1;
                }
                else if (inputOutputParam.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort)
                {
                    tabNbParamIoiOPinout[1] = tabNbParamIoiOPinout[1] + 1;
                }
                else if (inputOutputParam.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                {
                    tabNbParamIoiOPinout[2] = tabNbParamIoiOPinout[2] + 1;
                }
            }
            return tabNbParamIoiOPinout;
        }

        private void GenerateVirtualIOPosition()
        {
            // Places virtual I/O blocks in slot coordinates rather than editor pixels: inputs at
            // (1, n) and outputs at (0, n). Here n counts blocks of that direction in order of
            // appearance, so the third input in a task gets (1, 2). Blocks are recognised by the
            // template name prefixes INPUT_ and OUTPUT_.
            Collection<FunctionBlock>[] collectionArray = new Collection<FunctionBlock>[3] { FBlistPre, FBlistPost, FBlistAux };
            foreach (Collection<FunctionBlock> collection in collectionArray)
            {
                // Counters restart for each task, so each task's slots begin at 0.
                int inputPort = 0;
                int outputPort = 0;
                for (int i = 0; i < collection.Count; i++)
                {
                    if (collection[i].FunctionBlockParameter.Name.StartsWith(_VIRTUAL_INPUT_NAME_PREFIX))
                    {
                        collection[i].HmiParameters.Point = new PointF(1.0f, inputPort);
                        inputPort++;
                    }
                    else if (collection[i].FunctionBlockParameter.Name.StartsWith(_VIRTUAL_OUTPUT_NAME_PREFIX))
                    {
                        collection[i].HmiParameters.Point = new PointF(0.0f, outputPort);
                        outputPort++;
                    }
                }
            }
        }

        private void GenerateVirtualIOPositionRepeatingBlocks()
        {
            // Gives each virtual I/O block left at (-1, -1) by UpdateIOFBCoordinates the lowest
            // unused slot of its direction in the same task. Because inputPort only grows, a later
            // block starts searching where the previous one stopped. If inputs hold (1, 0) and (1,
            // 1), the first unplaced input takes (1, 2), and the next starts searching at (1, 3).
            PointF coordinateRepeatingBlock = new PointF(-1, -1);
            Collection<FunctionBlock>[] collectionArray = new Collection<FunctionBlock>[3] { FBlistPre, FBlistPost, FBlistAux };
            foreach (Collection<FunctionBlock> collection in collectionArray)
            {
                int inputPort = 0;
                int outputPort = 0;
                for (int i = 0; i < collection.Count; i++)
                {
                    if ((collection[i].FunctionBlockParameter.Name.StartsWith(_VIRTUAL_INPUT_NAME_PREFIX)) && (collection[i].HmiParameters.Point == coordinateRepeatingBlock))
                    {
                        PointF point = PointF.Empty;
                        do
                        {
                            // The search ends once the slot count reaches NMaxCsl + NMaxCsa, and
                            // the last slot tried is used even if it is occupied.
                            point = new PointF(1.0f, inputPort);
                            inputPort++;
                        }
                        while (inputPort < driveParameters.NMaxCsl + driveParameters.NMaxCsa && IsIOFunctionBlockCoordinateOccupied(collection, point));
                        collection[i].HmiParameters.Point = point;
                    }
                    else if ((collection[i].FunctionBlockParameter.Name.StartsWith(_VIRTUAL_OUTPUT_NAME_PREFIX)) && (collection[i].HmiParameters.Point == coordinateRepeatingBlock))
                    {
                        PointF point = PointF.Empty;
                        do
                        {
                            // Outputs follow the same rule with the limit NMaxPsl + NMaxPsa.
                            point = new PointF(0.0f, outputPort);
                            outputPort++;
                        } while (outputPort < driveParameters.NMaxPsl + driveParameters.NMaxPsa && IsIOFunctionBlockCoordinateOccupied(collection, point));
                        collection[i].HmiParameters.Point = point;
                    }
                }
            }
        }

        private bool IsIOFunctionBlockCoordinateOccupied(Collection<FunctionBlock> functionBlocks, PointF point)
        {
            // True when any virtual I/O block in the collection sits exactly at the point. PointF
            // equality compares X and Y exactly, and an empty collection gives false.
            bool isOccupied = false;
            foreach (FunctionBlock ioFunctionBlock in functionBlocks)
            {
                if (ioFunctionBlock.FunctionBlockParameter.Name.StartsWith(_VIRTUAL_INPUT_NAME_PREFIX) || ioFunctionBlock.FunctionBlockParameter.Name.StartsWith(_VIRTUAL_OUTPUT_NAME_PREFIX))
                {
                    if (ioFunctionBlock.HmiParameters.Point == point)
                    {
                        isOccupied = true;
                        break;
                    }
                }
            }
            return isOccupied;
        }
    }
}
