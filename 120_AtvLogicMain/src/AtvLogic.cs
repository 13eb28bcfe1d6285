namespace AtvLogicMain
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Security;
    using System.Windows.Forms;

    using ATVLogicMonitor;
    using AtvLogicCompiler;
    using AtvLogicDataProject.Architecture;
    using AtvLogicDataProject.Config;
    using AtvLogicDataProject.FunctionBlocks;
    using AtvLogicInterfaces;
    using AtvLogicMain.Catalog;
    using AtvLogicMain.DllsManager;
    using AtvLogicMain.Hmi;
    using AtvLogicMain.Kernel.UserPref;
    using AtvLogicMain.UndoRedo;
    using DD.FM;
    using DD.FM.Architecture;
    using GUILibraryInterfaces.DialogBox;
    using ParametersManager.Architecture;
    using ParametersManager.Drive;
    using ParametersManager.Services;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Attributes.Enum;
    using ParametersManager.Valorizations.Attributes.Ranges;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Parameters;

    #endregion using


    /// <summary>
    /// AtvLogicKernel: this class manage all functions working on the diagram side
    /// </summary>
    public class AtvLogic : ICom.IKernelComFmk, Hmi.IKernelHmiFmk
    {

        #region Fields

        /// <summary>
        /// Global unique settings
        /// </summary>
        private static readonly Properties.Settings settings = Properties.Settings.Default;

        #region Constants

        private const string LogicalAddress = "LOGICAL_ADDRESS";

        private const string AdlContainerId = "ADL_CONTAINER_ID";

        /// <summary>
        /// Path of the synchronized parameter.
        /// </summary>
        private const string SYNCHRONIZED_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// Path of the extra data brick.
        /// </summary>
        private const string EXTRA_DATA_PATH = "SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        /// <summary>
        /// Path of the motor running parameter.
        /// </summary>
        private const string MOTOR_RUNNING_PATH = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";

        /// <summary>
        /// State of synchronized
        /// </summary>
        private const string SYNCHRONIZED_VALUE = "YES";

        /// <summary>
        /// State of not synchronized.
        /// </summary>
        private const string NOT_SYNCHRONIZED_VALUE = "NO";

        /// <summary>
        /// STATE OF SYNCHRONIZING.
        /// </summary>
        private const string SYNCHRONIZING_VALUE = "SYNCHRONIZING";

        /// <summary>
        /// Path Fbcd_start.
        /// </summary>
        private const string FBCD_START_PATH = "MDL#DeviceParameters|TYP#Enum_SPST|ATB#STRT_Label";

        /// <summary>
        /// Path Fbcd_stop.
        /// </summary>
        private const string FBCD_STOP_PATH = "MDL#DeviceParameters|TYP#Enum_SPST|ATB#STOP_Label";

        /// <summary>
        /// OnParameterChange Path
        /// </summary>
        private const string ON_PARAMETER_CHANGED_ROOT = "<OnParameterChanged/>";

        /// <summary>
        /// Valid state of dataset.
        /// </summary>
        private const string VALID_MODIFIED = "VALID_MODIFIED";

        /// <summary>
        /// Enum state path.
        /// </summary>
        private const string DATASET_STATE_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DeviceConfigurationStatus|ATB#DataSetState.Value";

        private const string _CONFIG_PATH = "MDL#DeviceParameters|CFG#RAM";

        /// <summary>
        /// Maximum size of the undo buffer.
        /// </summary>
        private const int UndoBufferMaxSize = 50;

        /// <summary>
        /// Path of the function manager brick.
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        private readonly string[] adlList = new string[] { "LA01", "LA02", "LA03", "LA04", "LA05", "LA06", "LA07", "LA08" };

        #endregion Constants

        #region FbStatus

        /// <summary>
        /// Attribute of the FBst parameter.
        /// </summary>
        private IAttribute fbstAttribute;

        /// <summary>
        /// Attribute of the Fbcd parameter.
        /// </summary>
        private IAttribute fbcdAttribute;

        /// <summary>
        /// Attribute of the Fbrm parameter.
        /// </summary>
        private IAttribute fbrmAttribute;

        /// <summary>
        /// Attribute of the Fbcd_start parameter.
        /// </summary>
        private IAttribute fbcdStartLabelAttribute;

        /// <summary>
        /// Attribute of the Fbcd_stop parameter.
        /// </summary>
        private IAttribute fbcdStopLabelAttribute;

        /// <summary>
        /// Attribute of download in progress.
        /// </summary>
        private IAttribute downloadInProgressAttribute;

        #endregion FbStatus

        #region Validation Paths

        /// <summary>
        /// Environment parameter manager brick.
        /// </summary>
        private ParametersManagerBrick envPm;

        /// <summary>
        /// Logical outputs value of DIs.
        /// </summary>
        private IList<string> discreteOutputParametersValues;

        /// <summary>
        /// Analog Outputs value of DIs.
        /// </summary>
        private IList<string> analogOutputParametersValues;

        /// <summary>
        /// List of allowed IOL values.
        /// </summary>
        private IList<string> allowedDiscreteIOPorts;

        /// <summary>
        /// List of allowed IOA values.
        /// </summary>
        private IList<string> allowedAnalogIOPorts;

        #endregion Validation Paths

        /// <summary>
        /// UndoRedo manager object for diagram.
        /// </summary>
        private UndoRedoManager undoRedo;

        /// <summary>
        /// synchronized attribute value.
        /// </summary>
        private UInt32EnumAttribute synchronizedAtt;

        #region State variables

        /// <summary>
        /// AtvLogic Variable parameters
        /// </summary>
        private DataProject dataproject;

        /// <summary>
        /// Configuration Atv logic parameter
        /// </summary>
        private ConfUserPrefData confuserpref;

        /// <summary>
        /// Binary compiler that will be use to compile our project.
        /// </summary>
        private AtvLogicBinaryCompiler atvLogicBinaryCompiler;

        /// <summary>
        /// Decompiler for Atv Logic.
        /// </summary>
        private AtvLogicDecompiler decompiler;

        #endregion State variables

        /// <summary>
        /// Catalog object for data from the catalog.
        /// </summary>
        private CatalogData catalog;

        #region Connexions

        /// <summary>
        /// Communication Fmk
        /// </summary>
        private IAtvLogicKerComFmk comFmk;

        /// <summary>
        /// Dll manager
        /// </summary>
        private DllManager dllManager;

        /// <summary>
        /// HMI part
        /// </summary>
        private IHmiKernelFmk hmi;

        /// <summary>
        /// Function manager brick used to display dialog boxes.
        /// </summary>
        private FunctionsManagerBrick functionManager;

        #endregion Connexions

        #region Monitoring

        /// <summary>
        /// Paramaters for monitoring
        /// </summary>
        private MonitorData monitorData;

        /// <summary>
        /// disable the hmi.
        /// </summary>
        private bool disableHmi;

        /// <summary>
        /// upload.
        /// </summary>
        private bool upload;

        /// <summary>
        /// Timer used to refresh monitoring parameter values.
        /// </summary>
        private System.Timers.Timer monitoringRefreshTimer;

        /// <summary>
        /// AtvLogicSettings  parameters
        /// </summary>
        private IConfiguration atvLogicSettings;

        /// <summary>
        /// IConfiguration of RAM parameters
        /// </summary>
        private IConfiguration ramConfiguration;

        /// <summary>
        /// Configuration of the HMI protected parameters.
        /// </summary>
        private IConfiguration hmiProtectedParametersConfig;

        /// <summary>
        /// Value attribute of the PCD parameter.
        /// </summary>
        private IAttribute pcdValueAttribute;
        #endregion Monitoring

        /// <summary>
        /// Logical address parameters by name.
        /// </summary>
        private Dictionary<string, InputOutputParameterInternal> logicalAddrParamDictionary;

        /// <summary>
        /// Serialized dataproject kept before an import.
        /// </summary>
        private string oldSerializedDataproject;

        /// <summary>
        /// States of the simulated inputs.
        /// </summary>
        private AtvLogicInputStates inputStates;

        /// <summary>
        /// Logical function blocks of the Pre workspace.
        /// </summary>
        private Dictionary<string, object> preLogicalFunctionBlocks;

        /// <summary>
        /// Logical function blocks of the Post workspace.
        /// </summary>
        private Dictionary<string, object> postLogicalFunctionBlocks;

        /// <summary>
        /// Logical function blocks of the Aux workspace.
        /// </summary>
        private Dictionary<string, object> auxLogicalFunctionBlocks;

        /// <summary>
        /// Indicates for each tab whether it was updated since the last load.
        /// </summary>
        private bool[] TabUpdatedSinceLoad = new bool[] { true, true, true };

        /// <summary>
        /// Set of used ports by function blocks inside workspace.
        /// </summary>
        private Dictionary<FunctionBlockParamType, List<int>> usedPorts;

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="AtvLogic"/> class
        /// </summary>
        /// <param name="comFmk">
        /// Communication fmk for atvlogic.
        /// </param>
        public AtvLogic(IAtvLogicKerComFmk comFmk)
        {
            this.comFmk = comFmk;
            this.DoInitFBFromDLL();
            this.usedPorts = new Dictionary<FunctionBlockParamType, List<int>>();
            this.inputStates = new AtvLogicInputStates();
            this.allowedDiscreteIOPorts = new List<string>
            {
                "OL01", "OL02", "OL03", "OL04", "OL05", "OL06", "OL07", "OL08", "OL09", "OL10"
            };
            this.allowedAnalogIOPorts = new List<string>
            {
                "OA01", "OA02", "OA03", "OA04", "OA05", "OA06", "OA07", "OA08", "OA09", "OA10"
            };
            this.oldSerializedDataproject = string.Empty;
        }

        public DataProject Dataproject => this.dataproject;

        #region IKernelComFmk Members

        /// <summary>
        /// Gets the user preferences for atv logic.
        /// </summary>
        public ConfUserPrefData Confuserpref => this.confuserpref;

        /// <summary>
        /// Gets the atv logic compiler.
        /// </summary>
        public AtvLogicBinaryCompiler AtvLogicBinaryCompiler => this.atvLogicBinaryCompiler;

        /// <summary>
        /// Gets the catalog.
        /// </summary>
        public CatalogData Catalog => this.catalog;

        #region Communication

        /// <summary>
        /// Gets GetCommunicationFmk
        /// </summary>
        public IAtvLogicKerComFmk GetComFmk()
        {
            return this.comFmk;
        }

        #endregion Communication
        #endregion IKernelComFmk Members

        #region IKernelHmiFmk Members

        /// <summary>
        /// Paste is available while the copy buffer holds at least one block.
        /// </summary>
        public bool CanPasteElements => this.dataproject.FBBufferedList.Count > 0;

        #region FunctionBlock

        public HmiFunctionBlockParameters TryAddFunctionBlock(PointF point, string fblockname, int workspaceId)
        {
            HmiFunctionBlockParameters result = null;
            CatalogFuncBlock fBCata = this.catalog.GetFctBlock(fblockname);
            FunctionBlock fb = this.dataproject.TryAddFB(fBCata.blockParameters, fBCata.iopiList, workspaceId);
            if (fb != null)
            {
                result = this.FunctionBlockToHmi(fb);
            }
            return result;
        }

        /// <summary>
        /// Add a new function block
        /// </summary>
        /// <param name="point">
        /// point where to add the function block
        /// </param>
        /// <param name="fblockname">
        /// function name  where to add the function block
        /// </param>
        /// <param name="fbName">
        /// Function block Name
        /// </param>
        /// <param name="workspaceId">
        /// workspace id where to add the function block 
        /// </param>
        public void AddFunctionBlock(PointF point, string fblockname, string fbName, int workspaceId)
        {
            CatalogFuncBlock fBCata = this.catalog.GetFctBlock(fblockname);
            FunctionBlock fb = this.dataproject.AddFB(point, fBCata.blockParameters, fBCata.iopiList, workspaceId);
            if (fb != null)
            {
                // A block dropped on an illegal spot is taken back out of the dataproject, and no
                // undo step is recorded.
                if (!this.hmi.IsFunctionBlockAtPointLegal(point, GetWorkspaceTypeFromId(workspaceId)))
                {
                    this.dataproject.RemoveFB(fb.HmiParameters.Name, workspaceId);
                    return;
                }

                // notify FD Client
                this.NotifyToFDTOnParameterChanged();

                // store the changes for undo/redo
                this.undoRedo.DoAddFb(workspaceId, fb);
            }
        }

        /// <summary>
        /// Remove the function block
        /// </summary>
        /// <param name="fBlockHmiName">
        /// name of the function block to remove
        /// </param>
        /// <param name="workspaceId">
        /// workspace id where to remove the function block
        /// </param>
        public void RemoveFunctionBlock(string fBlockHmiName, int workspaceId)
        {
            FunctionBlock removeFb = this.dataproject.GetFunctionBlock(fBlockHmiName, workspaceId);
            if (removeFb != null)
            {
                // RemoveFB returns the execution orders shifted by the removal. Null means nothing
                // was removed, and the method stops without recording an undo step.
                Dictionary<string, int> modifiedExecutionOrder = this.dataproject.RemoveFB(fBlockHmiName, workspaceId);
                if (modifiedExecutionOrder == null)
                {
                    return;
                }

                // update the execution order
                this.hmi.ModifyExecuteOrder(GetWorkspaceTypeFromId(workspaceId), modifiedExecutionOrder);

                // begin register changes for undo/redo
                this.undoRedo.StartRegisterSingleAction();

                // remove all link which release to this fb
                Collection<FBLink> fBLinks = this.dataproject.GetLinks(workspaceId);

                // Links are collected first, because removing while enumerating the live
                // collection would throw.
                List<FBLink> linksToRemove = new List<FBLink>(fBLinks.Count);

                foreach (FBLink fBLink in fBLinks)
                {
                    if (string.Equals(fBLink.LinkParam.OriginFB, fBlockHmiName) || string.Equals(fBLink.LinkParam.DestinationFB, fBlockHmiName))
                    {
                        linksToRemove.Add(fBLink);
                    }
                }

                foreach (FBLink fBLink in linksToRemove)
                {
                    if (this.hmi.RemoveLink(GetWorkspaceTypeFromId(workspaceId), fBLink.LinkHmi.Name))
                    {
                        this.dataproject.RemoveLink(fBLink.LinkHmi.Name, workspaceId);

                        // store the changes for undo/redo
                        this.undoRedo.DoRemoveLink(
                            workspaceId,
                            fBLink.LinkHmi.Name,
                            fBLink.LinkParam.OriginFB,
                            fBLink.LinkParam.OriginPort,
                            fBLink.LinkParam.DestinationFB,
                            fBLink.LinkParam.DestinationPort,
                            fBLink.LinkHmi.PointsList);
                    }
                }

                this.NotifyToFDTOnParameterChanged();

                // store the changes for undo/redo
                this.undoRedo.DoRemoveFb(workspaceId, removeFb);

                // end register changes for undo/redo
                this.undoRedo.StopRegistersingleAction();
            }
        }

        /// <summary>
        /// Move function block along the workspace
        /// </summary>
        /// <param name="fBlockHmiName">
        /// function block name which will be move
        /// </param>
        /// <param name="newPosition">
        /// point where to move the function block
        /// </param>
        /// <param name="workspaceId">
        /// workspace id where to move the function block
        /// </param>
        public void MoveFunctionBlock(string fBlockHmiName, PointF newPosition, int workspaceId)
        {
            FunctionBlock fb = this.dataproject.GetFunctionBlock(fBlockHmiName, workspaceId);
            if (fb != null)
            {
                // A move to the same point records nothing.
                if (fb.HmiParameters.Point != newPosition)
                {
                    if (this.dataproject.MoveFB(fBlockHmiName, newPosition, workspaceId))
                    {
                        // I/O blocks sit on fixed rows and skip the position check.
                        if ((fb.FunctionBlockParameter.Type != FunctionBlockParamType.AnalogInput) && (fb.FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteInput) && (fb.FunctionBlockParameter.Type != FunctionBlockParamType.AnalogOutput) && (fb.FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteOutput))
                        {
                            if (!this.hmi.IsFunctionBlockAtPointLegal(newPosition, GetWorkspaceTypeFromId(workspaceId)))
                            {
                                this.dataproject.RemoveFB(fBlockHmiName, workspaceId);
                                return;
                            }
                        }

                        this.NotifyToFDTOnParameterChanged();

                        // store the changes for undo/redo
                        this.undoRedo.DoMoveFb(workspaceId, fBlockHmiName, fb.HmiParameters.Point, newPosition);
                    }
                }
            }
        }
        #endregion FunctionBlock

        #region Link

        /// <summary>
        /// Before adding a new link, check the feasibility
        /// </summary>
        /// <returns>
        /// true if a link can be created
        /// </returns>
        /// <param name="originBlockName">
        /// name of the origine function block
        /// </param>
        /// <param name="originPortName">
        /// name of the origine port
        /// </param>
        /// <param name="destinationBlockName">
        /// name of the destination function block
        /// </param>
        /// <param name="destinationPortName">
        /// name of the destination port
        /// </param>
        /// <param name="workspaceId">
        /// id of the workspace to be analysed
        /// </param>
        public bool TryAddLink(string originBlockName, string originPortName, string destinationBlockName, string destinationPortName, int workspaceId)
        {
            return this.dataproject.TryAddLink(originBlockName, originPortName, destinationBlockName, destinationPortName, workspaceId);
        }

        /// <summary>
        /// Add a link
        /// </summary>
        /// <param name="originBlockName">
        /// name of the origine function block
        /// </param>
        /// <param name="originPortName">
        /// name of the origine port
        /// </param>
        /// <param name="destinationBlockName">
        /// name of the destination function block
        /// </param>
        /// <param name="destinationPortName">
        /// name of the destination port
        /// </param>
        /// <param name="workspaceId">
        /// id of the workspace to be analysed
        /// </param>
        /// <returns>
        /// Link hmi id
        /// </returns>
        public string AddLink(string originBlockName, string originPortName, string destinationBlockName, string destinationPortName, int workspaceId)
        {
            string linkId = string.Empty;

            // An out-of-range workspace id returns an empty link id without touching the project.
            if ((workspaceId >= 0) && (workspaceId < this.dataproject.Workspace.Count))
            {
                linkId = this.dataproject.AddLink(originBlockName, originPortName, destinationBlockName, destinationPortName, workspaceId);
                if (!string.IsNullOrEmpty(linkId))
                {
                    this.NotifyToFDTOnParameterChanged();

                    // store the changes for undo/redo
                    this.undoRedo.DoAddLink(workspaceId, linkId, originBlockName, originPortName, destinationBlockName, destinationPortName, new Collection<PointF>());
                }
            }

            return linkId;
        }

        /// <summary>
        /// Remove a link
        /// </summary>
        /// <param name="linkName">
        /// hmi id of the link to be removed
        /// </param>
        /// <param name="workspaceId">
        /// id of the workspace to be analysed
        /// </param>
        public void RemoveLink(string linkName, int workspaceId)
        {
            FBLink fbLink = this.dataproject.GetLink(linkName, workspaceId);
            if (fbLink != null)
            {
                this.dataproject.RemoveLink(linkName, workspaceId);

                // notify FD Client
                this.NotifyToFDTOnParameterChanged();

                // store the changes for undo/redo
                this.undoRedo.DoRemoveLink(workspaceId, fbLink.LinkHmi.Name, fbLink.LinkParam.OriginFB, fbLink.LinkParam.OriginPort, fbLink.LinkParam.DestinationFB, fbLink.LinkParam.DestinationPort, fbLink.LinkHmi.PointsList);
            }
        }

        /// <summary>
        /// Update new points of a link
        /// </summary>
        /// <param name="linkName">
        /// hmi id of the link to be updated
        /// </param>
        /// <param name="workspaceId">
        /// id of the workspace to be analysed
        /// </param>
        /// <param name="points">
        /// list of points
        /// </param>
        public void UpdateLinkPoints(string linkName, int workspaceId, PointF[] points)
        {
            FBLink fbLink = this.dataproject.GetLink(linkName, workspaceId);
            if (fbLink != null)
            {
                // Points are replaced, not merged. No undo step or change notification is raised
                // for a reroute.
                fbLink.LinkHmi.PointsList.Clear();

                foreach (PointF item in points)
                {
                    fbLink.LinkHmi.PointsList.Add(item);
                }
            }
        }
        #endregion Link

        #region Other

        /// <summary>
        /// Enable the chnage preferences menu
        /// </summary>
        /// <param name="strFBName">
        /// function block name
        /// </param>
        /// <param name="workspaceId">
        /// id of the workspace to be analysed
        /// </param>
        public void SetPreferences(string strFBName, int workspaceId)
        {
            FunctionBlock fb = null;
            if ((workspaceId >= 0) && (workspaceId < this.dataproject.Workspace.Count))
            {
                fb = this.dataproject.Workspace[workspaceId].GetFunctionBlockFromName(strFBName);
            }

            if (fb != null)
            {
                // clone current fb
                FunctionBlock oldFB = new FunctionBlock(fb);

                // get type name of fb
                string functionBlockName = fb.FunctionBlockParameter.Name;

                // The dialog receives the block type, the block itself and the current ADL
                // container to logical address map.
                object[] arguments = new object[] { this.dllManager.GetFunctionBlockType(functionBlockName), fb, this.GetAdlContainerAssosciations() };

                object[] result = this.comFmk.DisplayDialogBox(
                    settings._confDialogBox,
                    arguments);

                object diagarg;
                object otherparams;
                Dictionary<string, string> adlAssosciations = null;

                try
                {
                    // Casting results
                    object[] res = (object[])result[0];
                    diagarg = res[0];
                    object[] otherargs = res[1] as object[];
                    if (otherargs != null)
                    {
                        otherparams = otherargs[0];
                        adlAssosciations = otherargs[1] as Dictionary<string, string>;
                    }
                    else
                    {
                        otherparams = res[1];
                    }
                }
                catch (IndexOutOfRangeException)
                {
                    return;
                }
                catch (InvalidCastException)
                {
                    return;
                }

                result = new object[] { diagarg, otherparams };

                if ((DialogBoxResult)result[0] == DialogBoxResult.OK)
                {
                    if (result[1] is FunctionBlock newfb)
                    {
                        this.dataproject.UpdateFunctionBlockFromName(strFBName, newfb, workspaceId);

                        // update hmi fb
                        this.hmi.ModifyFBNameAndComment(newfb.HmiParameters.Name, newfb.FunctionBlockParameter.Comment, newfb.FunctionBlockParameter.IsCommentVisible, newfb.FunctionBlockParameter.IsNameVisible);
                        this.NotifyToFDTOnParameterChanged();

                        // store the changes for undo/redo
                        this.undoRedo.DoEditFb(workspaceId, oldFB, newfb);

                        // ADL address changes are applied only after a confirmed edit.
                        if (adlAssosciations != null)
                        {
                            foreach (string key in adlAssosciations.Keys)
                            {
                                this.UpdateLogicalAddress(key, adlAssosciations[key]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Start diagram actions
        /// </summary>
        public void StartMultipleActions()
        {
            this.undoRedo.StartRegisterSingleAction();
        }

        /// <summary>
        /// Stop diagram actions
        /// </summary>
        public void StopMultipleActions()
        {
            this.undoRedo.StopRegistersingleAction();
        }

        /// <summary>
        /// Copy the function block and the link selected
        /// </summary>
        /// <param name="strFBNameList">function block name list</param>
        /// <param name="workspaceId">id of the workspace to be analysed</param>
        public void CopyElements(Collection<string> strFBNameList, int workspaceId)
        {
            this.dataproject.CopyElements(strFBNameList, workspaceId);
        }

        /// <summary>
        /// Paste the function block and the link copied
        /// </summary>
        /// <param name="offset">offset of origin of the bounding box containing the copyed elements and the point of the paste origin</param>
        /// <param name="workspaceId">id of the workspace to be analysed</param>
        public void PasteElements(PointF offset, int workspaceId)
        {
            Collection<FunctionBlock> list_fBToPaste = this.dataproject.FBBufferedList;
            Collection<FBLink> list_fLToPaste = this.dataproject.LinkBufferedList;
            Dictionary<string, string> oldNewNameCorrespondance = new Dictionary<string, string>(list_fBToPaste.Count);
            Collection<string> fLKeys = new Collection<string>();

            // begin register changes for undo/redo
            this.undoRedo.StartRegisterSingleAction();

            // inform hmi for begin paste
            this.hmi.EnableMultipleSelection(true);

            // Pasting adds each block twice. TryAddFB creates a named draft, and AddFB stores it
            // at the point the HMI chose.
            if ((list_fBToPaste != null) && (list_fBToPaste.Count != 0))
            {
                // add and get list of copied Fbs from dataproject.
                foreach (FunctionBlock functionToPaste in list_fBToPaste)
                {
                    FunctionBlock newFB = this.dataproject.TryAddFB(functionToPaste.FunctionBlockParameter, functionToPaste.ParametersList, workspaceId);
                    if (newFB != null)
                    {
                        // update the position with offset
                        newFB.HmiParameters.Point = new PointF(functionToPaste.HmiParameters.Point.X + offset.X, functionToPaste.HmiParameters.Point.Y + offset.Y);

                        // add hmi fb
                        PointF updatePoint = this.hmi.AddNewFB(GetWorkspaceTypeFromId(workspaceId), newFB.HmiParameters.Point, this.FunctionBlockToHmi(newFB), true);
                        // PointF.Empty from the HMI means the block could not be placed. Its links
                        // are listed in fLKeys and skipped below.
                        if (updatePoint == PointF.Empty)
                        {
                            foreach (FBLink fbLink in list_fLToPaste)
                            {
                                if (string.Equals(fbLink.LinkParam.OriginFB, functionToPaste.HmiParameters.Name) || string.Equals(fbLink.LinkParam.DestinationFB, functionToPaste.HmiParameters.Name))
                                {
                                    fLKeys.Add(fbLink.LinkHmi.Name);
                                }
                            }

                            continue;
                        }

                        // keep the hm-old,new-dp correspondance in a dictionary.
                        oldNewNameCorrespondance.Add(functionToPaste.HmiParameters.Name, newFB.HmiParameters.Name);

                        FunctionBlock copiedFct = this.dataproject.AddFB(updatePoint, newFB.FunctionBlockParameter, newFB.ParametersList, workspaceId);

                        if (copiedFct != null)
                        {
                            this.NotifyToFDTOnParameterChanged();

                            // store the changes for undo/redo
                            this.undoRedo.DoAddFb(workspaceId, copiedFct);
                        }
                    }
                }

                foreach (FBLink fBLink in list_fLToPaste)
                {
                    if (!fLKeys.Contains(fBLink.LinkHmi.Name))
                    {
                        oldNewNameCorrespondance.TryGetValue(fBLink.LinkParam.OriginFB, out string newFBOriginName);
                        oldNewNameCorrespondance.TryGetValue(fBLink.LinkParam.DestinationFB, out string newFBDestinationName);
                        // A link is pasted only if both of its ends were pasted.
                        if (!(string.IsNullOrEmpty(newFBOriginName)) && !(string.IsNullOrEmpty(newFBDestinationName)))
                        {
                            HmiFBLink pastedfbLink = new HmiFBLink(
                                newFBOriginName,
                                fBLink.LinkParam.OriginPort,
                                newFBDestinationName,
                                fBLink.LinkParam.DestinationPort,
                                string.Empty);
                            string hmiId = this.dataproject.AddLink(pastedfbLink.FBOriginName, pastedfbLink.FBOriginPort, pastedfbLink.FBDestinationName, pastedfbLink.FBDestinationPort, workspaceId);
                            if (!string.IsNullOrEmpty(hmiId))
                            {
                                pastedfbLink.LinkId = hmiId;

                                // If the HMI refuses the link, the dataproject entry is removed
                                // again so both sides agree.
                                if (this.hmi.TryLink(GetWorkspaceTypeFromId(workspaceId), pastedfbLink))
                                {
                                    this.hmi.AddLink(GetWorkspaceTypeFromId(workspaceId), pastedfbLink);
                                    this.NotifyToFDTOnParameterChanged();

                                    // store the changes for undo/redo
                                    this.undoRedo.DoAddLink(workspaceId, pastedfbLink.LinkId, pastedfbLink.FBOriginName, pastedfbLink.FBOriginPort, pastedfbLink.FBDestinationName, pastedfbLink.FBDestinationPort, pastedfbLink.PointsList);
                                }
                                else
                                {
                                    this.dataproject.RemoveLink(pastedfbLink.LinkId, workspaceId);
                                }
                            }
                        }
                    }
                }
            }

            // inform hmi for end paste
            this.hmi.EnableMultipleSelection(false);

            // end register changes for undo/redo
            this.undoRedo.StopRegistersingleAction();
        }

        /// <summary>
        /// Gets informations for the fbs, to facilitate paste.
        /// </summary>
        /// <returns>A structure containing all neccessary information to paste function blocks.</returns>
        public Collection<FBMinimalInfos> PrePasteElements()
        {
            Collection<FBMinimalInfos> result = new Collection<FBMinimalInfos>();
            Collection<FunctionBlock> fBs = this.dataproject.FBBufferedList;
            if ((fBs != null) && (fBs.Count != 0))
            {
                foreach (FunctionBlock fb in fBs)
                {
                    FBMinimalInfos info = new FBMinimalInfos
                    {
                        PinPoint = fb.HmiParameters.Point
                    };
                    int numberOfInputs = 0;
                    int numberOfOutputs = 0;
                    foreach (InputOutputParameterInternal param in fb.ParametersList)
                    {
                        if (param.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.InputPort)
                        {
                            numberOfInputs++;
                        }
                        else if (param.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort)
                        {
                            numberOfOutputs++;
                        }
                    }

                    // The paste layout needs the larger of the input and output counts, for
                    // example 3 inputs and 1 output gives 3.
                    info.MaxInputOutputs = Math.Max(numberOfInputs, numberOfOutputs);
                    result.Add(info);
                }
            }

            return result;
        }
        #endregion Other

        #region Execution

        /// <summary>
        /// Execute the ctrl+command
        /// </summary>
        /// <param name="command">command on the keyboard</param>
        /// <returns>
        /// false if command not recognised
        /// </returns>
        public bool ExecuteCtrlCommand(string command)
        {
            return this.ExecuteCommand(command);
        }

        #endregion Execution

        #region Initialize

        /// <summary>
        /// Initialize listview images
        /// </summary>
        /// <param name="myHmi">IFormController Hmi panel to keep a link</param>
        /// <returns>
        /// Dictionnary image with blockname
        /// </returns>
        public Dictionary<string, Bitmap> Initialize(IHmiKernelFmk myHmi)
        {
            this.hmi = myHmi;

            // Initialize All DLL paths and Get All Path Images
            Dictionary<string, Bitmap> listImages = this.InitializeDllManagerImages();
            if (this.undoRedo == null)
            {
                // The undo manager is created once and survives Reset. Its buffer holds up to 50
                // steps.
                this.undoRedo = new UndoRedoManager(UndoBufferMaxSize, this, this.hmi);
            }

            this.DoInitConnexionVariable();

            // Monitoring needs the loaded project's parameter list, so Initialize must follow
            // DoInit or DoLoad.
            this.monitorData.Initialize(this.comFmk.GetParametersManager(), this.dataproject.CurrentParametersList);

            this.MonitoringInitializeHmi();
            this.RunParametersInit();

            return listImages;
        }

        #endregion Initialize

        #region Parameter

        /// <summary>
        /// Gets the parameters from the target
        /// </summary>
        /// <returns>
        /// A list of parameter from the target
        /// </returns>
        public TargetParameters GetTargetParameters()
        {
            TargetParameters targetParameters = new TargetParameters
            {
                NBInputs = 0,
                NBOutputs = 0
            };

            // Counts that are missing or not numeric count as 0. An unknown target leaves every
            // count at 0.
            if (catalog.TargetParameters.TryGetValue(settings._target, out Target catTargetObj))
            {
                int nbParam;
                int.TryParse(catTargetObj.TargetExecution.nbInputAnalogic, out nbParam);
                targetParameters.NBAnalogInputs = nbParam;
                targetParameters.NBInputs += nbParam;
                int.TryParse(catTargetObj.TargetExecution.nbInputLogical, out nbParam);
                targetParameters.NBDiscreteInputs = nbParam;
                targetParameters.NBInputs += nbParam;
                int.TryParse(catTargetObj.TargetExecution.nbOutputAnalogic, out nbParam);
                targetParameters.NBAnalogOutputs = nbParam;
                targetParameters.NBOutputs += nbParam;
                int.TryParse(catTargetObj.TargetExecution.nbOutputLogical, out nbParam);
                targetParameters.NBDiscreteOutputs = nbParam;
                targetParameters.NBOutputs += nbParam;
            }

            targetParameters.TargetSize = new Collection<SizeF>();
            for (int i = 0; i < this.dataproject.Workspace.Count; i++)
            {
                targetParameters.TargetSize.Add(new SizeF(this.dataproject.Workspace[i].Diagramsize));
            }

            return targetParameters;
        }

        /// <summary>
        /// Set the input or the output when the user double click on it
        /// </summary>
        /// <param name="isInput">
        /// true if it is a input double clicked
        /// </param>
        /// <param name="index">
        /// the index in the function block list
        /// </param>
        /// <param name="workspaceId">
        /// id of the workspace to be analysed
        /// </param>
        public void SetInputOutput(bool isInput, int index, int workspaceId)
        {
            // arguments for Io-Fb settings
            ConfVirtualPortData confVirtualPortData = new ConfVirtualPortData();

            // Get current target parameters
            TargetParameters targetParameters = this.GetTargetParameters();

            // Populate the list of all used Virt Port IDs.
            this.PopulateUsedVirtualPortIds(targetParameters.NBInputs, targetParameters.NBOutputs);

            // Update all Virt Port info from the fb list
            int count = isInput ? targetParameters.NBInputs : targetParameters.NBOutputs;
            VirtPortElement[] virtualPorts = new VirtPortElement[count];
            for (int i = 0; i < count; i++)
            {
                virtualPorts[i] = new VirtPortElement();
            }

            // Bitmap of port ids already in use, one bit per id, 32 ids per uint, so 8 units cover
            // ids 0 to 255. Bit 0 of unit 0 starts set, so id 0 is never offered as free.
            uint[] freeAddress = new uint[]
            {
                1, 0, 0, 0, 0, 0, 0, 0
            };
            int currentIndex = 0;

            // Determine available ID
            foreach (FunctionBlock fb in this.dataproject.GetFunctionBlocks(workspaceId))
            {
                // filter with IN or OUT
                if (((fb.HmiParameters.Name[0] == 'I') & isInput) || ((fb.HmiParameters.Name[0] == 'O') && !isInput))
                {
                    // update position with index
                    int objectIndex = (int)fb.HmiParameters.Point.Y;

                    try
                    {
                        // update the basic information
                        virtualPorts[objectIndex].FbTypeName = fb.HmiParameters.Name;

                        // Set actual values and change ID according to needs
                        foreach (InputOutputParameterInternal parameterInternal in fb.ParametersList)
                        {
                            // change label
                            if (parameterInternal.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                            {
                                // The block being edited reports its own id and stops the free-id
                                // search. Once currentIndex is non-zero, later blocks no longer
                                // mark bits.
                                if (objectIndex == index)
                                {
                                    currentIndex = Convert.ToInt32(parameterInternal.ActualValue, CultureInfo.InvariantCulture);
                                }
                                else if (currentIndex == 0)
                                {
                                    // save the id value for next free id search
                                    int id = Convert.ToInt32(parameterInternal.ActualValue, CultureInfo.InvariantCulture);

                                    // divide into a 32 bit unit
                                    if (id > 0 && id <= 255)
                                    {
                                        // Split the id into a unit and a bit: id 37 gives unit 1
                                        // and bit 5, so the mask is 1 << 5 = 32 and freeAddress[1]
                                        // gets 32 ORed in.
                                        int arrayUnit = id / 32;
                                        id %= 32;

                                        // The loop doubles 1 once per remaining bit, which gives 1
                                        // << id without a shift.
                                        uint value = 0x00000001;
                                        for (; id > 0; id--)
                                        {
                                            value *= 2;
                                        }

                                        freeAddress[arrayUnit] = value | freeAddress[arrayUnit];
                                    }
                                }

                                virtualPorts[objectIndex].Description = parameterInternal.ActualValue;
                            }

                            // change type
                            if ((parameterInternal.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort) || (parameterInternal.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.InputPort))
                            {
                                virtualPorts[objectIndex].VirtualPortType = FBConnectorToDialogBox(parameterInternal.Type);
                            }
                        }
                    }
                    catch (IndexOutOfRangeException)
                    {
                        // ignored exception
                    }
                }
            }

            // Determine available ID if id not found in current workspace
            if (currentIndex == 0)
            {
                // search in the other datas
                for (int w = 0; w < 2; w++)
                {
                    if (w != workspaceId)
                    {
                        foreach (FunctionBlock fb in this.dataproject.GetFunctionBlocks(w))
                        {
                            // filter with IN or OUT
                            if (((fb.HmiParameters.Name[0] == 'I') & isInput) || ((fb.HmiParameters.Name[0] == 'O') && !isInput))
                            {
                                try
                                {
                                    // Set actual values and change ID according to needs
                                    foreach (InputOutputParameterInternal parameterInternal in fb.ParametersList)
                                    {
                                        // change label
                                        if (parameterInternal.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                                        {
                                            // save the id value for next free id search
                                            int id = Convert.ToInt32(parameterInternal.ActualValue, CultureInfo.InvariantCulture);

                                            // divide into a 32 bit unit
                                            if (id > 0 && id <= 255)
                                            {
                                                int arrayUnit = id / 32;
                                                id %= 32;

                                                uint value = 0x00000001;
                                                for (; id > 0; id--)
                                                {
                                                    value *= 2;
                                                }

                                                freeAddress[arrayUnit] = value | freeAddress[arrayUnit];
                                            }
                                        }
                                    }
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    // ignored exception
                                }
                            }
                        }
                    }
                }

                // Scan for the first clear bit. A full unit adds 32. Otherwise, count the low set
                // bits. For example, unit 0 = 0b0111 (ids 0, 1 and 2 used) gives currentIndex 3.
                // If unit 0 is full and unit 1 = 0b1, the result is 32 + 1 = 33.
                for (int arrayUnit = 0; arrayUnit < freeAddress.Length; arrayUnit++)
                {
                    if (freeAddress[arrayUnit] == uint.MaxValue)
                    {
                        currentIndex += 32;
                    }
                    else
                    {
                        // This stops at the first clear bit even if higher bits are set, so the
                        // result is the lowest free id, not one past the highest used id.
                        while (freeAddress[arrayUnit] % 2 != 0)
                        {
                            freeAddress[arrayUnit] /= 2;
                            currentIndex++;
                        }

                        break;
                    }
                }
            }

            // update the list
            for (int i = 0; i < count; i++)
            {
                confVirtualPortData.ListPortConfig.Add(virtualPorts[i]);
            }

            // The dialog gets the full used-port map so it can reject an id that is already taken
            // in any workspace.
            object[] displayArgs = { index, isInput, confVirtualPortData, currentIndex, targetParameters, this.usedPorts };
            object[] result = this.comFmk.DisplayDialogBox(settings._confVirtualPort, displayArgs);

            // An index of -1 means the whole port table was edited at once, so every row is
            // applied as one undo step. Any other index edits a single row.
            if (index != -1)
            {
                if (result[0] is VirtPortElement newElement)
                {
                    this.UpdateInputOutputFB(confVirtualPortData.ListPortConfig[index], newElement, isInput, index, workspaceId);
                }
            }
            else
            {
                // begin register changes for undo/redo
                this.undoRedo.StartRegisterSingleAction();

                // get value from dialog box
                if (result[0] is ConfVirtualPortData confData)
                {
                    for (int i = 0; i < confVirtualPortData.ListPortConfig.Count; i++)
                    {
                        this.UpdateInputOutputFB(confVirtualPortData.ListPortConfig[i], confData.ListPortConfig[i], isInput, i, workspaceId);
                    }
                }

                // end register changes for undo/redo
                this.undoRedo.StopRegistersingleAction();
            }
        }

        /// <summary>
        /// Change workspace size.
        /// </summary>
        /// <param name="newSize">the new size of the workspace.</param>
        /// <param name="workspaceId">id of the workspace to be analysed</param>
        public void ChangeWorkspaceSize(SizeF newSize, int workspaceId)
        {
            SizeF oldSize = this.dataproject.GetActualSize(workspaceId);
            this.dataproject.ChangeWorkspaceSize(newSize, workspaceId);

            // notify FD Client
            this.NotifyToFDTOnParameterChanged();

            // store the changes for undo/redo
            this.undoRedo.DoEditWorkspaceSize(workspaceId, oldSize, newSize);
        }
        #endregion Parameter

        #region DLL Manager

        /// <summary>
        /// Get dll file name with function block name in input
        /// </summary>
        /// <param name="functionBlockName">
        /// function block name
        /// </param>
        /// <returns>
        /// the dll file name
        /// </returns>
        public string GetFunctionBlockDllName(string functionBlockName)
        {
            string dllFileName = string.Empty;
            // An unknown block name returns an empty file name.
            if (this.dllManager.TranslatedFunctionBlockNames.ContainsKey(functionBlockName))
            {
                dllFileName = this.dllManager.TranslatedFunctionBlockNames[functionBlockName];
            }

            return dllFileName;
        }

        #endregion DLL Manager

        #region Dataproject

        /// <summary>
        /// Gets the dataproject password
        /// </summary>
        public string WorkspacePassword => this.dataproject.Password;

        /// <summary>
        /// Update all elements required in the Hmi after Atv Logic data were loaded
        /// </summary>
        public void UpdateHmiOnLoad()
        {
            // Launch decompilation for Atv Logic data that are uploaded from drive flash
            if ((this.dataproject.UploadedData != null) && (this.dataproject.CurrentState == DataProject.ATVLogicStates.NotEditableProgram || this.dataproject.CurrentState == DataProject.ATVLogicStates.EmptyProgram))
            {
                this.LaunchDecompilation();
            }
            else
            {
                // Resetting all three flags forces every tab to rebuild its HMI on first view.
                this.TabUpdatedSinceLoad[0] = false;
                this.TabUpdatedSinceLoad[1] = false;
                this.TabUpdatedSinceLoad[2] = false;

                this.UpdateTabAfterLoad(WorkspaceFbd.WorkspaceType.Pre.GetHashCode());
            }

            if (this.dataproject.IsEmpty())
            {
                this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EmptyProgram);
            }
            else
            {
                this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EditableProgram);
            }
        }

        /// <summary>
        /// Update the tab after loading if not already done
        /// </summary>
        /// <param name="workspaceId">
        /// id of the workspace to be analysed
        /// </param>
        public void UpdateTabAfterLoad(int workspaceId)
        {
            WorkspaceFbd workspace = this.dataproject.Workspace[workspaceId];
            // The flag is indexed by the workspace enum value, so the enum must stay 0, 1, 2 to
            // match the bool array.
            if (!this.TabUpdatedSinceLoad[workspace.Type.GetHashCode()])
            {
                WorkspaceType workspaceType;
                switch (workspace.Type)
                {
                    case WorkspaceFbd.WorkspaceType.Pre:
                        workspaceType = WorkspaceType.Pre;
                        break;
                    case WorkspaceFbd.WorkspaceType.Post:
                        workspaceType = WorkspaceType.Post;
                        break;
                    case WorkspaceFbd.WorkspaceType.Aux:
                        workspaceType = WorkspaceType.Aux;
                        break;
                    default:
                        workspaceType = WorkspaceType.Invalid;
                        break;
                }

                // deactivate "select" mode button
                // otherwise newly added fbs and links withh fb positions will overlap each other
                this.hmi.ToggleSelectTool(false);

                // update hmi cache
                // add all fb first
                foreach (FunctionBlock functionBlock in workspace.ListInternalFunctionBlock)
                {
                    // During an upload, blocks go through AddNewFB, which can move them. Otherwise
                    // they are forced to their saved position.
                    if (this.upload)
                    {
                        this.hmi.AddNewFB(workspaceType, functionBlock.HmiParameters.Point, this.FunctionBlockToHmi(functionBlock), false);
                    }
                    else
                    {
                        this.hmi.ForceAddNewFB(workspaceType, functionBlock.HmiParameters.Point, FunctionBlockToHmi(functionBlock));
                    }
                }

                // then add all link
                foreach (FBLink fbLink in workspace.ListInternalLinks)
                {
                    this.hmi.AddLink(workspaceType, new HmiFBLink(fbLink.LinkParam.OriginFB, fbLink.LinkParam.OriginPort, fbLink.LinkParam.DestinationFB, fbLink.LinkParam.DestinationPort, fbLink.LinkHmi.Name, fbLink.LinkHmi.PointsList));
                }

                // to correct the link start point rotation on function blocks if more than one link has the same start port
                this.hmi.CreateRoundOnLinksFromSamePort((int)workspaceType);

                // after adding the new elements, set the updated variable to true
                this.TabUpdatedSinceLoad[workspace.Type.GetHashCode()] = true;

                // The upload flag clears only after all three tabs have been rebuilt.
                if (this.TabUpdatedSinceLoad[0] && this.TabUpdatedSinceLoad[1] && this.TabUpdatedSinceLoad[2])
                {
                    upload = false;
                }

                // if the execute order panel visible, disable it
                if (this.hmi.ExecutionOrderPanelVisible)
                {
                    this.hmi.EO_EnableDiagrams(false);
                }

                // clear the current selection
                this.hmi.ClearSelectionList();

                this.hmi.ToggleSelectTool(false);
            }
        }

        /// <summary>
        /// Gets the value from a virtual port
        /// </summary>
        /// <param name="virtualPortName">
        /// the name of the virtual port
        /// </param>
        /// <param name="workSpaceID">
        /// the id of the workspace(0 : Pre, 1 : Post, 2 : Aux)
        /// </param>
        /// <returns>
        /// the value of the virtual port
        /// </returns>
        public string GetVirtualPortValue(string virtualPortName, int workSpaceID)
        {
            // The first PortId parameter holds the port id text. Returns empty when the block or
            // the parameter is missing.
            FunctionBlock fb = this.dataproject.Workspace[workSpaceID].GetFB(virtualPortName);
            string result = string.Empty;

            if (fb != null)
            {
                foreach (InputOutputParameterInternal parameter in fb.ParametersList)
                {
                    if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                    {
                        result = parameter.ActualValue;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reset the element in the diagram
        /// </summary>
        public void Reset()
        {
            this.dataproject = null;

            // Reset the diagram
            this.DoInit();
        }

        public void KerEnterInEditMode()
        {
            // Compiling refreshes Compilereportdata. If the result is an empty binary, the state
            // drops to Empty so editing starts clean.
            if (this.TryCompile(false))
            {
                if (IsCompilEmpty((byte[])this.dataproject.Compilereportdata.Data) == true)
                {
                    this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EmptyProgram);
                }
            }
        }
        #endregion Dataproject
        #endregion IKernelHmiFmk Members

        /// <summary>
        /// Indicates whether version information is ok.
        /// </summary>
        /// <returns>True if version information is ok.</returns>
        public bool VersionIsOk()
        {
            DataProject.structVersion version = new DataProject.structVersion(settings.versionMajor, settings.versionMinor);

            // The project version must be at least the configured major.minor.
            return (this.dataproject.Version >= version) >= 0;
        }

        /// <inheritdoc />
        public void SetExecutionOrder(string[][] newFbList)
        {
            if (newFbList != null)
            {
                // store the previous execution order list
                string[][] previousFBList = new string[][]
                {
                    OrderByExecutionOrder(this.dataproject.GetFunctionBlocks(0)),
                    OrderByExecutionOrder(this.dataproject.GetFunctionBlocks(1)),
                    OrderByExecutionOrder(this.dataproject.GetFunctionBlocks(2))
                };

                // update the new execution order to fb in dataproject
                for (int i = 0; i < this.dataproject.Workspace.Count; i++)
                {
                    // A missing or null row in newFbList leaves that workspace untouched.
                    if (newFbList.Length >= i + 1 && newFbList[i] != null)
                    {
                        Dictionary<string, int> modifiedExecutionOrder = CompareExecutionOrder(previousFBList[i], newFbList[i]);
                        foreach (string key in modifiedExecutionOrder.Keys)
                        {
                            FunctionBlock temp = this.dataproject.GetFunctionBlock(key, i);
                            if (temp != null)
                            {
                                temp.FunctionBlockParameter.ExecuteOrder = modifiedExecutionOrder[key];
                            }

                            // This runs even when the lookup returned null, and then passes null
                            // to the dataproject update.
                            this.dataproject.UpdateFunctionBlockFromName(key, temp, i);
                        }

                        this.hmi.ModifyExecuteOrder(GetWorkspaceTypeFromId(i), modifiedExecutionOrder);

                        if (modifiedExecutionOrder.Count > 0)
                        {
                            this.NotifyToFDTOnParameterChanged();
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public string[][] GetExecutionOrder()
        {
            return new string[][]
            {
                OrderByExecutionOrder(this.dataproject.GetFunctionBlocks(0)),
                OrderByExecutionOrder(this.dataproject.GetFunctionBlocks(1)),
                OrderByExecutionOrder(this.dataproject.GetFunctionBlocks(2))
            };
        }

        public bool FbstStatus()
        {
            this.PreCheck();
            return string.Equals(this.fbstAttribute.AsString(), "ERR");
        }

        /// <summary>
        /// Check FBST status
        /// </summary>
        /// <returns>
        /// true if Function is Running, false otherwise
        /// </returns>
        public bool FbstRunStatus()
        {
            this.PreCheck();
            return string.Equals(this.fbstAttribute.AsString(), "RUN");
        }

        /// <summary>
        /// Check FBRM status
        /// </summary>
        /// <returns>
        /// true if the FBRM value is YES or NO, false otherwise
        /// </returns>
        public bool CheckFBRMStatus()
        {
            bool isFbrmValid = false;
            IConfiguration config = (this.comFmk.GetParametersManager().parameterManagerPort.GetElement(_CONFIG_PATH) as IConfiguration);
            if (config != null)
            {
                // The FBRM reference is refreshed on each call. FBRM is valid when its value is
                // YES or NO.
                this.fbrmAttribute = config.GetParameter("FBRM").GetAttribute("Value");
            }

            if (string.Equals(this.fbrmAttribute.AsString(), NOT_SYNCHRONIZED_VALUE) || string.Equals(this.fbrmAttribute.AsString(), SYNCHRONIZED_VALUE))
            {
                isFbrmValid = true;
            }

            return isFbrmValid;
        }

        public bool PutDriveInRun(bool run)
        {
            bool success = true;
            // FBCD is written through the device comparison service, with the parameter held in
            // editing mode for the call.
            IParameter parameter = (this.fbcdAttribute.Parent as IParameter);
            if (parameter != null)
            {
                IAttribute old = this.fbcdAttribute;
                IExtendedAttribute editing = parameter.GetAttribute("editing");
                object[] returnValue = null;
                string newvalue;
                if (run)
                {
                    newvalue = this.fbcdStartLabelAttribute.AsString();
                }
                else
                {
                    newvalue = this.fbcdStopLabelAttribute.AsString();
                }

                editing.ChangeFrom(this, true);
                if (this.downloadInProgressAttribute != null)
                {
                    // Locking on the download attribute keeps this write from overlapping other
                    // users of that lock.
                    lock (this.downloadInProgressAttribute)
                    {
                        returnValue = this.comFmk.GetParametersManager().Kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", PMServicesType.ComparisonAgainstDevice, old, newvalue, this);
                    }
                }

                editing.ChangeFrom(this, false);
                if (returnValue != null)
                {
                    // Without a download attribute nothing is sent, and the method reports
                    // success.
                    success &= (bool)returnValue[0];
                }
            }

            return success;
        }

        public void Test()
        {
            if (this.IfProgramExists())
            {
                this.IsFunctionExecuted();
                // RemoveAll is retried once when the first attempt fails.
                if (!this.RemoveAll())
                {
                    this.RemoveAll();
                }
            }
        }

        #region IController

        /// <summary>
        /// Get references of all RAM parameters used by logic.
        /// </summary>
        public void RunParametersInit()
        {
            IParametersManagerPort parameterManager = this.comFmk.GetParametersManager().parameterManagerPort;

            this.ramConfiguration = parameterManager.GetElement(_CONFIG_PATH) as IConfiguration;
            IConfiguration downloadConfig = parameterManager.GetElement("MDL#DeviceParameters|CFG#ConfDownload") as IConfiguration;

            if (this.ramConfiguration != null)
            {
                this.fbcdAttribute = this.ramConfiguration.GetParameter("FBCD").GetAttribute("Value");
                this.fbstAttribute = this.ramConfiguration.GetParameter("FBST").GetAttribute("Value");
                this.fbcdStartLabelAttribute = parameterManager.GetElement(FBCD_START_PATH) as IAttribute;
                this.fbcdStopLabelAttribute = parameterManager.GetElement(FBCD_STOP_PATH) as IAttribute;

                if (downloadConfig != null)
                {
                    IParameter downloadStatus = downloadConfig.GetParameter("DownloadStatus");
                    this.downloadInProgressAttribute = downloadStatus.GetAttribute("Value");
                }
            }

            // These calls dereference fbstAttribute even when the RAM configuration was not found.
            if (string.Equals(this.fbstAttribute.AsString(), "ERR"))
            {
                this.hmi.ChangeRunButton(true);
            }

            // The button shows "running" when FBST is RUN or FBCD is already STRT.
            if (string.Equals(this.fbstAttribute.AsString(), "RUN") || string.Equals(this.fbcdAttribute.AsString(), "STRT"))
            {
                this.hmi.UpdateRunButton(false);
            }
            else
            {
                this.hmi.UpdateRunButton(true);
            }

            this.fbstAttribute.ValueChanged += this.fbstAttribute_ValueChanged;
        }

        #endregion IController

        #region static functions

        #region File IO Checks

        /// <summary>
        /// static functions for checking if the file is open or Readonly
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <returns>open or not</returns>
        public static object[] IsFileOpenOrReadOnly(string filePath)
        {
            object[] state = new object[2];
            try
            {
                // Check for read only
                if ((File.GetAttributes(filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    state[0] = true;
                    state[1] = Properties.Resources.FileIsReadOnly;
                    return state;
                }

                // Check if file is already open
                using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None))
                {
                    try
                    {
                        fs.ReadByte();
                        state[0] = false;
                    }
                    catch (Exception ex)
                    {
                        state[0] = true;
                        state[1] = ex.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                state[0] = true;
                state[1] = ex.Message;
            }

            return state;
        }

        #endregion File IO Checks

        /// <summary>
        /// Check whether compiled data is empty
        /// </summary>
        /// <param name="data">data to check</param>
        /// <returns>true if the compiled data is empty, else false</returns>
        public static bool IsCompilEmpty(byte[] data)
        {
            bool compilEmpty = false;
            // Byte 0 is unsigned, so "<= 0" means it is exactly 0. The data counts as empty when
            // byte 0 + byte 1 is at most compiledDataMinSize, for example 0 + 4 <= 4. A null array
            // is never empty.
            if (data != null && (data[0] <= 0))
            {
                compilEmpty = data[0] + data[1] <= settings.compiledDataMinSize;
            }

            return compilEmpty;
        }

        /// <summary>
        /// Convert the connection in formatted character string
        /// </summary>
        /// <param name="type">type</param>
        /// <returns>formatted character string</returns>
        public static ConnexionType FBConnectorToHmi(string type)
        {
            ConnexionType valueType;
            if (string.Equals(type, settings.BOOL))
            {
                valueType = ConnexionType.Boolean;
            }
            else if (string.Equals(type, settings.Signed16TypeSetting))
            {
                valueType = ConnexionType.Signed16;
            }
            else if (string.Equals(type, settings.Unsigned16TypeSetting))
            {
                valueType = ConnexionType.Unsigned16;
            }
            else
            {
                valueType = ConnexionType.Undefined;
            }

            return valueType;
        }

        /// <summary>
        /// Convert the connection in formatted character string
        /// </summary>
        /// <param name="type">type</param>
        /// <returns>
        /// formatted character string
        /// </returns>
        public static VirtPortType FBConnectorToDialogBox(string type)
        {
            VirtPortType valueType;
            // U16 is not offered to the port dialog, and it maps to Undefined here.
            if (string.Equals(type, settings.BOOL))
            {
                valueType = VirtPortType.Discrete;
            }
            else if (string.Equals(type, settings.Signed16TypeSetting))
            {
                valueType = VirtPortType.Analog;
            }
            else
            {
                valueType = VirtPortType.NotImplemented;
            }

            return valueType;
        }

        /// <summary>
        /// Converts a FB from the dataproject to hmi data structure
        /// </summary>
        /// <param name="functionBlock">
        /// fb from the dataproject
        /// </param>
        /// <returns>
        /// hmi function block param
        /// </returns>
        public HmiFunctionBlockParameters FunctionBlockToHmi(FunctionBlock functionBlock)
        {
            HmiFunctionBlockParameters param = new HmiFunctionBlockParameters
            {
                FBTypeId = functionBlock.FunctionBlockParameter.BlockId,
                FBTypeName = functionBlock.FunctionBlockParameter.Name,
                FBExecutionOrder = functionBlock.FunctionBlockParameter.ExecuteOrder,
                FBName = functionBlock.HmiParameters.Name,
                FBComments = functionBlock.FunctionBlockParameter.Comment
            };

            foreach (InputOutputParameterInternal inputOutputParameter in functionBlock.ParametersList)
            {
                if (inputOutputParameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.InputPort || inputOutputParameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort)
                {
                    param.AddFBList(inputOutputParameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.InputPort, inputOutputParameter.HmiName, inputOutputParameter.Name, inputOutputParameter.PortNumber, FBConnectorToHmi(inputOutputParameter.Type));
                }
            }

            string fbName = functionBlock.FunctionBlockParameter.Name;

            // Blocks without a loaded image get no picture.
            if (this.dllManager.FunctionBlockImages.ContainsKey(fbName))
            {
                param.FBImage = this.dllManager.FunctionBlockImages[fbName];
            }

            return param;
        }

        #endregion

        /// <summary>
        /// Gets the workspace type from the id.
        /// </summary>
        /// <param name="workspaceId">Id of the workspace.</param>
        /// <returns>A hmi workspace type.</returns>
        public static WorkspaceType GetWorkspaceTypeFromId(int workspaceId)
        {
            WorkspaceType workspaceType;

            // 0, 1 and 2 map to Pre, Post and Aux. Any other id maps to Invalid, which workspace
            // lookups reject.
            switch (workspaceId)
            {
                case 0:
                    {
                        workspaceType = WorkspaceType.Pre;
                        break;
                    }

                case 1:
                    {
                        workspaceType = WorkspaceType.Post;
                        break;
                    }

                case 2:
                    {
                        workspaceType = WorkspaceType.Aux;
                        break;
                    }

                default:
                    {
                        workspaceType = WorkspaceType.Invalid;
                        break;
                    }
            }

            return workspaceType;
        }

        /// <summary>
        /// Generate compilation parameters.
        /// </summary>
        /// <returns>Compilation paramaters.</returns>
        public DriveParameters GenerateCompilationParameters()
        {
            DriveParameters compilationParameters = new DriveParameters();
            if (this.catalog.TargetParameters.TryGetValue(settings._target, out Target targetObject))
            {
                // Catalog
                compilationParameters.TimeDuration = new Dictionary<string, int>(targetObject.TargetFbds.AuthorizedList.Count);
                compilationParameters.MemoryUsage = new Dictionary<string, int>(targetObject.TargetFbds.AuthorizedList.Count);

                int param;
                for (int i = 0; i < targetObject.TargetFbds.AuthorizedList.Count; i++)
                {
                    compilationParameters.TimeDuration.Add(targetObject.TargetFbds.AuthorizedList[i].Name, targetObject.TargetFbds.AuthorizedList[i].ExecutionTimeNS);
                    compilationParameters.MemoryUsage.Add(targetObject.TargetFbds.AuthorizedList[i].Name, targetObject.TargetFbds.AuthorizedList[i].RamUsed);
                }

                // Versions are cast to byte, which keeps only the low 8 bits.
                compilationParameters.CatalogVersion = (byte)targetObject.Version;

                // Config Appli
                compilationParameters.BinaryVersion = (byte)this.dataproject.Confappli.Version;

                // Target
                compilationParameters.CompilerRequestedVersion = (byte)targetObject.CompilerVersion;
                compilationParameters.MaxMemory = targetObject.TargetMemory.Ram;
                compilationParameters.MaxDurationPrePost = targetObject.PrePostDuration;
                compilationParameters.MaxBinarySize = targetObject.MaxBinarySize;
                compilationParameters.MaxDurationAux = this.dataproject.Confappli.CurrentAuxDuration;
                // Task ids are read by position: 0 is Pre, 1 is Post, 2 is Aux. A missing entry
                // leaves the default.
                if (targetObject.targetTask.Count >= 1)
                {
                    // Catalog ids carry a two-character prefix such as "0x". It is stripped and
                    // the rest is parsed as hex, so "0x1A" gives 26.
                    int.TryParse(targetObject.targetTask[0].taskID.Substring(2), NumberStyles.HexNumber, null, out param);
                    compilationParameters.TaskPre = (byte)param;
                }

                if (targetObject.targetTask.Count >= 2)
                {
                    int.TryParse(targetObject.targetTask[1].taskID.Substring(2), NumberStyles.HexNumber, null, out param);
                    compilationParameters.TaskPost = (byte)param;
                }

                if (targetObject.targetTask.Count >= 3)
                {
                    int.TryParse(targetObject.targetTask[2].taskID.Substring(2), NumberStyles.HexNumber, null, out param);
                    compilationParameters.TaskAux = (byte)param;
                }

                // Signal type codes use the same prefix-then-hex parsing. A failed parse gives 0.
                int.TryParse(targetObject.TargetSignal.Bool.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.SignalTypeBoolean = (byte)param;
                int.TryParse(targetObject.TargetSignal.U16.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.SignalTypeU16 = (byte)param;
                int.TryParse(targetObject.TargetSignal.S16.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.SignalTypeS16 = (byte)param;
                int.TryParse(targetObject.TargetSignal.Csa.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.SignalTypeCsa = (byte)param;
                int.TryParse(targetObject.TargetSignal.Csl.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.SignalTypeCsl = (byte)param;
                int.TryParse(targetObject.TargetSignal.Psa.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.SignalTypePsa = (byte)param;
                int.TryParse(targetObject.TargetSignal.Psl.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.SignalTypePsl = (byte)param;

                // Targetexecution
                int.TryParse(targetObject.TargetExecution.firstInputLogicalPos.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.CslValue = param;
                // Port counts are decimal, while first-port positions are hex.
                int.TryParse(targetObject.TargetExecution.nbInputLogical, out param);
                compilationParameters.NMaxCsl = param;
                int.TryParse(targetObject.TargetExecution.firstInputAnalogicPos.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.CsaValue = param;
                int.TryParse(targetObject.TargetExecution.nbInputAnalogic, out param);
                compilationParameters.NMaxCsa = param;
                int.TryParse(targetObject.TargetExecution.firstOutputLogicalPos.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.PslValue = param;
                int.TryParse(targetObject.TargetExecution.nbOutputLogical, out param);
                compilationParameters.NMaxPsl = param;
                int.TryParse(targetObject.TargetExecution.firstOutputAnalogicPos.Substring(2), NumberStyles.HexNumber, null, out param);
                compilationParameters.PsaValue = param;
                int.TryParse(targetObject.TargetExecution.nbOutputAnalogic, out param);
                compilationParameters.NMaxPsa = param;
            }

            return compilationParameters;
        }

        /// <summary>
        /// Get the links value.
        /// </summary>
        /// <returns>The link values of each workspace.</returns>
        public Collection<SignalsByWorkspace> GetLinksValue()
        {
            Collection<SignalsByWorkspace> signalsValues = new Collection<SignalsByWorkspace>();
            for (int i = 0; i < this.dataproject.Workspace.Count; i++)
            {
                SignalsByWorkspace signalVal = default(SignalsByWorkspace);
                signalVal.workspaceType = (WorkspaceType)this.dataproject.Workspace[i].Type;
                signalVal.signalValueCollection = new Collection<SignalValue>();

                for (int j = 0; j < this.dataproject.Workspace[i].ListInternalLinks.Count; j++)
                {
                    SignalValue val = default(SignalValue);
                    val.Id = this.dataproject.Workspace[i].ListInternalLinks[j].LinkHmi.Name;
                    val.Value = this.dataproject.Workspace[i].ListInternalLinks[j].LinkParam.Value;
                    signalVal.signalValueCollection.Add(val);
                }

                signalsValues.Add(signalVal);
            }

            return signalsValues;
        }

        /// <summary>
        /// Initialize catalog data.
        /// </summary>
        public void DoInitCatalog()
        {
            if (this.catalog == null)
            {
                this.catalog = new CatalogData();
                this.catalog.Init(this.comFmk.GetParametersManager());
                this.catalog.InitTarget(this.comFmk.GetParametersManager());
            }
        }

        /// <summary>
        /// Initialize Compiler.
        /// </summary>
        public void DoInitCompiler()
        {
            if (this.atvLogicBinaryCompiler == null)
            {
                this.atvLogicBinaryCompiler = new AtvLogicBinaryCompiler(this.comFmk);

                // Update ConfApp parameters
                if (this.catalog.TargetParameters[settings._target] != null)
                {
                    this.dataproject.Confappli.PrePostMaxSize = this.catalog.TargetParameters[settings._target].PrePostDuration;
                    this.dataproject.Confappli.MinAuxDuration = this.catalog.TargetParameters[settings._target].MinAuxDuration;
                    this.dataproject.Confappli.MaxAuxDuration = this.catalog.TargetParameters[settings._target].MaxAuxDuration;
                    this.dataproject.Confappli.CurrentAuxDuration = this.catalog.TargetParameters[settings._target].MaxAuxDuration;
                }
            }
        }

        /// <summary>
        /// Initialize function block dll.
        /// </summary>
        public void DoInitFBFromDLL()
        {
            if (this.dllManager == null)
            {
                this.dllManager = new DllManager();
            }

            // DLLs are reloaded on every call, even when the manager already exists.
            this.dllManager.InitLoadDll(this.comFmk);
        }

        /// <summary>
        /// Initialize connextion variables.
        /// </summary>
        public void DoInitConnexionVariable()
        {
            string path = this.comFmk.GetParametersManager().Kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            ParametersManagerBrick pm = this.comFmk.GetParametersManager().Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(path);
            if (pm != null)
            {
                this.synchronizedAtt = pm.parameterManagerPort.GetAttribute(SYNCHRONIZED_PARAM_PATH) as UInt32EnumAttribute;
                if (this.synchronizedAtt != null)
                {
                    // The handler is subscribed before the current state is read, so a change
                    // between the two calls is not missed.
                    this.synchronizedAtt.ValueChanged += this.OnConnectionStateChanged;
                    bool isConn = false;

                    // "SYNCHRONIZING" sets nothing here. The menu stays as it was until a final
                    // state arrives.
                    if (string.Equals(this.synchronizedAtt.AsString(), SYNCHRONIZED_VALUE))
                    {
                        isConn = true;
                        this.hmi.DisableHmiButtonMenu(isConn);
                    }
                    else if (string.Equals(this.synchronizedAtt.AsString(), NOT_SYNCHRONIZED_VALUE))
                    {
                        isConn = false;
                        this.hmi.DisableHmiButtonMenu(isConn);
                    }
                }
            }
        }

        #region private methods

        /// <summary>
        /// Every edit funnels through here. It fires OnParameterChanged and marks the dataset
        /// VALID_MODIFIED so the host sees unsaved changes.
        /// </summary>
        private void NotifyToFDTOnParameterChanged()
        {
            this.comFmk.GetParametersManager().Kernel.ServicesManager.NotifyEvent("OnParameterChanged", ON_PARAMETER_CHANGED_ROOT);

            // Dataset state change
            string path = this.comFmk.GetParametersManager().Kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            // The environment brick is looked up once and then cached.
            if (this.envPm == null)
            {
                this.envPm = this.comFmk.GetParametersManager().Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(path);
            }

            if (this.envPm != null)
            {
                // This is a direct cast, so an attribute of another type throws instead of giving
                // null.
                UInt16EnumAttribute att = (UInt16EnumAttribute)this.envPm.parameterManagerPort.GetAttribute(DATASET_STATE_PATH);
                if (att != null)
                {
                    att.ChangeFromString(this, VALID_MODIFIED);
                }
            }
        }

        /// <summary>
        /// The whole port change, removing the old block and adding or editing the new one, is one
        /// undo step.
        /// </summary>
        private void UpdateInputOutputFB(VirtPortElement oldElement, VirtPortElement newElement, bool isInput, int index, int workspaceId)
        {
            // begin register changes for undo/redo
            this.undoRedo.StartRegisterSingleAction();

            // recover old fb
            FunctionBlock oldFB = this.dataproject.GetFunctionBlock(oldElement.FbTypeName, workspaceId);
            // An Undefined type means the port was cleared, and only the old block is removed.
            if (newElement.VirtualPortType == VirtPortType.NotImplemented)
            {
                this.RemoveOldFunctionBlock(workspaceId, oldFB);
            }
            else if (newElement.VirtualPortType != oldElement.VirtualPortType)
            {
                this.RemoveOldFunctionBlock(workspaceId, oldFB);

                // result id not same type update it
                PointF point = default(PointF);
                // X marks the side (1 for an input, 0 for an output) and Y holds the row index,
                // the same encoding SetInputOutput reads.
                point.X = isInput ? 1 : 0;
                point.Y = index;

                // Add a new input/output fb
                CatalogFuncBlock functionBlockToAdd = null;
                if (isInput && (newElement.VirtualPortType == VirtPortType.Discrete))
                {
                    functionBlockToAdd = this.catalog.GetFctBlock(settings.InputDiscrete);
                }
                else if (isInput && (newElement.VirtualPortType == VirtPortType.Analog))
                {
                    functionBlockToAdd = this.catalog.GetFctBlock(settings.InputAnalog);
                }
                else if (!isInput && (newElement.VirtualPortType == VirtPortType.Discrete))
                {
                    functionBlockToAdd = this.catalog.GetFctBlock(settings.OutputDiscrete);
                }
                else if (!isInput && (newElement.VirtualPortType == VirtPortType.Analog))
                {
                    functionBlockToAdd = this.catalog.GetFctBlock(settings.OutputAnalog);
                }

                if (functionBlockToAdd != null)
                {
                    FunctionBlock fb = this.dataproject.AddFB(point, functionBlockToAdd.blockParameters, functionBlockToAdd.iopiList, workspaceId);

                    if (fb != null)
                    {
                        fb.FunctionBlockParameter.IsCommentVisible = this.confuserpref.DisplayCommentEnabled;
                        fb.FunctionBlockParameter.IsNameVisible = this.confuserpref.DisplayNumberEnabled;

                        // Change FB value
                        foreach (InputOutputParameterInternal parameterInternal in fb.ParametersList)
                        {
                            // change label
                            if (parameterInternal.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                            {
                                parameterInternal.ActualValue = newElement.Description;
                            }
                        }

                        // Update hmi fb
                        PointF updatePoint = this.hmi.AddNewFB(GetWorkspaceTypeFromId(workspaceId), point, this.FunctionBlockToHmi(fb), true);
                        if (!this.hmi.IsFunctionBlockAtPointLegal(updatePoint, GetWorkspaceTypeFromId(workspaceId)))
                        {
                            this.dataproject.RemoveFB(fb.HmiParameters.Name, workspaceId);
                            this.undoRedo.StopRegistersingleAction();
                            return;
                        }

                        this.NotifyToFDTOnParameterChanged();

                        // store the changes for undo/redo
                        this.undoRedo.DoAddFb(workspaceId, fb);
                    }
                }
            }
            else
            {
                // The same type keeps the block and only rewrites its port id label.
                FunctionBlock fb = this.dataproject.GetFunctionBlock(oldFB.HmiParameters.Name, workspaceId);

                // Change FB value
                foreach (InputOutputParameterInternal parameterInternal in fb.ParametersList)
                {
                    // change label
                    if (parameterInternal.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters)
                    {
                        parameterInternal.ActualValue = newElement.Description;
                        break;
                    }
                }

                // Update hmi fb
                this.dataproject.UpdateFunctionBlockFromName(fb.HmiParameters.Name, fb, workspaceId);

                this.NotifyToFDTOnParameterChanged();

                // store the changes for undo/redo
                this.undoRedo.DoEditFb(workspaceId, oldFB, fb);
            }

            // end register changes for undo/redo
            this.undoRedo.StopRegistersingleAction();
        }

        private void RemoveOldFunctionBlock(int workspaceId, FunctionBlock oldFB)
        {
            if (oldFB != null)
            {
                // removes the links to the old function block
                Collection<FBLink> linksList = this.dataproject.GetLinks(workspaceId);
                // This walks backwards, so removing from linksList during the loop does not skip
                // entries.
                for (int i = linksList.Count - 1; i >= 0; i--)
                {
                    if (linksList[i].LinkParam.OriginFB == oldFB.HmiParameters.Name || linksList[i].LinkParam.DestinationFB == oldFB.HmiParameters.Name)
                    {
                        // The link is copied before removal so the undo record still has its
                        // fields.
                        FBLink oldFBLink = new FBLink(linksList[i]);
                        // The dataproject is changed only when the HMI confirms the removal, which
                        // keeps the two views in step.
                        if (this.hmi.RemoveLink(GetWorkspaceTypeFromId(workspaceId), linksList[i].LinkHmi.Name))
                        {
                            this.dataproject.RemoveLink(linksList[i].LinkHmi.Name, workspaceId);
                            this.NotifyToFDTOnParameterChanged();

                            // store the changes for undo/redo
                            this.undoRedo.DoRemoveLink(workspaceId, oldFBLink.LinkHmi.Name, oldFBLink.LinkParam.OriginFB, oldFBLink.LinkParam.OriginPort, oldFBLink.LinkParam.DestinationFB, oldFBLink.LinkParam.DestinationPort, oldFBLink.LinkHmi.PointsList);
                        }
                    }
                }

                // Remove hmi fb
                if (this.hmi.RemoveFB(GetWorkspaceTypeFromId(workspaceId), oldFB.HmiParameters.Name))
                {
                    this.dataproject.RemoveFB(oldFB.HmiParameters.Name, workspaceId);
                    this.NotifyToFDTOnParameterChanged();

                    // store the changes for undo/redo
                    this.undoRedo.DoRemoveFb(workspaceId, oldFB);
                }
            }
        }

        /// <summary>
        /// Initialize List of catalog for function block from dll
        /// </summary>
        /// <returns>Initialize dictionnary of image with block name</returns>
        private Dictionary<string, Bitmap> InitializeDllManagerImages()
        {
            // get catalogue list
            Collection<string> myListOfCataloguedBlocks = this.CatalogueTargetBlocksNameList(settings._target);

            // update dll manager list image (remove element not catalogged)
            Dictionary<string, Bitmap> updatedImageList = new Dictionary<string, Bitmap>(this.dllManager.FunctionBlockImages);
            string[] allBlocks = new string[this.dllManager.FunctionBlockImages.Keys.Count];
            this.dllManager.FunctionBlockImages.Keys.CopyTo(allBlocks, 0);
            for (int i = 0; i < allBlocks.Length; i++)
            {
                // Delete FB not in the catalog
                if (!myListOfCataloguedBlocks.Contains(allBlocks[i]) && !string.IsNullOrEmpty(allBlocks[i]))
                {
                    updatedImageList.Remove(allBlocks[i]);
                }
            }

            return updatedImageList;
        }

        /// <summary>
        /// Catalogue the target list of FB Names
        /// </summary>
        /// <param name="target">target</param>
        /// <returns>Catalogue the target list of FB Names </returns>
        private Collection<string> CatalogueTargetBlocksNameList(string target)
        {
            Collection<string> nameList = new Collection<string>();

            // catalogue catalogue content list with FBs
            foreach (DriveFunctionBlock functionBlock in this.catalog.TargetParameters[target].TargetFbds.AuthorizedList.Values)
            {
                nameList.Add(functionBlock.Name);
            }

            return nameList;
        }

        /// <summary>
        /// Resets the execution order.
        /// </summary>
        /// <param name="resetThroughMenuOption">Whether the call is for reset through menu option.</param>
        private void ResetExecutionOrder(bool resetThroughMenuOption)
        {
            for (int workspaceId = 0; workspaceId < this.dataproject.Workspace.Count; workspaceId++)
            {
                Collection<FunctionBlock> functionBlocks = this.dataproject.GetFunctionBlocks(workspaceId);
                Dictionary<string, int> modifiedExecutionOrder = new Dictionary<string, int>(functionBlocks.Count);
                int nextExecutionOrder = 1;
                // Blocks are walked in name order (B01, B02, ...), so after a reset the execution
                // order follows block numbering. Each step is O(n), which makes the whole walk
                // O(n²).
                FunctionBlock currentFB = this.GetFirstFb(functionBlocks, string.Empty);
                while (currentFB != null)
                {
                    // Constants take no execution slot. The counter only advances for other
                    // blocks, so B01, a constant B02 and B03 get orders 1, -, 2.
                    if (currentFB.FunctionBlockParameter.ExecuteOrder != nextExecutionOrder && currentFB.FunctionBlockParameter.Type != FunctionBlockParamType.Constant)
                    {
                        currentFB.FunctionBlockParameter.ExecuteOrder = nextExecutionOrder;
                        this.dataproject.Workspace[workspaceId].UpdateFunctionBlockFromName(currentFB.HmiParameters.Name, currentFB);
                        // Only changed orders are sent to the HMI. An unchanged block is left out
                        // of the dictionary.
                        modifiedExecutionOrder.Add(currentFB.HmiParameters.Name, nextExecutionOrder);
                    }

                    if (currentFB.FunctionBlockParameter.Type != FunctionBlockParamType.Constant)
                    {
                        nextExecutionOrder++;
                    }

                    currentFB = this.GetFirstFb(functionBlocks, currentFB.HmiParameters.Name);
                }

                this.hmi.ModifyExecuteOrder(GetWorkspaceTypeFromId(workspaceId), modifiedExecutionOrder);
            }

            this.NotifyToFDTOnParameterChanged();
            if (resetThroughMenuOption)
            {
                MsgConf msg = new MsgConf(MsgIco.Information, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.ExecutionOrderResetTitle);
                this.comFmk.DisplayMessageDialogBox(msg, new List<string> { Properties.Resources.ExecutionOrderResetMessage });
            }
        }

        /// <summary>
        /// Orders the execution orders.
        /// </summary>
        /// <param name="fbList">List of function blocks.</param>
        /// <returns>An array containing function blocks names.</returns>
        private static string[] OrderByExecutionOrder(Collection<FunctionBlock> fbList)
        {
            // sort the array
            int validElts = 0;
            // This sorts the given collection in place with a swap-based selection pass, so the
            // caller's list order changes. Blocks with order 0 stay where they are and are
            // skipped.
            for (int i = 0; i < fbList.Count; i++)
            {
                if (fbList[i].FunctionBlockParameter.ExecuteOrder != 0)
                {
                    for (int j = i; j < fbList.Count; j++)
                    {
                        if (fbList[j].FunctionBlockParameter.ExecuteOrder != 0 && fbList[j].FunctionBlockParameter.ExecuteOrder < fbList[i].FunctionBlockParameter.ExecuteOrder)
                        {
                            FunctionBlock temp = fbList[i];
                            fbList[i] = fbList[j];
                            fbList[j] = temp;
                        }
                    }
                }
            }

            foreach (FunctionBlock fb in fbList)
            {
                // Constants and blocks with order 0 are left out of the returned names, so the
                // array can be shorter than the block list.
                if (fb.FunctionBlockParameter.ExecuteOrder != 0 && fb.FunctionBlockParameter.Type != FunctionBlockParamType.Constant)
                {
                    validElts++;
                }
            }

            string[] orderedList = new string[validElts];
            int counter = 0;
            foreach (FunctionBlock fb in fbList)
            {
                if (fb.FunctionBlockParameter.ExecuteOrder != 0 && fb.FunctionBlockParameter.Type != FunctionBlockParamType.Constant)
                {
                    orderedList[counter++] = fb.HmiParameters.Name;
                }
            }

            return orderedList;
        }

        /// <summary>
        /// Compares two execution order lists.
        /// </summary>
        /// <param name="oldList">the old order.</param>
        /// <param name="newList">The new order.</param>
        /// <returns>A list containing fbs concerned and positions changed</returns>
        private static Dictionary<string, int> CompareExecutionOrder(string[] oldList, string[] newList)
        {
            // Returns the new 1-based position of each name whose slot changed. For old
            // [B01,B02,B03] and new [B02,B01,B03], the result is {B01:2, B02:1}.
            Dictionary<string, int> modifiedExecutionOrder = new Dictionary<string, int>();
            // Only the common prefix length is compared. Names present only in the longer list are
            // not reported.
            int maxNumberOfIterations = oldList.Length;
            if (newList.Length < maxNumberOfIterations)
            {
                maxNumberOfIterations = newList.Length;
            }

            for (int i = 0; i < maxNumberOfIterations; i++)
            {
                if (!string.Equals(oldList[i], newList[i]))
                {
                    for (int j = 0; j < newList.Length; j++)
                    {
                        // A name missing from the new list gets no entry and keeps its old order.
                        if (string.Equals(oldList[i], newList[j]))
                        {
                            modifiedExecutionOrder.Add(oldList[i], j + 1);
                            break;
                        }
                    }
                }
            }

            return modifiedExecutionOrder;
        }

        /// <summary>
        /// Gets the function block whose name follows the previous one.
        /// </summary>
        /// <param name="fbList">Function block list.</param>
        /// <param name="previousName">The previous execution item name.</param>
        /// <returns>Returns the fb that is at the minimum.</returns>
        private FunctionBlock GetFirstFb(Collection<FunctionBlock> fbList, string previousName)
        {
            // Returns the block with the smallest two-digit suffix that is strictly greater than
            // previousName. For previousName "B03" among B01, B05 and B04, it returns B04. An
            // empty previousName returns the smallest suffix.
            FunctionBlock minimumExecutionFB = null;
            string maximum = string.Empty;
            for (int i = 0; i < fbList.Count; i++)
            {
                if (IsBetween(previousName, fbList[i].HmiParameters.Name, maximum))
                {
                    minimumExecutionFB = fbList[i];
                    maximum = fbList[i].HmiParameters.Name;
                }
            }

            return minimumExecutionFB;
        }

        /// <summary>
        /// Determine whether an fb is between this interval.
        /// </summary>
        /// <param name="fbNameMin">Function Block Name of the previous minimum</param>
        /// <param name="fbNameToCompare">Function Block name to compare</param>
        /// <param name="fbNameMax">Function Block name for the current minimum </param>
        /// <returns>states whether the fb is the minimum</returns>
        private static bool IsBetween(string fbNameMin, string fbNameToCompare, string fbNameMax)
        {
            bool isMaxValid = false;
            bool isMinValid = false;
            // Only names that start with 'B' are ordered. Any other name is never "between", so
            // GetFirstFb never returns it.
            if (fbNameToCompare[0] == 'B')
            {
                if (!string.IsNullOrEmpty(fbNameMin) && fbNameMin[0] == 'B' && fbNameMin.Length >= 3)
                {
                    // Compares the two characters after the 'B'. With "B03" as the lower bound,
                    // "B05" passes and "B02" fails. An empty or short lower bound accepts every
                    // 'B' name.
                    if (string.Compare(fbNameMin, 1, fbNameToCompare, 1, 2) < 0)
                    {
                        isMinValid = true;
                    }
                }
                else
                {
                    isMinValid = true;
                }

                if (!string.IsNullOrEmpty(fbNameMax) && fbNameMax[0] == 'B' && fbNameMax.Length >= 3)
                {
                    // The upper bound is the best candidate found so far. An empty bound accepts
                    // anything, and each accepted name tightens it.
                    if (string.Compare(fbNameToCompare, 1, fbNameMax, 1, 2) < 0)
                    {
                        isMaxValid = true;
                    }
                }
                else
                {
                    isMaxValid = true;
                }
            }

            return isMinValid && isMaxValid;
        }

        /// <summary>
        /// Update the hmi state if the connection state has changed.
        /// </summary>
        /// <param name="sender">sender of the event.</param>
        /// <param name="attribute">attribute on which the state change triggered the event.</param>
        private void OnConnectionStateChanged(object sender, IAttribute attribute)
        {
            // The intermediate synchronizing state is ignored. Only YES or NO change the UI.
            if (string.Equals(this.synchronizedAtt.AsString(), SYNCHRONIZING_VALUE))
            {
                return;
            }

            bool isConn = false;
            if (string.Equals(this.synchronizedAtt.AsString(), SYNCHRONIZED_VALUE))
            {
                isConn = true;
            }
            else if (string.Equals(this.synchronizedAtt.AsString(), NOT_SYNCHRONIZED_VALUE))
            {
                isConn = false;
            }

            // Change state of hmi button menu (modify and save)
            this.hmi.DisableHmiButtonMenu(isConn);

            // Hide the execution order panel
            if (isConn)
            {
                this.hmi.HideExecutionOrderPanel();
            }

            // Update undoRedo UI
            if (isConn)
            {
                this.hmi.UpdateUndoUI(false);
                this.hmi.UpdateCutCopyUI(false);
            }
            else
            {
                this.hmi.UpdateUndoUI(this.undoRedo.CanUndo);
                this.hmi.UpdateCutCopyUI();
                this.hmi.UpdatePasteUI(this.CanPasteElements);
            }

            if (isConn)
            {
                if (this.confuserpref.MonitoringAutoRefreshEnabled)
                {
                    if (this.monitoringRefreshTimer == null)
                    {
                        this.monitoringRefreshTimer = new System.Timers.Timer();
                        this.monitoringRefreshTimer.AutoReset = true;
                        this.monitoringRefreshTimer.Elapsed += this.monitoringRefreshTimer_Elapsed;
                    }

                    // The interval setting is in seconds, and the timer uses milliseconds, so 5
                    // becomes 5000.
                    this.monitoringRefreshTimer.Interval = this.confuserpref.MonitoringRefreshInterval * 1000;

                    // Upload the file to refresh monitoring parameter values before starting the timer.
                    this.ExecuteIOCUploadFile();
                    this.monitoringRefreshTimer.Start();
                }
            }
            else
            {
                if (this.monitoringRefreshTimer != null)
                {
                    this.monitoringRefreshTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Import the Atv Logic data on the panel
        /// </summary>
        private bool ExecuteImportAtvLogic()
        {
            FileDialogSettings fileDialogSettings = new FileDialogSettings("OpenFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Properties.Resources.Setting_Untitled_FileName, Properties.Resources.AtvLogicImportExport_FileFilter, false);
            object[] dialogOpenResult = this.comFmk.DisplayFileDialogBox(fileDialogSettings);

            if ((dialogOpenResult != null) && ((DialogBoxResult)dialogOpenResult[0] == DialogBoxResult.OK))
            {
                // Retrieve file settings path
                fileDialogSettings = (FileDialogSettings)dialogOpenResult[1];
                string filePath = fileDialogSettings.SelectedFile;

                // Check for existing file and proper file format.
                if (File.Exists(filePath) == true && filePath.EndsWith(".atvLogic", StringComparison.OrdinalIgnoreCase))
                {
                    // Any read error leaves loadedData empty, and the import stops with no
                    // changes.
                    string loadedData = string.Empty;

                    functionManager = comFmk.GetParametersManager().Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, comFmk.GetParametersManager().Kernel.DomainId));

                    try
                    {
                        loadedData = File.ReadAllText(filePath);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        if (null != functionManager)
                        {
                            functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1012");
                        }
                    }
                    catch (PathTooLongException)
                    {
                        MsgConf title = new MsgConf(MsgIco.Warning, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.AtvLogicImportFailedTitle);
                        string msg = Properties.Resources.AtvLogicImportFailedMessage + Properties.Resources.AtvLogicImportExportFailedPathTooLong;
                        this.comFmk.DisplayMessageDialogBox(title, new List<string> { msg });
                    }
                    catch (SecurityException)
                    {
                        if (null != functionManager)
                        {
                            functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1012");
                        }
                    }

                    if (string.IsNullOrEmpty(loadedData))
                    {
                        return true;
                    }

                    this.hmi.ToggleDiagramsEnabled(false);
                    // The current project is serialised first, so LoadOldDataproject can restore
                    // it if the import is abandoned.
                    this.oldSerializedDataproject = this.dataproject.Serialise();
                    this.dataproject.Clear();
                    this.hmi.DeleteAllFunctionBlocks();
                    // Import order: load the diagram, then push port parameter values and logical
                    // addresses to the drive config, then rebuild the panel.
                    try
                    {
                        this.DoLoad(loadedData);
                    }
                    catch (InvalidOperationException)
                    {
                        // A content that does not deserialise leaves no project.
                        this.dataproject = null;
                    }

                    if (this.dataproject == null)
                    {
                        this.LoadOldDataproject();
                        this.hmi.InitializePanelOnAtvLogicImport();
                        this.hmi.ToggleDiagramsEnabled(true);
                        this.oldSerializedDataproject = string.Empty;
                        MsgConf failedTitle = new MsgConf(MsgIco.Failure, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.AtvLogicImportFailedTitle);
                        this.comFmk.DisplayMessageDialogBox(failedTitle, new List<string> { Properties.Resources.AtvLogicFileCorruptedMessage });
                        return true;
                    }

                    this.UpdateParameterValuesOnImport();
                    this.UpdateLogicalAddressOnImport();
                    this.hmi.InitializePanelOnAtvLogicImport();

                    this.hmi.ToggleDiagramsEnabled(true);
                    this.oldSerializedDataproject = string.Empty;
                    // Undo history from before the import is dropped, because its steps refer to
                    // the replaced project.
                    if (this.undoRedo != null)
                    {
                        this.undoRedo.ResetBuffer();
                        this.hmi.UpdateUndoUI(false);
                    }

                    this.NotifyToFDTOnParameterChanged();
                }
                else
                {
                    functionManager = comFmk.GetParametersManager().Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, comFmk.GetParametersManager().Kernel.DomainId));
                    if (null != functionManager)
                    {
                        functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1024");
                    }
                }
            }
            else if (dialogOpenResult != null && (DialogBoxResult)dialogOpenResult[0] == DialogBoxResult.Cancel)
            {
                return true;
            }
            else
            {
                MsgConf title = new MsgConf(MsgIco.Failure, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.AtvLogicImportFailedTitle);
                this.comFmk.DisplayMessageDialogBox(title, new List<string> { Properties.Resources.AtvLogicFileCorruptedMessage });
            }

            return true;
        }

        private bool ExecuteExportAtvLogic()
        {
            FileDialogSettings fileDialogSettings = new FileDialogSettings("SaveFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Properties.Resources.Setting_Untitled_FileName, Properties.Resources.AtvLogicImportExport_FileFilter, false);
            object[] dialogOpenResult = this.comFmk.DisplayFileDialogBox(fileDialogSettings);

            if ((dialogOpenResult != null) && ((DialogBoxResult)dialogOpenResult[0] == DialogBoxResult.OK))
            {
                // Retrieve file settings path
                fileDialogSettings = (FileDialogSettings)dialogOpenResult[1];
                string filePath = fileDialogSettings.SelectedFile;

                // Check if the user can write to the file & not write protected etc.
                object[] state = IsFileOpenOrReadOnly(filePath);
                functionManager = comFmk.GetParametersManager().Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, comFmk.GetParametersManager().Kernel.DomainId));
                // Only an existing file that is locked or read-only is refused.
                // IsFileOpenOrReadOnly can create an empty file when none exists.
                if (File.Exists(filePath) && (bool)state[0])
                {
                    List<string> msgList = new List<string>
                    {
                        Properties.Resources.Exception_AtvlogicExport_Failed + Environment.NewLine + state[1]
                    };

                    MsgConf title = new MsgConf(MsgIco.Warning, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.ErrorMessageTitle);
                    this.comFmk.DisplayMessageDialogBox(title, msgList);
                    return true;
                }

                // Perform an compilation to check for intergrity
                // The compile is performed 1st to keep compiled and validated data
                if (this.dataproject != null)
                {
                    // Export only proceeds after a clean compile, so the file always holds a
                    // binary matching its diagrams.
                    if (this.TryCompile(false))
                    {
                        // After succesful compilation watchout and update variables as well
                        byte[] uploadedData = (byte[])this.dataproject.Compilereportdata.Data;
                        this.dataproject.UploadedData = new byte[uploadedData.Length];
                        uploadedData.CopyTo(this.dataproject.UploadedData, 0);
                        this.dataproject.Save(settings.versionMajor, settings.versionMinor);

                        // Port mappings and logical addresses are refreshed from the drive config
                        // just before serialising.
                        this.UpdateParameterValuesBeforeExport();
                        this.UpdateLogicalAddressesBeforeExport();
                        string serializedDataProject = this.dataproject.Serialise();

                        try
                        {
                            // The following code will write your data to the file specified by the user
                            using (StreamWriter outfile = new StreamWriter(filePath))
                            {
                                outfile.Write(serializedDataProject);
                                MsgConf title = new MsgConf(MsgIco.Information, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.AtvLogicExportSuccessTitle);
                                string msg = string.Format(CultureInfo.CurrentCulture, Properties.Resources.AtvLogicExportSuccessMessage, filePath);
                                this.comFmk.DisplayMessageDialogBox(title, new List<string> { msg });
                            }
                        }
                        catch (UnauthorizedAccessException)
                        {
                            if (null != functionManager)
                            {
                                functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1012");
                            }
                        }
                        catch (DirectoryNotFoundException)
                        {
                            MsgConf title = new MsgConf(MsgIco.Warning, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.AtvLogicExportFailedTitle);
                            string msg = Properties.Resources.AtvLogicExportFailedMessage + Properties.Resources.AtvLogicImportExportFailedInvalidDirectory;
                            this.comFmk.DisplayMessageDialogBox(title, new List<string> { msg });
                        }
                        catch (PathTooLongException)
                        {
                            MsgConf title = new MsgConf(MsgIco.Warning, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.AtvLogicExportFailedTitle);
                            string msg = Properties.Resources.AtvLogicExportFailedMessage + Properties.Resources.AtvLogicImportExportFailedPathTooLong;
                            this.comFmk.DisplayMessageDialogBox(title, new List<string> { msg });
                        }
                        catch (SecurityException)
                        {
                            if (null != functionManager)
                            {
                                functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1012");
                            }
                        }
                        catch (ArgumentException)
                        {
                            MsgConf title = new MsgConf(MsgIco.Warning, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.AtvLogicExportFailedTitle);
                            string msg = Properties.Resources.AtvLogicExportFailedMessage + Properties.Resources.AtvLogicImportExportFailedInvalidPath;
                            this.comFmk.DisplayMessageDialogBox(title, new List<string> { msg });
                        }
                    }
                    else
                    {
                        functionManager = comFmk.GetParametersManager().Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, comFmk.GetParametersManager().Kernel.DomainId));
                        if (null != functionManager)
                        {
                            functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1023");
                        }
                    }
                }
            }

            return true;
        }

        private void UpdateParameterValuesOnImport()
        {
            // retrieve the device ram configurations
            // get all IL/IA and LOCAL keys
            if (this.dataproject.ParameterValues != null && this.dataproject.ParameterValues.Count > 0)
            {
                if (this.ramConfiguration == null)
                {
                    this.ramConfiguration = this.comFmk.GetParametersManager().parameterManagerPort.GetElement(_CONFIG_PATH) as IConfiguration;
                }

                foreach (VirtualPortParameter virtualPortParameter in this.dataproject.ParameterValues)
                {
                    // Entries with port 0 or an empty value are skipped.
                    if (!string.IsNullOrEmpty(virtualPortParameter.ParameterValue) && virtualPortParameter.PortNumber != 0)
                    {
                        if (virtualPortParameter.PortType == FunctionBlockParamType.AnalogInput || virtualPortParameter.PortType == FunctionBlockParamType.DiscreteInput)
                        {
                            string paramId = string.Empty;

                            switch (virtualPortParameter.PortType)
                            {
                                case FunctionBlockParamType.AnalogInput:
                                    {
                                        // Port numbers become two-digit ids: port 3 gives "IA03"
                                        // or "IL03".
                                        paramId = "IA" + virtualPortParameter.PortNumber.ToString("D2");
                                        break;
                                    }

                                case FunctionBlockParamType.DiscreteInput:
                                    {
                                        paramId = "IL" + virtualPortParameter.PortNumber.ToString("D2");
                                        break;
                                    }
                            }

                            // Update the param in device ram config.
                            this.UpdateParameterValue(
                                paramId,
                                virtualPortParameter.ParameterValue);
                        }
                        else if (virtualPortParameter.PortType == FunctionBlockParamType.AnalogOutput || virtualPortParameter.PortType == FunctionBlockParamType.DiscreteOutput)
                        {
                            // Output values hold several "Id : label" entries joined by " | ".
                            // Each one names a parameter whose value is set to this output port.
                            string[] parameterValues = virtualPortParameter.ParameterValue.Split(new string[] { " | " }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string parameterValue in parameterValues)
                            {
                                string tempParameterId = GetParameterId(parameterValue.Trim());
                                string tempPortId = string.Empty;

                                if (virtualPortParameter.PortType == FunctionBlockParamType.AnalogOutput)
                                {
                                    tempPortId = "OA" + virtualPortParameter.PortNumber.ToString("D2");
                                }
                                else
                                {
                                    tempPortId = "OL" + virtualPortParameter.PortNumber.ToString("D2");
                                }

                                this.UpdateParameterValue(tempParameterId, tempPortId);
                            }
                        }
                    }
                }
            }
        }

        private void UpdateParameterValuesBeforeExport()
        {
            // The list is rebuilt from scratch, so ports set back to the none value drop out of
            // the export.
            this.dataproject.ParameterValues.Clear();

            // retrieve the device ram configurations
            // get all IL/IA and LOCAL keys
            if (this.ramConfiguration == null)
            {
                this.ramConfiguration = this.comFmk.GetParametersManager().parameterManagerPort.GetElement(_CONFIG_PATH) as IConfiguration;
            }

            if (this.ramConfiguration != null)
            {
                // The first allowed value of IL01 is used as the "none" value for every IL and IA
                // port.
                string noneParameterValue = GetPossibleValuesOfEditionAttribute(this.ramConfiguration.GetParameter("IL01").GetAttribute("Value"))[0];

                // Ports 1 to 10 match the OL01..OL10 and OA01..OA10 lists built in the
                // constructor.
                for (int i = 1; i <= 10; i++)
                {
                    // IL Ports
                    string parameterValue = this.ramConfiguration.GetParameter($"IL{i:D2}").GetAttribute("Value").AsDisplayedValue();
                    VirtualPortParameter virtualPortParameter = null;
                    if (!string.Equals(noneParameterValue, parameterValue))
                    {
                        virtualPortParameter = new VirtualPortParameter(i, FunctionBlockParamType.DiscreteInput, parameterValue);
                        this.dataproject.ParameterValues.Add(virtualPortParameter);
                    }
                }

                for (int i = 1; i <= 10; i++)
                {
                    // IA Ports
                    string parameterValue = this.ramConfiguration.GetParameter($"IA{i:D2}").GetAttribute("Value").AsDisplayedValue();
                    VirtualPortParameter virtualPortParameter = null;

                    if (!string.Equals(noneParameterValue, parameterValue))
                    {
                        virtualPortParameter = new VirtualPortParameter(i, FunctionBlockParamType.AnalogInput, parameterValue);
                        this.dataproject.ParameterValues.Add(virtualPortParameter);
                    }
                }
            }

            // IO Logic Ports Dictionary
            Dictionary<string, string> discreteOutputPorts = new Dictionary<string, string>(this.allowedDiscreteIOPorts.Count);

            // IO Analog Ports Dictionary
            Dictionary<string, string> analogOutputPorts = new Dictionary<string, string>(this.allowedAnalogIOPorts.Count);

            // update the values for logical outputs
            this.UpdateOutputPorts(this.allowedDiscreteIOPorts, this.discreteOutputParametersValues, discreteOutputPorts);

            // update the values for analog outputs
            this.UpdateOutputPorts(this.allowedAnalogIOPorts, this.analogOutputParametersValues, analogOutputPorts);

            // Update the export values of the Analog/Logical Output Function blocks/ Output Virtual Ports
            this.UpdateDataProjectParameterValues(discreteOutputPorts, FunctionBlockParamType.DiscreteOutput);
            this.UpdateDataProjectParameterValues(analogOutputPorts, FunctionBlockParamType.AnalogOutput);
        }

        private void UpdateDataProjectParameterValues(Dictionary<string, string> outputPorts, FunctionBlockParamType functionBlockType)
        {
            foreach (string outputPort in outputPorts.Keys)
            {
                // Check for valid values
                if (!string.IsNullOrEmpty(outputPorts[outputPort]) && int.TryParse(outputPort.Substring(2, 2), out int portNumber))
                {
                    // Removes the trailing separator left by joining, for example "A : x | "
                    // becomes "A : x".
                    string parameterValue = outputPorts[outputPort].Trim().TrimEnd('|').Trim();
                    VirtualPortParameter virtualPortValue = new VirtualPortParameter(portNumber, functionBlockType, parameterValue);
                    this.dataproject.ParameterValues.Add(virtualPortValue);
                }
            }
        }

        private void UpdateOutputPorts(IList<string> allowedOutputPorts, IList<string> outputParameterValues, Dictionary<string, string> outputPorts)
        {
            foreach (string outputParameterValue in outputParameterValues)
            {
                // Parameter Id will be the first in the format [ParamId : Shortlabel]
                string newParamId = GetParameterId(outputParameterValue);
                string paramValue = this.ramConfiguration.GetParameter(newParamId).GetAttribute("Value").AsDisplayedValue();
                if (allowedOutputPorts.Contains(paramValue))
                {
                    if (!outputPorts.ContainsKey(paramValue))
                    {
                        outputPorts.Add(paramValue, outputParameterValue);
                    }
                    else
                    {
                        // Several parameters on one port are joined with " | ", the format the
                        // import splits again.
                        outputPorts[paramValue] = string.Format("{0} | {1}", outputPorts[paramValue], outputParameterValue);
                    }
                }
            }
        }

        private void GetAvailableParameters()
        {
            if (this.ramConfiguration == null)
            {
                this.ramConfiguration = this.comFmk.GetParametersManager().parameterManagerPort.GetElement(_CONFIG_PATH) as IConfiguration;
            }

            // Initialize Discrete and Analog output values list
            if (this.discreteOutputParametersValues == null)
            {
                this.discreteOutputParametersValues = new List<string>();
            }
            else
            {
                this.discreteOutputParametersValues.Clear();
            }

            if (this.analogOutputParametersValues == null)
            {
                this.analogOutputParametersValues = new List<string>();
            }
            else
            {
                this.analogOutputParametersValues.Clear();
            }

            if (this.ramConfiguration != null)
            {
                foreach (IParameter parameter in this.ramConfiguration.GetParameters())
                {
                    // Get Edit Attribute values
                    List<string> allowedValues = GetPossibleValuesOfEditionAttribute(parameter.GetAttribute("Value"));

                    // Check for logical/analog outputs
                    if (allowedValues != null && allowedValues.Count > 0)
                    {
                        // A parameter counts as an output source when "OL01" or "OA01" is among
                        // its allowed values.
                        if (allowedValues.Contains("OL01"))
                        {
                            // The check uses the bare id, while the list stores "Id : label".
                            if (!this.discreteOutputParametersValues.Contains(parameter.Id))
                            {
                                this.discreteOutputParametersValues.Add(GetParameterShortLabelString(parameter));
                            }
                        }

                        if (allowedValues.Contains("OA01"))
                        {
                            if (!this.analogOutputParametersValues.Contains(parameter.Id))
                            {
                                this.analogOutputParametersValues.Add(GetParameterShortLabelString(parameter));
                            }
                        }
                    }
                }
            }
        }

        private static List<string> GetPossibleValuesOfEditionAttribute(IAttribute editAttribute)
        {
            List<string> allowedValues = new List<string>();
            if (editAttribute != null && editAttribute.Range != null)
            {
                // Allowed values are the set ranges minus the forbidden set ranges. Non-set ranges
                // are ignored.
                foreach (IValueRange ivr in editAttribute.Range.AllowedValues)
                {
                    if (ivr is ISetRange range)
                    {
                        foreach (object value in range.Values)
                        {
                            allowedValues.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                    }
                }

                foreach (IValueRange ivr in editAttribute.Range.ForbiddenValues)
                {
                    if (ivr is ISetRange range)
                    {
                        foreach (object value in range.Values)
                        {
                            allowedValues.Remove(Convert.ToString(value, CultureInfo.InvariantCulture));
                        }
                    }
                }

                // Process for EnumAttributes
                if (editAttribute is IEnumerableAttribute enumAttr)
                {
                    List<string> codeValues = allowedValues;

                    // Update priority value.
                    allowedValues = new List<string>(codeValues.Count);
                    foreach (string allowedValue in codeValues)
                    {
                        allowedValues.Add(enumAttr.GetDisplayedValueFromCode(allowedValue));
                    }
                }
            }

            return allowedValues;
        }

        private static string GetParameterShortLabelString(IParameter parameter)
        {
            IExtendedAttribute shortLabelAttr = parameter.GetAttribute("ShortLabel");

            string paramLabel;
            if (shortLabelAttr != null && !string.IsNullOrEmpty(shortLabelAttr.AsString()))
            {
                // The format is "Id : ShortLabel". GetParameterId splits on " : " to get the id
                // back.
                paramLabel = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", parameter.Id, shortLabelAttr.AsString());
            }
            else
            {
                paramLabel = parameter.Id;
            }

            return paramLabel;
        }

        /// <summary>
        /// Display the user preferences
        /// </summary>
        private bool ExecuteCommandPref()
        {
            // get the generate report data
            if (this.dataproject.Compilereportdata != null)
            {
                // Memory is shown as a percentage: 300 used of 1200 available gives 25. Both
                // values must be non-zero.
                this.confuserpref.AuxTask = this.dataproject.Compilereportdata.ReportAuxTaskCpu;
                this.confuserpref.PostTask = this.dataproject.Compilereportdata.ReportPrePostTaskCpu;
                if (this.dataproject.Compilereportdata.ReportMemoryUsed != 0 && this.dataproject.Compilereportdata.AvailableMemory != 0)
                {
                    this.confuserpref.MemoryUsed = (this.dataproject.Compilereportdata.ReportMemoryUsed * 100) / this.dataproject.Compilereportdata.AvailableMemory;
                }
            }

            if (this.atvLogicSettings == null)
            {
                this.atvLogicSettings = this.comFmk.GetParametersManager().GetModel("ATVLogic").GetConfiguration("AtvLogicSettings");
            }

            this.confuserpref.BooleanFalseLinkColor = Convert.ToInt32(this.atvLogicSettings.GetAttribute("BooleanFalseLinkArgbColor").AsObject(), CultureInfo.InvariantCulture);
            this.confuserpref.BooleanTrueLinkColor = Convert.ToInt32(this.atvLogicSettings.GetAttribute("BooleanTrueLinkArgbColor").AsObject(), CultureInfo.InvariantCulture);

            this.confuserpref.MonitoringRefreshInterval = Convert.ToInt32(this.atvLogicSettings.GetAttribute("MonitoringRefreshInterval").AsObject(), CultureInfo.InvariantCulture);
            this.confuserpref.MonitoringAutoRefreshEnabled = this.atvLogicSettings.GetAttribute("MonitoringRefreshEnabled").AsBoolean();

            object[] result = this.comFmk.DisplayDialogBox(settings.ConfUserPrefDialogBox, new object[] { this.confuserpref });

            object diagarg;
            object otherparams;

            // The dialog result must be [[button, data]]. Anything else returns false without
            // changes.
            try
            {
                diagarg = ((object[])result[0])[0];
                otherparams = ((object[])result[0])[1];
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }

            result = new object[] { diagarg, otherparams };

            if ((DialogBoxResult)result[0] == DialogBoxResult.OK)
            {
                this.confuserpref = (ConfUserPrefData)result[1];

                ISetHmiPreferences hmiPrefDelegate = this.hmi.SetHmiPreferences;

                // The HMI update goes through Invoke so it runs on the control's thread.
                this.hmi.Invoke(hmiPrefDelegate, new object[] { this.confuserpref.GridEnabled, this.confuserpref.DisplayCommentEnabled, this.confuserpref.DisplayNumberEnabled, this.confuserpref.GridSize, this.confuserpref.ZoomAutoHide, this.confuserpref.Zoom });

                // update fbs in memory.
                foreach (WorkspaceFbd workspace in this.dataproject.Workspace)
                {
                    // Name and comment visibility in every block follow the new preference.
                    foreach (FunctionBlock fb in workspace.ListInternalFunctionBlock)
                    {
                        fb.FunctionBlockParameter.IsCommentVisible = this.confuserpref.DisplayCommentEnabled;
                        fb.FunctionBlockParameter.IsNameVisible = this.confuserpref.DisplayNumberEnabled;
                    }
                }

                this.atvLogicSettings.GetAttribute("BooleanFalseLinkArgbColor").ChangeFrom(this, this.confuserpref.BooleanFalseLinkColor);
                this.atvLogicSettings.GetAttribute("BooleanTrueLinkArgbColor").ChangeFrom(this, this.confuserpref.BooleanTrueLinkColor);
                this.atvLogicSettings.GetAttribute("MonitoringRefreshInterval").ChangeFrom(this, this.confuserpref.MonitoringRefreshInterval);
                this.atvLogicSettings.GetAttribute("MonitoringRefreshEnabled").ChangeFrom(this, this.confuserpref.MonitoringAutoRefreshEnabled);

                this.NotifyToFDTOnParameterChanged();
            }

            return true;
        }

        private bool ExecuteCommandConf()
        {
            // Apply only params for the current data
            object[] args = new object[] { this.dataproject.Confappli };

            object[] result = this.comFmk.DisplayDialogBox(settings._ConfigureDialogBoxId, args);

            object diagarg;
            object otherparams;

            try
            {
                diagarg = ((object[])result[0])[0];
                otherparams = ((object[])result[0])[1];
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }

            result = new object[] { diagarg, otherparams };

            // If not <cancel> aplies result from settings
            if (result[1] is ConfAppliData data)
            {
                this.dataproject.Confappli = data;
            }

            return true;
        }

        private bool ExecuteCommandComp()
        {
            // First launch the compilation to get intact results
            bool compilationState = this.TryCompile(false);

            // Display the compilation results.
            object[] args = new object[] { this.dataproject.Compilereportdata };

            this.comFmk.DisplayDialogBox(settings.CompileReportDialogBox, args);

            // After succesful compilation watchout and update variables as well
            if (compilationState)
            {
                byte[] uploadedData = (byte[])this.dataproject.Compilereportdata.Data; // Get compiled data as uploaded
                this.dataproject.UploadedData = new byte[uploadedData.Length];
                uploadedData.CopyTo(this.dataproject.UploadedData, 0);
            }

            return true;
        }

        private bool ExecuteCommandPass()
        {
            object[] diagResult = this.comFmk.DisplayDialogBox(settings._PasswordDialogBox, null);

            try
            {
                // The second element of the dialog result is the password. A non-string value
                // stores null.
                string password = ((object[])diagResult[0])[1] as string;

                // Notify the event to FDT client with Parameter change event
                this.NotifyToFDTOnParameterChanged();

                // Store the password
                this.dataproject.Password = password;
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles IOC UploadFile for monitoring.
        /// </summary>
        /// <returns>true if timer is to be restarted, false otherwise.</returns>
        private bool ExecuteIOCUploadFile()
        {
            object[] returnValue = new object[2];

            // The timer thread and UI commands both call this method. The lock serialises uploads
            // and link updates.
            lock (this)
            {
                // The service is used when registered. Otherwise values are read from a local text
                // file, one byte per line, and any read or parse error is a failed upload.
                if (this.comFmk.GetParametersManager().Kernel.ServicesManager.SynchronousServiceRegistered("IOCUploadFile"))
                {
                    returnValue[0] = false;
                    try
                    {
                        if (this.comFmk.GetParametersManager().Kernel.ServicesManager.InitInternalService("IOCUploadFile", new object[0]))
                        {
                            returnValue = this.comFmk.GetParametersManager().Kernel.ServicesManager.ExecuteInternalService("IOCUploadFile", new object[0]);
                        }
                    }
                    catch
                    {
                        returnValue[0] = false;
                    }
                }
                else
                {
                    try
                    {
                        string[] lines = File.ReadAllLines("E:\\simulation.txt");
                        returnValue[1] = new byte[lines.Length];
                        for (int i = 0; i < lines.Length; i++)
                        {
                            ((byte[])returnValue[1])[i] = Convert.ToByte(lines[i]);
                        }

                        returnValue[0] = true;
                    }
                    catch
                    {
                        returnValue[0] = false;
                    }
                }

                if ((bool)returnValue[0])
                {
                    // Signals are decoded from the uploaded bytes by link order. A short buffer
                    // throws IndexOutOfRange and is ignored.
                    this.atvLogicBinaryCompiler.uploadedData = (byte[])returnValue[1];
                    try
                    {
                        int[] signalValues = this.atvLogicBinaryCompiler.FormatSignalsValue();

                        // Update the current links value in the dataproject.
                        this.dataproject.UpdateLinksValues(signalValues);

                        // Update the link value in the hmi.
                        this.hmi.UpdateSignalValue(this.GetLinksValue());
                    }
                    catch (IndexOutOfRangeException)
                    {
                        // upload not valid
                    }
                }
            }

            return (bool)returnValue[0];
        }

        /// <summary>
        /// Execute the HMI Part of the ctrl+command
        /// </summary>
        /// <param name="commandId">command on the keyboard</param>
        /// <returns>Indicates whether branch button menu is executed</returns>
        private bool ExecuteCommandHMI(string commandId)
        {
            // Set Hmi commands
            bool success = true;
            if (this.hmi != null)
            {
                ExecuteHmiCommand hmiDelegate = this.hmi.ExecuteHmiCommand;
                // Unknown commands go to the HMI. A non-bool result counts as success.
                object result = this.hmi.Invoke(hmiDelegate, new object[] { commandId });
                if (result is bool boolResult)
                {
                    success = boolResult;
                }
            }

            return success;
        }

        /// <summary>
        /// Check the program and the diagram
        /// </summary>
        /// <returns>true if the program and the diagram are the same</returns>
        public bool DiagramConsistentWithProgram()
        {
            bool isOk = true;
            bool boundariesCheckResult = false;   // Used to check whether the diagrams are empty or not.
            bool uploadBoundariesCheckResult = false;   // Used to check whether uploaded data is empty or not.
            // -1 means no binary was found. If both sides are missing they compare equal, and the
            // method returns true.
            int compiledDataLength = -1;          // Normal value of the AtvLogic binary.
            int uploadedDataLength = -1;           // Uploaded value of the AtvLogic binary.

            if (this.dataproject != null)
            {
                // Checking diagrams.
                if (this.hmi != null)
                {
                    bool diagramsFilled = false;

                    // Check all diagrams tab for available FBs.
                    foreach (WorkspaceFbd workspace in this.dataproject.Workspace)
                    {
                        if (this.hmi.IsDiagramEmpty((WorkspaceType)workspace.Type))
                        {
                            break;
                        }

                        diagramsFilled = true;
                    }

                    if (diagramsFilled)
                    {
                        return false;
                    }
                }

                if (this.dataproject.Compilereportdata != null)
                {
                    if (this.dataproject.Compilereportdata.Data != null)
                    {
                        byte[] loadedData = (byte[])this.dataproject.Compilereportdata.Data;
                        boundariesCheckResult = IsCompilEmpty(loadedData);
                        // Length is taken as the sum of the first two bytes, the same measure
                        // IsCompilEmpty uses.
                        compiledDataLength = loadedData[0] + loadedData[1]; // Highest number outside of the bytecode.
                    }
                }

                // Checking project
                if (this.dataproject.UploadedData != null)
                {
                    uploadBoundariesCheckResult = IsCompilEmpty(this.dataproject.UploadedData);
                    uploadedDataLength = this.dataproject.UploadedData[0] + this.dataproject.UploadedData[1];
                }

                // Two empty binaries count as consistent whatever their lengths.
                if (boundariesCheckResult == true && uploadBoundariesCheckResult == true)
                {
                    return true;
                }

                // Different lengths fail before any byte is compared.
                if (compiledDataLength != uploadedDataLength)
                {
                    return false;
                }

                if (compiledDataLength != -1 && uploadedDataLength != -1)
                {
                    // Compare size
                    int iteration = settings.compiledDataMinSize;
                    byte[] loadedData = (byte[])this.dataproject.Compilereportdata.Data;
                    while (loadedData[iteration] == this.dataproject.UploadedData[iteration] && iteration < uploadedDataLength - 1)
                    {
                        iteration += 1;
                    }

                    if (iteration < uploadedDataLength - 1)
                    {
                        isOk = false;
                    }
                }
            }

            return isOk;
        }

        /// <summary>
        /// Removes the non existent function blocks from diagram.
        /// </summary>
        private void RemoveNonExistantFBs()
        {
            // Preprocessing
            foreach (WorkspaceFbd workspace in this.dataproject.Workspace)
            {
                // Create List for items
                List<FunctionBlock> removeFb = new List<FunctionBlock>(workspace.ListInternalFunctionBlock.Count);
                List<FBLink> removeFbLink = new List<FBLink>(workspace.ListInternalLinks.Count);

                // Collect function blocks at illegal positions
                foreach (FunctionBlock fb in workspace.ListInternalFunctionBlock)
                {
                    // I/O blocks are exempt, since their Y coordinate is a row index rather than a
                    // drawing position.
                    if (fb.FunctionBlockParameter.Type != FunctionBlockParamType.AnalogInput && fb.FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteInput && fb.FunctionBlockParameter.Type != FunctionBlockParamType.AnalogOutput && fb.FunctionBlockParameter.Type != FunctionBlockParamType.DiscreteOutput)
                    {
                        if (!this.hmi.IsFunctionBlockAtPointLegal(fb.HmiParameters.Point, (WorkspaceType)workspace.Type))
                        {
                            removeFb.Add(fb);
                        }
                    }
                }

                // Clear the list items in dataproject information
                foreach (FunctionBlock fb in removeFb)
                {
                    workspace.ListInternalFunctionBlock.Remove(fb);
                }

                // Removing links
                foreach (FunctionBlock fb in removeFb)
                {
                    foreach (FBLink link in workspace.ListInternalLinks)
                    {
                        if (string.Equals(link.LinkParam.DestinationFB, fb.HmiParameters.Name) || string.Equals(link.LinkParam.OriginFB, fb.HmiParameters.Name))
                        {
                            removeFbLink.Add(link);
                        }
                    }
                }

                foreach (FBLink link in removeFbLink)
                {
                    workspace.ListInternalLinks.Remove(link);
                }
            }
        }

        /// <summary>
        /// Compile the Atv Logic to check if the compilation generate error
        /// </summary>
        /// <param name="isLoadFromDevice">whether the compilation is from device</param>
        /// <returns> true if there are no error, false otherwise</returns>
        private bool TryCompile(bool isLoadFromDevice)
        {
            // The select tool is turned off while compiling, because RemoveNonExistantFBs can
            // change what is shown. It is turned back on at the end.
            if (this.hmi != null)
            {
                // deactivate "select" mode button
                // otherwise newly added fbs and links withh fb positions will overlap each other
                this.hmi.ToggleSelectTool(false);
            }

            bool result = false;

            // Get param from catalog and the target
            DriveParameters compilationParameters = this.GenerateCompilationParameters();

            // Preprocessing
            if (this.hmi != null)
            {
                // Cleanup only runs with an HMI, because the legality of a position is asked from
                // the HMI.
                this.RemoveNonExistantFBs();
            }

            // Generate binary data
            this.dataproject.Compilereportdata = this.atvLogicBinaryCompiler.DoCompile(this.dataproject, compilationParameters, isLoadFromDevice);

            // Update showed erreur
            if (this.dataproject.Compilereportdata == null || this.dataproject.Compilereportdata.Data == null)
            {
                result = false;
            }
            else if (this.dataproject.Compilereportdata.ListError.Count > 0)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            // the diagrams in device and diagram might be erased, so there is difference between the empty settings. edit therefore is needed to correct that situation
            if (result)
            {
                if (IsCompilEmpty((byte[])this.dataproject.Compilereportdata.Data))
                {
                    this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EmptyProgram);
                }
                else
                {
                    this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EditableProgram);
                }
            }

            // Reactivate select option
            if (this.hmi != null)
            {
                this.hmi.ToggleSelectTool(true);
            }

            return result;
        }

        /// <summary>
        /// Launch Diagram decompilation process
        /// </summary>
        private void LaunchDecompilation()
        {
            // Testing if precondition for the decompilation are plausible
            if (this.dataproject.UploadedData != null)
            {
                // deactivate "select" mode button
                // otherwise newly added fbs and links withh fb positions will overlap each other
                this.hmi.ToggleSelectTool(false);

                DriveParameters compilationParameters = this.GenerateCompilationParameters();

                // Launch Decompilation process
                this.decompiler = new AtvLogicDecompiler(this.catalog.FunctionBlockIDDictionary, this.catalog.FunctionBlockDictionnary, compilationParameters);
                this.decompiler.Initialize();

                // Get password from the program
                string programPassword = string.Empty;
                // programPassword is filled by reference when the binary carries a password.
                bool ispasswordProtected = this.decompiler.PasswordExists(this.dataproject.UploadedData, ref programPassword);
                bool result = true;
                if (ispasswordProtected)
                {
                    this.dataproject.Password = programPassword;
                    // A rejected password clears both the project and the canvas, so nothing from
                    // the protected program stays loaded.
                    result = this.hmi.DisplayPasswordDialogConfiramtionOnLoad(null);
                }

                // Check password if protected else display message and leave.
                if (!result)
                {
                    // empty the dataproject
                    this.dataproject.Clear();

                    // Clear the diagram
                    this.hmi.DeleteAllFunctionBlocks();

                    return;
                }

                // Decompile Atv logic from data retrieved from drive
                this.decompiler.LaunchDecompilation(this.dataproject.UploadedData);

                // Save them into dataproject class
                this.dataproject.Clear();

                // Clear the diagram
                this.hmi.DeleteAllFunctionBlocks();

                if (ispasswordProtected)
                {
                    this.dataproject.Password = programPassword;
                }

                // Index 0, 1 and 2 are Pre, Post and Aux, matching GetWorkspaceTypeFromId.
                this.dataproject.Workspace[0].SetListInternalFunctionBlock(this.decompiler.FBlistPre);
                this.dataproject.Workspace[0].SetListInternalLinks(this.decompiler.LinkslistPre);
                this.dataproject.Workspace[1].SetListInternalFunctionBlock(this.decompiler.FBlistPost);
                this.dataproject.Workspace[1].SetListInternalLinks(this.decompiler.LinkslistPost);
                this.dataproject.Workspace[2].SetListInternalFunctionBlock(this.decompiler.FBlistAux);
                this.dataproject.Workspace[2].SetListInternalLinks(this.decompiler.LinkslistAux);

                // update the size of the workspace
                // Check each of the workspace
                PointF oldSize = this.hmi.GetDiagramSize(0);

                // Check if its greater than Pre
                if (this.decompiler.MaxXPre > this.dataproject.Workspace[0].Diagramsize.ToPointF().X)
                {
                    oldSize.X = this.decompiler.MaxXPre + 194;
                }

                if (this.decompiler.MaxYPre > this.dataproject.Workspace[0].Diagramsize.ToPointF().Y)
                {
                    oldSize.Y = this.decompiler.MaxYPre + 98;
                }

                // Check if there is an update in the workspace size
                if (oldSize != this.hmi.GetDiagramSize(0))
                {
                    this.hmi.ChangeWorkspaceSize(new SizeF(oldSize), WorkspaceType.Pre);
                    this.dataproject.ChangeWorkspaceSize(new SizeF(oldSize), 0);
                }

                oldSize = this.hmi.GetDiagramSize(1);

                if (this.decompiler.MaxXPost > this.dataproject.Workspace[1].Diagramsize.ToPointF().X)
                {
                    oldSize.X = this.decompiler.MaxXPost + 194;
                }

                if (this.decompiler.MaxYPost > this.dataproject.Workspace[1].Diagramsize.ToPointF().Y)
                {
                    oldSize.Y = this.decompiler.MaxYPost + 98;
                }

                // Check if there is an update in the workspace size
                if (oldSize != this.hmi.GetDiagramSize(1))
                {
                    this.hmi.ChangeWorkspaceSize(new SizeF(oldSize), WorkspaceType.Post);
                    this.dataproject.ChangeWorkspaceSize(new SizeF(oldSize), 1);
                }

                oldSize = this.hmi.GetDiagramSize(2);

                if (this.decompiler.MaxXAux > this.dataproject.Workspace[2].Diagramsize.ToPointF().X)
                {
                    oldSize.X = this.decompiler.MaxXAux + 194;
                }

                if (this.decompiler.MaxYAux > this.dataproject.Workspace[2].Diagramsize.ToPointF().Y)
                {
                    oldSize.Y = this.decompiler.MaxYAux + 98;
                }

                // Check if there is an update in the workspace size
                if (oldSize != this.hmi.GetDiagramSize(2))
                {
                    this.hmi.ChangeWorkspaceSize(new SizeF(oldSize), WorkspaceType.Aux);
                    this.dataproject.ChangeWorkspaceSize(new SizeF(oldSize), 2);
                }

                // Marking every tab as stale with upload set makes each tab rebuild its HMI
                // through AddNewFB, which places blocks, instead of ForceAddNewFB.
                this.TabUpdatedSinceLoad[0] = false;
                this.TabUpdatedSinceLoad[1] = false;
                this.TabUpdatedSinceLoad[2] = false;

                upload = true;

                // Only the visible tab is rebuilt now. Other tabs are rebuilt when
                // UpdateTabAfterLoad is called for them.
                this.UpdateTabAfterLoad(this.hmi.CurrentDiagramId());

                // Launch Reset Execution Order
                this.ResetExecutionOrder(false);

                // Update diagram cache
                this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EditableProgram);

                // Reactivate select mode after loading
                this.hmi.ToggleSelectTool(true);
            }
        }

        /// <summary>
        /// Display the confirmation for password
        /// </summary>
        /// <returns>the password dialog result</returns>
        private bool DisplayPasswordConfirmationBox()
        {
            // A project without a password returns false and shows no dialog.
            if (!string.IsNullOrEmpty(this.dataproject.Password))
            {
                object[] passwordresult = this.functionManager.DisplayComplexDialogBox("AtvLogicPasswordDialogBox", this.dataproject.Password);

                object diagarg;
                object otherparams;
                bool IsDisposedByFmk = false;

                try
                {
                    object[] res = (object[])passwordresult[0];
                    diagarg = res[0];
                    otherparams = res[1];
                    if (res[2] is bool boolret)
                    {
                        IsDisposedByFmk = boolret;
                    }
                }
                catch (IndexOutOfRangeException)
                {
                    diagarg = 0;
                    otherparams = false;
                }
                catch (InvalidCastException)
                {
                    diagarg = 0;
                    otherparams = false;
                }

                passwordresult = new object[] { diagarg, otherparams };

                // If not <the password ok button> aplies result
                if (!(bool)passwordresult[1])
                {
                    //// If not disposed by Fmk
                    if (!IsDisposedByFmk)
                    {
                        MsgConf title = new MsgConf(MsgIco.Information, MsgStyle.Title_Message, MsgBt.OK, "Incorrect Password");
                        this.functionManager.DisplayMessageDialogBox(title, new List<string> { "Loading Empty Project" });

                        //// Clear Atv Logic Data
                        this.Reset();
                    }
                    else
                    {
                        this.LoadOldDataproject();
                    }
                }

                return (bool)passwordresult[1];
            }

            return false;
        }

        /// <summary>
        /// Update Hmi data after the atv logic attribute has changed.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="attribute">attribute .</param>
        private void fbstAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // IDLE and ERR enable the run button. Only RUN switches the run/stop toggle.
            if (string.Equals(this.fbstAttribute.AsString(), "IDLE"))
            {
                this.hmi.ChangeRunButton(true);
            }
            else
            {
                this.hmi.ChangeRunButton(false);
            }

            if (string.Equals(this.fbstAttribute.AsString(), "ERR"))
            {
                this.hmi.ChangeRunButton(true);
            }

            if (string.Equals(this.fbstAttribute.AsString(), "RUN"))
            {
                this.hmi.UpdateRunButton(false);
            }
            else
            {
                this.hmi.UpdateRunButton(true);
            }
        }

        private void ProcessExecutionOrderOfConstantFBs()
        {
            // make the execution order of the constants 0
            foreach (WorkspaceFbd workspace in this.dataproject.Workspace)
            {
                foreach (FunctionBlock fB in workspace.ListInternalFunctionBlock)
                {
                    if (fB.FunctionBlockParameter.Type == FunctionBlockParamType.Constant)
                    {
                        // Constants are zeroed first, so OrderByExecutionOrder leaves them out
                        // when renumbering.
                        fB.FunctionBlockParameter.ExecuteOrder = 0;
                    }
                }

                // reorder the values
                string[] execOrderArray = OrderByExecutionOrder(workspace.ListInternalFunctionBlock);
                // Numbering restarts from the workspace's base counter, so gaps left by removed
                // blocks are closed.
                workspace.ResetNextExecutionNumber();
                foreach (string execOrder in execOrderArray)
                {
                    FunctionBlock updatingValue = workspace.GetFunctionBlockFromName(execOrder);
                    if (updatingValue != null)
                    {
                        updatingValue.FunctionBlockParameter.ExecuteOrder = workspace.NextExecutionNumber;
                        workspace.UpdateFunctionBlockFromName(execOrder, updatingValue);
                        workspace.NextExecutionNumber++;
                    }
                }
            }
        }

        /// <summary>
        /// Populates lists with virtual port ids.
        /// </summary>
        /// <param name="numberOfInputs">Number of input virtual ports.</param>
        /// <param name="numberOfOutputs">Number of output virtual ports.</param>
        private void PopulateUsedVirtualPortIds(int numberOfInputs, int numberOfOutputs)
        {
            // Accelerate performance by initizing lists size (based on the worst case)
            // Initialize once then clear up the shared list.
            if (this.usedPorts.Count == 0)
            {
                // The lists are created once and cleared on each call, so the dialog keeps the
                // same dictionary instance.
                this.usedPorts.Add(FunctionBlockParamType.AnalogInput, new List<int>(numberOfInputs));
                this.usedPorts.Add(FunctionBlockParamType.AnalogOutput, new List<int>(numberOfOutputs));
                this.usedPorts.Add(FunctionBlockParamType.DiscreteInput, new List<int>(numberOfInputs));
                this.usedPorts.Add(FunctionBlockParamType.DiscreteOutput, new List<int>(numberOfOutputs));
            }

            // Clear the list
            this.usedPorts[FunctionBlockParamType.AnalogInput].Clear();
            this.usedPorts[FunctionBlockParamType.AnalogOutput].Clear();
            this.usedPorts[FunctionBlockParamType.DiscreteInput].Clear();
            this.usedPorts[FunctionBlockParamType.DiscreteOutput].Clear();

            foreach (WorkspaceFbd workspace in this.dataproject.Workspace)
            {
                foreach (FunctionBlock fb in workspace.ListInternalFunctionBlock)
                {
                    // Find for Input/Output function blocks
                    if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogInput || fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput || fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput || fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                    {
                        // Find for IOType params in the fb
                        foreach (InputOutputParameterInternal internalParam in fb.ParametersList)
                        {
                            // Only numeric port ids are recorded. A duplicate id is recorded once
                            // per block.
                            if (internalParam.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters && string.IsNullOrEmpty(internalParam.ActualValue) == false && int.TryParse(internalParam.ActualValue, out int port))
                            {
                                // Add the port to the list
                                this.usedPorts[fb.FunctionBlockParameter.Type].Add(port);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load the old dataproject when needed.
        /// </summary>
        public void LoadOldDataproject()
        {
            if (!string.IsNullOrEmpty(this.oldSerializedDataproject))
            {
                this.DoLoad(this.oldSerializedDataproject);
            }
        }

        #region Public methods

        /// <summary>
        /// Gets the latest dataproject
        /// </summary>
        /// <returns>
        /// serialized dataproject
        /// </returns>
        public string DoSave()
        {
            string output;
            if (this.dataproject != null)
            {
                // Initiate compilation only if the program has changes as well as possible irregularities.
                if (this.dataproject.CurrentState == DataProject.ATVLogicStates.EmptyProgram)
                {
                    // Dataproject is empty.
                    if (this.dataproject.Compilereportdata != null)
                    {
                        // An empty project keeps no report, so a later save does not carry a stale
                        // binary.
                        this.dataproject.Compilereportdata = null;
                    }
                }
                else
                {
                    if (this.TryCompile(false))
                    {
                        if (this.hmi != null)
                        {
                            // After succesful compilation watchout and update variables as well
                            byte[] uploadedData = (byte[])this.dataproject.Compilereportdata.Data; // Get compiled data as uploaded
                            this.dataproject.UploadedData = new byte[uploadedData.Length];
                            uploadedData.CopyTo(this.dataproject.UploadedData, 0);
                        }
                    }
                    else
                    {
                        MsgConf title = new MsgConf(MsgIco.Failure, MsgStyle.Title_Message,  MsgBt.OK, Properties.Resources.FailedCompilationTitle);
                        this.comFmk.DisplayMessageDialogBox(title, new List<string> { Properties.Resources.AtvLogicDiagramInvalid + Environment.NewLine + Properties.Resources.CorrectAtvLogicDiagram });
                    }
                }

                // Save stamps the version before serialisation, so the exported text carries the
                // current major and minor version.
                this.dataproject.Save(settings.versionMajor, settings.versionMinor);
                output = this.dataproject.Serialise();
            }
            else
            {
                output = string.Empty;
            }

            return output;
        }

        /// <summary>
        /// Update the Dataproject with the serialized data passed
        /// </summary>
        /// <param name="loadedData">string of Atv Logic data</param>
        public void DoLoad(string loadedData)
        {
            // A null result from deserialisation leaves dataproject null, and nothing further is
            // done.
            this.dataproject = DataProject.Deserialise(loadedData);
            if (this.dataproject != null)
            {
                this.dataproject.Load();

                // The catalog and compiler must exist before TryCompile. DoInitCompiler also reads
                // the catalog for aux durations.
                this.DoInitCatalog();
                this.DoInitCompiler();

                // Check, Diagram and compiled data for discrepancies.
                if ((this.dataproject.Compilereportdata != null && this.dataproject.Compilereportdata.Data != null) || this.dataproject.UploadedData != null)
                {
                    // Validate compilation but not refresh again from hardware.
                    if (this.TryCompile(false))
                    {
                        if (this.DiagramConsistentWithProgram())
                        {
                            // set the datas according to the state of the program
                            if (IsCompilEmpty((byte[])this.dataproject.Compilereportdata.Data))
                            {
                                this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EmptyProgram);
                            }
                            else
                            {
                                this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EditableProgram);
                            }
                        }
                        else
                        {
                            this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.NotEditableProgram);
                        }
                    }
                    else
                    {
                        // compiled data invalid thus forcing load.
                        this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.NotCompiledProgram);
                    }
                }
                else if (this.dataproject.Compilereportdata != null)
                {
                    // Compile Report data available but no compiled data thus forcing app compilation.
                    if (this.TryCompile(false))
                    {
                        this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EmptyProgram);
                    }
                    else
                    {
                        this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.NotCompiledProgram);
                    }
                }
                else
                {
                    // Resets Atv Logic to the default settings.
                    // Compile report data not available
                    this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EmptyProgram);
                }

                // Constants get order 0, and the remaining blocks are renumbered 1..n in their
                // previous relative order.
                this.ProcessExecutionOrderOfConstantFBs();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void DoInit()
        {
            if (this.comFmk == null)
            {
                return;
            }

            this.DoInitCatalog();

            this.monitorData = new MonitorData();

            //// Gets the quantity of input or output block
            int.TryParse(this.catalog.TargetParameters[settings._target].TargetExecution.nbInputAnalogic, out int nbInputAnalog);
            int.TryParse(this.catalog.TargetParameters[settings._target].TargetExecution.nbInputLogical, out int nbInputLogical);
            int.TryParse(this.catalog.TargetParameters[settings._target].TargetExecution.nbOutputAnalogic, out int nbOutputAnalog);
            int.TryParse(this.catalog.TargetParameters[settings._target].TargetExecution.nbOutputLogical, out int nbOutputLogical);

            // The canvas needs one row per port on the larger side plus one. For example, 6 analog
            // and 10 logical inputs against 8 outputs gives 16, so the height is 17 cell heights.
            int nb = nbInputAnalog + nbInputLogical;

            if (nb < nbOutputAnalog + nbOutputLogical)
            {
                nb = nbOutputAnalog + nbOutputLogical;
            }

            float diagramHeight = settings.diagramSize.Height * (nb + 1);
            SizeF calculatedSize = new SizeF(settings.diagramSize.Width, diagramHeight);

            // An existing dataproject is kept. Reset sets it to null first so that a fresh one is
            // built.
            if (this.dataproject == null)
            {
                this.dataproject = new DataProject();
                this.dataproject.Initialize(calculatedSize);
            }

            // Initialization of user preference
            if (this.confuserpref == null)
            {
                this.confuserpref = new ConfUserPrefData();
            }

            this.confuserpref.Initialize();

            this.DoInitCompiler();

            if (this.dllManager == null)
            {
                // DLL manager initialization
                this.DoInitFBFromDLL();
            }

            this.GetAvailableParameters();
        }

        /// <summary>
        /// Clear All variables.
        /// </summary>
        public void DoRelease()
        {
            // Only the connection handler is detached. Other handlers stay attached.
            if (this.synchronizedAtt != null)
            {
                this.synchronizedAtt.ValueChanged -= this.OnConnectionStateChanged;
            }
        }
        #endregion Public methods

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="commandId">command on the keyboard</param>
        public bool ExecuteCommand(string commandId)
        {
            bool success = true;

            // Preferences Panel
            if (string.Equals(commandId, settings._Import))
            {
                success = this.ExecuteImportAtvLogic();
            }
            else if (string.Equals(commandId, settings._Export))
            {
                if (this.IfProgramExists())
                {
                    // Compilation before showing the dialogbox so that the user can check errors and warnings.
                    this.TryCompile(false);

                    // Compilation before executing the export
                    if (this.dataproject.CurrentState != DataProject.ATVLogicStates.EmptyProgram)
                    {
                        // Data is now assumed to be compiled, thus directly export
                        success = this.ExecuteExportAtvLogic();
                    }
                    else
                    {
                        this.DisplayEmptyMessage();
                    }
                }
                else
                {
                    this.DisplayEmptyMessage();
                }
            }
            else if (string.Equals(commandId, settings._PreferencesFunctionServicePanelId))
            {
                success = this.ExecuteCommandPref();
            }

            // Configure
            else if (string.Equals(commandId, settings._ConfigureFunctionServicePanelId))
            {
                success = this.ExecuteCommandConf();
            }

            // Undo action
            else if (string.Equals(commandId, settings._CancelFunctionServicePanelId))
            {
                // Undo always notifies the host, even when there was nothing to undo.
                this.undoRedo.Undo();
                this.hmi.UpdateCutCopyUI();

                // notify FD Client
                this.NotifyToFDTOnParameterChanged();
            }

            // Compile Application
            else if (string.Equals(commandId, settings._CheckApplicationPanelId))
            {
                success = this.ExecuteCommandComp();
            }
            else if (string.Equals(commandId, settings._ResetExecutionOrder))
            {
                this.ResetExecutionOrder(true);
            }
            else if (string.Equals(commandId, settings._PasswordOrder))
            {
                success = this.ExecuteCommandPass();
            }
            else if (string.Equals(commandId, settings._MonitorFunctionServiceId))
            {
                success = this.ExecuteIOCUploadFile();
            }
            else
            {
                success = this.ExecuteCommandHMI(commandId);
            }

            return success;
        }

        private void DisplayEmptyMessage()
        {
            this.comFmk.DisplayMessageDialogBox(new MsgConf(MsgIco.Failure, MsgStyle.Title_Message, MsgBt.OK, Properties.Resources.EmptyProjectMessage_Title), new List<string> { Properties.Resources.EmptyProjectMessage });
        }

        #region IController Members

        /// <summary>
        /// Change UI labels culture.
        /// </summary>
        /// <param name="cultureInfo">culture info.</param>
        public void ChangeUICulture(CultureInfo cultureInfo)
        {
        }

        /// <summary>
        /// Determine if we can upload data.
        /// </summary>
        /// <returns>true if we can upload.</returns>
        public bool CanUpload()
        {
            return true;
        }

        /// <summary>
        /// Method called at the end of the upload.
        /// </summary>
        /// <returns>boolean indicating method success.</returns>
        public bool AfterUpload()
        {
            if (this.hmi != null && this.disableHmi)
            {
                this.LaunchDecompilation();

                bool isConn = false;
                if (string.Equals(this.synchronizedAtt.AsString(), SYNCHRONIZED_VALUE))
                {
                    isConn = true;
                }
                else if (string.Equals(this.synchronizedAtt.AsString(), NOT_SYNCHRONIZED_VALUE))
                {
                    isConn = false;
                }

                if (isConn)
                {
                    if (string.Equals(this.fbstAttribute.AsString(), "ERR"))
                    {
                        this.hmi.ChangeRunButton(true);
                    }
                    else
                    {
                        this.hmi.ChangeRunButton(false);
                    }

                    if (string.Equals(this.fbstAttribute.AsString(), "RUN"))
                    {
                        this.hmi.UpdateRunButton(false);
                    }
                    else
                    {
                        this.hmi.UpdateRunButton(true);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Upload ATVLogic data from drive.
        /// </summary>
        /// <param name="arguments">arguments.</param>
        /// <returns>binary data compiled.</returns>
        public object[] UploadDrive(object[] arguments)
        {
            this.disableHmi = false;
            if (arguments != null && this.dataproject != null)
            {
                // Update Uploaded data for the dataproject
                byte[] uploadedData = (byte[])arguments[0];
                this.dataproject.UploadedData = new byte[uploadedData.Length];
                uploadedData.CopyTo(this.dataproject.UploadedData, 0);
                // A project marked invalid is compiled against device data before comparing.
                if (this.dataproject.CurrentState == DataProject.ATVLogicStates.NotCompiledProgram)
                {
                    // Possible Problem in the bytecode thus verification is needed.
                    this.TryCompile(true);
                }

                if (!this.DiagramConsistentWithProgram())
                {
                    if (this.hmi != null)
                    {
                        // If the diagram in the current tab is edited, then undo later could result to problems in the UI.
                        this.hmi.HideExecutionOrderPanel();
                        this.hmi.UpdateCutCopyUI(false);
                        this.hmi.UpdatePasteUI(this.CanPasteElements);
                    }

                    // If the compile Data is empty then disable the editing
                    if (IsCompilEmpty(this.dataproject.UploadedData))
                    {
                        this.dataproject.Clear();
                        if (this.hmi != null)
                        {
                            // Clear the diagram
                            this.hmi.DeleteAllFunctionBlocks();
                            if (this.undoRedo != null)
                            {
                                this.undoRedo.ResetBuffer();
                                this.hmi.UpdateUndoUI(false);
                            }
                        }

                        this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EmptyProgram);
                    }
                    else
                    {
                        this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.NotEditableProgram);
                        this.disableHmi = true;
                    }

                    if (this.hmi != null && this.undoRedo != null)
                    {
                        this.undoRedo.ResetBuffer();
                        this.hmi.UpdateUndoUI(false);
                    }

                    return arguments;
                }
                else if (!(this.dataproject.Compilereportdata != null && this.dataproject.Compilereportdata.Data != null))   // Equals edit but empty drive data
                {
                    this.TryCompile(true);
                }

                if (this.DiagramConsistentWithProgram())
                {
                    // set the datas according to the state of the program
                    if (IsCompilEmpty(this.dataproject.UploadedData))
                    {
                        this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EmptyProgram);
                    }
                    else
                    {
                        this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.EditableProgram);
                    }
                }
                else
                {
                    this.dataproject.SetVariablesToState((int)DataProject.ATVLogicStates.NotEditableProgram);
                    this.disableHmi = true;
                }
            }

            if (this.undoRedo != null && this.hmi != null)
            {
                this.undoRedo.ResetBuffer();
                this.hmi.UpdateUndoUI(false);
            }

            return arguments;
        }

        /// <summary>
        /// Determines whether we can download.
        /// </summary>
        /// <returns>true if we can download.</returns>
        public bool CanDownload()
        {
            bool canDownload = true;
            // Download is blocked when the project does not compile. A null project is allowed.
            if (this.dataproject != null && !this.TryCompile(false))
            {
                canDownload = false;
            }

            return canDownload;
        }

        public bool AfterDownload()
        {
            return true;
        }

        /// <summary>
        /// method that downloads data to drive.
        /// </summary>
        /// <param name="arguments">arguments.</param>
        /// <returns>array.</returns>
        public object[] DownloadDrive(object[] arguments)
        {
            object[] result = new object[1];

            // An empty diagram with uploaded data sends the uploaded binary back unchanged.
            // Otherwise a fresh compile is sent, even one with errors.
            if (this.dataproject.IsEmpty() && this.dataproject.UploadedData != null)
            {
                result[0] = this.dataproject.UploadedData;
            }
            else
            {
                // Get param from catalog and the target
                DriveParameters compilationParameters = this.GenerateCompilationParameters();
                this.dataproject.Compilereportdata = this.atvLogicBinaryCompiler.DoCompile(this.dataproject, compilationParameters, false);
                result[0] = this.dataproject.Compilereportdata.Data;
            }

            return result;
        }

        /// <summary>
        /// Method called when export is finished.
        /// </summary>
        /// <returns>true if success.</returns>
        public bool AfterExport()
        {
            return true;
        }

        /// <summary>
        /// Method called when import is finished.
        /// </summary>
        /// <returns>true if success.</returns>
        public bool AfterImport()
        {
            return true;
        }

        /// <summary>
        /// Determine if we can export.
        /// </summary>
        /// <returns>true if we can export.</returns>
        public bool CanExport()
        {
            bool canExport = true;
            // Export recompiles only when the project is flagged invalid.
            if (this.dataproject != null && this.dataproject.CurrentState == DataProject.ATVLogicStates.NotCompiledProgram)
            {
                if (!this.TryCompile(false))
                {
                    this.functionManager = this.comFmk.GetParametersManager().Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, this.comFmk.GetParametersManager().Kernel.DomainId));
                    if (null != this.functionManager)
                    {
                        this.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1023");
                    }

                    canExport = false;
                }
            }

            return canExport;
        }

        /// <summary>
        /// Determines whether we can import data.
        /// </summary>
        /// <returns>true if we can import.</returns>
        public bool CanImport()
        {
            return true;
        }

        /// <summary>
        /// Indicates whether a program exists.
        /// </summary>
        /// <returns>true if the dataproject is not empty.</returns>
        public bool IfProgramExists()
        {
            bool exists;
            if (this.dataproject.CurrentState.Equals(DataProject.ATVLogicStates.EmptyProgram))
            {
                exists = false;
            }
            else
            {
                exists = true;
            }

            return exists;
        }

        /// <summary>
        /// Indicates whether the drive is running.
        /// </summary>
        /// <returns>true if the drive is running.</returns>
        public bool IsFunctionExecuted()
        {
            return this.hmi.DriveIsRunning();
        }

        /// <summary>
        /// Refreshes the FBST attribute reference.
        /// </summary>
        public void PreCheck()
        {
            // The FBST reference is re-read from the RAM configuration. It is left unchanged when
            // the configuration is missing.
            IConfiguration config = this.comFmk.GetParametersManager().parameterManagerPort.GetElement(_CONFIG_PATH) as IConfiguration;
            if (config != null)
            {
                this.fbstAttribute = config.GetParameter("FBST").GetAttribute("Value");
            }
        }

        /// <summary>
        /// Stops the function if running and clears the program.
        /// </summary>
        /// <returns>true if the cleared program compiled successfully.</returns>
        public bool RemoveAll()
        {
            // The first call fills the FBST reference if RunParametersInit never did.
            if (this.fbstAttribute == null)
            {
                this.PreCheck();
            }

            // A running program is stopped first. The status is read again, because the stop may
            // not have taken effect.
            if (string.Equals(this.fbstAttribute.AsString(), "RUN"))
            {
                this.PutDriveInRun(false);
            }

            bool success;
            if (!string.Equals(this.fbstAttribute.AsString(), "RUN"))
            {
                this.dataproject.Clear();
                if (this.hmi != null)
                {
                    this.hmi.DeleteAllFunctionBlocks();
                    this.hmi.HideExecutionOrderPanel();
                    this.hmi.UpdateCutCopyUI(false);
                    this.hmi.UpdatePasteUI(this.CanPasteElements);
                    if (this.undoRedo != null)
                    {
                        this.undoRedo.ResetBuffer();
                        this.hmi.UpdateUndoUI(false);
                    }
                }

                if (this.dataproject.Compilereportdata != null)
                {
                    this.dataproject.Compilereportdata = null;
                }

                // Compiling the cleared project resets the state to Empty.
                success = this.TryCompile(false);
            }
            else
            {
                success = false;
            }

            return success;
        }
        #endregion IController Members

        #region Properties

        /// <summary>
        /// Gets the current BooleanFalseLinkArgbColor.
        /// </summary>
        public int BooleanFalseLinkArgbColor => this.confuserpref.BooleanFalseLinkColor;

        /// <summary>
        /// Gets the current BooleanTrueLinkArgbColor.
        /// </summary>
        public int BooleanTrueLinkArgbColor => this.confuserpref.BooleanTrueLinkColor;

        #endregion Properties

        #region Monitoring

        /// <summary>
        /// Retrieves the display of monitored parameter.
        /// </summary>
        /// <param name="paramID">Monitored parameter's code.</param>
        /// <returns>Display of the monitored parameter.</returns>
        public int GetMonitoringDisplay(string paramID)
        {
            int display = -1;

            // If M00x monitoring parameter
            if (paramID.StartsWith("M00", StringComparison.Ordinal))
            {
                int monitoringIndex = int.MaxValue;
                // "M003" gives index 3, stored at slot 2 of the 8-slot arrays. The display default
                // is 10 for each slot.
                int.TryParse(paramID.Substring(3, 1), out monitoringIndex);

                //// if valid int
                if (monitoringIndex != int.MaxValue)
                {
                    if (this.dataproject.MonitoringDisplay == null)
                    {
                        // The display array is created on first use. The comment array is not
                        // created here.
                        this.dataproject.MonitoringDisplay = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };
                    }

                    display = this.dataproject.MonitoringDisplay[monitoringIndex - 1];
                }
            }

            return display;
        }

        /// <summary>
        /// Retrieves the comment for a given M00x monitoring paramter.
        /// </summary>
        /// <param name="parameterName">Machine code of the M00x monitor parameter.</param>
        /// <returns>Comment of the M00x monitor parameter.</returns>
        public string GetMonitoringComment(string parameterName)
        {
            string comment = string.Empty;

            // If M00x monitoring parameter
            if (parameterName != null && parameterName.StartsWith("M00", StringComparison.Ordinal))
            {
                int monitoringIndex = int.MaxValue;
                int.TryParse(parameterName.Substring(3, 1), out monitoringIndex);

                //// if valid int
                if (monitoringIndex != int.MaxValue)
                {
                    if (this.dataproject.MonitoringDisplay == null)
                    {
                        this.dataproject.MonitoringDisplay = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };
                    }

                    comment = this.dataproject.MonitoringComment[monitoringIndex - 1];
                }
            }

            return comment;
        }

        /// <summary>
        /// Updates the display of the monitored parameter.
        /// </summary>
        /// <param name="paramName">Monitored parameter's code.</param>
        /// <param name="display">Display to update.</param>
        public void SetMonitoringDisplay(string paramName, int display)
        {
            int monitoringIndex = int.MaxValue;
            int.TryParse(paramName.Substring(3, 1), out monitoringIndex);

            //// if valid int
            if (monitoringIndex != int.MaxValue)
            {
                if (this.dataproject.MonitoringDisplay == null)
                {
                    this.dataproject.MonitoringDisplay = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };
                }

                this.dataproject.MonitoringDisplay[monitoringIndex - 1] = display;
            }
        }

        /// <summary>
        /// Returns the monitoring parameter to put on the data grid.
        /// </summary>
        /// <param name="parameterName">Machine code of the parameter.</param>
        /// <returns>Monitoring parameter.</returns>
        public MonitoringHMIParameter GetMonitoringParameter(string parameterName)
        {
            MonitoringHMIParameter mParameterHMI = new MonitoringHMIParameter();

            MonitoringParameter mParameter = this.monitorData.GetParameter(parameterName);

            if (mParameter != null)
            {
                mParameterHMI = MonitoringTransformParamToHMI(mParameter);
            }

            return mParameterHMI;
        }

        /// <summary>
        /// Sets a parameter on the device.
        /// </summary>
        /// <param name="parameterId">Machine code of the parameter.</param>
        /// <param name="newValue">New value for the monitoring.</param>
        public void MonitoringParameterChange(string parameterId, object newValue)
        {
            IParameter parameter = this.monitorData.MonitoredData.GetParameter(parameterId);
            IAttribute attribute = parameter.GetAttribute("Value");
            IExtendedAttribute editing = parameter.GetAttribute("editing");

            object[] success = null;

            try
            {
                editing.ChangeFrom(this, true);
                success = this.comFmk.GetParametersManager().Kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", PMServicesType.ComparisonAgainstDevice, attribute, newValue.ToString(), this);
            }
            catch (Exception)
            {
            }

            editing.ChangeFrom(this, false);

            // On a failed write, the grid shows the last known value again.
            if (success != null && !(bool)success[0])
            {
                MonitoringParameter mParameter = this.monitorData.GetParameter(parameterId);
                if (mParameter != null)
                {
                    this.hmi.MonitoringDataGridRefreshDisplay(parameterId, mParameter.Value, this.GetMonitoringDisplay(parameterId));
                }
            }
        }

        /// <summary>
        /// Updates the dataproject with the new value.
        /// </summary>
        /// <param name="parameterName">Machine code of the monitoring parameter.</param>
        /// <param name="comment">Comment to put.</param>
        public void UpdateM00xComment(string parameterName, string comment)
        {
            // If M00x monitoring parameter
            if (parameterName.StartsWith("M00", StringComparison.Ordinal))
            {
                int monitoringIndex = int.MaxValue;
                int.TryParse(parameterName.Substring(3, 1), out monitoringIndex);

                //// if valid int
                if (monitoringIndex != int.MaxValue)
                {
                    this.dataproject.MonitoringComment[monitoringIndex - 1] = comment;
                }
            }
        }

        /// <summary>
        /// Deletes a monitoring parameter.
        /// </summary>
        /// <param name="parameterId">Machine code of the parameter.</param>
        public void DeleteMonitoringParameter(string parameterId)
        {
            MonitoringParameter mParameter = this.monitorData.GetParameter(parameterId);

            if (mParameter != null)
            {
                IParameter parameter = this.monitorData.MonitoredData.GetParameter(parameterId);
                parameter.GetAttribute("Value").ValueChanged -= this.Monitoring_ValueChanged;
                this.monitorData.Parameters.Remove(mParameter);
                this.dataproject.CurrentParametersList.Remove(parameterId);

                // Revert the M comment(description) to default description when removing paramter monitoring.
                this.UpdateM00xComment(parameterId, string.Empty);
                this.monitorData.DeleteMonitoringParameter(parameter);
            }
        }

        /// <summary>
        /// Adds a monitoring parameter.
        /// </summary>
        /// <param name="parameterId">Machine code of the parameter.</param>
        /// <returns>true if the parameter is added, false otherwise.</returns>
        public bool AddMonitoringParameter(string parameterId)
        {
            bool success = this.monitorData.AddMonitoringParameter(parameterId);

            if (success)
            {
                this.monitorData.MonitoredData.GetParameter(parameterId).GetAttribute("Value").ValueChanged += this.Monitoring_ValueChanged;
                this.dataproject.CurrentParametersList.Add(parameterId);
            }

            return success;
        }

        /// <summary>
        /// Initializes the hmi with monitoring parameters.
        /// </summary>
        private void MonitoringInitializeHmi()
        {
            Collection<MonitoringHMIParameter> hmiParameters = new Collection<MonitoringHMIParameter>();

            for (int i = 0; i < this.monitorData.Parameters.Count; i++)
            {
                // DoEvents keeps the UI responsive while the handler is attached to each
                // parameter.
                Application.DoEvents();

                MonitoringHMIParameter hmiParameter = new MonitoringHMIParameter
                {
                    Code = this.monitorData.Parameters[i].Code,
                    Label = this.monitorData.Parameters[i].Label,
                    Value = this.monitorData.Parameters[i].Value
                };

                hmiParameters.Add(hmiParameter);
                this.monitorData.MonitoredData.GetParameter(hmiParameter.Code).GetAttribute("Value").ValueChanged += this.Monitoring_ValueChanged;
            }

            this.hmi.InitializeMonitoringDatagrid(hmiParameters, this.dataproject.MonitoringComment, this.dataproject.MonitoringDisplay);
        }

        /// <summary>
        /// Sends the value information to the hmi display.
        /// </summary>
        /// <param name="sender">Attribute that changed.</param>
        /// <param name="attribute">New value.</param>
        private void Monitoring_ValueChanged(object sender, IAttribute attribute)
        {
            string code = attribute.Parent.Id;

            this.monitorData.RefreshParameter(code);

            // Changes this class caused itself are not echoed back to the grid.
            if (sender != this)
            {
                MonitoringParameter mParameter = this.monitorData.GetParameter(code);

                if (mParameter != null)
                {
                    // For M00x values, when PCD has the CommunicationProtected bit set and the
                    // matching "_Protect" entry is hidden, the value is shown as 0.
                    if (code.ToUpper().StartsWith("M00"))
                    {
                        if (this.hmiProtectedParametersConfig == null)
                        {
                            this.hmiProtectedParametersConfig = this.comFmk.GetParametersManager().GetModel("DeviceParameters").GetConfiguration("HMI_PROTECTED_PARAMETERS");
                        }

                        if (this.pcdValueAttribute == null)
                        {
                            this.pcdValueAttribute = this.ramConfiguration.GetParameter("PCD").GetAttribute("Value");
                        }

                        // 0x0200 is tested as a flag, so other protection bits do not affect the
                        // result.
                        if (this.hmiProtectedParametersConfig != null && this.pcdValueAttribute != null && ((ushort)this.pcdValueAttribute.AsObject() & (int)PCDState.CommunicationProtected) == (int)PCDState.CommunicationProtected)
                        {
                            IParameter protectParameter = this.hmiProtectedParametersConfig.GetParameter(code.ToUpper() + "_Protect");

                            if (protectParameter != null)
                            {
                                IExtendedAttribute hidden = protectParameter.GetAttribute("Hidden");

                                if (hidden != null && hidden.AsBoolean())
                                {
                                    mParameter.Value = 0;
                                }
                            }
                        }
                    }

                    this.hmi.MonitoringDataGridRefreshDisplay(code, mParameter.Value, this.GetMonitoringDisplay(code));
                }
            }
        }

        /// <summary>
        /// Transforms the Monitoring parameter into Monitoring HMI parameter.
        /// </summary>
        /// <param name="parameter">Parameter to transform.</param>
        /// <returns>HMI Monitoring parameter.</returns>
        private static MonitoringHMIParameter MonitoringTransformParamToHMI(MonitoringParameter parameter)
        {
            MonitoringHMIParameter hmiParameter = null;

            if (parameter != null)
            {
                hmiParameter = new MonitoringHMIParameter
                {
                    Code = parameter.Code,
                    Label = parameter.Label,
                    Value = parameter.Value
                };
            }

            return hmiParameter;
        }

        /// <summary>
        /// Refreshes monitoring values.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">Event arguments.</param>
        private void monitoringRefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.ExecuteIOCUploadFile();
        }

        #endregion Monitoring

        #region simulation

        /// <summary>
        /// Start the simulation.
        /// </summary>
        public void StartSimulation()
        {
            // Create containers for logical function blocks
            this.preLogicalFunctionBlocks = new Dictionary<string, object>(this.dataproject.Workspace[0].ListInternalFunctionBlock.Count);
            this.postLogicalFunctionBlocks = new Dictionary<string, object>(this.dataproject.Workspace[1].ListInternalFunctionBlock.Count);
            this.auxLogicalFunctionBlocks = new Dictionary<string, object>(this.dataproject.Workspace[2].ListInternalFunctionBlock.Count);

            // Build Function Block list for logical simulation
            this.BuildLogicalFunctionBlocks();

            // Initialize the input states
            this.ToggleInput(string.Empty, 0, false);
            this.ToggleInput(string.Empty, 1, false);
            this.ToggleInput(string.Empty, 2, false);
        }

        /// <summary>
        /// Update the input fb value.
        /// </summary>
        /// <param name="inputFunctionBlockName">input function block name.</param>
        /// <param name="workspaceId">workspace id.</param>
        /// <param name="newValue">new value.</param>
        public void ToggleInput(string inputFunctionBlockName, int workspaceId, bool newValue)
        {
            // Check first if the FB to toggle is part of the diagram. Return if not present.
            Dictionary<string, object> logicalFunctionBlocks = null;

            // Find the right workspace.
            switch (GetWorkspaceTypeFromId(workspaceId))
            {
                case WorkspaceType.Pre:
                {
                    logicalFunctionBlocks = this.preLogicalFunctionBlocks;
                    break;
                }

                case WorkspaceType.Post:
                {
                    logicalFunctionBlocks = this.postLogicalFunctionBlocks;
                    break;
                }

                case WorkspaceType.Aux:
                {
                    logicalFunctionBlocks = this.auxLogicalFunctionBlocks;
                    break;
                }
            }

            if (logicalFunctionBlocks != null)
            {
                foreach (FunctionBlock fb in this.dataproject.Workspace[workspaceId].ListInternalFunctionBlock)
                {
                    // Find if the function block to toggle is there.
                    if (string.Equals(inputFunctionBlockName, fb.HmiParameters.Name) && fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput && logicalFunctionBlocks.ContainsKey(inputFunctionBlockName))
                    {
                        if (logicalFunctionBlocks[inputFunctionBlockName] is DiscreteInput discreteInput)
                        {
                            // Find the port of the current function block
                            string virtualPortValue = this.GetVirtualPortValue(inputFunctionBlockName, workspaceId);
                            if (!string.IsNullOrEmpty(virtualPortValue))
                            {
                                // Toggle the value
                                int portId = int.Parse(virtualPortValue, CultureInfo.InvariantCulture);
                                discreteInput.Output = this.inputStates.ToggleDiscreteInput(workspaceId, portId);
                            }
                        }
                    }
                }

                List<FunctionBlock> allProcessedOutputFBs = new List<FunctionBlock>(this.dataproject.Workspace[workspaceId].ListInternalFunctionBlock.Count);
                List<FunctionBlock> orderedList = new List<FunctionBlock>(this.dataproject.Workspace[workspaceId].ListInternalFunctionBlock);
                foreach (FunctionBlock fb in this.dataproject.Workspace[workspaceId].ListInternalFunctionBlock)
                {
                    // Store the output function blocks.
                    if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.AnalogOutput || fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                    {
                        allProcessedOutputFBs.Add(fb);
                    }
                }

                // Sort the process function blocks taking the execution order into account.
                orderedList.Sort(new FunctionBlockComparer());

                // Five passes of evaluation let values travel through up to five chained blocks,
                // whatever the execution order.
                for (int i = 0; i < 5; i++)
                {
                    // Process all the processable function blocks.
                    this.ProcessFunctionBlocks(workspaceId, orderedList, logicalFunctionBlocks);

                    // Process the output function blocks.
                    this.SetOutputFunctionBlockValues(workspaceId, allProcessedOutputFBs, logicalFunctionBlocks);
                }

                PrintSimulationResult(orderedList, logicalFunctionBlocks);

                // Update the link values.
                this.UpdateLinkValues(logicalFunctionBlocks, workspaceId);
            }
        }

        /// <summary>
        /// Update the link values.
        /// </summary>
        /// <param name="logicalFunctionBlocks">processed logical function blocks.</param>
        /// <param name="workspaceId">workspace id.</param>
        private void UpdateLinkValues(Dictionary<string, object> logicalFunctionBlocks, int workspaceId)
        {
            foreach (string fbName in logicalFunctionBlocks.Keys)
            {
                // Update IOLs
                if (logicalFunctionBlocks[fbName] is DiscreteInput discreteInput)
                {
                    foreach (FBLink link in this.dataproject.Workspace[workspaceId].ListInternalLinks)
                    {
                        if (string.Equals(link.LinkParam.OriginFB, fbName))
                        {
                            link.LinkParam.UpdateValue(discreteInput.Output ? 1 : 0);
                        }
                    }
                }
                else if (logicalFunctionBlocks[fbName] is AndFunctionBlock andFunctionBlock)
                {
                    // Update ANDs
                    foreach (FBLink link in this.dataproject.Workspace[workspaceId].ListInternalLinks)
                    {
                        if (string.Equals(link.LinkParam.OriginFB, fbName))
                        {
                            link.LinkParam.UpdateValue(andFunctionBlock.Output ? 1 : 0);
                        }
                    }
                }
                else if (logicalFunctionBlocks[fbName] is BooleanConstant booleanConstant)
                {
                    // Logical Constants
                    foreach (FBLink link in this.dataproject.Workspace[workspaceId].ListInternalLinks)
                    {
                        if (string.Equals(link.LinkParam.OriginFB, fbName))
                        {
                            link.LinkParam.UpdateValue(booleanConstant.Value ? 1 : 0);
                        }
                    }
                }
            }

            // Update Hmi Links
            Collection<SignalsByWorkspace> signalValues = this.GetLinksValue();
            this.hmi.UpdateSignalValue(signalValues);
        }

        /// <summary>
        /// Process all the processable function blocks.
        /// </summary>
        /// <param name="workspaceId">workspace id.</param>
        /// <param name="functionBlocks">function block list.</param>
        /// <param name="logicalFunctionBlocks">logical function block list.</param>
        private void ProcessFunctionBlocks(int workspaceId, List<FunctionBlock> functionBlocks, Dictionary<string, object> logicalFunctionBlocks)
        {
            foreach (FunctionBlock fb in functionBlocks)
            {
                // Start processing only from the functions with exec orders.
                if (fb.FunctionBlockParameter.ExecuteOrder > 0)
                {
                    List<FunctionBlock> inputFBList = new List<FunctionBlock>(this.dataproject.Workspace[workspaceId].ListInternalFunctionBlock.Count);
                    foreach (FBLink link in this.dataproject.Workspace[workspaceId].ListInternalLinks)
                    {
                        // Get all the source function blocks
                        if (string.Equals(link.LinkParam.DestinationFB, fb.HmiParameters.Name))
                        {
                            inputFBList.Add(this.dataproject.Workspace[workspaceId].GetFunctionBlockFromName(link.LinkParam.OriginFB));
                        }
                    }

                    // Sort the input taking the execution order into account.
                    inputFBList.Sort(new FunctionBlockComparer());

                    AndFunctionBlock andFunctionBlock = null;

                    if (logicalFunctionBlocks.ContainsKey(fb.HmiParameters.Name) && logicalFunctionBlocks[fb.HmiParameters.Name] is AndFunctionBlock temp)
                    {
                        andFunctionBlock = temp;
                    }

                    foreach (FunctionBlock input in inputFBList)
                    {
                        if (logicalFunctionBlocks.ContainsKey(input.HmiParameters.Name))
                        {
                            // Process values based from the simple functions.
                            this.ProcessAndFunctionBlock(workspaceId, logicalFunctionBlocks, fb, andFunctionBlock, input);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Procses the AND function blocks in the diagram.
        /// </summary>
        /// <param name="workspaceId">workspace id which the function block resides in.</param>
        /// <param name="logicalFunctionBlocks">all logical function blocks.</param>
        /// <param name="functionBlock">current function block.</param>
        /// <param name="andFunctionBlock">current and logic function block.</param>
        /// <param name="sourceFunctionBlock">source function block.</param>
        private void ProcessAndFunctionBlock(int workspaceId, Dictionary<string, object> logicalFunctionBlocks, FunctionBlock functionBlock, AndFunctionBlock andFunctionBlock, FunctionBlock sourceFunctionBlock)
        {
            if (andFunctionBlock != null)
            {
                if (logicalFunctionBlocks[sourceFunctionBlock.HmiParameters.Name] is DiscreteInput discreteInput)
                {
                    foreach (FBLink link in this.dataproject.Workspace[workspaceId].ListInternalLinks)
                    {
                        if (string.Equals(link.LinkParam.DestinationFB, functionBlock.HmiParameters.Name) && string.Equals(link.LinkParam.OriginFB, sourceFunctionBlock.HmiParameters.Name))
                        {
                            // More than 1 fb is outputting to the current function block.
                            switch (link.LinkParam.DestinationPort)
                            {
                                case "i1":
                                    andFunctionBlock.Input1 = discreteInput.Output;
                                    break;
                                case "i2":
                                    andFunctionBlock.Input2 = discreteInput.Output;
                                    break;
                                case "i3":
                                    andFunctionBlock.Input3 = discreteInput.Output;
                                    break;
                                case "i4":
                                    andFunctionBlock.Input4 = discreteInput.Output;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else if (logicalFunctionBlocks[sourceFunctionBlock.HmiParameters.Name] is AndFunctionBlock existingAndFunctionBlock)
                {
                    foreach (FBLink link in this.dataproject.Workspace[workspaceId].ListInternalLinks)
                    {
                        if (string.Equals(link.LinkParam.DestinationFB, functionBlock.HmiParameters.Name) && string.Equals(link.LinkParam.OriginFB, sourceFunctionBlock.HmiParameters.Name))
                        {
                            // More than 1 fb is outputting to the current function block.
                            switch (link.LinkParam.DestinationPort)
                            {
                                case "i1":
                                    andFunctionBlock.Input1 = existingAndFunctionBlock.Output;
                                    break;
                                case "i2":
                                    andFunctionBlock.Input2 = existingAndFunctionBlock.Output;
                                    break;
                                case "i3":
                                    andFunctionBlock.Input3 = existingAndFunctionBlock.Output;
                                    break;
                                case "i4":
                                    andFunctionBlock.Input4 = existingAndFunctionBlock.Output;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hook for inspecting the processed simulation results.
        /// </summary>
        /// <param name="functionBlocks">function blocks.</param>
        /// <param name="logicalFunctionBlocks">logical function blocks.</param>
        private static void PrintSimulationResult(List<FunctionBlock> functionBlocks, Dictionary<string, object> logicalFunctionBlocks)
        {
        }

        /// <summary>
        /// Updates the output function blocks.
        /// </summary>
        /// <param name="workspaceId">workspace id.</param>
        /// <param name="outputFunctionBlocks">output function blocks.</param>
        /// <param name="logicalFunctionBlocks">logical function blocks.</param>
        private void SetOutputFunctionBlockValues(int workspaceId, List<FunctionBlock> outputFunctionBlocks, Dictionary<string, object> logicalFunctionBlocks)
        {
            foreach (FunctionBlock outputFb in outputFunctionBlocks)
            {
                // Set only to the available inputs.
                foreach (FBLink link in this.dataproject.Workspace[workspaceId].ListInternalLinks)
                {
                    if (string.Equals(link.LinkParam.DestinationFB, outputFb.HmiParameters.Name) && logicalFunctionBlocks.ContainsKey(outputFb.HmiParameters.Name))
                    {
                        // Only discrete outputs fed by an AND get a value. Other sources leave the
                        // output unchanged.
                        if (logicalFunctionBlocks[outputFb.HmiParameters.Name] is DiscreteOutput discreteOutput && logicalFunctionBlocks.ContainsKey(link.LinkParam.OriginFB))
                        {
                            if (logicalFunctionBlocks[link.LinkParam.OriginFB] is AndFunctionBlock andFunctionBlock)
                            {
                                discreteOutput.Input = andFunctionBlock.Output;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds all virtual function blocks for logical processing.
        /// </summary>
        private void BuildLogicalFunctionBlocks()
        {
            for (int i = 0; i < this.dataproject.Workspace.Count; i++)
            {
                WorkspaceType workspaceType = GetWorkspaceTypeFromId(i);
                Dictionary<string, object> logicalFunctionBlocks = null;

                switch (workspaceType)
                {
                    case WorkspaceType.Pre:
                        logicalFunctionBlocks = this.preLogicalFunctionBlocks;
                        break;
                    case WorkspaceType.Post:
                        logicalFunctionBlocks = this.postLogicalFunctionBlocks;
                        break;
                    case WorkspaceType.Aux:
                        logicalFunctionBlocks = this.auxLogicalFunctionBlocks;
                        break;
                }

                if (logicalFunctionBlocks != null)
                {
                    foreach (FunctionBlock fb in this.dataproject.Workspace[i].ListInternalFunctionBlock)
                    {
                        // Add all function blocks: Io fbs, assignations and ands
                        if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteInput)
                        {
                            DiscreteInput input = new DiscreteInput();
                            logicalFunctionBlocks.Add(fb.HmiParameters.Name, input);

                            // Check also the value of the inputs
                            int inputPort = int.Parse(this.GetVirtualPortValue(fb.HmiParameters.Name, i));
                            input.Output = this.inputStates.GetDiscreteInput(i, inputPort);
                        }
                        else if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.DiscreteOutput)
                        {
                            logicalFunctionBlocks.Add(fb.HmiParameters.Name, new DiscreteOutput());
                        }
                        else if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.NonConstant)
                        {
                            // Different assignation types have been added.
                            if (string.Equals(fb.FunctionBlockParameter.Name, AndFunctionBlock.Name))
                            {
                                logicalFunctionBlocks.Add(fb.HmiParameters.Name, new AndFunctionBlock());
                            }
                        }
                        else if (fb.FunctionBlockParameter.Type == FunctionBlockParamType.Constant)
                        {
                            BooleanConstant bool_constant = new BooleanConstant();
                            // Constants named other than CTE_False or CTE_True stay at the default
                            // value.
                            if (string.Equals(fb.FunctionBlockParameter.Name, "CTE_False"))
                            {
                                bool_constant.Value = false;
                            }
                            else if (string.Equals(fb.FunctionBlockParameter.Name, "CTE_True"))
                            {
                                bool_constant.Value = true;
                            }

                            logicalFunctionBlocks.Add(fb.HmiParameters.Name, bool_constant);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the function blocks according to execution order.
        /// </summary>
        /// <param name="dataproject">dataproject to sort.</param>
        /// <param name="workspaceType">workspace type.</param>
        private void SortFunctionBlocksByExecutionOrder(DataProject dataproject, WorkspaceFbd.WorkspaceType workspaceType)
        {
            // This casts the enum to a workspace index and sorts in place, the same way
            // OrderByExecutionOrder does.
            Collection<FunctionBlock> functionBlocks = dataproject.GetFunctionBlocks((int)workspaceType);
            for (int i = 0; i < functionBlocks.Count; i++)
            {
                if (functionBlocks[i].FunctionBlockParameter.ExecuteOrder != 0)
                {
                    for (int j = i; j < functionBlocks.Count; j++)
                    {
                        if (functionBlocks[j].FunctionBlockParameter.ExecuteOrder != 0 && functionBlocks[j].FunctionBlockParameter.ExecuteOrder < functionBlocks[i].FunctionBlockParameter.ExecuteOrder)
                        {
                            FunctionBlock temp = functionBlocks[i];
                            functionBlocks[i] = functionBlocks[j];
                            functionBlocks[j] = temp;
                        }
                    }
                }
            }
        }

        #endregion simulation

        /// <summary>
        /// Gets the parameter id from the parameter value.
        /// </summary>
        /// <param name="parameterValue">Parameter value.</param>
        /// <returns>Parameter id.</returns>
        private static string GetParameterId(string parameterValue)
        {
            string parameterId = string.Empty;
            // The id is the text before the first " : ". A value without the separator is returned
            // whole.
            string[] outputPort = parameterValue.Split(new string[] { " : " }, StringSplitOptions.RemoveEmptyEntries);
            if (outputPort.Length > 0)
            {
                parameterId = outputPort[0];
            }

            return parameterId;
        }

        /// <summary>
        /// Updates the parameter value for the current configurations based on an existing parameter id.
        /// </summary>
        /// <param name="parameterId">parameter id.</param>
        /// <param name="newValue">new value.</param>
        /// <returns>true if success, false otherwise.</returns>
        private bool UpdateParameterValue(string parameterId, string newValue)
        {
            bool success = false;

            // Do not update the value if the parameter id is invalid and the current configuration obj is null.
            if (string.IsNullOrEmpty(parameterId) || this.ramConfiguration == null)
            {
                return success;
            }

            IParameter parameter = this.ramConfiguration.GetParameter(parameterId);
            if (parameter != null)
            {
                // Update the param in device ram config.
                IExtendedAttribute attr = parameter.GetAttribute("Value");

                // If empty, then set to the default none value.
                if (string.IsNullOrEmpty(newValue))
                {
                    List<string> allowedValues = GetPossibleValuesOfEditionAttribute(attr);
                    attr.ChangeFromDisplayedString(this, allowedValues[0]);
                }
                else
                {
                    // only update when the label is not the same as the current one.
                    if (!string.Equals(attr.AsDisplayedValue(), newValue))
                    {
                        success = attr.ChangeFromDisplayedString(this, newValue);
                    }
                    else
                    {
                        success = true;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Updates LA values to host device if matching pair.
        /// </summary>
        /// <param name="adlContainerId">Machine code of the ADL container.</param>
        /// <param name="logicalAddress">Logical address to set.</param>
        private bool UpdateLogicalAddress(string adlContainerId, string logicalAddress)
        {
            bool success = false;
            if (string.IsNullOrEmpty(adlContainerId) || string.IsNullOrEmpty(logicalAddress))
            {
                return success;
            }

            // Both inputs have a two-character prefix, with hex after it: "LA0A" gives container
            // 10 and parameter "LA10", and "0x1F" writes "31".
            if (int.TryParse(adlContainerId.Substring(2), NumberStyles.HexNumber, null, out int containerId)
                && int.TryParse(logicalAddress.Substring(2), NumberStyles.HexNumber, null, out int laValue))
            {
                // construct param name
                string paramId = "LA" + containerId.ToString("D2", CultureInfo.InvariantCulture);
                success = this.UpdateParameterValue(paramId, laValue.ToString(CultureInfo.InvariantCulture));
            }

            return success;
        }

        private void UpdateLogicalAddressesBeforeExport()
        {
            this.dataproject.LogicalAddresses.Clear();

            if (this.ramConfiguration != null)
            {
                foreach (string adlId in this.adlList)
                {
                    IParameter logicalAddress;
                    if ((logicalAddress = this.ramConfiguration.GetParameter(adlId)) != null)
                    {
                        IExtendedAttribute attr = logicalAddress.GetAttribute("Value");
                        IAttribute hexValue;
                        if ((hexValue = attr) != null)
                        {
                            // Addresses are stored as "0x" plus hex, the same form the import
                            // parses.
                            string hexString = "0x" + hexValue.AsHexString();
                            AdlContainerLogicalAddress laData = new AdlContainerLogicalAddress
                            {
                                AdlContainer = adlId,
                                LogicalAddress = hexString
                            };
                            this.dataproject.LogicalAddresses.Add(laData);
                        }
                    }
                }
            }
        }

        private void UpdateLogicalAddressOnImport()
        {
            if (this.dataproject.LogicalAddresses != null && this.dataproject.LogicalAddresses.Count > 0)
            {
                foreach (AdlContainerLogicalAddress logicalAddress in this.dataproject.LogicalAddresses)
                {
                    if (int.TryParse(logicalAddress.AdlContainer.Substring(2), NumberStyles.HexNumber, null, out int containerValue)
                        && int.TryParse(logicalAddress.LogicalAddress.Substring(2), NumberStyles.HexNumber, null, out int laValue))
                    {
                        // construct param name
                        string paramId = "LA" + containerValue.ToString("D2", CultureInfo.InvariantCulture);
                        this.UpdateParameterValue(paramId, laValue.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        private Dictionary<string, string> GetAdlContainerAssosciations()
        {
            // With no RAM configuration, an empty map is returned and the dialog shows no ADL
            // entries.
            Dictionary<string, string> adlContainerAssosciation = new Dictionary<string, string>(this.adlList.Length);
            if (this.ramConfiguration == null)
            {
                return adlContainerAssosciation;
            }

            foreach (string adlId in this.adlList)
            {
                IParameter logicalAddress;
                if ((logicalAddress = this.ramConfiguration.GetParameter(adlId)) != null)
                {
                    IExtendedAttribute attr = logicalAddress.GetAttribute("Value");
                    IAttribute hexValue;
                    if ((hexValue = attr) != null)
                    {
                        adlContainerAssosciation.Add(adlId, "0x" + hexValue.AsHexString());
                    }
                }
            }

            return adlContainerAssosciation;
        }
        #endregion private methods

        #region Delegates
        /// <summary>
        /// Delegate for set preferences.
        /// </summary>
        /// <param name="displayGrid">display grid.</param>
        /// <param name="displayComment">display comment.</param>
        /// <param name="displayNumber">display number.</param>
        /// <param name="gridSize">grid size.</param>
        /// <param name="zoomAutoHide">zoom auto hide.</param>
        /// <param name="zoom">zoom size.</param>
        public delegate void ISetHmiPreferences(bool displayGrid, bool displayComment, bool displayNumber, float gridSize, bool zoomAutoHide, int zoom);

        public delegate bool ExecuteHmiCommand(string commandId);
        #endregion Delegates

        #region Enumerations

        [Flags]
        private enum PCDState
        {
            None = 0,
            KeypadProtected = 0x0002,
            ModbusProtected = 0x0008,
            CANopenProtected = 0x0040,
            CommunicationProtected = 0x0200
        }
        #endregion Enumerations
    }
}
