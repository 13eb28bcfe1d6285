/*
 * Keeps a logic project as a list of diagram workspaces plus project-wide data, and routes each
 * block and link edit to the workspace picked by an index. The constructor leaves that list empty,
 * and Initialize appends the Pre, Post and Aux workspaces at indices 0, 1 and 2. Each index-taking
 * method checks the range first; when the check fails it returns null, an empty string, false or a
 * zero size, or does nothing. AddFB, RemoveFB, AddLink and RemoveLink set a private status pair
 * that CurrentState turns into a program state, and the object converts to and from XML text.
 */
namespace AtvLogicDataProject.Architecture
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using AtvLogicDataProject.Config;
    using AtvLogicDataProject.FunctionBlocks;

    public class DataProject
    {
        /// <summary>
        /// Filled by Initialize; a workspace's position in this list is the workspaceId that every
        /// routing method takes.
        /// </summary>
        private Collection<WorkspaceFbd> workspace;
        /// <summary>
        /// Together with programValue, this pair is the only input to CurrentState; both start at
        /// their zero members, Empty, so a new project reports EmptyProgram.
        /// </summary>
        private DiagramValues diagramValue;
        /// <summary>
        /// XmlSerializer does not write private fields, so after Deserialise the pair is back at
        /// Empty until SetVariablesToState is called.
        /// </summary>
        private ProgramValues programValue;

        /// <summary>
        /// Buffers handed to WorkspaceFbd.CopyElements; FBBufferedList and LinkBufferedList return
        /// these same instances for the life of the object.
        /// </summary>
        private Collection<FunctionBlock> m_fbList = new Collection<FunctionBlock>();
        private Collection<FBLink> m_linkList = new Collection<FBLink>();

        /// <summary>
        /// Creates empty collections only; no workspace exists until Initialize runs.
        /// </summary>
        public DataProject()
        {
            this.workspace = new Collection<WorkspaceFbd>();
            this.ParameterValues = new Collection<VirtualPortParameter>();
            this.LogicalAddresses = new Collection<AdlContainerLogicalAddress>();
        }

        /// <summary>
        /// Major and minor version pair set by Save; XmlSerializer writes its two public fields.
        /// </summary>
        public struct structVersion
        {
            public int major;

            public int minor;

            public structVersion(int M, int m)
            {
                this.major = M;
                this.minor = m;
            }

            /// <summary>
            /// A three-way comparison rather than a boolean test. It returns 1 when a is the higher
            /// version, -1 when it is lower and 0 when they are equal, deciding on major first and
            /// on minor only when the majors tie. Example: (2,1) &gt;= (2,3) has equal majors and 1
            /// &lt; 3, so it yields -1.
            /// </summary>
            public static int operator >=(structVersion a, structVersion b)
            {
                if (a.major > b.major)
                {
                    return 1;
                }

                if (a.major < b.major)
                {
                    return -1;
                }

                if (a.minor > b.minor)
                {
                    return 1;
                }

                if (a.minor < b.minor)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The parameters are named in reverse, so the result is 1 when the right operand is
            /// the higher version, and x &lt;= y yields the same number as y &gt;= x. Example:
            /// (1,0) &lt;= (1,2) binds b=(1,0) and a=(1,2); the majors tie and 2 &gt; 0, giving 1.
            /// </summary>
            public static int operator <=(structVersion b, structVersion a)
            {
                if (a.major > b.major)
                {
                    return 1;
                }

                if (a.major < b.major)
                {
                    return -1;
                }

                if (a.minor > b.minor)
                {
                    return 1;
                }

                if (a.minor < b.minor)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Numbered to match the int accepted by SetVariablesToState, which callers pass as a cast
        /// of these members.
        /// </summary>
        public enum ATVLogicStates
        {
            Undefined = -1,
            EmptyProgram = 0,
            NotCompiledProgram = 1,
            EditableProgram = 2,
            NotEditableProgram = 3
        }

        public Collection<VirtualPortParameter> ParameterValues { get; set; }

        public Collection<AdlContainerLogicalAddress> LogicalAddresses { get; set; }

        public Collection<WorkspaceFbd> Workspace
        {
            get { return this.workspace; }
        }

        public ConfAppliData Confappli { get; set; }

        public CompileReportData Compilereportdata { get; set; }

        public string Password { get; set; }

        public Collection<FunctionBlock> FBBufferedList
        {
            get
            {
                return this.m_fbList;
            }
        }

        public Collection<FBLink> LinkBufferedList
        {
            get
            {
                return this.m_linkList;
            }
        }

        public string[] MonitoringComment { get; set; }

        public int[] MonitoringDisplay { get; set; }

        public byte[] UploadedData { get; set; }

        /// <summary>
        /// Derived on every read from the private status pair. Only four combinations are
        /// recognised, and any other pair reads as Undefined.
        /// </summary>
        public ATVLogicStates CurrentState
        {
            get
            {
                ATVLogicStates state = ATVLogicStates.Undefined;

                if (this.diagramValue == DiagramValues.Empty && this.programValue == ProgramValues.Empty)
                {
                    state = ATVLogicStates.EmptyProgram;
                }
                else if (this.diagramValue == DiagramValues.NotCompiled && this.programValue == ProgramValues.NotExisting)
                {
                    state = ATVLogicStates.NotCompiledProgram;
                }
                else if (this.diagramValue == DiagramValues.Compiled && this.programValue == ProgramValues.Valid)
                {
                    state = ATVLogicStates.EditableProgram;
                }
                else if (this.diagramValue == DiagramValues.NotExisting && this.programValue == ProgramValues.Valid)
                {
                    state = ATVLogicStates.NotEditableProgram;
                }

                return state;
            }
        }

        public structVersion Version { get; set; }

        public Collection<string> CurrentParametersList { get; set; }

        /// <summary>
        /// Appends the three workspaces in the fixed order Pre, Post, Aux, which fixes workspaceId
        /// 0, 1 and 2; a second call appends three more rather than replacing them. It also
        /// installs fresh configuration and compile-report objects and the default monitoring and
        /// parameter lists.
        /// </summary>
        public void Initialize(SizeF diagramSize)
        {
            this.workspace.Add(new WorkspaceFbd(WorkspaceFbd.WorkspaceType.Pre, "PRE", string.Empty, diagramSize));
            this.workspace.Add(new WorkspaceFbd(WorkspaceFbd.WorkspaceType.Post, "POST", string.Empty, diagramSize));
            this.workspace.Add(new WorkspaceFbd(WorkspaceFbd.WorkspaceType.Aux, "AUX", string.Empty, diagramSize));

            this.Confappli = new ConfAppliData();
            this.Compilereportdata = new CompileReportData();

            // Eight entries, as many as MonitoringDisplay gets below.
            this.MonitoringComment = new string[] 
            { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

            this.MonitoringDisplay = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };

            // Nine names: M001 to M008, followed by FBST.
            this.CurrentParametersList = new Collection<string>(new List<string> { "M001", "M002", "M003", "M004", "M005", "M006", "M007", "M008", "FBST" });
        }

        /// <summary>
        /// Accepts the ATVLogicStates numbers 0 to 3 and sets the status pair that CurrentState
        /// maps back to the same number; any other value leaves both fields unchanged. Example: 2
        /// sets Valid and Compiled, which CurrentState reads as EditableProgram.
        /// </summary>
        public void SetVariablesToState(int state)
        {
            if (state == 0)
            {
                this.programValue = ProgramValues.Empty;
                this.diagramValue = DiagramValues.Empty;
            }

            if (state == 1)
            {
                this.programValue = ProgramValues.NotExisting;
                this.diagramValue = DiagramValues.NotCompiled;
            }
            else if (state == 2)
            {
                this.programValue = ProgramValues.Valid;
                this.diagramValue = DiagramValues.Compiled;
            }
            else if (state == 3)
            {
               this.programValue = ProgramValues.Valid;
               this.diagramValue = DiagramValues.NotExisting;
            }
        }

        /// <summary>
        /// Delegates to the chosen workspace's generator; an invalid workspaceId yields an empty
        /// string, not an exception.
        /// </summary>
        public string GetNextInputName(int workspaceId)
        {
            string inputName = string.Empty;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                inputName = this.workspace[workspaceId].GenerateInputName();
            }

            return inputName;
        }

        public string GetNextOutputName(int workspaceId)
        {
            string outputName = string.Empty;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                outputName = this.workspace[workspaceId].GenerateOutputName();
            }

            return outputName;
        }

        // FUNCTIONBLOCKS

        public Collection<FunctionBlock> GetFunctionBlocks(int workspaceId)
        {
            // Stays null when workspaceId is out of range, so the result can be null as well as a
            // list.
            Collection<FunctionBlock> fbList = null;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                fbList = this.workspace[workspaceId].ListInternalFunctionBlock;
            }

            return fbList;
        }

        /// <summary>
        /// Searches by name inside the one chosen workspace; an invalid workspaceId gives null.
        /// </summary>
        public FunctionBlock GetFunctionBlock(string functionBlockName, int workspaceId)
        {
            FunctionBlock fb = null;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                fb = this.workspace[workspaceId].GetFB(functionBlockName);
            }

            return fb;
        }

        public Collection<FBLink> GetLinks(int workspaceId)
        {
            Collection<FBLink> linkList = null;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                linkList = this.workspace[workspaceId].ListInternalLinks;
            }

            return linkList;
        }

        public FBLink GetLink(string linkName, int workspaceId)
        {
            FBLink link = null;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                link = this.workspace[workspaceId].GetLink(linkName);
            }

            return link;
        }

        public void Load()
        {
        }

        /// <summary>
        /// Sets Version to the given pair, which Serialise then writes out with the other public
        /// data.
        /// </summary>
        public void Save(int versionMajor, int versionMinor)
        {
            this.Version = new structVersion(versionMajor, versionMinor);
        }

        /// <summary>
        /// True only when every workspace reports empty, and also true before Initialize, when
        /// there are no workspaces. The loop visits all workspaces without stopping early.
        /// </summary>
        public bool IsEmpty()
        {
            bool isEmpty = true;
            foreach (WorkspaceFbd ws in this.workspace)
            {
                if (!ws.IsEmpty())
                {
                    isEmpty = false;
                }
            }

            return isEmpty;
        }

        /// <summary>
        /// Unlike AddFB, this takes no position and leaves the program state unchanged.
        /// </summary>
        public FunctionBlock TryAddFB(FBParam parameter, Collection<InputOutputParameterInternal> parameters, int workspaceId)
        {
            FunctionBlock fb = null;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                fb = this.workspace[workspaceId].TryAddFB(parameter, parameters);
            }

            return fb;
        }

        /// <summary>
        /// A block that the workspace accepts marks the project NotCompiledProgram; a null result,
        /// including one from an invalid workspaceId, leaves the state as it was.
        /// </summary>
        public FunctionBlock AddFB(PointF point, FBParam parameter, Collection<InputOutputParameterInternal> parameters, int workspaceId)
        {
            FunctionBlock fb = null;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                fb = this.workspace[workspaceId].AddFB(point, parameter, parameters);
            }

            if (fb != null)
            {
               this.SetVariablesToState((int)ATVLogicStates.NotCompiledProgram);
            }

            return fb;
        }

        /// <summary>
        /// Returns the workspace's string-to-int map as it comes and leaves the program state
        /// unchanged.
        /// </summary>
        public Dictionary<string, int> InsertFB(FunctionBlock functionblock, int workspaceId)
        {
            Dictionary<string, int> diagramId = null;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                diagramId = this.workspace[workspaceId].InsertFB(functionblock);
            }

            return diagramId;
        }

        /// <summary>
        /// A non-null result from the workspace counts as a removal and marks the project
        /// NotCompiledProgram.
        /// </summary>
        public Dictionary<string, int> RemoveFB(string functionBlockHminame, int workspaceId)
        {
            Dictionary<string, int> diagramId = null;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                diagramId = this.workspace[workspaceId].RemoveFB(functionBlockHminame);
            }

            if (diagramId != null)
            {
               this.SetVariablesToState((int)ATVLogicStates.NotCompiledProgram);
            }

            return diagramId;
        }

        /// <summary>
        /// Moving a block does not alter the program state; false also covers an invalid
        /// workspaceId.
        /// </summary>
        public bool MoveFB(string functionBlockHminame, PointF newPosition, int workspaceId)
        {
            bool moveSuccesful = false;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                moveSuccesful = this.workspace[workspaceId].MoveFB(functionBlockHminame, newPosition);
            }

            return moveSuccesful;
        }

        // LINKS

        public bool TryAddLink(string originBlockName, string originPortName, string destinationBlockName, string destinationPortName, int workspaceId)
        {
            // Only asks the workspace whether the link would be valid and adds nothing; false also
            // means the workspaceId was out of range.
            bool linkSuccess = false;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                linkSuccess = this.workspace[workspaceId].LinkIsValid(originBlockName, originPortName, destinationBlockName, destinationPortName);
            }

            return linkSuccess;
        }

        /// <summary>
        /// A non-empty link name from the workspace signals success and marks the project
        /// NotCompiledProgram; an invalid workspaceId returns an empty string.
        /// </summary>
        public string AddLink(string originBlockName, string originPortName, string destinationBlockName, string destinationPortName, int workspaceId)
        {
            string linkName = string.Empty;
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                linkName = this.workspace[workspaceId].AddLink(originBlockName, originPortName, destinationBlockName, destinationPortName);
            }

            if (!string.IsNullOrEmpty(linkName))
            {
                this.SetVariablesToState((int)ATVLogicStates.NotCompiledProgram);
            }

            return linkName;
        }

        /// <summary>
        /// Adds a link with a caller-given name and bend points and, unlike AddLink, leaves the
        /// program state unchanged.
        /// </summary>
        public void ForceAddLink(string linkName, string originBlockName, string originPortName, string destinationBlockName, string destinationPortName, int workspaceId, Collection<PointF> points)
        {
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                this.workspace[workspaceId].ForceAddLink(linkName, originBlockName, originPortName, destinationBlockName, destinationPortName, points);
            }
        }

        /// <summary>
        /// For any valid workspaceId the project is marked NotCompiledProgram after the call,
        /// whether or not a link with that name was present.
        /// </summary>
        public void RemoveLink(string linkName, int workspaceId)
        {
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                this.workspace[workspaceId].RemoveLink(linkName);
                this.SetVariablesToState((int)ATVLogicStates.NotCompiledProgram);
            }
        }

        /// <summary>
        /// Passes m_fbList and m_linkList to the workspace; FBBufferedList and LinkBufferedList
        /// return these same collection instances.
        /// </summary>
        public void CopyElements(Collection<string> functionBlockNames, int workspaceId)
        {
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                this.workspace[workspaceId].CopyElements(functionBlockNames, this.m_fbList, this.m_linkList);
            }
        }

        public void UpdateFunctionBlockFromName(string strFBName, FunctionBlock functionBlock, int workspaceId)
        {
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                this.workspace[workspaceId].UpdateFunctionBlockFromName(strFBName, functionBlock);
            }
        }

        public void ChangeWorkspaceSize(SizeF newSize, int workspaceId)
        {
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                this.workspace[workspaceId].Diagramsize = new SizeF(newSize);
            }
        }

        public SizeF GetActualSize(int workspaceId)
        {
            // An out-of-range workspaceId yields the default SizeF, 0 by 0.
            SizeF size = new SizeF();
            if (workspaceId >= 0 && workspaceId < this.workspace.Count)
            {
                size = this.workspace[workspaceId].Diagramsize;
            }

            return size;
        }

        /// <summary>
        /// Writes the public data through XmlSerializer into memory and decodes the bytes as UTF-8.
        /// Only ArgumentNullException becomes a null result; any other exception reaches the
        /// caller.
        /// </summary>
        public string Serialise()
        {
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(DataProject));
                    serializer.Serialize(memoryStream, this);
                    return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
                }
            }
            catch (ArgumentNullException)
            {
                return null;
            }
        }

        /// <summary>
        /// Null or empty text returns null without parsing. Exceptions from
        /// XmlSerializer.Deserialize, such as those for malformed XML, are not caught here.
        /// </summary>
        public static DataProject Deserialise(string xmlString)
        {
            if (!string.IsNullOrEmpty(xmlString))
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(xmlString);
                using (MemoryStream memoryStream = new MemoryStream(bytes.Length))
                {
                    memoryStream.Write(bytes, 0, bytes.Length);

                    XmlSerializer serializer = new XmlSerializer(typeof(DataProject));
                    // Write leaves the position at the end of the data, so the stream is rewound
                    // before reading; otherwise the serializer would start at the end and find no
                    // document.
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    DataProject datProj = serializer.Deserialize(memoryStream) as DataProject;

                    if (datProj != null)
                    {
                        return datProj;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sets LinkSignalID to -1 on every link of every workspace.
        /// </summary>
        public void ResetAllLinkSignalID()
        {
            for (int index = 0; index < this.workspace.Count; index++)
            {
                for (int index2 = 0; index2 < this.workspace[index].ListInternalLinks.Count; index2++)
                {
                    this.workspace[index].ListInternalLinks[index2].LinkParam.LinkSignalID = -1;
                }
            }
        }

        /// <summary>
        /// Hands the same signals array to each workspace in turn.
        /// </summary>
        public void UpdateLinksValues(int[] signals)
        {
            for (int index = 0; index < this.workspace.Count; index++)
            {
                this.workspace[index].UpdateLinksValues(signals);
            }
        }

        /// <summary>
        /// Empties each workspace's blocks and links and resets its execution numbering. The
        /// workspaces themselves, Confappli, the monitoring arrays and the status pair stay, so
        /// CurrentState reads the same afterwards. UploadedData is dropped and Password becomes an
        /// empty string.
        /// </summary>
        public void Clear()
        {
            for (int index = 0; index < this.workspace.Count; index++)
            {
                this.workspace[index].ResetNextExecutionNumber();
                this.workspace[index].ListInternalFunctionBlock.Clear();
                this.workspace[index].ListInternalLinks.Clear();
            }

            if (this.UploadedData != null)
            {
                this.UploadedData = null;
            }

            this.Password = string.Empty;
        }

        /// <summary>
        /// Private halves of the status pair; their zero members are the values of a new or
        /// deserialised object.
        /// </summary>
        private enum DiagramValues
        {
            Empty = 0,
            NotCompiled = 1,
            Compiled = 2,
            NotExisting = 3
        }

        private enum ProgramValues
        {
            Empty = 0,
            NotExisting = 1,
            Valid = 2
        }
    }
}
