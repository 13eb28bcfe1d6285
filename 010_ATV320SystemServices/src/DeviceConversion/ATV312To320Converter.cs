/*
 * Converts an ATV312 drive configuration into an ATV320 configuration. DoConvert first checks that
 * both configurations exist, then runs a fixed sequence of per-function steps. Each step sets
 * CurrentFunction, reads source values, and copies, renames or recalculates them into the target,
 * then records the source ids it handled through UpdateConvertedParametersList. Several steps
 * report values they cannot map through MessageLogger with a resource message. A last pass copies
 * every remaining source parameter that is neither in ConvertedParamList nor on an exclusion list,
 * so it must run after all function steps.
 */
using System.Collections.Generic;
using ATH2xxSystemServices.DeviceConversion;
using ATV320SystemServices.Properties;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;

namespace ATV320SystemServices.DeviceConversion
{
    /// <summary>
    /// Converter For ATV312 to ATV320
    /// </summary>
    internal class ATV312To320Converter : ATV312To320ConverterBase
    {
        #region Constructors

        /// <summary>
        /// Hands the device, argument array and conversion logger to the base class unchanged; this
        /// class adds no state of its own beyond two constant-like strings.
        /// </summary>
        public ATV312To320Converter(IDeviceBrick systemDevice, object[] arguments, IDeviceConversionLogger logger)
        : base(systemDevice, arguments, logger)
        {
        }

        #endregion

        #region Private data members

        /// <summary>
        /// Source value that the reference steps keep as-is, writing "AIV1" explicitly instead of
        /// copying it.
        /// </summary>
        private readonly string VALUE_AIV1 = "AIV1";
        /// <summary>
        /// Shared "NO" value, used both for comparisons (RFC, SRF, O1CT) and as the default written
        /// to several target parameters.
        /// </summary>
        private readonly string VALUE_NO = "NO";
        
        #endregion

        #region Public methods

        /// <summary>
        /// Convert the configuration from Source to Target.
        /// </summary>
        /// <returns> bool</returns>
        public override object[] DoConvert()
        {
            // Make sure we have the source and target configuration that includes the parameters valorizations set as well
            if (SourceConfiguration == null || TargetConfiguration == null)
            {
                // Returns before any step runs, so this method writes nothing to the target when
                // either configuration is missing; callers read element 0 as the success flag.
                return new object[] { false };
            }

            // Order matters where steps touch the same ids: PlusMinusSpeed may copy FR2 before
            // CommandReference rewrites it, and DCF is copied by both LimitSwitchManagement and
            // Stop.
            ExecuteFunction_WireControl();                        // Wire Control
            ExecuteFunction_Reverse();
            ExecuteFunction_ReverseInhibition();
            ExecuteFunction_RampAutoAdaptation();
            ExecuteFunction_SecondCurrentLimitation();
            ExecuteFunction_Jog();                                // Jog
            ExecuteFunction_PresetSpeed();                        // Preset Speed
            ExecuteFunction_LimitSwitchManagement();
            ExecuteFunction_PlusMinusSpeed();                     // +/- Speed
            ExecuteFunction_DoConfiguration();
            ExecuteFunction_RelayR1AndR2();                       // Relay R1 & R2
            ExecuteFunction_CommandReference();
            ExecuteFunction_ReferenceOperation();
            ExecuteFunction_Stop();                               // Stop
            ExecuteFunction_JumpFrequency();                      // Jump Frequency
            ExecuteFunction_CatchOnTheFly();                      // Catch On The Fly
            ExecuteFunction_Ramp();                               // Ramp
            ExecuteFunction_MotorControl();
            ExecuteFunction_MotorNamePlate();
            ExecuteFunction_InputOutput();

            // Convert all other parameters that has not been converted yet
            ConvertOtherParameters();

            // Cleared so that nothing logged after conversion is attributed to the last function
            // ("Other Parameters").
            CurrentFunction = string.Empty;

            // Conversion success.
            return new object[] { true };
        }
        #endregion

        #region Private execution of functions

        /// <summary>
        /// Execution of function Wire Control
        /// </summary>
        private void ExecuteFunction_WireControl()
        {
            // Get the current function ID
            CurrentFunction = "Wire Control";

            // Wire control
            string tccParam = "TCC";
            string tctParam = "TCT";
            
            // An empty or null TCC skips the write entirely, but TCT is still copied below.
            string wireControlValue = GetParameterValue(tccParam);
            if (!string.IsNullOrEmpty(wireControlValue))
            {
                // The "LOC" wire-control value is not written to the target; it is logged with
                // WireControlError instead, and any other value is written back under the same id.
                if (wireControlValue.Equals("LOC"))
                {
                    MessageLogger.LogMessage(CurrentFunction, tccParam, wireControlValue, string.Empty, string.Empty, Resources.WireControlError);
                }
                else
                {
                    // Argument order used throughout: target id and new value, then the source id
                    // and its value; here both pairs are identical because the value passes
                    // through unchanged.
                    SetParameterValue(tccParam, wireControlValue, tccParam, wireControlValue);
                }
            }

            // TCT is copied regardless of the TCC outcome.
            CopyParameterToTarget(tctParam);

            // Both ids are recorded even when TCC was logged and not written, so the final pass
            // will not copy "LOC" into the target.
            UpdateConvertedParametersList(new[] { tccParam, tctParam });
        }

        /// <summary>
        /// Execution of function Reverse
        /// </summary>
        private void ExecuteFunction_Reverse()
        {
            CurrentFunction = "Reverse";

            // RRS keeps its id and value between the two drives.
            CopyParameterToTarget("RRS");

            UpdateConvertedParametersList(new[] { "RRS" });
        }

        /// <summary>
        /// Execution of function Reverse Inhibition
        /// </summary>
        private void ExecuteFunction_ReverseInhibition()
        {
            CurrentFunction = "Reverse Inhibition";

            // Check the source config value for Direction of operation (ROT)
            string sourceRotParamName = "ROT";
            // ROT maps onto the target RIN parameter with inverted meaning: "DFR" gives RIN =
            // "YES" and "BOT" gives RIN = "NO".
            string rotValue = GetParameterValue(sourceRotParamName);
            if (rotValue.Equals("DFR"))
            {
                SetParameterValue("RIN", "YES", sourceRotParamName, rotValue);
            }
            else if (rotValue.Equals("BOT"))
            {
                SetParameterValue("RIN", "NO", sourceRotParamName, rotValue);
            }
            else
            {
                // Any other ROT value leaves RIN unwritten and is logged with
                // ReverseInhibitionError.
                MessageLogger.LogMessage(CurrentFunction, sourceRotParamName, rotValue, string.Empty, string.Empty, Resources.ReverseInhibitionError);
            }
            // Only ROT is recorded because RIN is a target-side id; this keeps ROT from being
            // copied again by ConvertOtherParameters.
            UpdateConvertedParametersList(new[] { sourceRotParamName });
        }

        /// <summary>
        /// Execution of function Ramp Auto Adaptation
        /// </summary>
        private void ExecuteFunction_RampAutoAdaptation()
        {
            CurrentFunction = "Ramp Auto Adaptation";

            // BRA is copied under the same id.
            CopyParameterToTarget("BRA");

            UpdateConvertedParametersList(new[] { "BRA" });
        }

        /// <summary>
        /// Execution of function Second Current Limitation
        /// </summary>
        private void ExecuteFunction_SecondCurrentLimitation()
        {
            CurrentFunction = "Second Current Limitation";

            // All three ids exist on both drives, so each is copied straight across and then
            // recorded.
            string[] parameters = { "LC2", "CL2", "CLI" };

            // Parameters copy from source config to target config
            foreach (string param in parameters)
            {
                CopyParameterToTarget(param);
            }

            UpdateConvertedParametersList(parameters);
        }

        /// <summary>
        /// Execution of function Jog
        /// </summary>
        private void ExecuteFunction_Jog()
        {
            CurrentFunction = "Jog";

            // Jog settings are copied one-to-one and then recorded.
            string[] parameters = { "JOG", "JGF", "JGT" };

            // Parameters copy from source config to target config
            foreach (string param in parameters)
            {
                CopyParameterToTarget(param);
            }

            UpdateConvertedParametersList(parameters);
        }

        /// <summary>
        /// Execution of function Preset Speed
        /// </summary>
        private void ExecuteFunction_PresetSpeed()
        {
            CurrentFunction = "Preset Speed";

            // Preset speed assignments (PS2 to PS16) and the fifteen speed values (SP2 to SP16)
            // are all copied by id, 19 ids in total.
            string[] parameters = { "PS2", "PS4", "PS8", "PS16", 
                "SP2", "SP3", "SP4", "SP5", "SP6", "SP7", "SP8", 
                "SP9", "SP10", "SP11", "SP12", "SP13", "SP14", "SP15", "SP16" };

            // Parameters copy from source config to target config
            foreach (string param in parameters)
            {
                CopyParameterToTarget(param);
            }

            UpdateConvertedParametersList(parameters);
        }

        /// <summary>
        /// Execution of function Limit Switch Management
        /// </summary>
        private void ExecuteFunction_LimitSwitchManagement()
        {
            CurrentFunction = "Limit Switch Management";

            // Forward limit switch
            string lafValue = GetParameterValue("LAF");
            // The ATV312 limit-switch ids are renamed for the target: LAF becomes SAF, LAR becomes
            // SAR and LAS becomes PAS, each value written unchanged.
            SetParameterValue("SAF", lafValue, "LAF", lafValue);

            // Reverse limit switch
            string larValue = GetParameterValue("LAR");
            SetParameterValue("SAR", larValue, "LAR", larValue);

            // Stop type of fault signaled by limit switch
            string lasValue = GetParameterValue("LAS");
            SetParameterValue("PAS", lasValue, "LAS", lasValue);

            CopyParameterToTarget("DCF");

            // Updated value does not matter for MSTP, it is internal parameter.
            SetParameterValue("MSTP", VALUE_NO, string.Empty, string.Empty);

            // The source ids are recorded, not the renamed target ids; MSTP has no source
            // counterpart, so it is written with empty source arguments and not recorded.
            UpdateConvertedParametersList(new[] { "LAF", "LAR", "LAS", "DCF" });
        }

        /// <summary>
        /// Execution of function +/- Speed
        /// </summary>
        private void ExecuteFunction_PlusMinusSpeed()
        {
            CurrentFunction = "+/- Speed";

            // FR2, USP and DSP are copied and recorded only when FR2 is "UPDT"; otherwise they
            // stay unrecorded here, so later steps or the final pass decide their target value.
            if (GetParameterValue("FR2").Equals("UPDT"))
            {
                CopyParameterToTarget("FR2");
                CopyParameterToTarget("USP");
                CopyParameterToTarget("DSP");

                UpdateConvertedParametersList(new[] { "FR2", "USP", "DSP" });
            }

            // STR is copied unconditionally.
            CopyParameterToTarget("STR");

            UpdateConvertedParametersList(new[] { "STR" });
        }

        /// <summary>
        /// Returns whether a source output assignment value is accepted for the given output: "DO"
        /// accepts seven values, "R1" and "R2" accept the same seven plus "NO", and any other id
        /// returns false. Example: DO = "NO" gives false, while R1 = "NO" gives true.
        /// </summary>
        private bool CheckR1R2DoParamValues(string param, string sourceValue)
        {
            // Values accepted for the DO output; "NO" is absent, so an unassigned DO is logged
            // rather than converted.
            List<string> doValues = new List<string>()
                                        {
                                            "FLT",
                                            "RUN",
                                            "FTA",
                                            "FLA",
                                            "CTA",
                                            "SRA",
                                            "TSA",
                                        };

            // Same set as doValues with "NO" added, so an unassigned relay is still copied.
            List<string> r1r2Values = new List<string>()
                                          {
                                              "NO",
                                              "FLT",
                                              "RUN",
                                              "FTA",
                                              "FLA",
                                              "CTA",
                                              "SRA",
                                              "TSA"
                                          };
            // Nested conditional: "DO" checks doValues, "R1" or "R2" checks r1r2Values, and
            // anything else falls through to false.
            return (param.Equals("DO")
                        ? doValues.Contains(sourceValue)
                        : (param.Equals("R1") || param.Equals("R2"))
                              ? r1r2Values.Contains(sourceValue)
                              : false);
        }

        /// <summary>
        /// Execution of function DO Configuration
        /// </summary>
        private void ExecuteFunction_DoConfiguration()
        {
            CurrentFunction = "DO Configuration";

            string paramForDO = "DO";
            // Check the source config value for DO Configuration (DO)
            string doValue = GetParameterValue(paramForDO);
            // An accepted DO value is written to the target LO1 output; any other value, including
            // "NO", is logged with the RelayR message and LO1 is not written.
            if (CheckR1R2DoParamValues(paramForDO, doValue))
            {
                SetParameterValue("LO1", doValue, paramForDO, doValue);
            }
            else
            {
                MessageLogger.LogMessage(CurrentFunction, paramForDO, doValue, string.Empty, string.Empty, Resources.RelayR);
            }
          
            // DO is recorded on both paths, so a rejected value is never copied by the final pass.
            UpdateConvertedParametersList(new[] { "DO" });
        }

        /// <summary>
        /// Execution of function Relay R1 and R2 configuration
        /// </summary>
        private void ExecuteFunction_RelayR1AndR2()
        {
            CurrentFunction = "Relay R1 & R2";

            // Check the source config value for R1 Configuration (R1)
            string paramR1 = "R1";
            string r1Value = GetParameterValue(paramR1);

            // R1 and R2 keep their ids on the target; each is copied only if
            // CheckR1R2DoParamValues accepts its source value, otherwise it is logged with RelayR.
            if (CheckR1R2DoParamValues(paramR1, r1Value))
            {
                CopyParameterToTarget(paramR1);
            }
            else
            {
                MessageLogger.LogMessage(CurrentFunction, paramR1, r1Value, string.Empty, string.Empty, Resources.RelayR);
            }

            // Check the source config value for R2 Configuration (R2)
            string paramR2 = "R2";

            string r2Value = GetParameterValue(paramR2);
            if (CheckR1R2DoParamValues(paramR2, r2Value))
            {
                CopyParameterToTarget(paramR2);
            }
            else
            {
                MessageLogger.LogMessage(CurrentFunction, paramR2, r2Value, string.Empty, string.Empty, Resources.RelayR);
            }

            // Both relays are recorded whether copied or logged.
            UpdateConvertedParametersList(new[] { paramR1, paramR2 });
        }

        /// <summary>
        /// Execution of function Command Reference
        /// </summary>
        private void ExecuteFunction_CommandReference()
        {
            // Chooses between two mappings based on the source LAC value: "L3" keeps the
            // command/reference ids together, and every other LAC value forces separate channels
            // (CHCF = "SEP") and handles AI overrides per reference.
            CurrentFunction = "Command Reference";

            // Set parameters

            string paramRFCForFirstCondition = "RFC";
            string paramLCC = "LCC";
            string paramCOP = "COP";
            string paramCHCF = "CHCF";
            string paramFrequencyReference1 = "FR1";
            string paramFrequencyReference2 = "FR2";

            // First condition
            string sourceLACParamValue = GetParameterValue("LAC");
            // With no LAC value the whole step returns here, before COP is copied, and none of the
            // ids below are recorded.
            if(string.IsNullOrEmpty(sourceLACParamValue))
            {
                //There is no LAC parameter in the source we can't convert anthing
                return;
            }
            
            string sourceFR1ParamValue = GetParameterValue(paramFrequencyReference1);
            // These local names are used as they stand: VALUE_LCC_AI2A_YES and VALUE_LCC_AI3A_YES
            // hold parameter ids ("CD2", "CD1"), not values.
            const string VALUE_FR2_UPDT = "UPDT";
            const string VALUE_LCC_AI2A_YES = "CD2";
            const string VALUE_LCC_AI3A_YES = "CD1";

            // Copy COP parameter from source configuration to target configuration
            CopyParameterToTarget(paramCOP);

            UpdateConvertedParametersList(new[] { paramCOP });

            if (sourceLACParamValue.Equals("L3"))
            {
                // Ids handled together for LAC = "L3"; COP appears again here, so it is copied a
                // second time on the branches that loop over this list.
                string[] parameters = new string[] { paramCHCF, paramRFCForFirstCondition, "CCS", paramFrequencyReference1, paramFrequencyReference2, VALUE_LCC_AI3A_YES, VALUE_LCC_AI2A_YES, paramCOP };

                // Check whether the source AI1 is not configured for overriding speed
                if (!sourceFR1ParamValue.Equals(VALUE_FR2_UPDT))
                {
                    // Parameters copy from source config to target config
                    foreach (string param in parameters)
                    {
                        CopyParameterToTarget(param);
                    }

                    UpdateConvertedParametersList(parameters);
                }
                else
                {
                    // Get the source Speed reference value (RFCForFirstCondition)
                    string sourceRFCForFirstConditionValue = GetParameterValue(paramRFCForFirstCondition);

                    string oldParamValuesFirstCondition = "LAC,FR1,RFC";
                    // Old and new value strings are built as comma-separated lists in the LAC,
                    // FR1, RFC order, for example "L3,UPDT,NO", so one log entry covers all three.
                    string newParamValuesFirstCondition = string.Format("{0},{1},{2}", sourceLACParamValue, sourceFR1ParamValue, sourceRFCForFirstConditionValue);

                    // Copy other parameters only when the third condition is satisfied
                    if (sourceFR1ParamValue.Equals(VALUE_FR2_UPDT) && sourceRFCForFirstConditionValue.Equals(VALUE_NO))
                    {
                        foreach (string param in parameters)
                        {
                            // FR1, FR2 and RFC are skipped in the copy because they are rewritten
                            // just below with fixed values.
                            if ((!param.Equals(paramFrequencyReference1)) && (!param.Equals(paramFrequencyReference2)) && (!param.Equals(paramRFCForFirstCondition)))
                            {
                                CopyParameterToTarget(param);
                            }
                        }

                        // FR1 becomes "AI1", FR2 becomes "UPDT" and RFC is set to the id "FR2";
                        // the change is then logged with FR2Used.
                        SetParameterValue(paramFrequencyReference1, "AI1", paramFrequencyReference1, sourceFR1ParamValue);
                        SetParameterValue(paramFrequencyReference2, VALUE_FR2_UPDT, paramFrequencyReference2, GetParameterValue(paramFrequencyReference2));
                        SetParameterValue(paramRFCForFirstCondition, paramFrequencyReference2, paramRFCForFirstCondition, sourceRFCForFirstConditionValue);

                        MessageLogger.LogMessage(CurrentFunction, oldParamValuesFirstCondition, newParamValuesFirstCondition, string.Empty, string.Empty, Resources.FR2Used);
                        UpdateConvertedParametersList(parameters);
                    }
                    else
                    {
                        // With RFC other than "NO" nothing but COP has been written, none of the
                        // list is recorded, and the case is logged with CmdReferenceCannotApply.
                        MessageLogger.LogMessage(CurrentFunction, oldParamValuesFirstCondition, newParamValuesFirstCondition, string.Empty, string.Empty, Resources.CmdReferenceCannotApply);
                    }
                }

                // terminate the conversion because the first condition has ben satisfied
                return;
            }


            // If we reach this line the first condition has not been satisfied and we need to convert with the second condition
            SetParameterValue(paramCHCF, "SEP", paramCHCF, GetParameterValue(paramCHCF));

            CopyParameterToTarget(paramRFCForFirstCondition);

            // CD1 and CD2 source values are read once here, before any of the writes below, and
            // passed as the source values in the later writes.
            string sourceCD1Value = GetParameterValue(VALUE_LCC_AI3A_YES);
            string sourceCD2Value = GetParameterValue(VALUE_LCC_AI2A_YES);

            // FR1 and FR2 are recorded before deciding how they are written, so neither reaches
            // the final pass on this path.
            UpdateConvertedParametersList(new[] { paramCHCF, paramRFCForFirstCondition, paramFrequencyReference1, paramFrequencyReference2 });

            // Check whether the source AI1 is configured for overriding speed

            if (!sourceFR1ParamValue.Equals(VALUE_AIV1))
            {
                CopyParameterToTarget(paramFrequencyReference1);
            }
            else
            {
                SetParameterValue(paramFrequencyReference1, VALUE_AIV1, paramFrequencyReference1, sourceFR1ParamValue);
                SetParameterValue(VALUE_LCC_AI3A_YES, paramLCC, VALUE_LCC_AI3A_YES, sourceCD1Value);
                UpdateConvertedParametersList(new[] { VALUE_LCC_AI3A_YES });
            }

            // Check whether the source AI2 is configured for overriding speed
            string sourceFrequencyReference2Value = GetParameterValue(paramFrequencyReference2);
            // Same rule for FR2: "AIV1" is written explicitly and sets CD2 to "LCC", otherwise FR2
            // is copied.
            if (!sourceFrequencyReference2Value.Equals(VALUE_AIV1))
            {
                CopyParameterToTarget(paramFrequencyReference2);
            }
            else
            {
                SetParameterValue(paramFrequencyReference2, VALUE_AIV1, paramFrequencyReference2, sourceFrequencyReference2Value);
                SetParameterValue(VALUE_LCC_AI2A_YES, paramLCC, VALUE_LCC_AI2A_YES, sourceCD2Value);
                UpdateConvertedParametersList(new[] { VALUE_LCC_AI2A_YES });
            }

            // Check whether the source LCC parameter is enabled
            string AIV3A = GetParameterValue(paramLCC);
            // When the source LCC is "YES", both CD1 and CD2 are set to "LCC" and recorded,
            // whatever the AIV1 checks above did.
            if (AIV3A.Equals("YES"))
            {
                SetParameterValue(VALUE_LCC_AI3A_YES, paramLCC, VALUE_LCC_AI3A_YES, sourceCD1Value);
                SetParameterValue(VALUE_LCC_AI2A_YES, paramLCC, VALUE_LCC_AI2A_YES, sourceCD2Value);
                UpdateConvertedParametersList(new[] { VALUE_LCC_AI3A_YES, VALUE_LCC_AI2A_YES });
            }
        }

        /// <summary>
        /// Execution of function Reference Operation
        /// </summary>
        private void ExecuteFunction_ReferenceOperation()
        {
            // Resets MA2, MA3, DA2 and DA3 to "NO" first, then derives the SA2 and SA3 summing
            // inputs from their source values and O1CT.
            CurrentFunction = "Reference Operation";

            // Update target parameters to default
            var targetParams = new[] { "MA2", "MA3", "DA2", "DA3" };
            foreach (var param in targetParams)
            {
                // Written with empty source arguments and not recorded, since these are
                // target-side defaults.
                SetParameterValue(param, VALUE_NO, string.Empty, string.Empty);
            }

            string VALUE_NET_DIRECTION = "NET";

            // Check the source config value for Target Source 1 (O1CT)
            string sourceO1ctValue = GetParameterValue("O1CT");

            // Three cases per input: "AIV1" is written explicitly; "NET" is written when O1CT is
            // anything but "NO"; everything else, including "NET" with O1CT = "NO", goes through
            // CopyParameter_ByValue.
            string sourceSA2Value = GetParameterValue(Param_SA2);
            if (!sourceSA2Value.Equals(VALUE_AIV1))
            {
                if (sourceSA2Value.Equals(VALUE_NET_DIRECTION) && !(sourceO1ctValue.Equals(VALUE_NO)))
                {
                    SetParameterValue(Param_SA2, VALUE_NET_DIRECTION, Param_SA2, sourceSA2Value);
                }
                else
                {
                    CopyParameter_ByValue(Param_SA2);
                }
            }
            else
            {
                SetParameterValue(Param_SA2, VALUE_AIV1, Param_SA2, sourceSA2Value);
            }

            // SA3 follows exactly the same three cases as SA2.
            string sourceSA3Value = GetParameterValue(Param_SA3);
            if (!sourceSA3Value.Equals(VALUE_AIV1))
            {
                if (sourceSA3Value.Equals(VALUE_NET_DIRECTION) && !(sourceO1ctValue.Equals(VALUE_NO)))
                {
                    SetParameterValue(Param_SA3, VALUE_NET_DIRECTION, Param_SA3, sourceSA3Value);
                }
                else
                {
                    CopyParameter_ByValue(Param_SA3);
                }
            }
            else
            {
                SetParameterValue(Param_SA3, VALUE_AIV1, Param_SA3, sourceSA3Value);
            }

            // O1CT is read but not recorded here; it is on the exclusion list of
            // ConvertOtherParameters instead.
            UpdateConvertedParametersList(new[] { Param_SA2, Param_SA3 });
        }

        /// <summary>
        /// Execution of function Stop
        /// </summary>
        private void ExecuteFunction_Stop()
        {
            CurrentFunction = "Stop";

            // IDC and ITH are copied first, then IDC2 is derived from them and TDC is rescaled.
            const string igParam = "IDC";

            string IT_IGParam = "TDC";
            string CLIParam = "ITH";

            string[] parameters = 
                { "NST", "FST", 
                "STT", "DCF", 
                    "DCI", igParam, CLIParam };

            // DCF is copied here a second time, after LimitSwitchManagement already copied it.
            foreach (string param in parameters)
            {
                CopyParameterToTarget(param);
            }

            UpdateConvertedParametersList(parameters);

            // Compare the value of IG and CLI parameter in source configuration, set the value of IG2 in target configuration
            string sourceIG_Value = GetParameterValue(igParam);
            ushort IGValue = 0;
            // IDC2 is written only when both IDC and ITH parse as unsigned 16-bit numbers;
            // otherwise it stays untouched.
            if (ushort.TryParse(sourceIG_Value, out IGValue))
            {
                ushort CLIValue = 0;
                if(ushort.TryParse(GetParameterValue(CLIParam), out CLIValue))
                {
                    // Integer division halves ITH and drops the remainder, so ITH = 41 gives 20.
                    CLIValue = System.Convert.ToUInt16(CLIValue/2);
                    // IDC2 is IDC capped at half of ITH. Example: IDC = 30 and ITH = 40 give a cap
                    // of 20, so IDC2 = "20"; IDC = 15 stays "15", written as the original source
                    // string.
                    string valueIG2 = IGValue > CLIValue ? CLIValue.ToString() : sourceIG_Value;

                    string paramIG2 = "IDC2";
                    SetParameterValue(paramIG2, valueIG2, string.Empty, string.Empty);
                }
                
            }

            // After conversion, the value of IT_IG parameter in target configuration is equal to source value - 50 (0 when below 50)
            ushort IT_IGValue = 0;
            // TDC is lowered by 50 and floored at zero. Example: 120 becomes 70, while 30 becomes
            // 0. Nothing is written when TDC does not parse.
            if (ushort.TryParse(GetParameterValue(IT_IGParam), out IT_IGValue))
            {
                ushort convertedIT_IGValue = 0;
                if (IT_IGValue >= 50)
                {
                    convertedIT_IGValue = System.Convert.ToUInt16(IT_IGValue - 50);
                }

                // The source TDC value is read again to fill the source argument of the write.
                SetParameterValue(IT_IGParam, convertedIT_IGValue.ToString(), IT_IGParam, GetParameterValue(IT_IGParam));
            }

            //set TDC apply the limitation 
            UpdateConvertedParametersList(new[] { IT_IGParam });
        }

        /// <summary>
        /// Execution of function Jump Frequency
        /// </summary>
        private void ExecuteFunction_JumpFrequency()
        {
            CurrentFunction = "Jump Frequency";

            // The two skip frequencies present on the ATV312 are copied under the same ids.
            const string jumpFreq1 = "JPF";
            const string jumpFreq2 = "JF2";

            //Parameter to copy from source
            string[] parameters = { jumpFreq1, jumpFreq2 };

            foreach (string param in parameters)
            {
                CopyParameterToTarget(param);
            }

            UpdateConvertedParametersList(parameters);

            //we need to set the value of JF3 parameter in target to 0
            string paramJF3 = "JF3";
            // JF3 has no source counterpart, so it is forced to "0" with empty source arguments
            // and is not recorded.
            SetParameterValue(paramJF3, "0", string.Empty, string.Empty);

            //we need to set the value of JFH parameter to 10
            string paramJFH = "JFH";
            // The JFH band is always set to "10", again without a source value.
            SetParameterValue(paramJFH, "10", string.Empty, string.Empty);
        }

        /// <summary>
        /// Execution of function Catch on the fly
        /// </summary>
        private void ExecuteFunction_CatchOnTheFly()
        {
            CurrentFunction = "Catch On The Fly";

            // Copy FLR parameter from source configuration to target configuration
            CopyParameterToTarget("FLR");

            UpdateConvertedParametersList(new[] { "FLR" });
        }

        /// <summary>
        /// Execution of function Ramp
        /// </summary>
        private void ExecuteFunction_Ramp()
        {
            CurrentFunction = "Ramp";

            // RPT is copied with the other ramp settings, and its source value then picks how ACC,
            // DEC, AC2 and DE2 are converted.
            const string rampType = "RPT";

            string[] parametersToCopy = { rampType, "RPS", "FRT", "TA1", "TA2", "TA3", "TA4" };

            foreach (string param in parametersToCopy)
            {
                CopyParameterToTarget(param);
            }

            UpdateConvertedParametersList(parametersToCopy);

            string sourceAlgVal = GetParameterValue(rampType);

            const string acc1Param = "ACC";
            const string dec1Param = "DEC";
            const string acc2Param = "AC2";
            const string dec2Param = "DE2";

            string[] accDecParams = { acc1Param, dec1Param, acc2Param, dec2Param };

            // INR is converted through its displayed value, separately from the plain copies
            // above.
            CopyParameterFromDisplayedValue("INR");
            UpdateConvertedParametersList(new[] { "INR" });

            // The four acc/dec ids are recorded before the switch, so they are not copied by the
            // final pass even when the switch writes nothing (an RPT value with no case, or a
            // value that fails to parse).
            UpdateConvertedParametersList(accDecParams);

            switch (sourceAlgVal)
            {
                // Linear ramps keep their times; each acc/dec value goes through
                // CopyValueToTarget.
                case "LIN":
                    foreach (string param in accDecParams)
                    {
                        CopyValueToTarget(param);
                    }
                    break;
                // S-ramps divide each time by 1.4 and truncate. Example: 30 becomes 21.43, which
                // is written as "21".
                case "S":
                    foreach (string param in accDecParams)
                    {
                        float paramValue;
                        if (float.TryParse(GetParameterValue(param), out paramValue))
                        {
                            ushort newParamValue = (ushort) (paramValue/1.4f);
                            SetParameterValue(param, newParamValue.ToString(), param, GetParameterValue(param));
                        }
                    }
                    break;
                // U-ramps divide by 1.5 instead. Example: 30 becomes "20"; values that do not
                // parse as float are skipped one by one.
                case "U":
                    foreach (string param in accDecParams)
                    {
                        float paramValue;
                        if (float.TryParse(GetParameterValue(param), out paramValue))
                        {
                            ushort newParamValue = (ushort) (paramValue/1.5f);
                            SetParameterValue(param, newParamValue.ToString(), param, GetParameterValue(param));
                        }
                    }
                        break;
                // Custom ramps scale all four times by the TA rounding percentages in
                // UpdateRampCustom.
                case "CUS":
                        UpdateRampCustom(acc1Param, dec1Param, acc2Param, dec2Param);
                    break;
            }
        }

        /// <summary>
        /// Update the ramp values of ACC and DEC parameters - RAZ time with reference to percentage
        /// </summary>
        private void UpdateRampCustom(string acc1Param, string dec1Param, string acc2Param, string dec2Param)
        {
            string param_acc1Param = GetParameterValue(acc1Param);
            string param_dec1Param = GetParameterValue(dec1Param);
            string param_acc2Param = GetParameterValue(acc2Param);
            string param_dec2Param = GetParameterValue(dec2Param);

            string param_TA1 = GetParameterValue("TA1");
            string param_TA2 = GetParameterValue("TA2");
            string param_TA3 = GetParameterValue("TA3");
            string param_TA4 = GetParameterValue("TA4");

            float tmpValue_acc1Param;
            float tmpValue_dec1Param;
            float tmpValue_acc2Param;
            float tmpValue_dec2Param;
            
            float tmpTA1;
            float tmpTA2;
            float tmpTA3;
            float tmpTA4;
            if (float.TryParse(param_acc1Param, out tmpValue_acc1Param)
                && float.TryParse(param_dec1Param, out tmpValue_dec1Param)
                && float.TryParse(param_acc2Param, out tmpValue_acc2Param)
                && float.TryParse(param_dec2Param, out tmpValue_dec2Param)

                && float.TryParse(param_TA1, out tmpTA1)
                && float.TryParse(param_TA2, out tmpTA2)
                && float.TryParse(param_TA3, out tmpTA3)
                && float.TryParse(param_TA4, out tmpTA4))
            {
                // Acceleration times are scaled by 100 / (TA1 + TA2 + 100), and deceleration times
                // by 100 / (TA3 + TA4 + 100). Example: ACC = 30, TA1 = 10 and TA2 = 20 give 30 *
                // 100 / 130 = 23.08.
                tmpValue_acc1Param = tmpValue_acc1Param*100/(tmpTA1 + tmpTA2 + 100);
                tmpValue_dec1Param = tmpValue_dec1Param*100/(tmpTA3 + tmpTA4 + 100);

                tmpValue_acc2Param = tmpValue_acc2Param*100/(tmpTA1 + tmpTA2 + 100);
                tmpValue_dec2Param = tmpValue_dec2Param*100/(tmpTA3 + tmpTA4 + 100);

                // The cast to ushort truncates the fraction, so 23.08 is written as "23"; the
                // original source strings go in as the source values.
                SetParameterValue(acc1Param, ((ushort) tmpValue_acc1Param).ToString(), acc1Param, param_acc1Param);
                SetParameterValue(dec1Param, ((ushort) tmpValue_dec1Param).ToString(), dec1Param, param_dec1Param);

                SetParameterValue(acc2Param, ((ushort) tmpValue_acc2Param).ToString(), acc2Param, param_acc2Param);
                SetParameterValue(dec2Param, ((ushort) tmpValue_dec2Param).ToString(), dec2Param, param_dec2Param);
            }
        }

        /// <summary>
        /// Sets the target CTT motor control type from UFT, but only when FLG, STA and UFR are all
        /// "20" and SRF is "NO"; otherwise it logs SpeedLoopChange and writes no CTT.
        /// </summary>
        private void ExecuteFunction_MotorControl()
        {
            CurrentFunction = "Motor Control";
            const string normalFrequency = "20";

            string sourceFLG = GetParameterValue("FLG");
            string sourceSTA = GetParameterValue("STA");
            string sourceSRF = GetParameterValue("SRF");
            string sourceUFR = GetParameterValue("UFR");
            
            // All four conditions must hold; the values are compared as exact strings, so "20.0"
            // would not match.
            if (sourceFLG.Equals(normalFrequency) && 
                sourceSTA.Equals(normalFrequency) && 
                sourceSRF.Equals(VALUE_NO) && 
                sourceUFR.Equals(normalFrequency))
            {
                // same Speed Loop
                // Update UFT CTT

                string sourceUft = GetParameterValue("UFT");
                string targetCTT = string.Empty;

                // L => STD
                // P => UFQ
                // N =>  VVC
                // NLD => NLD
                switch (sourceUft)
                {
                    case "L":
                        targetCTT = "STD";
                        break;
                    case "P":
                        targetCTT = "UFQ";
                        break;
                    case "N":
                        targetCTT = "VVC";
                        break;
                    case "NLD":
                        targetCTT = "NLD";
                        break;
                }
                // Set values of parameter 
                // It's no need to copy form display value because all values aren't need to convert between.
                SetParameterValue("CTT", targetCTT, string.Empty, string.Empty);
            }
            else
            {
                string oldParamValues = "FLG,STA,SRF,UFR";
                // Old and new value strings use the same FLG, STA, SRF, UFR order, for example
                // "20,20,YES,20".
                string newParamValues = sourceFLG + "," + sourceSTA + "," + sourceSRF + "," + sourceUFR;
                //Speed loop has changed
                MessageLogger.LogMessage(CurrentFunction, oldParamValues, newParamValues, string.Empty, string.Empty, Resources.SpeedLoopChange);
            }
        }

        private void ExecuteFunction_MotorNamePlate()
        {
            CurrentFunction = "Motor NamePlate";

            string paramMPC = "MPC";
            // MPC is forced to "COS" with no source pair.
            SetParameterValue(paramMPC, "COS", string.Empty, string.Empty);

            string paramBFR = "BFR";
            string sourceBFR = GetParameterValue(paramBFR);
            // BFR gets a "Hz" suffix appended, so "50" is written as "50Hz"; the suffixed string
            // is also passed as the source value.
            SetParameterValue(paramBFR, (sourceBFR + "Hz"), paramBFR, (sourceBFR + "Hz"));

            
            // The nameplate values keep their ids and are copied one by one.
            string[] parameters = { "UNS", "FRS", "NCR", "NSP", "COS" };
            foreach (var param in parameters)
            {
                CopyParameterToTarget(param);
            }

            // BFR and the copied nameplate ids are recorded in two separate calls.
            UpdateConvertedParametersList(new[] { paramBFR });
            UpdateConvertedParametersList(parameters);
        }

        /// <summary>
        /// Execution of function Input/Output
        /// </summary>
        private void ExecuteFunction_InputOutput()
        {
            CurrentFunction = "Input/Output";

            //AI3
            string[] ai3Parameters = { "CRL3", "CRH3" };
            // Only the AI3 range limits CRL3 and CRH3 are handled here; the other I/O ids are left
            // to the final pass.
            foreach (var param in ai3Parameters)
            {
                CopyParameterToTarget(param);
            }

            UpdateConvertedParametersList(ai3Parameters);
        }
        #endregion


        /// <summary>
        /// This function is used to convert the parameters those were not converted yet.
        /// For ATV312->ATV320, we can just copy all of the <i><b>parameters</b></i> those are not specified by special converting functions.
        /// </summary>
        private void ConvertOtherParameters()
        {
            CurrentFunction = "Other Parameters";

            // ParameterIDs of drive parameters those should not be converted.
            IList<string> noNeedConvertParameterID = new List<string>
                                                         {
                                                             "VGP",    // SpeedBrowse
                                                             "VFD",
                                                             "VCAL",
                                                             "VCAI",
                                                             "NCV",
                                                             "NCVI",   // --
                                                             "O1CT",   // TargetSource1
                                                             "KEY",    // Keypad
                                                             "COD",    // Access
                                                             "VDP",
                                                             "VSP1",
                                                             "VSP2",
                                                             "VSPE",
                                                             "MODE",   // MODE
                                                             "RAZI",   // MonitoringConfig
                                                             "TUN",
                                                             "SPN",
                                                             "RP",
                                                             "CMI",
                                                             "FCS",
                                                             "GU",
                                                             "GV",
                                                             "GW",    // ColorPrinting
                                                             "CMD",   // CommandParameter
                                                             "CMD1",
                                                             "CMD2",
                                                             "CIC",
                                                             "CMI1",
                                                             "CMI2",  // --
                                                             "DF1",   // DriveFuFrequency
                                                             "DF2",
                                                             "DF3",   // --
                                                             "DP1",
                                                             "DP2",
                                                             "DP3",
                                                             "DP4",   // --
                                                             "EEPS",  // EEPromStore
                                                             "EN0",   // EncoderConfiguration
                                                             "EN1",   
                                                             "EN2",
                                                             "EN3",
                                                             "EN4",
                                                             "EN5",
                                                             "EN6",
                                                             "EN7",
                                                             "EN8",
                                                             "EN9",
                                                             "EN10",
                                                             "EN11",
                                                             "EN12",
                                                             "EN13",
                                                             "EN14",
                                                             "EN15",
                                                             "EN16",
                                                             "EN17",   // --
                                                             "EP1",   // EncoderIntegration
                                                             "EP2",
                                                             "EP3",
                                                             "EP4",    // --
                                                             "ERCO",  // Errors
                                                             "ERRD",
                                                             "ETAD",   // --
                                                             "FMU1",  // ForceSetting
                                                             "FRHD",  // FrequencyBasedMonitoring
                                                             "GVB",   // Gains
                                                             "IBR",   // IIRFilters
                                                             "ID01",  // InternalMemoryManagement
                                                             "ID02",
                                                             "ID03",
                                                             "ID04",
                                                             "ID05",
                                                             "ID06",
                                                             "ID07",
                                                             "ID08",
                                                             "ID09",
                                                             "ID10",
                                                             "IS01",
                                                             "IS02",
                                                             "IS03",
                                                             "IS04",
                                                             "IS05",
                                                             "IS06",
                                                             "IS07",
                                                             "IS08",
                                                             "IS09",
                                                             "IS10", // --
                                                             "IMAX",  // IntegralGlobalFactor
                                                             "LAC",   // LAC
                                                             "LFD1",   // LACDecoding
                                                             "LFD2",
                                                             "LFR",
                                                             "LFR1",
                                                             "LFR2",
                                                             "LFRD",
                                                             "LRS1",
                                                             "LRS3",  // --
                                                             "PIF",   // :16Management-I16Management
                                                             "PIC",
                                                             "PII",
                                                             "PIR1",
                                                             "PIR2",
                                                             "PISP",  // --
                                                             "RFR",   // :7Display--DISP-Menu
                                                             "RFRD",
                                                             "RFRI",
                                                             "RIG",
                                                             "RP2",
                                                             "RP3",
                                                             "RP4",
                                                             "RPG",
                                                             "RPI",
                                                             "RPR",
                                                             "SMAH",
                                                             "SMAL",
                                                             "SMIH",
                                                             "SMIL",
                                                             "SPAH",
                                                             "SPAL",
                                                             "SPAT",
                                                             "THD",
                                                             "THR",
                                                             "TUS",
                                                             "UFR",
                                                             "ULN",
                                                             "SUP"    // --
                                                         };
            // Walks the source configuration rather than the target, so target-only ids are never
            // touched here.
            foreach (IParameter param in SourceConfiguration.GetParameters())
            {
                // Both lookups are exact, case-sensitive id matches on lists.
                if (!ConvertedParamList.Contains(param.Id) && !noNeedConvertParameterID.Contains(param.Id))
                {
                    CopyParameterToTarget(param.Id);
                }
            }
        }
    }
}
