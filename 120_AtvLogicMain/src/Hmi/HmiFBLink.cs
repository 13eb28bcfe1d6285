namespace AtvLogicMain.Hmi
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;

    /// <summary>
    /// class HmiFBLink
    /// </summary>
    public class HmiFBLink
    {
        /// <summary>
        /// Initializes a new instance of the HmiFBLink class.
        /// </summary>
        /// <param name="FBOriginName">The connector FBOriginName</param>
        /// <param name="FBOriginPort">The double value FBOriginPort</param>
        /// <param name="FBDestinationName">The x value FBDestinationName</param>
        /// <param name="FBDestinationPort">The x value FBDestinationPort</param>
        /// <param name="LinkId">An Id</param>
        /// <param name="PointsList">the list of the points</param>
        public HmiFBLink(string FBOriginName, string FBOriginPort, string FBDestinationName, string FBDestinationPort, string LinkId, Collection<PointF> PointsList)
        {
            // The points list is stored by reference, so the caller and this link share one
            // collection.
            this.FBOriginName = FBOriginName;
            this.FBOriginPort = FBOriginPort;
            this.FBDestinationName = FBDestinationName;
            this.FBDestinationPort = FBDestinationPort;
            this.LinkId = LinkId;
            this.PointsList = PointsList;
        }

        /// <summary>
        /// Initializes a new instance of the HmiFBLink class.
        /// </summary>
        /// <param name="FBOriginName">The connector FBOriginName</param>
        /// <param name="FBOriginPort">The double value FBOriginPort</param>
        /// <param name="FBDestinationName">The x value FBDestinationName</param>
        /// <param name="FBDestinationPort">The x value FBDestinationPort</param>
        /// <param name="LinkId">An Id</param>
        public HmiFBLink(string FBOriginName, string FBOriginPort, string FBDestinationName, string FBDestinationPort, string LinkId)
        {
            this.FBOriginName = FBOriginName;
            this.FBOriginPort = FBOriginPort;
            this.FBDestinationName = FBDestinationName;
            this.FBDestinationPort = FBDestinationPort;
            this.LinkId = LinkId;
            // Without a given path the link gets an empty collection, never null, so code reading
            // PointsList can iterate it without a null check.
            this.PointsList = new Collection<PointF>();
        }

        /// <summary>
        /// Gets or sets the FBOriginName property
        /// </summary>
        public string FBOriginName { get; set; }

        /// <summary>
        /// Gets or sets the FBOriginPort property
        /// </summary>
        public string FBOriginPort { get; set; }

        /// <summary>
        /// Gets or sets the FBDestinationName property
        /// </summary>
        public string FBDestinationName { get; set; }

        /// <summary>
        /// Gets or sets the FBDestinationPort property
        /// </summary>
        public string FBDestinationPort { get; set; }

        /// <summary>
        /// Gets or sets the LinkId property
        /// </summary>
        public string LinkId { get; set; }

        /// <summary>
        /// Gets or sets the PointsList property
        /// </summary>
        public Collection<PointF> PointsList { get; set; }
    }

    /// <summary>
    /// Store the information relative to an FB
    /// </summary>
    public class HmiFunctionBlockParameters
    {
        /// <summary>
        /// The input to the function block 
        /// </summary>
        private List<InputOutputPort> fbInputList = new List<InputOutputPort>();

        /// <summary>
        /// The output from the function block
        /// </summary>
        private List<InputOutputPort> fbOutputList = new List<InputOutputPort>();

        /// <summary>
        /// Initializes a new instance of the HmiFunctionBlockParameters class.
        /// </summary>
        public HmiFunctionBlockParameters()
        {
            // The text properties start as empty strings, never null. FBImage stays null until it
            // is set.
            this.FBName = string.Empty;
            this.FBComments = string.Empty;
            this.FBTypeName = string.Empty;
        }

        /// <summary>
        /// Gets or sets the function block name
        /// </summary>
        public string FBName { get; set; }

        /// <summary>
        /// Gets or sets Function block comments
        /// </summary>
        public string FBComments { get; set; }

        /// <summary>
        /// Gets or sets Function block type
        /// </summary>
        public string FBTypeName { get; set; }

        /// <summary>
        ///  Gets or sets Function block type Id
        /// </summary>
        public int FBTypeId { get; set; }

        /// <summary>
        /// Gets or sets Function block position in the data flow
        /// </summary>
        public int FBExecutionOrder { get; set; }

        /// <summary>
        /// Gets or sets an image to refer the FB
        /// </summary>
        public Bitmap FBImage { get; set; }

        /// <summary>
        /// Gets the number of inputs in the function block
        /// </summary>
        public int FBNbInput { get; private set; }

        /// <summary>
        /// Gets the number of outputs in the function block
        /// </summary>
        public int FBNbOutput { get; private set; }

        /// <summary>
        /// Add a variable to the list of FB variables
        /// </summary>
        /// <param name="isInput">Is the variable an input</param>
        /// <param name="name">Variable name</param>
        /// <param name="HmiName">The other target names for the HMI</param>
        /// <param name="position">relative position from the FB</param>
        /// <param name="type">Connexion type for the link</param>
        public void AddFBList(bool isInput, string name, string HmiName, int position, ConnexionType type)
        {
            // Port order follows the order of the calls, not the position argument, because
            // GetFBList indexes by the order in which ports were added.
            InputOutputPort io = new InputOutputPort();
            io.Name = name;
            io.Position = position;
            io.Type = type;
            io.HmiName = HmiName;

            if (isInput)
            {
                this.fbInputList.Add(io);
                // The counts are updated on every add so they always equal the list sizes. Their
                // setters are private, so only this method changes them.
                this.FBNbInput = this.fbInputList.Count;
            }
            else
            {
                this.fbOutputList.Add(io);
                this.FBNbOutput = this.fbOutputList.Count;
            }
        }

        /// <summary>
        /// Get the variable name from the FB list
        /// </summary>
        /// <param name="isInput">Is the variable an input</param>
        /// <param name="number">variable type</param>
        /// <returns>A port from FB</returns>
        public InputOutputPort GetFBList(bool isInput, int number)
        {
            InputOutputPort port;

            if (isInput)
            {
                // The index is a zero-based index into the list. A value out of range throws
                // ArgumentOutOfRangeException.
                port = this.fbInputList[number];
            }
            else
            {
                port = this.fbOutputList[number];
            }

            return port;
        }

        /// <summary>
        /// Typical input/output port parameters
        /// </summary>
        public class InputOutputPort
        {
            /// <summary>
            /// Initializes a new instance of the InputOutputPort class.
            /// </summary>
            public InputOutputPort()
            {
                // The defaults are a boolean port with position -1 and empty names. -1 means no
                // position has been given yet.
                this.Type = ConnexionType.Boolean;
                this.Position = -1;
                this.Name = string.Empty;
                this.HmiName = string.Empty;
            }

            /// <summary>
            /// Gets or sets Function block name
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Gets or sets Position of the port
            /// </summary>
            public int Position { get; set; }

            /// <summary>
            /// Gets or sets type of the input or output
            /// </summary>
            public ConnexionType Type { get; set; }

            /// <summary>
            /// Gets or sets the HMI port name. this name is dipslayed on the hmi.
            /// </summary>
            public string HmiName { get; set; }
        }
    }
}
