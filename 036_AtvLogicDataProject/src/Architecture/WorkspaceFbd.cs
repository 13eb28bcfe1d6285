/*
 * Holds one function block diagram: its blocks, the links between block ports, its size, its
 * virtual-port configuration and the counter for the next execution order. Blocks come in through
 * TryAddFB and AddFB, which name them InNN, OutNN or BNN and give each logic block the current
 * counter value. InsertFB and RemoveFB shift the execution order of the other blocks and return a
 * dictionary of block name to new order for the caller to apply. Links come in through AddLink,
 * which checks LinkIsValid first, or through ForceAddLink, which does not; SetListInternalLinks
 * first turns reversed links around. Blocks and links are found by their HMI name strings
 * throughout, and NextExecutionNumber is state that the add, insert, remove and set-list methods
 * keep in step with the blocks.
 */
using AtvLogicDataProject.Config;
using AtvLogicDataProject.FunctionBlocks;
using AtvLogicDataProject.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;

namespace AtvLogicDataProject.Architecture
{
    /// <summary>
    /// Store Diagram elements, lists of part, link... Block status and params... Diagram status and params...
    /// </summary>
    public class WorkspaceFbd
    {
        /// <summary>
        /// One shared settings instance; LinkIsValid reads its BOOL, S16 and U16 strings as the
        /// only port types a link may carry.
        /// </summary>
        private static readonly Properties.Settings settings = Properties.Settings.Default;

        /// <summary>
        /// a inconsistent value must be -1
        /// PRE - POST - AUX
        /// </summary>
        public enum WorkspaceType
        {
            /// <summary>
            /// Invalid (-1) is the value a workspace built with the parameterless constructor keeps
            /// until a caller sets Type.
            /// </summary>
            Invalid = -1, Pre = 0, Post = 1, Aux = 2
        }

        private SizeF diagramsize = new SizeF();



        /// <summary>
        /// Liste des blocs utilises dans le diagramme. 
        /// </summary>
        private Collection<FunctionBlock> listInternalFunctionBlock;

        /// <summary>
        /// Listes des links utilises dans le diagramme. 
        /// </summary>
        private Collection<FBLink> listInternalLinks;
        #region accesseurs
        /// <summary>
        /// La cle de compteur pour les blocs
        /// </summary>
        public int NextExecutionNumber { get; set; }

        /// <summary>
        /// Le Type du diagramme
        /// </summary>
        public WorkspaceType Type { get; set; }

        /// <summary>
        /// Le nom du workspace FBD
        /// Comment de la description du projet dans le menu options
        /// </summary>
        public string Name { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// Liste des fonctions block. Utilise dans le formulaire de creation du FBD
        /// </summary>
        public Collection<FunctionBlock> ListInternalFunctionBlock
        {
            get
            {
                // Returns the live collection; blocks added straight through it get no generated
                // name and do not move NextExecutionNumber.
                return this.listInternalFunctionBlock;
            }
        }

        /// <summary>
        /// Liste des links. Utilise dans le formulaire de creation du FBD
        /// </summary>
        public Collection<FBLink> ListInternalLinks
        {
            get
            {
                // Returns the live collection; links added straight through it skip both
                // LinkIsValid and VerifyLinks.
                return this.listInternalLinks;
            }
        }

        /// <summary>
        /// Diagram sizes in meters
        /// </summary>
        public SizeF Diagramsize
        {
            get
            {
                return this.diagramsize;
            }

            set
            {
                // Stores the width and height of the given size.
                this.diagramsize = new System.Drawing.SizeF(value);
            }
        }

        /// <summary>
        /// Linker between virtual port and FBlock modbus TCP
        /// </summary>
        public ConfVirtualPortData Confvirtport
        {
            // IsEmpty counts this object's ListPortConfig entries, so a workspace that holds only
            // port configuration is not empty.
            get;
            set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur sans paramètres 
        /// </summary>
        public WorkspaceFbd()
        {
            this.Name = string.Empty;
            this.Comment = string.Empty;
            this.listInternalFunctionBlock = new Collection<FunctionBlock>();
            this.listInternalLinks = new Collection<FBLink>();
            this.diagramsize = new SizeF();
            this.Confvirtport = new ConfVirtualPortData();
            // Starts at 1 because execution order 0 is kept for blocks that take no place in
            // execution (inputs and outputs).
            this.NextExecutionNumber = 1;
            Type = WorkspaceType.Invalid;
        }

        /// <summary>
        /// Constructeur avec paramètres
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="comment"></param>
        /// <param name="diagramSize"></param>
        public WorkspaceFbd(WorkspaceFbd.WorkspaceType type, string name, string comment, SizeF diagramSize) 
            : this()
        {
            Type = type;
            Name = name;
            Comment = comment;
            // this() has already created these; the lines below replace them with fresh empty
            // collections and port data, and NextExecutionNumber stays at 1 from the chained
            // constructor.
            this.listInternalFunctionBlock = new Collection<FunctionBlock>();
            this.listInternalLinks = new Collection<FBLink>();
            // Assigned to the field directly, without passing through the Diagramsize setter.
            this.diagramsize = diagramSize;
            this.Confvirtport = new ConfVirtualPortData();
        }
        #endregion

        //RESET ET SET
        #region RESET ET SET
        /// <summary>
        /// Reset the number execution counter
        /// </summary>
        public void ResetNextExecutionNumber()
        {
            // Only the counter changes; blocks already in the list keep their ExecuteOrder values.
            this.NextExecutionNumber = 1;
        }

        /// <summary>
        /// set the FBlocks list and update the execution number counter
        /// </summary>
        /// <param name="blocks"></param>
        public void SetListInternalFunctionBlock(Collection<FunctionBlock> blocks)
        {
            
            // Collection<T>(IList<T>) wraps the given list instead of copying it, so adds and
            // removes made later through the caller's collection are seen here too; a null
            // argument throws ArgumentNullException.
            this.listInternalFunctionBlock = new Collection<FunctionBlock>(blocks);

            // recalculate the next number execution
            this.NextExecutionNumber = 1;
            // The counter becomes 1 plus the number of logic blocks. Example: 3 logic blocks, 2
            // inputs and 1 constant give 4. It counts blocks and does not read their ExecuteOrder
            // values.
            foreach (FunctionBlock fb in this.listInternalFunctionBlock)
            {
                if ((fb.FunctionBlockParameter.Type != FunctionBlockParamType.AnalogInput) && (fb.FunctionBlockParameter.Type != FunctionBlockParamType.AnalogOutput) && (fb.FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteInput) && (fb.FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteOutput) && (fb.FunctionBlockParameter.Type != FunctionBlockParamType.Constant))
                {
                    this.NextExecutionNumber++;
                }
            }
        }

        /// <summary>
        /// Set the list of LInks and try generate every LInks from deny
        /// </summary>
        /// <param name="links"></param>
        public void SetListInternalLinks(Collection<FBLink> links)
        {
            // The swap in VerifyLinks changes the caller's link objects in place; the stored
            // collection then wraps the same list, as in SetListInternalFunctionBlock.
            links = VerifyLinks(links);
            this.listInternalLinks = new Collection<FBLink>(links);
        }
        #endregion

        //GET
        #region GET
        /// <summary>
        /// Return the FBblock where an internal FB parameter is link
        /// </summary>
        /// <param name="inputOutputParameterInternal"></param>
        /// <returns></returns>
        public FunctionBlock GetFB(InputOutputParameterInternal inputOutputParameterInternal)
        {
            // Returns the stored block itself, not a copy, or null when no port matches.
            FunctionBlock matchingBlock = null;
            foreach (var fb in this.listInternalFunctionBlock)
            {
                foreach (var port in fb.ParametersList)
                {
                    // Matching uses the port type's Equals. There is no break, so when several
                    // blocks match, the last one in the list wins.
                    if (port.Equals(inputOutputParameterInternal))
                    {
                        matchingBlock = fb;
                    }
                }
            }
            return matchingBlock;
        }

        /// <summary>
        /// Return the copy FunctionBlock named as parameter 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public FunctionBlock GetFB(string functionBlockName)
        {
            // Unlike GetFunctionBlockFromName, this returns a new FunctionBlock built by the copy
            // constructor, not the stored instance.
            FunctionBlock blockCopy = null;
            foreach (FunctionBlock fb in this.listInternalFunctionBlock)
            {
                // There is no break, so when names repeat the last match is the one copied; null
                // is returned when nothing matches.
                if (String.Equals(fb.HmiParameters.Name, functionBlockName))
                {
                    blockCopy = new FunctionBlock(fb);
                }
            }
            return blockCopy;
        }

        /// <summary>
        /// Return the link named as parameter 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public FBLink GetLink(string linkName)
        {
            // Returns a new FBLink built from the stored one, or null when no link has this name;
            // the last match wins if names repeat.
            FBLink linkCopy = null;
            foreach (FBLink link in this.listInternalLinks)
            {
                if (String.Equals(link.LinkHmi.Name, linkName))
                {
                    linkCopy = new FBLink(link);
                }
            }
            return linkCopy;
        }
        #endregion

        //GENERIC ACTIONS
        #region GENERIC ACTIONS
        /// <summary>
        /// Verifie si un workpace est vide
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // True only when there are no blocks, no links and no virtual port entries.
            bool isEmtpy = true;
            if (this.listInternalFunctionBlock.Count > 0)
            {
                isEmtpy = false;
            }

            if (this.listInternalLinks.Count > 0)
            {
                isEmtpy = false;
            }

            if (this.Confvirtport.ListPortConfig.Count > 0)
            {
                isEmtpy = false;
            }
            return isEmtpy;
        }
        #endregion

        //FBLOCKS
        #region FBLOCKS
        /// <summary>
        /// Create a FBlock with its name and execution order, without adding it to the list
        /// </summary>
        /// <param name="functionBlockParameter"></param>
        /// <param name="inputOutputParameterInternal"></param>
        /// <returns></returns>
        public FunctionBlock TryAddFB(FBParam functionBlockParameter, Collection<InputOutputParameterInternal> inputOutputParameterInternal)
        {
            // Builds and names a block without adding it or moving the counter. Names are checked
            // only against blocks already in the list, so two TryAddFB calls with no add in
            // between produce the same name.
            FunctionBlock fb = new FunctionBlock(inputOutputParameterInternal, functionBlockParameter);
            if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput || fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput)
            {
                // Inputs and outputs get order 0, so they never take an execution number, and
                // their name and comment are hidden.
                fb.HmiParameters.Name = this.GenerateInputName();
                fb.FunctionBlockParameter.ExecuteOrder = 0;
                fb.FunctionBlockParameter.IsNameVisible = false;
                fb.FunctionBlockParameter.IsCommentVisible = false;
            }
            else if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput || fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput)
            {
                fb.HmiParameters.Name = this.GenerateOutputName();
                fb.FunctionBlockParameter.ExecuteOrder = 0;
                fb.FunctionBlockParameter.IsNameVisible = false;
                fb.FunctionBlockParameter.IsCommentVisible = false;
            }
            else
            {
                fb.HmiParameters.Name = this.GenerateBlockName();
                // Constants get a B name but no counter value; they keep whatever ExecuteOrder the
                // new block already had.
                if(fb.FunctionBlockParameter.Type != FunctionBlockParamType.Constant)
                {
                    fb.FunctionBlockParameter.ExecuteOrder = this.NextExecutionNumber;
                }
            }
            fb.GenerateHmiPortNames();
            return fb;
        }

        /// <summary>
        /// Add a FBLock to the list, define the infos
        /// </summary>
        /// <param name="MyFunctionBlock"></param>
        public FunctionBlock AddFB(PointF point, FBParam functionBlockParameter, Collection<InputOutputParameterInternal> inputOutputParameterInternal)
        {
            FunctionBlock functionBlockToAdd = this.TryAddFB(functionBlockParameter, inputOutputParameterInternal);
            functionBlockToAdd.HmiParameters.Point = point;
            // Only blocks with a nonzero order use up a number. Example: with the counter at 3, a
            // logic block gets order 3 and the counter becomes 4; an input added next gets order 0
            // and the counter stays at 4.
            if (functionBlockToAdd.FunctionBlockParameter.ExecuteOrder != 0)
            {
                this.NextExecutionNumber++;
            }
            this.listInternalFunctionBlock.Add(functionBlockToAdd);
            return functionBlockToAdd;
        }

        /// <summary>
        /// Insert a FBLock to the list, define the infos
        /// </summary>
        /// <param name="MyFunctionBlock"></param>
        public Dictionary<string, int> InsertFB(FunctionBlock functionBlock)
        {
            // Maps the name of each shifted block to its new order, so the caller can update what
            // it shows.
            Dictionary<string, int> fbList = new Dictionary<string, int>();
            // The stored block is a copy that keeps the given name and ExecuteOrder; no new name
            // is generated and no clash is checked.
            FunctionBlock functionBlockToAdd = new FunctionBlock(functionBlock);
            if ((functionBlockToAdd.FunctionBlockParameter.Type != FunctionBlockParamType.AnalogInput) && (functionBlockToAdd.FunctionBlockParameter.Type != FunctionBlockParamType.AnalogOutput) && (functionBlockToAdd.FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteInput) && (functionBlockToAdd.FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteOutput) && (functionBlockToAdd.FunctionBlockParameter.Type != FunctionBlockParamType.Constant))
            {
                foreach (FunctionBlock fb in this.listInternalFunctionBlock)
                {
                    // Makes room at the inserted order. Example: orders 1, 2, 3 and an insert at 2
                    // turn the old 2 into 3 and the old 3 into 4, and both appear in the
                    // dictionary. Dictionary.Add throws if two shifted blocks share a name.
                    if (fb.FunctionBlockParameter.ExecuteOrder >= functionBlock.FunctionBlockParameter.ExecuteOrder)
                    {
                        fb.FunctionBlockParameter.ExecuteOrder = fb.FunctionBlockParameter.ExecuteOrder + 1;
                        fbList.Add(fb.HmiParameters.Name, fb.FunctionBlockParameter.ExecuteOrder);
                    }
                }
                this.NextExecutionNumber++;
            }
            this.listInternalFunctionBlock.Add(functionBlockToAdd);
            return fbList;
        }

        /// <summary>
        /// remove a FBLock from the list, update the infos
        /// </summary>
        /// <param name="MyFunctionBlock"></param>
        public Dictionary<string,int> RemoveFB(string functionBlockHminame)
        {
            // Maps the name of each block that moved down to its new order; the dictionary is
            // empty when the name is unknown or the removed block had order 0.
            Dictionary<string, int> fbList = new Dictionary<string,int>();
            FunctionBlock functionBlockToRemove = null;
            foreach (FunctionBlock fb in this.listInternalFunctionBlock)
            {
                if (String.Equals(fb.HmiParameters.Name, functionBlockHminame))
                {
                    functionBlockToRemove = fb;
                    break;
                }
            }

            if (functionBlockToRemove != null)
            {
                int order = functionBlockToRemove.FunctionBlockParameter.ExecuteOrder;
                // Links that refer to this block are not removed here.
                this.listInternalFunctionBlock.Remove(functionBlockToRemove);      
                // update the others blocks infos
                if (order != 0)
                {
                    foreach (FunctionBlock fb in this.listInternalFunctionBlock)
                    {
                        // Closes the gap. Example: orders 1 to 4 with the counter at 5; removing
                        // order 2 turns 3 into 2 and 4 into 3, and the counter becomes 4.
                        if (fb.FunctionBlockParameter.ExecuteOrder > order)
                        {
                            fb.FunctionBlockParameter.ExecuteOrder = fb.FunctionBlockParameter.ExecuteOrder - 1;
                            fbList.Add(fb.HmiParameters.Name, fb.FunctionBlockParameter.ExecuteOrder);
                        }
                    }
                    this.NextExecutionNumber--;
                }
            }
            return fbList;
        }

        /// <summary>
        /// Move a FB to the new Potition and return true if it was really moved
        /// </summary>
        /// <param name="fBlockHmiName"></param>
        /// <param name="newPosition"></param>
        /// <returns></returns>
        public bool MoveFB(string fBlockHmiName, PointF newPosition)
        {
            bool blockMoved = false;

            foreach (FunctionBlock fb in listInternalFunctionBlock)
            {
                if (String.Equals(fb.HmiParameters.Name, fBlockHmiName))
                {
                    // PointF equality compares X and Y exactly. The position is assigned in any
                    // case, and the method returns false when nothing moved or no block has this
                    // name.
                    if (fb.HmiParameters.Point != newPosition)
                    {
                        blockMoved = true;
                    }
                    fb.HmiParameters.Point = newPosition;
                    break;
                }
            }
            return blockMoved;
        }
        #endregion

        //FLINKS
        #region FLINKS
        /// <summary>
        /// Add link to the list, create the link infos if possible
        /// </summary>
        /// <param name="MyFBLink"></param>
        public string AddLink(string originBlockName, string originPortName, string destinationBlockName, string destinationPortName)
        {
            string linkName = null;
            // Returns the generated link name, or null when the link is rejected and nothing is
            // added.
            if (this.LinkIsValid(originBlockName, originPortName, destinationBlockName, destinationPortName))
            {
                // The link type is the origin port's type, looked up by GetLinkType.
                FBLink newLink = new FBLink(new FBLinkParam(this.GetLinkType(originBlockName, originPortName), String.Empty, originBlockName, originPortName, destinationBlockName, destinationPortName), new FBLinkHmi());
                // The name is generated before the add, so it is checked only against links
                // already stored.
                linkName = this.GenerateLinkName();
                newLink.LinkHmi.Name = linkName;
                this.listInternalLinks.Add(newLink);
            }
            return linkName;
        }

        /// <summary>
        /// Add the link with his name, the blocks and links name.
        /// </summary>
        /// <param name="linkName"></param>
        /// <param name="originBlockName"></param>
        /// <param name="originPortName"></param>
        /// <param name="destinationBlockName"></param>
        /// <param name="destinationPortName"></param>
        public void ForceAddLink(string linkName, string originBlockName, string originPortName, string destinationBlockName, string destinationPortName, Collection<PointF> pointsList)
        {
            // Neither validity nor name uniqueness is checked; the caller supplies the name and
            // the drawing points.
            FBLink newLink = new FBLink(new FBLinkParam(this.GetLinkType(originBlockName, originPortName), String.Empty, originBlockName, originPortName, destinationBlockName, destinationPortName), new FBLinkHmi(linkName, pointsList));
            this.listInternalLinks.Add(newLink);
        }

        /// <summary>
        /// Tell if a link can be added, verifying ports and types
        /// </summary>
        /// <param name="originBlockName"></param>
        /// <param name="originPortName"></param>
        /// <param name="destinationBlockName"></param>
        /// <param name="destinationPortName"></param>
        /// <returns></returns>
        public bool LinkIsValid(string originBlockName, string originPortName, string destinationBlockName, string destinationPortName)
        {
            // All five checks below must end true: both ports exist, the types match, the
            // destination input is free, and the output-block rule holds.
            bool originblockportexist = false;
            bool destinationblockportexist = false;
            bool typeMatch = false;
            bool destinationIsFree = true;
            bool outfbConstraints = true;
            bool blockMayBeConstant = false;

            string originPortType = String.Empty;
            string destinationPortType = String.Empty;

            //Checking for every fb and portblock
            foreach (FunctionBlock fblock in this.listInternalFunctionBlock)
            {
                //found the output port of the link required
                if (String.Equals(fblock.HmiParameters.Name, originBlockName))
                {
                    foreach (InputOutputParameterInternal iopi in fblock.ParametersList)
                    {
                        // The origin must be an output port and the destination an input port,
                        // each matched by HMI name.
                        if (iopi.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort && String.Equals(iopi.HmiName, originPortName))
                        {
                            originPortType = iopi.Type;
                            originblockportexist = true;
                            break;
                        }
                    }
                }

                //found the input port of the link required
                if (String.Equals(fblock.HmiParameters.Name, destinationBlockName))
                {
                    foreach (InputOutputParameterInternal iopi in fblock.ParametersList)
                    {
                        if (iopi.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.InputPort && String.Equals(iopi.HmiName, destinationPortName))
                        {
                            destinationPortType = iopi.Type;
                            destinationblockportexist = true;
                            //if true, the destination fb must not have modbus type link as destination
                            if ((fblock.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput) || (fblock.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput))
                            {
                                blockMayBeConstant = true;                                
                            }
                            break;
                        }
                    }
                }
            }

            //Check the correspondance of both types
            if (!String.IsNullOrEmpty(originPortType) || !String.IsNullOrEmpty(destinationPortType))
            {
                if (String.Equals(originPortType, destinationPortType))
                {
                    if (String.Equals(originPortType, settings.BOOL) || String.Equals(originPortType, settings.S16) || String.Equals(originPortType, settings.U16))
                    {
                        typeMatch = true;
                    }
                }
            }
           
            foreach (FBLink link in this.listInternalLinks)
            {
                //Check if the destination port is already link
                if (String.Equals(link.LinkParam.DestinationPort, destinationPortName) && String.Equals(link.LinkParam.DestinationFB, destinationBlockName))
                {              
                    destinationIsFree = false;
                    break;
                }

                //Check if the output block may be constant
                if (blockMayBeConstant && String.Equals(link.LinkParam.OriginPort, originPortName) && String.Equals(link.LinkParam.OriginFB, originBlockName))
                {                   
                  
                    foreach (FunctionBlock fblock in this.listInternalFunctionBlock)
                    {
                        //found the destination fb
                        if (String.Equals(fblock.HmiParameters.Name, link.LinkParam.DestinationFB))
                        {
                            if ((fblock.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput) || (fblock.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput))
                            {
                                outfbConstraints = false;                               
                            }
                        }
                    }                   
                }           
            }


            if (originblockportexist && destinationblockportexist && typeMatch && destinationIsFree && outfbConstraints)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Generator for input names
        /// </summary>
        /// <returns></returns>
        public string GenerateInputName()
        {
            string blockName = string.Empty;
            int i = 0;
            bool isOk = false; //loop while NameBlock already set
            while (!isOk)
            {
                // Tries In00, In01 and so on, and returns the first name no block uses; the "00"
                // format gives at least two digits, so In100 follows In99. The culture comes from
                // the langage resource string.
                blockName = "In" + i.ToString("00", new CultureInfo(Properties.Resource.langage));
                isOk = true;
                foreach (FunctionBlock b in this.listInternalFunctionBlock)
                {
                    if (String.Equals(b.HmiParameters.Name, blockName))
                    {
                        isOk = false;
                    }
                }
                i++;
            }
            return blockName;
        }

        /// <summary>
        /// Generator for output names
        /// </summary>
        /// <returns></returns>
        public string GenerateOutputName()
        {
            string blockName = string.Empty;
            int i = 0;
            bool isOk = false; //loop while NameBlock already set
            while (!isOk)
            {
                // Same search as GenerateInputName, using the Out prefix.
                blockName = "Out" + i.ToString("00", new CultureInfo(Properties.Resource.langage));
                isOk = true;
                foreach (FunctionBlock b in this.listInternalFunctionBlock)
                {
                    if (String.Equals(b.HmiParameters.Name, blockName))
                    {
                        isOk = false;
                    }
                }
                i++;
            }
            return blockName;
        }

        /// <summary>
        /// Remove a link
        /// </summary>
        /// <param name="MyFBLink"></param>
        public void RemoveLink(string linkName)
        {
            // Removes the first link with this name; an unknown name changes nothing.
            FBLink linkToRemove = null;
            foreach (FBLink link in this.listInternalLinks)
            {
                if (String.Equals(link.LinkHmi.Name, linkName))
                {
                    linkToRemove = link;
                    break;
                }
            }
            if (linkToRemove != null)
            {
                this.listInternalLinks.Remove(linkToRemove);
            }
        }
        #endregion

        /// <summary>
        /// Copied blocks links... from HMI
        /// </summary>
        /// <param name="strFBNameList"></param>
        /// <param name="fbList"></param>
        /// <param name="linkList"></param>
        public void CopyElements(Collection<String> strFBNameList, Collection<FunctionBlock> fbList, Collection<FBLink> linkList)
        {
            if (fbList == null)
            {
                fbList = new Collection<FunctionBlock>();
            }
            if (linkList == null)
            {
                linkList = new Collection<FBLink>();
            }
            // Results go back by filling the given collections, so anything already in them is
            // cleared first.
            fbList.Clear();
            linkList.Clear();

            // A null name list leaves both output collections empty.
            if (strFBNameList != null)
            {
                foreach (FunctionBlock fb in this.listInternalFunctionBlock)
                {
                    if (strFBNameList.Contains(fb.HmiParameters.Name))
                    {
                        fbList.Add(new FunctionBlock(fb));
                        // Each matched name is taken out of the caller's list, so names left in it
                        // afterwards matched no block.
                        strFBNameList.Remove(fb.HmiParameters.Name);
                    }
                }
                foreach (FBLink link in this.listInternalLinks)
                {
                    bool origin = false;
                    bool dest = false;
                    foreach (FunctionBlock fb in fbList)
                    {
                        if (string.Equals(link.LinkParam.OriginFB, fb.HmiParameters.Name))
                        {
                            origin = true;
                        }
                        if (string.Equals(link.LinkParam.DestinationFB, fb.HmiParameters.Name))
                        {
                            dest = true;
                        }
                    }
                    // A link is copied only when both of its ends are among the copied blocks.
                    // Example: copying B00 and B01 keeps B00→B01 but drops B00→Out00.
                    if (origin && dest)
                    {
                        linkList.Add(new FBLink(link));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored instance itself, not a copy; the loop ends at the first match, and
        /// the result is null when no block has this name.
        /// </summary>
        public FunctionBlock GetFunctionBlockFromName(string blockName)
        {
            FunctionBlock block = null;
            for (int i = 0; i < this.listInternalFunctionBlock.Count && block == null; i++)
            {
                if (String.Equals(this.listInternalFunctionBlock[i].HmiParameters.Name, blockName))
                {
                    block = this.listInternalFunctionBlock[i];
                }
            }
            return block;
        }

        /// <summary>
        /// Replaces the first block with this name by a copy of blockSource. The copy keeps
        /// blockSource's own name and order, and NextExecutionNumber is not touched; an unknown
        /// name changes nothing.
        /// </summary>
        public void UpdateFunctionBlockFromName(string blockName, FunctionBlock blockSource)
        {
            for (int i = 0; i < this.listInternalFunctionBlock.Count; i++)
            {
                if (String.Equals(this.listInternalFunctionBlock[i].HmiParameters.Name, blockName))
                {
                    FunctionBlock block = new FunctionBlock(blockSource);
                    this.listInternalFunctionBlock[i] = block;
                    break;
                }
            }
        }

        public void UpdateLinksValues(int[] signals)
        {
            for (int i = 0; i < this.ListInternalLinks.Count; i++)
            {
                // -1 means the link is not tied to a signal. Any other ID is used as an index into
                // signals, so it must lie inside the array or an IndexOutOfRangeException is
                // thrown. Example: ID 4 pushes signals[4].
                if (this.ListInternalLinks[i].LinkParam.LinkSignalID != -1)
                {
                    int index = this.ListInternalLinks[i].LinkParam.LinkSignalID;
                    this.ListInternalLinks[i].LinkParam.UpdateValue(signals[index]);
                }
            }
        }

        private Collection<FBLink> VerifyLinks(Collection<FBLink> links)
        {
            foreach (var link in links)
            {
                // A link whose origin port name starts with i or whose destination port name
                // starts with o (any case) is taken as drawn backward, and its ends are swapped in
                // place. Example: origin B01/i1 with destination B00/o0 becomes origin B00/o0 with
                // destination B01/i1.
                if (link.LinkParam.OriginPort.StartsWith("i", StringComparison.OrdinalIgnoreCase)
                    || link.LinkParam.DestinationPort.StartsWith("o", StringComparison.OrdinalIgnoreCase))
                {
                    string tmpOriginFB = link.LinkParam.OriginFB;
                    string tmpOriginPort = link.LinkParam.OriginPort;
                    link.LinkParam.OriginFB = link.LinkParam.DestinationFB;
                    link.LinkParam.OriginPort = link.LinkParam.DestinationPort;
                    link.LinkParam.DestinationFB = tmpOriginFB;
                    link.LinkParam.DestinationPort = tmpOriginPort;
                }
            }
            return links;
        }
        //UTILIS
        #region UTILIS
        /// <summary>
        /// Generator for link names
        /// </summary>
        /// <returns></returns>
        private string GenerateLinkName()
        {
            string linkName = "";
            // The search starts at the current link count, not at 0. Example: with Link_00 and
            // Link_02 stored (count 2), Link_02 is taken, so the result is Link_03.
            int i = this.listInternalLinks.Count;
            bool isOk = false; //loop while NameBlock already set
            while (!isOk)
            {
                linkName = "Link_" + i.ToString("00", new CultureInfo(Resource.langage));
                isOk = true;
                foreach (FBLink t in this.listInternalLinks)
                {
                    if (String.Equals(t.LinkHmi.Name, linkName))
                    {
                        isOk = false;
                    }
                }
                i++;
            }
            return linkName;
        }

        /// <summary>
        /// Generator for block names
        /// </summary>
        /// <returns></returns>
        private string GenerateBlockName()
        {
            string blockName = string.Empty;
            int i = 0;
            bool isOk = false; //loop while NameBlock already set
            while (!isOk)
            {
                // Tries B00, B01 and so on; constants and logic blocks share this sequence.
                blockName = "B" + i.ToString("00", new CultureInfo(Resource.langage));
                isOk = true;
                foreach (FunctionBlock b in this.listInternalFunctionBlock)
                {
                    if (String.Equals(b.HmiParameters.Name, blockName))
                    {
                        isOk = false;
                    }
                }
                i++;
            }
            return blockName;
        }



        /// <summary>
        /// return the type of a port
        /// </summary>
        /// <param name="originBlockName"></param>
        /// <param name="originPortName"></param>
        /// <returns></returns>
        private string GetLinkType(string originBlockName, string originPortName)
        {
            string parameterType = string.Empty;
            FunctionBlock block = GetFunctionBlockFromName(originBlockName);
            // When the block is missing, the type comes from this default-constructed parameter;
            // when GetIopiFromHmiName returns null, the result stays empty.
            InputOutputParameterInternal param = new InputOutputParameterInternal();
            if (block != null)
            {
                param = block.GetIopiFromHmiName(originPortName);
            }

            if (param != null)
            {
                parameterType = param.Type;
            }

            return parameterType;
        }
        #endregion
    }
}
