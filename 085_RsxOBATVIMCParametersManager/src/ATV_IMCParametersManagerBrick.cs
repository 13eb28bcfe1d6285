/*
 * Keeps a pool of spare parameters in a SLOT group and assigns them as numbered MW parameters in
 * six MW groups, moving them back to the pool when released. PostInitializing resolves the groups,
 * hooks value-change events on the pool, and moves back into the MW groups any pooled parameter
 * that still carries an MW address and mnemo. AddParameter and RemoveParameter, and their range
 * versions, all go through MoveParameterFromOriginGroupToDestGroup. That method copies one
 * parameter into every destination group, strips it from every origin group and rewrites its Mnemo
 * attribute. RetrieveGroups must have run first, because every move reads the two group arrays it
 * fills.
 */
namespace RsxOBATV_IMCParametersManager
{
	using System;
	using System.Collections.Generic;
    using System.Linq;
    using System.Collections;

    [Serializable]
    public class ATV_IMCParametersManagerBrick : ATV71Dtm.Services.Common.ParametersManagerTools.RsxParametersManagerBrick
    {
        /// <summary>
        /// Caps the span that AddParameterRange walks and is the threshold above which
        /// RemoveParameterRange stops walking every index and scans the group instead.
        /// </summary>
        protected const int _maxMWParameters =        300;
        /// <summary>
        /// Inclusive bounds on mbAddress values that RestoreSavedValue treats as saved MW
        /// assignments.
        /// </summary>
        protected const int _minMWParameterIndex = 1;
        protected const int _maxMWParameterIndex = 60000;

        protected const string _UI_OWNER_ID_NAME_PROPERTY = "UI_OWNER_ID_NAME_PROPERTY";
        protected readonly String[] _ATV_IMC_MWParameters_GroupPath = new String[] { 
                                                                "MDL#DeviceParameters|GRP#ParametersListDataSources.TVPS3.MWParameters",
                                                                "MDL#DeviceParameters|GRP#ParametersListDataSources.TVMenu.MWParameters",
                                                                "MDL#DeviceParameters|GRP#ModbusSL_DownloadDevice",
                                                                "MDL#DeviceParameters|GRP#ModbusSL_UploadDevice",
                                                                "MDL#DeviceParameters|GRP#ModbusSL_RefreshDevice", 
                                                                "MDL#DeviceParameters|GRP#ModbusSL_WriteSynchronizedParameter"
                                                                                                        };

        protected const string _OB_DEVICE_PATH = "{0}#{1}#DeviceModule.DD.Device";
        protected const string _OB_PM_path = "{0}#DEV#Drive$DEV#{1}#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Single-element array holding the pool group, so it can be passed where the move helpers
        /// expect an array of groups.
        /// </summary>
        protected ParametersManager.Valorizations.Groups.IGroup[] SLOTParameters_group;
        /// <summary>
        /// One entry per path in _ATV_IMC_MWParameters_GroupPath, in the same order; an entry is
        /// null if GetElement found nothing of type IGroup at that path.
        /// </summary>
        protected ParametersManager.Valorizations.Groups.IGroup[] MWParameters_group;
        protected const string _ATV_IMC_SLOTParameters_GroupPath = "MDL#DeviceParameters|GRP#SLOTParameters";

        /// <summary>
        /// Pads the index to at least three digits: 7 gives "MW007", 42 gives "MW042", 1500 gives
        /// "MW1500".
        /// </summary>
        protected const string _MWMnemo_Format = "MW{0:D3}";
        
        /// <summary>
        /// Wraps the base flag that ParameterValueHasChanged reads to decide whether a value change
        /// marks the data set as modified.
        /// </summary>
        private bool InhibateUpdate
        {
            get { return bInhibateAttributeValueChangedEvent; }
            set { bInhibateAttributeValueChangedEvent = value; }
        }
        /// <summary>
        /// The order matters: the groups must exist before anything reads them. Handlers are
        /// attached while every parameter still sits in the pool, so parameters that
        /// RestoreSavedValue then moves are already hooked.
        /// </summary>
        protected override void PostInitializing()
        {
            base.PostInitializing();

            RetrieveGroups();
            RegisterAllParametersValue(SLOTParameters_group);
            RestoreSavedValue();
        }

        /// <summary>
        /// After the base loads the model, InitializeMembers runs so the members reflect the new
        /// model.
        /// </summary>
        public override void LoadModelFromResource(string modelBuffer, string modelDataBuffer)
        {
            base.LoadModelFromResource(modelBuffer, modelDataBuffer);

            base.InitializeMembers();

        }

        public override void LoadModelsFromFiles(IList<string> modelFilePathsList, IList<string> modelDataBuffersList)
        {
            base.LoadModelsFromFiles(modelFilePathsList, modelDataBuffersList);

            base.InitializeMembers();
        }

        private void RetrieveGroups()
        {
            // The `as` cast yields null rather than throwing if the path does not resolve to an
            // IGroup.
            SLOTParameters_group = new ParametersManager.Valorizations.Groups.IGroup[1] { GetElement(_ATV_IMC_SLOTParameters_GroupPath) as ParametersManager.Valorizations.Groups.IGroup };
            MWParameters_group = new ParametersManager.Valorizations.Groups.IGroup[_ATV_IMC_MWParameters_GroupPath.Length ];

            int nIndex = 0;
            foreach (string strPath in _ATV_IMC_MWParameters_GroupPath)
            {
                MWParameters_group[nIndex] = GetElement(strPath) as ParametersManager.Valorizations.Groups.IGroup;
                nIndex++;
            }
        }

        /// <summary>
        /// Adds MW parameters from lowerRange upward, stopping at the first failure. The span is
        /// capped at _maxMWParameters and the loop is inclusive, so lower=10, upper=20 adds
        /// MW010..MW020 (11 items), and lower=1, upper=1000 adds indices 1..301. If upper is below
        /// lower the loop does not run and the result is true.
        /// </summary>
        public bool AddParameterRange(int lowerRange, int upperRange)
        {
            bool bRVal = true;

            int paramRangeLength = Math.Min(upperRange - lowerRange, _maxMWParameters);
            if (MWParameters_group != null)
            {
                // The bound is lowerRange + paramRangeLength, not upperRange, so the cap from the
                // line above is applied.
                for (int i = lowerRange; i <= lowerRange + paramRangeLength; i++)
                {
                    bRVal = AddParameter(i);
                    if (!bRVal) break;
                }
            }
            else
                bRVal = false;
            return bRVal;
        }

        /// <summary>
        /// For spans up to _maxMWParameters every index is tried, and the result reflects only the
        /// last RemoveParameter call. Wider spans remove only the indices found in the first MW
        /// group with an mbAddress in range and a non-empty mnemo; if none are found, the result is
        /// true.
        /// </summary>
        public bool RemoveParameterRange(int lowerRange, int upperRange)
        {
            bool bRVal = true;

            if (MWParameters_group != null)
            {
                if (upperRange - lowerRange <= _maxMWParameters)
                {
                    for (int i = lowerRange; i <= upperRange; i++)
                    {
                        bRVal = RemoveParameter(i);
                    }
                }
                else
                {
                    IList<int> paramlist = RetrieveIndexParametersFromGroup(MWParameters_group[0], lowerRange, upperRange);
                    foreach (int i in paramlist)
                    {
                        bRVal = RemoveParameter(i);
                    }
                }
            }
            else
                bRVal = false;
            return bRVal;
        }

        /// <summary>
        /// Lazily yields the mnemo strings for min..max inclusive; nothing is formatted until
        /// enumerated, and the sequence is empty when max is below min.
        /// </summary>
        public static System.Collections.IEnumerable _GetMWEnumeration(int min, int max)
        {
            for (int i = min; i <= max; i++)
                yield return string.Format(_MWMnemo_Format, i);
        }


        /// <summary>
        /// Takes the first parameter of the pool and assigns it the mnemo for mnemoIndex. Returns
        /// false when no parameter could be found or taken. If an MW group already holds that
        /// mnemo, the existing parameter is left as is and the result is true.
        /// </summary>
        public bool AddParameter(int mnemoIndex)
        {
            bool bRVal = true;
            string mnemo = string.Format(_MWMnemo_Format, mnemoIndex);
            MoveParameterFromOriginGroupToDestGroupResult result = MoveParameterFromOriginGroupToDestGroup(SLOTParameters_group, MWParameters_group, mnemo, OperationModeBit.MnemoUsedOnDestGroup);

            if (result.copiedParameter != null)
            {
                // True only when the parameter was newly taken from the pool; an existing MW
                // parameter keeps its address, label and value.
                if (result.parameterCopiedFromOriginGroup)
                {
                    ParametersManager.Valorizations.Parameters.IParameter copiedParameter = result.copiedParameter;
                    ParametersManager.Valorizations.Attributes.IExtendedAttribute paramMaddress = copiedParameter.GetAttribute("mbAddress");
                    paramMaddress.ChangeFrom(this, mnemoIndex);
                    ParametersManager.Valorizations.Attributes.IExtendedAttribute paramName = copiedParameter.GetAttribute("LongLabel");
                    paramName.ChangeFrom(this, string.Empty);
                    ParametersManager.Valorizations.Attributes.IExtendedAttribute paramvalue = copiedParameter.GetAttribute("Value");
                    // Setting Value to 0 fires ValueChanged; the flag stops
                    // ParameterValueHasChanged from marking the data set modified for this reset,
                    // and it is cleared right after.
                    InhibateUpdate = true;
                    paramvalue.ChangeFrom(this, 0);
                    InhibateUpdate = false;
                }
            }
            else
                bRVal = false;
            return bRVal;
        }

        /// <summary>
        /// Looks up the mnemo in the MW groups, puts the first match back into the pool and clears
        /// its Mnemo; returns false when no MW group holds that mnemo.
        /// </summary>
        public bool RemoveParameter(int mnemoIndex)
        {
            bool bRVal = true;
            string mnemo = string.Format(_MWMnemo_Format, mnemoIndex);
            MoveParameterFromOriginGroupToDestGroupResult result = MoveParameterFromOriginGroupToDestGroup(MWParameters_group, SLOTParameters_group, mnemo, OperationModeBit.MnemoUsedOnOriginGroup);
            if (result.copiedParameter == null)
            {
                bRVal = false;
            }
            return bRVal;
        }

        /// <summary>
        /// Subscribes ParameterValueHasChanged to each parameter's Value attribute. A parameter
        /// without one makes the result false but does not stop the loop.
        /// </summary>
        protected bool RegisterAllParametersValue(ParametersManager.Valorizations.Groups.IGroup[] groups)
        {
            bool bRVal = true;

            foreach (ParametersManager.Valorizations.Groups.IGroup group in groups)
            {
                foreach (ParametersManager.Valorizations.Parameters.IParameter param in group.GetParameters())
                {
                    ParametersManager.Valorizations.Attributes.IExtendedAttribute valueAttr = param.GetAttribute("Value");
                    if (valueAttr != null)
                    {
                        valueAttr.ValueChanged += new ParametersManager.Valorizations.Attributes.IAttributeValueChangedHandler(this.ParameterValueHasChanged);
                    }
                    else
                        bRVal = false;
                }
            }
            return bRVal;
        }

        /// <summary>
        /// Runs InitializeMembers on every value change, but marks the data set modified only when
        /// InhibateUpdate is false.
        /// </summary>
        protected virtual void ParameterValueHasChanged(object sender, ParametersManager.Valorizations.Attributes.IAttribute attribute)
        {
            base.InitializeMembers();

            if (!InhibateUpdate)
            {
                this.SetDataSetModified();
            }
        }

        #region Dispose
        /// <summary>
        /// Detaches the handler only from parameters currently in the pool group. Removing a newly
        /// built delegate works because C# delegate removal matches on target and method.
        /// </summary>
        protected override void Releasing()
        {
            if (SLOTParameters_group != null)
            {
                foreach (ParametersManager.Valorizations.Groups.IGroup group in SLOTParameters_group)
                {
                    foreach (ParametersManager.Valorizations.Parameters.IParameter param in group.GetParameters())
                    {
                        ParametersManager.Valorizations.Attributes.IExtendedAttribute valueAttr = param.GetAttribute("Value");
                        if (valueAttr != null)
                        {
                            valueAttr.ValueChanged -= new ParametersManager.Valorizations.Attributes.IAttributeValueChangedHandler(this.ParameterValueHasChanged);
                        }
                    }
                }
            }
            base.Releasing();
        }

        #endregion
        
        /// <summary>
        /// Finds pool parameters whose mbAddress is in 1..60000 and whose Mnemo is non-empty, and
        /// moves each into the MW groups by its formatted mnemo. Returns true if any were found.
        /// With both flags set, a mnemo already in an MW group is skipped, and otherwise the match
        /// is found in the pool by mnemo, not by taking the first parameter.
        /// </summary>
        protected bool RestoreSavedValue()
        {
            bool bRVal = false;
            IList<int> paramlist = RetrieveIndexParametersFromGroup(SLOTParameters_group[0], _minMWParameterIndex, _maxMWParameterIndex);
            foreach (int i in paramlist)
            {
                MoveParameterFromOriginGroupToDestGroup(SLOTParameters_group, MWParameters_group,
                                                        string.Format(_MWMnemo_Format, i),
                                                        OperationModeBit.MnemoUsedOnOriginGroup | OperationModeBit.MnemoUsedOnDestGroup);
            }
            bRVal = paramlist.Count > 0;
            return bRVal;
        }

        /// <summary>
        /// Returns the parameter found and whether it was removed from the origin groups. The flag
        /// is false when the destination lookup matched, and then the origin is left untouched.
        /// OriginGroup and DestGroup must be non-null, because their lengths are read before
        /// anything else.
        /// </summary>
        protected MoveParameterFromOriginGroupToDestGroupResult MoveParameterFromOriginGroupToDestGroup(ParametersManager.Valorizations.Groups.IGroup[] OriginGroup, ParametersManager.Valorizations.Groups.IGroup[] DestGroup, string Mnemo, OperationModeBit CopyMode)
        {

            // Records, per destination group, whether it already holds the mnemo, so the add pass
            // can skip that group.
            bool[] allreadyExist = new bool[Math.Max(OriginGroup.Length, DestGroup.Length)];
            bool bRemoveSucceed = true;
            int index = 0;
            ParametersManager.Valorizations.Parameters.IParameter copiedParameter = null;
            if (OriginGroup.Length > 0 || DestGroup.Length > 0)
            {
                if ((CopyMode & OperationModeBit.MnemoUsedOnDestGroup) == OperationModeBit.MnemoUsedOnDestGroup)
                {
                    index = 0;
                    // Each pass overwrites copiedParameter, so after the loop it holds the lookup
                    // from the last destination group, while any earlier match has already cleared
                    // bRemoveSucceed.
                    foreach (ParametersManager.Valorizations.Groups.IGroup group in DestGroup)
                    {
                        copiedParameter = GetParameterFromGroupAccordingMnemo(group, Mnemo);
                        if (copiedParameter != null)
                        {
                            allreadyExist[index++] = true;
                            bRemoveSucceed = false;
                        }
                    }
                }

                // Reached with no destination match, or when the mode skips the destination check.
                // Origin groups are searched in order and the first hit wins.
                if (copiedParameter == null)
                {
                    foreach (ParametersManager.Valorizations.Groups.IGroup group in OriginGroup)
                    {
                        if ((CopyMode & OperationModeBit.MnemoUsedOnOriginGroup) == OperationModeBit.MnemoUsedOnOriginGroup)
                        {
                            copiedParameter = GetParameterFromGroupAccordingMnemo(group, Mnemo);
                        }
                        else
                        {
                            // Without MnemoUsedOnOriginGroup any parameter will do, so the first
                            // one in the group is taken.
                            copiedParameter = GetFirstParameterFromGroup(group);
                        }
                        if (copiedParameter != null)
                            break;
                    }
                }
                if (copiedParameter != null)
                {
                    index = 0;

                    foreach (ParametersManager.Valorizations.Groups.IGroup group in DestGroup)
                    {
                        if (!allreadyExist[index++])
                        {
                            group.AddParameter(copiedParameter, copiedParameter.Id);
                        }
                    }
                    // Only a parameter taken from the origin is removed there and gets its Mnemo
                    // rewritten: set to the mnemo when it now serves as an MW parameter, or
                    // cleared when it returns to the pool.
                    if (bRemoveSucceed)
                    {
                        foreach (ParametersManager.Valorizations.Groups.IGroup group in OriginGroup)
                        {
                            group.RemoveParameter(copiedParameter.Id);
                        }
                        ParametersManager.Valorizations.Attributes.IExtendedAttribute paramMnemoAttr = copiedParameter.GetAttribute("Mnemo");
                        if ((CopyMode & OperationModeBit.MnemoUsedOnDestGroup) == OperationModeBit.MnemoUsedOnDestGroup)
                        {
                            paramMnemoAttr.ChangeFrom(this, Mnemo);
                        }
                        else
                        {
                            paramMnemoAttr.ChangeFrom(this, string.Empty);
                        }
                    }
                }
            }
            return new MoveParameterFromOriginGroupToDestGroupResult(copiedParameter, bRemoveSucceed);
        }

        /// <summary>
        /// Returns, in group enumeration order, the mbAddress of each parameter whose address is
        /// within the inclusive bounds and whose Mnemo is non-empty. Parameters sharing an address
        /// each add an entry.
        /// </summary>
        protected List<int> RetrieveIndexParametersFromGroup(ParametersManager.Valorizations.Groups.IGroup group, int paramLowerIndex, int paramUpperIndex)
        {
            List<int> paramIndexlist = new List<int>();
            ParametersManager.Valorizations.Attributes.IExtendedAttribute paramMaddressAttr;

            foreach (ParametersManager.Valorizations.Parameters.IParameter param in group.GetParameters())
            {
                paramMaddressAttr = param.GetAttribute("mbAddress");
                if (paramMaddressAttr != null)
                {
                    // Unboxing to ushort requires the attribute object to be a boxed ushort; any
                    // other boxed type throws InvalidCastException.
                    ushort index = (ushort)paramMaddressAttr.AsObject();
                    if (paramLowerIndex <= index && index <= paramUpperIndex)
                    {
                        ParametersManager.Valorizations.Attributes.IAttribute paramMnemoAttr = param.GetAttribute("Mnemo");
                        if (paramMnemoAttr != null)
                        {
                            if (!string.IsNullOrEmpty(paramMnemoAttr.AsString()))
                            {
                                paramIndexlist.Add(index);
                            }

                        }
                    }

                }
            }

            return paramIndexlist;
        }
        
        /// <summary>
        /// Linear search returning the first parameter whose Mnemo equals the argument, or null. It
        /// calls AsString on the Mnemo attribute without a null check, so every parameter in the
        /// group must have one.
        /// </summary>
        protected ParametersManager.Valorizations.Parameters.IParameter GetParameterFromGroupAccordingMnemo(ParametersManager.Valorizations.Groups.IGroup group, string Mnemo)
        {
            ParametersManager.Valorizations.Parameters.IParameter parameterFound = null;
            ParametersManager.Valorizations.Attributes.IExtendedAttribute paramMnemoAttr;
            foreach (ParametersManager.Valorizations.Parameters.IParameter param in group.GetParameters())
            {
                paramMnemoAttr = param.GetAttribute("Mnemo");
                if (paramMnemoAttr.AsString() == Mnemo)
                {
                    parameterFound = param;
                    break;
                }
            }
            return parameterFound;

        }

        /// <summary>
        /// Returns the first parameter the group enumerates, or null for an empty group.
        /// </summary>
        protected ParametersManager.Valorizations.Parameters.IParameter GetFirstParameterFromGroup(ParametersManager.Valorizations.Groups.IGroup group)
        {
            ParametersManager.Valorizations.Parameters.IParameter parameterFound = null;

            foreach (ParametersManager.Valorizations.Parameters.IParameter param in group.GetParameters())
            {
                parameterFound = param;
                break;
            }
            return parameterFound;
        }
        
         /// <summary>
         /// Result of a move: the parameter found (null if none) and whether it was taken out of
         /// the origin groups.
         /// </summary>
         protected struct MoveParameterFromOriginGroupToDestGroupResult
        {
            public readonly ParametersManager.Valorizations.Parameters.IParameter copiedParameter;
            public readonly bool parameterCopiedFromOriginGroup;

            public MoveParameterFromOriginGroupToDestGroupResult(ParametersManager.Valorizations.Parameters.IParameter copiedParameter, bool parameterCopiedFromOriginGroup)
            {
                this.copiedParameter = copiedParameter;
                this.parameterCopiedFromOriginGroup = parameterCopiedFromOriginGroup;
            }
        }

        /// <summary>
        /// Flags that can be combined. MnemoUsedOnDestGroup checks the destination for the mnemo
        /// first and, after a move, writes it to the Mnemo attribute. MnemoUsedOnOriginGroup
        /// selects the origin parameter by mnemo instead of taking the first.
        /// </summary>
        [Flags]
        protected enum OperationModeBit
        {
            MnemoUsedOnOriginGroup = 0x1,
            MnemoUsedOnDestGroup = 0x2
        }

    }
}
