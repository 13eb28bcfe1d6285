using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AtvLogicDataProject.FunctionBlocks;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using AtvLogicInterfaces;


namespace AtvLogicMain.Catalog
{
    /// <summary>
    /// Catalog Data Class.
    /// </summary>
    public class CatalogData
    {
        #region Private

        /// <summary>
        /// functionBlockDictionnary content : function blocks list.
        /// </summary> 
        private Dictionary<string, FunctionBlock> functionBlockDictionnary;

        /// <summary>
        /// targetParameters content : Target texts.
        /// </summary> 
        private Dictionary<string, Target> targetParameters;

        /// <summary>
        /// functionBlockIDDictionary content : functionBlocks directory.
        /// </summary> 
        private Dictionary<int, FunctionBlock> functionBlockIDDictionary;

        /// <summary>
        /// string containing all the name of the blocks in the parameter manager database.
        /// </summary>
        private const string _BLOCKPATH = "MDL#ATVLogic|CFG#B";

        /// <summary>
        /// parameter manager database - block ID.
        /// </summary>
        private const string _BLOCKID = "ID";

        /// <summary>
        /// parameter manager database - block name.
        /// </summary>
        private const string _BLOCKNAME = "Name";
        
        /// <summary>
        /// parameter manager database - block input.
        /// </summary>
        private const string _INPUT = "InputBlock";

        /// <summary>
        /// parameter manager database - block output.
        /// </summary>
        private const string _OUTPUT = "OutputBlock";

        /// <summary>
        /// parameter manager database - block parameter.
        /// </summary>
        private const string _PARAM = "ParamBlock";

        /// <summary>
        /// parameter manager database - block internal parameter.
        /// </summary>
        private const string _IPARAM = "IntParamBlock";

        /// <summary>
        /// parameter manager database - block parameter name.
        /// </summary>
        private const string _IOPINAME = "Name";

        /// <summary>
        /// parameter manager database - block parameter type.
        /// </summary>
        private const string _IOPITYPES = "Types";

        /// <summary>
        /// parameter manager database - block parameter initial value.
        /// </summary>
        private const string _IOPIIVALUE = "InitValue";

        /// <summary>
        /// parameter manager database - block parameter position.
        /// </summary>
        private const string _IOPIPOSITION = "Position";

        /// <summary>
        /// string containing all the name of the targets in the parameter manager database.
        /// </summary>
        private const string _TARGETPATH = "MDL#ATVLogic|CFG#Target";

        /// <summary>
        /// parameter manager database - target name.
        /// </summary>
        private const string _TARGETNAME = "Name";

        /// <summary>
        /// parameter manager database - target version.
        /// </summary>
        private const string _TARGETVERSION = "Version";

        /// <summary>
        /// parameter manager database - compiler version.
        /// </summary>
        private const string _COMPILERVERSION = "CompilerVersion";

        /// <summary>
        /// parameter manager database - target pre and post process duration.
        /// </summary>
        private const string _PrePostDuration = "DurationPREPOST";

        /// <summary>
        /// parameter manager database - target duration max of auxiliary processes.
        /// </summary>
        private const string _MaxAuxDuration = "MaxAuxDuration";

        /// <summary>
        /// parameter manager database - target duration min of auxiliary processes.
        /// </summary>
        private const string _MinAuxDuration = "MinAuxDuration";

        /// <summary>
        /// parameter manager database - target size max of binary.
        /// </summary>
        private const string _MaxBinarySize = "MaxBinarySize";

        /// <summary>
        /// parameter manager database - name of inherit targets.
        /// </summary>
        private const string _TARGETINHERIT = "Inherit_";

        /// <summary>
        /// parameter manager database - action of target inheritance.
        /// </summary>
        private const string _INHERITACTIVE = "Active";

        /// <summary>
        /// parameter manager database - target inheritance name.
        /// </summary>
        private const string _INHERITNAME = "Name";

        /// <summary>
        /// parameter manager database - target inheritance version.
        /// </summary>
        private const string _INHERITVERSION = "Version";

        /// <summary>
        /// parameter manager database - name of the target on which memory informations are recorded.
        /// </summary>
        private const string _TARGETMEMORY = "Memory_";

        /// <summary>
        /// parameter manager database - target memory RAM value.
        /// </summary>
        private const string _MEMORYRAM = "RAM";

        /// <summary>
        /// parameter manager database - name of the target on which execution informations are recorded.
        /// </summary>
        private const string _TARGETEXECUTION = "Execution_";

        /// <summary>
        /// parameter manager database - target execution period.
        /// </summary>
        private const string _EXECUTIONPERIOD = "Period";

        /// <summary>
        /// parameter manager database - target execution number of logical inputs.
        /// </summary>
        private const string _nbInputLogical = "nbInputLogical";

        /// <summary>
        /// parameter manager database - target execution number of logical outputs.
        /// </summary>
        private const string _nbOutputLogical = "nbOutputLogical";

        /// <summary>
        /// parameter manager database - target execution number of analogic inputs.
        /// </summary>
        private const string _nbInputAnalogic = "nbInputAnalogic";

        /// <summary>
        /// parameter manager database - target execution number of analogic outputs.
        /// </summary>
        private const string _nbOutputAnalogic = "nbOutputAnalogic";

        /// <summary>
        /// parameter manager database - target execution position of first logical input.
        /// </summary>
        private const string _firstInputLogicalPos = "firstInputLogicalPos";

        /// <summary>
        /// parameter manager database - target execution position of first logical output.
        /// </summary>
        private const string _firstOutputLogicalPos = "firstOutputLogicalPos";

        /// <summary>
        /// parameter manager database - target execution position of first analogic input.
        /// </summary>
        private const string _firstInputAnalogicPos = "firstInputAnalogicPos";

        /// <summary>
        /// parameter manager database - target execution position of first analogic output.
        /// </summary>
        private const string _firstOutputAnalogicPos = "firstOutputAnalogicPos";

        /// <summary>
        /// parameter manager database - name of the target on which signals are declared.
        /// </summary>
        private const string _targetSignal = "Signal_";

        /// <summary>
        /// parameter manager database - target signal PSL name.
        /// </summary>
        private const string _Psl = "PSL";

        /// <summary>
        /// parameter manager database - target signal CSL name.
        /// </summary>
        private const string _Csl = "CSL";

        /// <summary>
        /// parameter manager database - target signal PSA name.
        /// </summary>
        private const string _Psa = "PSA";

        /// <summary>
        /// parameter manager database - target signal CSA name.
        /// </summary>
        private const string _Csa = "CSA";

        /// <summary>
        /// parameter manager database - target signal Bool name.
        /// </summary>
        private const string _bool = "Bool";

        /// <summary>
        /// parameter manager database - target signal S16 name.
        /// </summary>
        private const string _s16 = "S16";

        /// <summary>
        /// parameter manager database - target signal U16 name.
        /// </summary>
        private const string _u16 = "U16";

        /// <summary>
        /// parameter manager database - name of tasks PRE.
        /// </summary>
        private const string _TASKPRE = "PRE";

        /// <summary>
        /// parameter manager database - name of tasks POST.
        /// </summary>
        private const string _TASKPOST = "POST";

        /// <summary>
        /// parameter manager database - name of tasks AUX.
        /// </summary>
        private const string _TASKAUX = "AUX";

        /// <summary>
        /// parameter manager database - task Id.
        /// </summary>
        private const string _taskID = "taskID";

        /// <summary>
        /// parameter manager database - functionBlock Name.
        /// </summary>
        private const string _TARGETBLOCKNAME = "Name";

        /// <summary>
        /// parameter manager database - functionBlock Ram used.
        /// </summary>
        private const string _TARGETBLOCKRAMUSED = "RamUsed";

        /// <summary>
        /// parameter manager database - functionBlock Rom used.
        /// </summary>
        private const string _TARGETBLOCKROMUSED = "RomUsed";

        /// <summary>
        /// parameter manager database - functionBlock execution time needed.
        /// </summary>
        private const string _TARGETBLOCKEXECTIME = "ExecutionTimeNs";

        /// <summary>
        /// parameter manager database - Function blocks forbidden list beginning.
        /// </summary>
        private const string _FORBIDDENBLOCK = "FbdBlock";

        /// <summary>
        /// parameter manager database - Function blocks authorized list beginning.
        /// </summary>
        private const string _AUTHORIZEDBLOCK = "AuthBlock";

        /// <summary>
        /// parameter manager database - Internal data MWx name.
        /// </summary>
        private const string _INTERNALDATANAMEMWX = "MWx";

        /// <summary>
        /// parameter manager database - Internal data Mx name.
        /// </summary>
        private const string _INTERNALDATANAMEMX = "Mx";

        /// <summary>
        /// parameter manager database - Internal data forbidden list beginning.
        /// </summary>
        private const string _FORBIDDENINTERNALDATA = "Fbd_IntData_";

        /// <summary>
        /// parameter manager database - Internal data authorized list beginning.
        /// </summary>
        private const string _AUTHORIZEDINTERNALDATA = "Auth_IntData_";

        #endregion

        #region Properties

        /// <summary>
        /// Get functionBlockDictionnary content (function blocks list).
        /// </summary>
        public Dictionary<string, FunctionBlock> FunctionBlockDictionnary
        {
            get
            {
                return functionBlockDictionnary;
            }
        }

        /// <summary>
        /// Get targetParameters content (target texts).
        /// </summary>
        public Dictionary<string, Target> TargetParameters
        {
            get
            {
                return targetParameters;
            }
        }

        /// <summary>
        /// Get FunctionBlockIDDictionary content (functionBlocks directory).
        /// </summary>
        public Dictionary<int, FunctionBlock> FunctionBlockIDDictionary
        {
            get
            {
                return functionBlockIDDictionary;
            }
        }
        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Build the functionBlockDictionnary dictionnary and targetParameters dictionnary.
        /// </summary>
        public CatalogData()
        {
            functionBlockDictionnary = new Dictionary<string, FunctionBlock>();
            functionBlockIDDictionary = new Dictionary<int, FunctionBlock>();
            targetParameters = new Dictionary<string, Target>();
        }

        /// <summary>
        /// Fill the functionBlockDictionnary dictionnary and functionBlockIDDictionary dictionnary.
        /// </summary>
        public void Init(ParametersManagerBrick pm)
        {
            #region Function blocks
            // Get all paramParam, then paramInput, and paramOutput until there are no more.
            int blockNumber = 1;
            // Block configurations are numbered from 1 with no gaps: the first missing number ends
            // the scan, so B1, B2, B4 loads only the first two blocks.
            IConfiguration conf = pm.parameterManagerPort.GetElement(_BLOCKPATH + blockNumber.ToString()) as IConfiguration;
            IParameter param = null;
            while (conf != null)
            {
                int iD = 0;
                FunctionBlock tempFuncBlk = new FunctionBlock();

                // Get function block ID
                string tempStrID = ((StringAttribute)conf.GetAttribute(_BLOCKID)).Value;
                
                // Try to convert it into int
                try
                {
                    // The first two characters of the ID are skipped and the rest is read as hex,
                    // so "0x1A" gives 26. A string shorter than two characters or not hex leaves
                    // the ID at 0. A null ID throws NullReferenceException, which is not caught.
                    int.TryParse(tempStrID.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out iD);
                }
                catch (ArgumentOutOfRangeException)
                { }

                // Get function block name
                string blkName = ((StringAttribute)conf.GetAttribute(_BLOCKNAME)).Value;
                // The block is created with the ID read above; the ID is 0 when parsing failed.
                tempFuncBlk.FunctionBlockParameter = new FBParam(blkName, iD, 0,"");

                // Fill the parameter : the number following input, output and parameter is not declared
                // in the structure (input1, input3, output4 ...) but must exist (input, output2, input2)
                // Input
                int index = 1;
                // Parameter names are prefix + block name + index, for example "InputBlock" +
                // "AND" + "1". The numbering must also be contiguous from 1 for each of the four
                // kinds.
                param = conf.GetParameter(_INPUT + blkName + index.ToString());
                while (param != null)
                {
                    string name = param.GetAttribute(_IOPINAME).AsString();
                    string type = param.GetAttribute(_IOPITYPES).AsString();
                    string iValue = param.GetAttribute(_IOPIIVALUE).AsString();
                    // The position attribute must be an Int16Attribute, otherwise the cast throws
                    // and the whole catalogue load stops.
                    Int16 pos = ((Int16Attribute)param.GetAttribute(_IOPIPOSITION)).Value;
                    tempFuncBlk.ParametersList.Add(new InputOutputParameterInternal(InputOutputParameterInternal.InputOutputParameterInternalType.InputPort, name, type, iValue, "",(int)pos));
                    index++;
                    param = conf.GetParameter(_INPUT + blkName + index.ToString());
                }

                // Output
                index = 1;
                param = conf.GetParameter(_OUTPUT + blkName + index.ToString());
                while (param != null)
                {
                    string name = param.GetAttribute("Name").AsString();
                    string type = param.GetAttribute("Types").AsString();
                    string iValue = param.GetAttribute("InitValue").AsString();
                    Int16 pos = ((Int16Attribute)param.GetAttribute(_IOPIPOSITION)).Value;
                    tempFuncBlk.ParametersList.Add(new InputOutputParameterInternal(InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort, name, type, iValue, "",(int)pos));
                    index++;
                    param = conf.GetParameter(_OUTPUT + blkName + index.ToString());
                }

                // Parameter
                index = 1;
                param = conf.GetParameter(_PARAM + blkName + index.ToString());
                while (param != null)
                {
                    string name = param.GetAttribute(_IOPINAME).AsString();
                    string type = param.GetAttribute(_IOPITYPES).AsString();
                    string iValue = param.GetAttribute(_IOPIIVALUE).AsString();
                    Int16 pos = ((Int16Attribute)param.GetAttribute(_IOPIPOSITION)).Value;
                    tempFuncBlk.ParametersList.Add(new InputOutputParameterInternal(InputOutputParameterInternal.InputOutputParameterInternalType.Parameters, name, type, iValue, "",(int)pos));
                    index++;
                    param = conf.GetParameter(_PARAM + blkName + index.ToString());
                }

                // Internal Parameter
                index = 1;
                param = conf.GetParameter(_IPARAM + blkName + index.ToString());
                while (param != null)
                {
                    string name = param.GetAttribute(_IOPINAME).AsString();
                    string type = param.GetAttribute(_IOPITYPES).AsString();
                    string iValue = param.GetAttribute(_IOPIIVALUE).AsString();
                    Int16 pos = ((Int16Attribute)param.GetAttribute(_IOPIPOSITION)).Value;
                    tempFuncBlk.ParametersList.Add(new InputOutputParameterInternal(InputOutputParameterInternal.InputOutputParameterInternalType.IntParameters, name, type, iValue, "", (int)pos));
                    index++;
                    param = conf.GetParameter(_IPARAM + blkName + index.ToString());
                }

                // Add the name and the parameters of the bloc in the functionBlockDictionnary
                functionBlockDictionnary.Add(blkName, tempFuncBlk);
                // Several blocks can share an ID, for example every one whose ID failed to parse
                // gets 0. Only the first block with a given ID is kept in the ID lookup.
                if(!functionBlockIDDictionary.ContainsKey(iD))
                {
                    functionBlockIDDictionary.Add(iD,tempFuncBlk);
                }

                // Get the next config
                blockNumber++;
                conf = pm.parameterManagerPort.GetElement(_BLOCKPATH + blockNumber.ToString()) as IConfiguration;
            }

            #endregion
        }

        #endregion

        #region MethodsInternal

        /// <summary>
        /// An unknown name still returns an object, with null block parameters and a null list, so
        /// callers must test those fields rather than the result itself.
        /// </summary>
        internal CatalogFuncBlock GetFctBlock(string blockName)
        {
            CatalogFuncBlock temp;
            if (functionBlockDictionnary.ContainsKey(blockName))
            {
                temp = new CatalogFuncBlock();
                temp.blockParameters = functionBlockDictionnary[blockName].FunctionBlockParameter;
                temp.iopiList = functionBlockDictionnary[blockName].ParametersList;
            }
            else
            {
                // The constructor's defaults are overwritten with null to mark a block that was
                // not found.
                temp = new CatalogFuncBlock();
                temp.blockParameters = null;
                temp.iopiList = null;
            }
            return temp;
        }

        #endregion

        #region Methods : Targets text File

        /// <summary>
        /// Fill the targetParameters dictionnary.
        /// </summary>
        public void InitTarget(ParametersManagerBrick pm)
        {
            // Init INDEX
            int targetNumber = 1;

            // Look for the first target config.
            IConfiguration conf = pm.parameterManagerPort.GetElement(_TARGETPATH + targetNumber.ToString()) as IConfiguration;

            // Loop until there are no more.
            while (conf != null)
            {
                // Create target as a Target.
                Target target = new Target();
                // Initialize must run first: it creates the collections that the task, block and
                // internal data steps add into.
                target.Initialize();

                // Fill all informations for target
                string targetName = ((StringAttribute)conf.GetAttribute(_TARGETNAME)).Value;
                // Version and compiler version are UInt16 attributes and are widened to int
                // without loss.
                target.Version = ((UInt16Attribute)conf.GetAttribute(_TARGETVERSION)).Value;
                target.CompilerVersion = ((UInt16Attribute)conf.GetAttribute(_COMPILERVERSION)).Value;
                target.Name = targetName;
                target.PrePostDuration = ((Int32Attribute)conf.GetAttribute(_PrePostDuration)).Value;
                target.MaxAuxDuration = ((Int32Attribute)conf.GetAttribute(_MaxAuxDuration)).Value;
                target.MinAuxDuration = ((Int32Attribute)conf.GetAttribute(_MinAuxDuration)).Value;
                target.MaxBinarySize = ((Int32Attribute)conf.GetAttribute(_MaxBinarySize)).Value;

                // Get the inherit configuration.
                IParameter param = conf.GetParameter(_TARGETINHERIT + targetName);

                // Createnew inherit structure.
                if (param != null)
                {
                    Inherit inherit = new Inherit {
                        Active = ((BooleanAttribute)param.GetAttribute(_INHERITACTIVE)).Value,
                        Name = ((StringAttribute)param.GetAttribute(_INHERITNAME)).Value,
                        Version = ((StringAttribute)param.GetAttribute(_INHERITVERSION)).Value,
                    };

                    // Affect the structrure to the target.
                    target.TargetInherit = inherit;
                }

                // Get the memory configuration.
                param = conf.GetParameter(_TARGETMEMORY + targetName);
                // Without a memory parameter the target keeps the empty Memory from Initialize,
                // with Ram 0 rather than -1.
                if (param != null)
                {
                    Memory memory = new Memory
                    {
                        Flash = -1,
                        LittleEndian = false,
                        Ram = (int)((UInt16Attribute)param.GetAttribute(_MEMORYRAM)).Value,
                        Rom = -1,

                    };

                    target.TargetMemory = memory;
                }

                // Get the execution configuration.
                param = conf.GetParameter(_TARGETEXECUTION + targetName);
                if (param != null)
                {
                    Execution execution = new Execution
                    {
                        period = ((UInt16Attribute)param.GetAttribute(_EXECUTIONPERIOD)).Value,
                        nbInputLogical = ((StringAttribute)param.GetAttribute(_nbInputLogical)).Value,
                        nbOutputLogical = ((StringAttribute)param.GetAttribute(_nbOutputLogical)).Value,
                        nbInputAnalogic = ((StringAttribute)param.GetAttribute(_nbInputAnalogic)).Value,
                        nbOutputAnalogic = ((StringAttribute)param.GetAttribute(_nbOutputAnalogic)).Value,
                        firstInputLogicalPos = ((StringAttribute)param.GetAttribute(_firstInputLogicalPos)).Value,
                        firstOutputLogicalPos = ((StringAttribute)param.GetAttribute(_firstOutputLogicalPos)).Value,
                        firstInputAnalogicPos = ((StringAttribute)param.GetAttribute(_firstInputAnalogicPos)).Value,
                        firstOutputAnalogicPos = ((StringAttribute)param.GetAttribute(_firstOutputAnalogicPos)).Value
                    };

                    target.TargetExecution = execution;
                }

                // Get the signal configuration.
                param = conf.GetParameter(_targetSignal + targetName);
                if (param != null)
                {
                    Signal signal = new Signal
                    {
                        Psl = ((StringAttribute)param.GetAttribute(_Psl)).Value,
                        Csl = ((StringAttribute)param.GetAttribute(_Csl)).Value,
                        Psa = ((StringAttribute)param.GetAttribute(_Psa)).Value,
                        Csa = ((StringAttribute)param.GetAttribute(_Csa)).Value,
                        Bool = ((StringAttribute)param.GetAttribute(_bool)).Value,
                        S16 = ((StringAttribute)param.GetAttribute(_s16)).Value,
                        U16 = ((StringAttribute)param.GetAttribute(_u16)).Value
                    };

                    target.TargetSignal = signal;
                }

                // Get the tasks configuration.
                Collection<string> lstTaskName = new Collection<string>();
                lstTaskName.Add(_TASKPRE);
                lstTaskName.Add(_TASKPOST);
                lstTaskName.Add(_TASKAUX);
                foreach (string taskName in lstTaskName)
                {
                    // Task parameters are looked up as "PRE_", "POST_" and "AUX_" plus the target
                    // name. Missing ones are skipped, so the list holds only the tasks present, in
                    // PRE, POST, AUX order.
                    param = conf.GetParameter(taskName + "_" + targetName);
                    if (param != null)
                    {
                        Task task = new Task
                        {
                            taskID = ((StringAttribute)param.GetAttribute(_taskID)).Value,
                        };
                        target.targetTask.Add(task);
                    }
                }


                // Init index
                int blockNumber = 1;

                // Look for a the first fbd forbidden config for the current target.
                param = conf.GetParameter(_FORBIDDENBLOCK + blockNumber.ToString() + "_" + targetName);

                // Loop until there are no more fbd forbidden.
                while ((param != null))
                {
                    // Assign info to fbd structure
                    DriveFunctionBlock fbd = new DriveFunctionBlock
                    {
                        Name = ((StringAttribute)param.GetAttribute(_TARGETBLOCKNAME)).Value,
                        RamUsed = ((UInt16Attribute)param.GetAttribute(_TARGETBLOCKRAMUSED)).Value,
                        RomUsed = ((UInt16Attribute)param.GetAttribute(_TARGETBLOCKROMUSED)).Value,
                        ExecutionTimeNS = ((UInt16Attribute)param.GetAttribute(_TARGETBLOCKEXECTIME)).Value
                    };

                    // Add the fbd structure to the forbidden fbd list of the target.
                    target.TargetFbds.ForbiddenList.Add(blockNumber - 1, fbd);
                    // Forbidden blocks are keyed from 0, one less than their number in the
                    // database. Numbering must be contiguous from 1, or the scan stops at the
                    // first missing number.
                    blockNumber++;
                    param = conf.GetParameter(_FORBIDDENBLOCK + blockNumber.ToString() + "_" + targetName);
                }



                // Init index
                blockNumber = 1;

                // Look for a the first fbd authorized config for the current target.
                param = conf.GetParameter(_AUTHORIZEDBLOCK + blockNumber.ToString() + "_" + targetName);

                // Loop until there are no more fbd authorized.
                while ((param != null))
                {
                    // Assign info to fbd structure
                    DriveFunctionBlock fbd = new DriveFunctionBlock
                    {
                        Name = ((StringAttribute)param.GetAttribute(_TARGETBLOCKNAME)).Value,
                        RamUsed = ((UInt16Attribute)param.GetAttribute(_TARGETBLOCKRAMUSED)).Value,
                        RomUsed = -1,
                        ExecutionTimeNS = ((UInt16Attribute)param.GetAttribute(_TARGETBLOCKEXECTIME)).Value
                    };

                    // Add the fbd structure to the authorized fbd list of the target.
                    target.TargetFbds.AuthorizedList.Add(blockNumber - 1, fbd);
                    blockNumber++;
                    param = conf.GetParameter(_AUTHORIZEDBLOCK + blockNumber.ToString() + "_" + targetName);
                }

                // Init index
                blockNumber = 1;

                // Get the MWx and Mx fbd forbidden and authorized list configurations.
                Collection<string> lstMFBD = new Collection<string>();
                lstMFBD.Add(_INTERNALDATANAMEMWX);
                lstMFBD.Add(_INTERNALDATANAMEMX);
                foreach (string mfbdName in lstMFBD)
                {
                    // An MWx or Mx entry is always added to the target, even when both its lists
                    // are missing, so the internal data list always holds those two entries in
                    // that order.
                    param = conf.GetParameter(_FORBIDDENINTERNALDATA + mfbdName + "_" + targetName);

                    // Create internaldata structure and affect Mx or MWx into it
                    InternalData mfbd = new InternalData();
                    mfbd.Name = mfbdName;

                    // Fill the forbidden list of the internaldata
                    if(param != null)
                    {
                        Dictionary<string,IExtendedAttribute> attributes = param.GetAttributes();
                        if(attributes != null)
                        {
                            foreach(KeyValuePair<string,IExtendedAttribute> attribute in attributes)
                            {
                                // Every attribute of the parameter is read as one value, whatever
                                // its key, so each attribute must be a UInt16Attribute or the cast
                                // throws.
                                mfbd.ForbiddenList.Add((int)((UInt16Attribute)attribute.Value).Value);
                            }
                        }
                    }

                    param = conf.GetParameter(_AUTHORIZEDINTERNALDATA + mfbdName + "_" + targetName);

                    // Fill the authorized list of the internaldata
                    if (param != null)
                    {
                        Dictionary<string, IExtendedAttribute> attributes = param.GetAttributes();
                        if (attributes != null)
                        {
                            foreach (KeyValuePair<string, IExtendedAttribute> attribute in attributes)
                            {
                                mfbd.AuthorizedList.Add((int)((UInt16Attribute)attribute.Value).Value);
                            }
                        }
                    }

                    // Add the forbidden fbd structure and authorized fbd structure to the target.
                    target.TargetInternalData.Add(mfbd);
                }

                // Add target in target dictionnary.
                TargetParameters.Add(target.Name, target);

                // Get the target config.
                targetNumber++;
                // Targets are numbered contiguously from 1, like the blocks.
                conf = pm.parameterManagerPort.GetElement(_TARGETPATH + targetNumber.ToString()) as IConfiguration;
            }
        }

        #endregion

    }

    /// <summary>
    /// Holds a copy of a catalogue entry's references; the list is the catalogue's own collection,
    /// not a copy.
    /// </summary>
    internal class CatalogFuncBlock 
    {
        public FBParam blockParameters;
        public Collection<InputOutputParameterInternal> iopiList;

        public CatalogFuncBlock()
        {
            blockParameters = new FBParam();
            iopiList = new Collection<InputOutputParameterInternal>();
        }
    }

    #region Target class

    /// <summary>
    /// Class DriveFunctionBlock containing function block name and resources used.
    /// </summary>
    public class DriveFunctionBlock
    {
        #region Properties

        /// <summary>
        /// get and set Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// get and set RamUsed.
        /// </summary>
        public int RamUsed { get; set; }

        /// <summary>
        /// get and set RomUsed.
        /// </summary>
        public int RomUsed { get; set; }

        /// <summary>
        /// get and set ExecutionTimeNS.
        /// </summary>
        public int ExecutionTimeNS { get; set; }

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DriveFunctionBlock()
        {
        }

        #endregion
    }

    /// <summary>
    /// Class Execution containing target execution informations.
    /// </summary>
    public class Execution
    {

        #region Properties

        /// <summary>
        /// get and set period.
        /// </summary>
        public int period { get; set; }

        /// <summary>
        /// get and set nbInputLogical.
        /// </summary>
        public string nbInputLogical { get; set; }

        /// <summary>
        /// get and set nbOutputLogical.
        /// </summary>
        public string nbOutputLogical { get; set; }

        /// <summary>
        /// get and set nbInputAnalogic.
        /// </summary>
        public string nbInputAnalogic { get; set; }

        /// <summary>
        /// get and set nbOutputAnalogic.
        /// </summary>
        public string nbOutputAnalogic { get; set; }

        /// <summary>
        /// get and set firstInputLogicalPos.
        /// </summary>
        public string firstInputLogicalPos { get; set; }

        /// <summary>
        /// get and set firstOutputLogicalPos.
        /// </summary>
        public string firstOutputLogicalPos { get; set; }

        /// <summary>
        /// get and set firstInputAnalogicPos.
        /// </summary>
        public string firstInputAnalogicPos { get; set; }

        /// <summary>
        /// get and set firstOutputAnalogicPos.
        /// </summary>
        public string firstOutputAnalogicPos { get; set; }

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public Execution()
        {
        }

        #endregion
    }

    /// <summary>
    /// Class Fbds containing forbidden and authorized function blocks of a target.
    /// </summary>
    public class Fbds
    {
        #region Properties

        /// <summary>
        /// get and set forbiddenList.
        /// </summary>
        public Dictionary<int,DriveFunctionBlock> ForbiddenList { get; set; }

        /// <summary>
        /// get and set authorizedList.
        /// </summary>
        public Dictionary<int,DriveFunctionBlock> AuthorizedList { get; set; }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public Fbds()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize lists.
        /// </summary>
        public void Initialize()
        {
            // The lists are null until Initialize runs.
            ForbiddenList = new Dictionary<int, DriveFunctionBlock>();
            AuthorizedList = new Dictionary<int, DriveFunctionBlock>();
        }

        #endregion
    }

    /// <summary>
    /// Class Inherit containing target inheritance informations.
    /// </summary>
    public class Inherit
    {

        #region Properties

        /// <summary>
        /// get and set Active.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// get and set Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// get and set Version.
        /// </summary>
        public string Version { get; set; }


        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public Inherit()
        {
        }

        #endregion

    }

    /// <summary>
    /// Class InputOutput containing input or output name and all others datas.
    /// </summary>
    public class InOutput
    {
        #region Properties

        /// <summary>
        /// get and set port type.
        /// </summary>
        public string PortType { get; set; }

        /// <summary>
        /// get and set name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// get and set position.
        /// </summary>
        public int Position{ get; set; }

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public InOutput()
        {
        }

        #endregion
    }

    /// <summary>
    /// Class InternalData containing MWx or Mx name and all others datas.
    /// </summary>
    public class InternalData
    {
        #region Properties

        /// <summary>
        /// get and set Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// get and set authorizedList.
        /// </summary>
        public Collection<int> AuthorizedList { get; set; }

        /// <summary>
        /// get and set forbiddenList.
        /// </summary>
        public Collection<int> ForbiddenList { get; set; }

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public InternalData()
        {
            ForbiddenList = new Collection<int>();
            AuthorizedList = new Collection<int>();
        }

        #endregion
    }

    /// <summary>
    /// Class Memory containing target memory informations.
    /// </summary>
    public class Memory
    {
        #region Properties

        /// <summary>
        /// get and set Flash.
        /// </summary>
        public int Flash { get; set; }

        /// <summary>
        /// get and set LittleEndian.
        /// </summary>
        public bool LittleEndian { get; set; }

        /// <summary>
        /// get and set Ram.
        /// </summary>
        public int Ram { get; set; }

        /// <summary>
        /// get and set Rom.
        /// </summary>
        public int Rom { get; set; }

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public Memory()
        {
        }

        #endregion

    }

    /// <summary>
    /// Class Signal containing target signal names.
    /// </summary>
    public class Signal
    {
        #region Enumeration

        /// <summary>
        /// all short type of analogic signal.
        /// </summary>
        public enum analogicTypes
        {
            /// <summary>
            /// CSA.
            /// </summary>
            CSA,

            /// <summary>
            /// PSA.
            /// </summary>
            PSA,

            /// <summary>
            /// Invalid.
            /// </summary>
            Invalid
        }

        /// <summary>
        /// all short type of logical signal.
        /// </summary>
        public enum logicTypes
        {
            /// <summary>
            /// CSL.
            /// </summary>
            CSL,

            /// <summary>
            /// PSL.
            /// </summary>
            PSL,

            /// <summary>
            /// Invalid.
            /// </summary>
            Invalid
        }

        #endregion

        #region Properties

        /// <summary>
        /// get and set Psl.
        /// </summary>
        public string Psl { get; set; }

        /// <summary>
        /// get and set Csl.
        /// </summary>
        public string Csl { get; set; }

        /// <summary>
        /// get and set Psa.
        /// </summary>
        public string Psa { get; set; }

        /// <summary>
        /// get and set Csa.
        /// </summary>
        public string Csa { get; set; }

        /// <summary>
        /// get and set Bool.
        /// </summary>
        public string Bool { get; set; }

        /// <summary>
        /// get and set S16.
        /// </summary>
        public string S16 { get; set; }

        /// <summary>
        /// get and set U16.
        /// </summary>
        public string U16 { get; set; }

        /// <summary>
        /// get and set analog.
        /// </summary>
        public string Analog { get; set; }

        /// <summary>
        /// get and set logical.
        /// </summary>
        public string Logical { get; set; }

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public Signal()
        {
        }

        #endregion

    }
    /// <summary>
    /// Class Target containing target name and all others datas.
    /// </summary>
    public class Target
    {
        #region Properties

        /// <summary>
        /// get and set Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// get and set Pre and Post process time consumption.
        /// </summary>
        public int PrePostDuration { get; set; }

        /// <summary>
        /// get and set minimum auxiliary processes time consumption.
        /// </summary>
        public int MinAuxDuration { get; set; }

        /// <summary>
        /// get and set maximum auxiliary processes time consumption.
        /// </summary>
        public int MaxAuxDuration { get; set; }

        /// <summary>
        /// get and set target version.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// get and set target compiler version.
        /// </summary>
        public int CompilerVersion { get; set; }

        /// <summary>
        /// get and set target file max good size.
        /// </summary>
        public int MaxBinarySize { get; set; }

        /// <summary>
        /// get and set the "inherit" configuration.
        /// </summary>
        public Inherit TargetInherit { get; set; }

        /// <summary>
        /// get and set the "execution" configuration.
        /// </summary>
        public Execution TargetExecution { get; set; }

        /// <summary>
        /// get and set the "memory" configuration.
        /// </summary>
        public Memory TargetMemory { get; set; }

        /// <summary>
        /// get and set the "signal" configuration.
        /// </summary>
        public Signal TargetSignal { get; set; }

        /// <summary>
        /// list of "tasks" configuration.
        /// </summary>
        public Collection<Task> targetTask;

        /// <summary>
        /// get and set the fbds configuration.
        /// </summary>
        public Fbds TargetFbds { get; set; }

        /// <summary>
        /// list of "internalData" configuration.
        /// </summary>
        public Collection<InternalData> targetInternalData;

        /// <summary>
        /// get the list "task" target.
        /// </summary>
        public Collection<Task> TargetTask
        {
            get
            {
                return targetTask;
            }
        }

        /// <summary>
        /// get the list "internalData" target.
        /// </summary>
        public Collection<InternalData> TargetInternalData
        {
            get
            {
                return targetInternalData;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initialize configurations.
        /// </summary>
        public void Initialize()
        {
            // Every sub-configuration is created here, so a Target read from the database never
            // has a null section, even when its parameter is missing.
            TargetInherit = new Inherit();
            TargetExecution = new Execution();
            TargetMemory = new Memory();
            TargetSignal = new Signal();
            targetTask = new Collection<Task>();
            TargetFbds = new Fbds();
            TargetFbds.Initialize();
            targetInternalData = new Collection<InternalData>();

        }
        #endregion

    }

    /// <summary>
    /// Class Task containing task ID.
    /// </summary>
    public class Task
    {
        #region Properties

        /// <summary>
        /// get and set taskId.
        /// </summary>
        public string taskID { get; set; }

        #endregion

    }

    #endregion
}
