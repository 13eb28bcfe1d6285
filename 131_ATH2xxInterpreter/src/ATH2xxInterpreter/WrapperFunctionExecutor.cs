/*
 * Calls into a native wrapper library through delegates that are resolved at call time, with one
 * C# method for each export. Each public method asks GetDelegateInstance for the export whose name
 * equals the name of the matching delegate type in Wrapper, invokes it and returns its result. If
 * the lookup or the call throws, the method returns false, 0 or IntPtr.Zero. When the lookup
 * fails, ref arguments keep the values the caller passed. Handles form a chain: CreatePamInstance
 * yields the instance used by the pam methods, and GetDictionary turns that instance into the
 * handle for the dictionary methods. GetBlock, GetFamily and GetDICApplicativeFunction in turn
 * yield the handles for the per-block, per-family and per-function queries. The only shared state
 * is the library handle given to the constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace ATH2xxInterpreter
{
    /// <summary>
    /// Nothing is cached between calls: every method resolves its export again each time it runs,
    /// so each invocation pays for one symbol lookup and one delegate creation.
    /// </summary>
    public class WrapperFunctionExecutor
    {
        /// <summary>
        /// Library handle used by every export lookup in GetDelegateInstance; it is set once in the
        /// constructor and nothing in this class frees it.
        /// </summary>
        private IntPtr _wrapperDllHandle = IntPtr.Zero;

        /// <summary>
        /// The handle is stored without any check. If it cannot resolve exports, each method
        /// catches the resulting exception and falls back to its default result instead of
        /// throwing.
        /// </summary>
        public WrapperFunctionExecutor(IntPtr wrapperDllHandle)
        {
            _wrapperDllHandle = wrapperDllHandle;
        }

        /// <summary>
        /// Returns the native instance pointer created from dllPath, or IntPtr.Zero when the export
        /// is missing or throws; a Zero result means there is no instance to pass to the other pam
        /// methods.
        /// </summary>
        public IntPtr CreatePamInstance(string dllPath)
        {
            IntPtr pamInstance = IntPtr.Zero;
            try
            {
                Wrapper.pam_create_instance PAMCreateInstanceWr = GetDelegateInstance(typeof(Wrapper.pam_create_instance)) as Wrapper.pam_create_instance;
                if (PAMCreateInstanceWr != null)
                {
                    pamInstance = PAMCreateInstanceWr(dllPath);
                }
            }
            catch (Exception) { }

            return pamInstance;
        }

        /// <summary>
        /// Returns the export's UInt32 code unchanged. The local also starts at 0, so a caller that
        /// sees 0 cannot tell from the value alone whether the export was reached.
        /// </summary>
        public UInt32 DestroyPamInstance(IntPtr pamInstance)
        {
            UInt32 error = 0;
            try
            {
                Wrapper.pam_destroy_instance PAMDestoryInstanceWr = GetDelegateInstance(typeof(Wrapper.pam_destroy_instance)) as Wrapper.pam_destroy_instance;
                if (PAMDestoryInstanceWr != null)
                {
                    error = PAMDestoryInstanceWr(pamInstance);
                }
            }
            catch (Exception) { }
            return error;
        }

        /// <summary>
        /// true only when the export runs and itself reports true; false covers both a reported
        /// failure and an export that could not be resolved or threw.
        /// </summary>
        public bool LoadDeviceDescription(IntPtr pamInstance)
        {
            bool isSuccessful = false;

            try
            {
                Wrapper.load_device_description LoadDeviceDescriptionWr = GetDelegateInstance(typeof(Wrapper.load_device_description)) as Wrapper.load_device_description;
                if (LoadDeviceDescriptionWr != null)
                {
                    isSuccessful = LoadDeviceDescriptionWr(pamInstance);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        // Gets the handle of the dictionary.
        public IntPtr GetDictionary(IntPtr pamInstance)
        {
            // Stays IntPtr.Zero when the export is missing or throws. A non-zero result is the
            // pIDico handle taken by GetVersion, GetNumberOfBlocks, GetBlock, GetFamily and the
            // other dictionary methods.
            IntPtr pDICO = IntPtr.Zero;
            try
            {
                Wrapper.get_dictionary GetDictionaryWr = GetDelegateInstance(typeof(Wrapper.get_dictionary)) as Wrapper.get_dictionary;
                if (GetDictionaryWr != null)
                {
                    pDICO = GetDictionaryWr(pamInstance);
                }
            }
            catch (Exception) { }
            return pDICO;
        }

        /// <summary>
        /// Takes the pam instance rather than the dictionary handle, and hands back whatever
        /// pointer the export returns, or IntPtr.Zero on failure.
        /// </summary>
        public IntPtr ReleaseDictionary(IntPtr pamInstance)
        {
            IntPtr pDICO = IntPtr.Zero;
            try
            {
                Wrapper.release_dictionary ReleaseDictionaryWr = GetDelegateInstance(typeof(Wrapper.release_dictionary)) as Wrapper.release_dictionary;
                if (ReleaseDictionaryWr != null)
                {
                    pDICO = ReleaseDictionaryWr(pamInstance);
                }
            }
            catch (Exception) { }
            return pDICO;
        }

        /// <summary>
        /// Result is the export's own bool; a failed lookup also gives false, so false alone does
        /// not prove the export ran.
        /// </summary>
        public bool BackToFactorySettings(IntPtr pamInstance)
        {
            bool isSuccessful = false;

            try
            {
                Wrapper.back_to_factory_settings BackToFactorySettingsWr = GetDelegateInstance(typeof(Wrapper.back_to_factory_settings)) as Wrapper.back_to_factory_settings;
                if (BackToFactorySettingsWr != null)
                {
                    isSuccessful = BackToFactorySettingsWr(pamInstance);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Same shape as EnableConsistency: the bool comes from the export, and false also stands
        /// for an unresolved or throwing export.
        /// </summary>
        public bool DisableConsistency(IntPtr pamInstance)
        {
            bool isSuccessful = false;

            try
            {
                Wrapper.disable_consistency DisableConsistencyWr = GetDelegateInstance(typeof(Wrapper.disable_consistency)) as Wrapper.disable_consistency;
                if (DisableConsistencyWr != null)
                {
                    isSuccessful = DisableConsistencyWr(pamInstance);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Counterpart of DisableConsistency, resolved through the enable_consistency export with
        /// the same pam instance.
        /// </summary>
        public bool EnableConsistency(IntPtr pamInstance)
        {
            bool isSuccessful = false;

            try
            {
                Wrapper.enable_consistency EnableConsistencyWr = GetDelegateInstance(typeof(Wrapper.enable_consistency)) as Wrapper.enable_consistency;
                if (EnableConsistencyWr != null)
                {
                    isSuccessful = EnableConsistencyWr(pamInstance);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        #region region pam interface functions

        /// <summary>
        /// Invokes the release_PM_applicative_function export with the pam instance and the appFct
        /// pointer, and returns its bool.
        /// </summary>
        public bool ApplicativeFunction(IntPtr pamInstance, IntPtr appFct)
        {
            bool isSuccessful = false;

            try
            {
                Wrapper.release_PM_applicative_function ReleasePMApplicativeFunctionWr = GetDelegateInstance(typeof(Wrapper.release_PM_applicative_function)) as Wrapper.release_PM_applicative_function;
                if (ReleasePMApplicativeFunctionWr != null)
                {
                    isSuccessful = ReleasePMApplicativeFunctionWr(pamInstance, appFct);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// outlogicaladdress is written only if the export is reached. For example, a caller that
        /// passes 0 and gets false back because the lookup failed still holds 0, so read the
        /// address only after a true result.
        /// </summary>
        public bool GetAddress(IntPtr pamInstance, ref UInt16 outlogicaladdress, string inmnemonic)
        {
            bool isSuccessful = false;

            try
            {
                Wrapper.get_address GetAddressWr = GetDelegateInstance(typeof(Wrapper.get_address)) as Wrapper.get_address;
                if (GetAddressWr != null)
                {
                    isSuccessful = GetAddressWr(pamInstance, ref outlogicaladdress, inmnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// The count and buffer pointer come back through ref, while logical_address is sent as a
        /// string. The returned pointer is handed over as is; this class neither reads nor frees
        /// the memory it points to.
        /// </summary>
        public bool GetPossibleListValues(IntPtr pIPam, ref int number_of_values, ref IntPtr values_buffer, string logical_address)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_possible_list_values GetPossibleListValuesWr = GetDelegateInstance(typeof(Wrapper.get_possible_list_values)) as Wrapper.get_possible_list_values;
                if (GetPossibleListValuesWr != null)
                {
                    isSuccessful = GetPossibleListValuesWr(pIPam, ref number_of_values, ref values_buffer, logical_address);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// The pointer is passed by ref, so any value the export writes back replaces the caller's
        /// variable. No result is returned, so a failed lookup is silent.
        /// </summary>
        public void ReleasePossibleList(ref IntPtr pIPam)
        {
            try
            {
                Wrapper.release_possible_list_values ReleasePossibleListValuesWr = GetDelegateInstance(typeof(Wrapper.release_possible_list_values)) as Wrapper.release_possible_list_values;
                if (ReleasePossibleListValuesWr != null)
                {
                    ReleasePossibleListValuesWr(ref pIPam);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same by-ref, no-result pattern as ReleasePossibleList, but routed to the
        /// release_producer_affected_values export.
        /// </summary>
        public void ReleaseProducerAffected(ref IntPtr pIPam)
        {
            try
            {
                Wrapper.release_producer_affected_values ReleaseProducerAffectedValuesWr = GetDelegateInstance(typeof(Wrapper.release_producer_affected_values)) as Wrapper.release_producer_affected_values;
                if (ReleaseProducerAffectedValuesWr != null)
                {
                    ReleaseProducerAffectedValuesWr(ref pIPam);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the export's bool, or false if it could not be resolved or threw.
        /// </summary>
        public bool FlushErrors(IntPtr pIPam)
        {
            bool isSuccessful = false;

            try
            {
                Wrapper.flush_errors FlushErrorsWr = GetDelegateInstance(typeof(Wrapper.flush_errors)) as Wrapper.flush_errors;
                if (FlushErrorsWr != null)
                {
                    isSuccessful = FlushErrorsWr(pIPam);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// The value is sent as UInt16, so a caller holding an int must narrow it first. For
        /// example, an int of -1 cast unchecked to UInt16 reaches the export as 65535.
        /// </summary>
        public bool WriteValues(IntPtr pIPam, UInt16 valueofparameter, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.write_value WriteValueWr = GetDelegateInstance(typeof(Wrapper.write_value)) as Wrapper.write_value;
                if (WriteValueWr != null)
                {
                    isSuccessful = WriteValueWr(pIPam, valueofparameter, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// valueofparameter is overwritten only when the export is reached; after a failed lookup
        /// the caller's previous value is still there, so check the bool before using it.
        /// </summary>
        public bool ReadValues(IntPtr pIPam, ref UInt16 valueofparameter, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.read_value ReadValueWr = GetDelegateInstance(typeof(Wrapper.read_value)) as Wrapper.read_value;
                if (ReadValueWr != null)
                {
                    isSuccessful = ReadValueWr(pIPam, ref valueofparameter, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Three codes come back as ints through ref, with their meaning defined by the native
        /// side. On a failed lookup all three keep whatever the caller passed in.
        /// </summary>
        public bool GetTypes(IntPtr pIPam, ref int out_parameter_type, ref int out_safety_type, ref int out_storage_type, string mnemonic)
        {
            bool isSuccessful = false;

            try
            {
                Wrapper.get_types GetTypesWr = GetDelegateInstance(typeof(Wrapper.get_types)) as Wrapper.get_types;
                if (GetTypesWr != null)
                {
                    isSuccessful = GetTypesWr(pIPam, ref out_parameter_type, ref out_safety_type, ref out_storage_type, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Both bounds come back as UInt16 whatever IsSigned reports for the same mnemonic; they
        /// keep their input values if the lookup fails.
        /// </summary>
        public bool GetRange(IntPtr pIPam, ref UInt16 minimum, ref UInt16 maximum, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_range GetRangeWr = GetDelegateInstance(typeof(Wrapper.get_range)) as Wrapper.get_range;
                if (GetRangeWr != null)
                {
                    isSuccessful = GetRangeWr(pIPam, ref minimum, ref maximum, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// The count and a native buffer pointer come back through ref. ReleaseProducerAffected
        /// accepts a ref IntPtr in the same form.
        /// </summary>
        public bool GetProducerAffectedValues(IntPtr pIPam, ref int numberofvalues, ref IntPtr valuesbuffer, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_producer_affected_values GetProducerAffectedValues = GetDelegateInstance(typeof(Wrapper.get_producer_affected_values)) as Wrapper.get_producer_affected_values;
                if (GetProducerAffectedValues != null)
                {
                    isSuccessful = GetProducerAffectedValues(pIPam, ref numberofvalues, ref valuesbuffer, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Unlike GetProducerAffectedValues, the buffer parameter is a single ref UInt16, not an
        /// IntPtr, so the marshalled call receives the address of that one UInt16.
        /// </summary>
        public bool GetProducerDefaultValues(IntPtr pIPam, ref int numberofvalues, ref UInt16 valuesbuffer, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_producer_default_values GetProducerDefaultValues = GetDelegateInstance(typeof(Wrapper.get_producer_default_values)) as Wrapper.get_producer_default_values;
                if (GetProducerDefaultValues != null)
                {
                    isSuccessful = GetProducerDefaultValues(pIPam, ref numberofvalues, ref valuesbuffer, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// defaultvalue is written by the export only when it runs; the bool says whether the
        /// caller may trust it.
        /// </summary>
        public bool GetDefaultValue(IntPtr pIPam, ref UInt16 defaultvalue, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_default_value GetDefaultValue = GetDelegateInstance(typeof(Wrapper.get_default_value)) as Wrapper.get_default_value;
                if (GetDefaultValue != null)
                {
                    isSuccessful = GetDefaultValue(pIPam, ref defaultvalue, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// There are two results: the return value tells whether the call succeeded, and outisknown
        /// carries the answer itself. Read outisknown only when this returns true.
        /// </summary>
        public bool IsKnownByaDevice(IntPtr pIPam, ref bool outisknown, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.is_known_by_a_device IsKnownByaDeviceWr = GetDelegateInstance(typeof(Wrapper.is_known_by_a_device)) as Wrapper.is_known_by_a_device;
                if (IsKnownByaDeviceWr != null)
                {
                    isSuccessful = IsKnownByaDeviceWr(pIPam, ref outisknown, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Returns an unsigned unit index and a signed Int16 multiplier together; both keep their
        /// input values if the lookup fails.
        /// </summary>
        public bool GetUnitDrivecom(IntPtr pIPam, ref UInt16 outunitindex, ref Int16 outunitmultiplier, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_unit_drivecom GetUnitDrivecomWr = GetDelegateInstance(typeof(Wrapper.get_unit_drivecom)) as Wrapper.get_unit_drivecom;
                if (GetUnitDrivecomWr != null)
                {
                    isSuccessful = GetUnitDrivecomWr(pIPam, ref outunitindex, ref outunitmultiplier, mnemonic);
                }
            }
            catch (Exception) { }
            return isSuccessful;
        }

        /// <summary>
        /// There is no success flag, so a failure leaves result as it was passed. A caller that
        /// presets it to IntPtr.Zero can detect the failure by checking for Zero.
        /// </summary>
        public void GetUnitMnemonic(IntPtr pIPam, string mnemonic, ref IntPtr result)
        {
            try
            {
                Wrapper.get_unit_mnemonic GetUnitMnemonicWr = GetDelegateInstance(typeof(Wrapper.get_unit_mnemonic)) as Wrapper.get_unit_mnemonic;
                if (GetUnitMnemonicWr != null)
                {
                    GetUnitMnemonicWr(pIPam, mnemonic, ref result);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The decimal count arrives as an int through ref; as with the other ref outputs, it is
        /// only meaningful after a true return.
        /// </summary>
        public bool GetNumberOfDecimals(IntPtr pIPam, ref int out_number_of_decimals, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_number_of_decimals GetNumberOfDecimalsWr = GetDelegateInstance(typeof(Wrapper.get_number_of_decimals)) as Wrapper.get_number_of_decimals;
                if (GetNumberOfDecimalsWr != null)
                {
                    isSuccessful = GetNumberOfDecimalsWr(pIPam, ref out_number_of_decimals, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Two results, as in IsKnownByaDevice: the bool reports the call's success and outissigned
        /// carries the answer.
        /// </summary>
        public bool IsSigned(IntPtr pIPam, ref bool outissigned, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.is_signed IsSignedWr = GetDelegateInstance(typeof(Wrapper.is_signed)) as Wrapper.is_signed;
                if (IsSignedWr != null)
                {
                    isSuccessful = IsSignedWr(pIPam, ref outissigned, mnemonic);
                }
            }
            catch (Exception) { }
            return isSuccessful;
        }

        /// <summary>
        /// Reports a count through outnumberofmnemonics; the count keeps its input value when false
        /// is returned because the lookup failed.
        /// </summary>
        public bool GetNumberOfListMnemonics(IntPtr pIPam, ref int outnumberofmnemonics, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_number_of_list_mnemonics GetNumberOfListMnemonicsWr = GetDelegateInstance(typeof(Wrapper.get_number_of_list_mnemonics)) as Wrapper.get_number_of_list_mnemonics;
                if (GetNumberOfListMnemonicsWr != null)
                {
                    isSuccessful = GetNumberOfListMnemonicsWr(pIPam, ref outnumberofmnemonics, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Takes an int index plus the mnemonic and returns a text pointer through result. No
        /// success is reported, so result keeps its input when the export cannot be resolved.
        /// </summary>
        public void GetOneListMnemonic(IntPtr pIPam, int index, string mnemonic, ref IntPtr result)
        {
            try
            {
                Wrapper.get_one_list_mnemonic GetOneListMnemonicWr = GetDelegateInstance(typeof(Wrapper.get_one_list_mnemonic)) as Wrapper.get_one_list_mnemonic;
                if (GetOneListMnemonicWr != null)
                {
                    GetOneListMnemonicWr(pIPam, index, mnemonic, ref result);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Mixed-mnemonic counterpart of GetNumberOfListMnemonics, with the same ref count and bool
        /// contract.
        /// </summary>
        public bool Getnumberofmixedmnemonics(IntPtr pIPam, ref int outnumberofmnemonics, string mnemonic)
        {
            bool isSuccessful = false;

            try
            {
                Wrapper.get_number_of_mixed_mnemonics GetNumberOfMixedMnemonicsWr = GetDelegateInstance(typeof(Wrapper.get_number_of_mixed_mnemonics)) as Wrapper.get_number_of_mixed_mnemonics;
                if (GetNumberOfMixedMnemonicsWr != null)
                {
                    isSuccessful = GetNumberOfMixedMnemonicsWr(pIPam, ref outnumberofmnemonics, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// This call has two outputs: the returned pointer, which is IntPtr.Zero on failure, and
        /// outspecificvalue, which is written through ref only when the export runs.
        /// </summary>
        public IntPtr GetOneMixedSpecificValue(IntPtr pIPam, ref UInt16 outspecificvalue, int index, string mnemonic)
        {
            IntPtr result = IntPtr.Zero;
            try
            {
                Wrapper.get_one_mixed_specific_value GetOneMixedSpecificValueWr = GetDelegateInstance(typeof(Wrapper.get_one_mixed_specific_value)) as Wrapper.get_one_mixed_specific_value;
                if (GetOneMixedSpecificValueWr != null)
                {
                    result = GetOneMixedSpecificValueWr(pIPam, ref outspecificvalue, index, mnemonic);
                }
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// eeprom_gp_zone_value is written through ref by the export; the bool is its own result or
        /// false on a failed lookup.
        /// </summary>
        public bool GetEepromGgpZoneMaskValue(IntPtr pIPam, ref UInt16 eeprom_gp_zone_value, string mnemonic)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_eeprom_gp_zone_mask_value GetEepromGgpZoneMaskValueWr = GetDelegateInstance(typeof(Wrapper.get_eeprom_gp_zone_mask_value)) as Wrapper.get_eeprom_gp_zone_mask_value;
                if (GetEepromGgpZoneMaskValueWr != null)
                {
                    isSuccessful = GetEepromGgpZoneMaskValueWr(pIPam, ref eeprom_gp_zone_value, mnemonic);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Returns a native buffer pointer, or IntPtr.Zero when the export is missing or throws.
        /// The pointer is passed on unchanged and nothing here frees it.
        /// </summary>
        public IntPtr GetAllParametersMnemos(IntPtr pIPam)
        {
            IntPtr pBuffer = IntPtr.Zero;

            try
            {
                Wrapper.get_all_parameters_mnemos GetAllParametersMnemosWr = GetDelegateInstance(typeof(Wrapper.get_all_parameters_mnemos)) as Wrapper.get_all_parameters_mnemos;
                if (GetAllParametersMnemosWr != null)
                {
                    pBuffer = GetAllParametersMnemosWr(pIPam);
                }
            }
            catch (Exception) { }

            return pBuffer;
        }

        /// <summary>
        /// Forwards the instance and the buffer pointer to the ReleaseStringMemory export. A failed
        /// lookup is silent, and the buffer is then left as it was.
        /// </summary>
        public void ReleaseStringMemory(IntPtr pIPam, IntPtr pBuffer)
        {
            try
            {
                Wrapper.ReleaseStringMemory ReleaseStringMemoryWr = GetDelegateInstance(typeof(Wrapper.ReleaseStringMemory)) as Wrapper.ReleaseStringMemory;
                if (ReleaseStringMemoryWr != null)
                {
                    ReleaseStringMemoryWr(pIPam, pBuffer);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Like GetAllParametersMnemos, this returns the export's buffer pointer, or IntPtr.Zero on
        /// failure; interpreting and releasing the buffer is left to the caller.
        /// </summary>
        public IntPtr GetParametersModifiedDuringTheLastWritingOfParameterValue(IntPtr pIPam)
        {
            IntPtr pBuffer = IntPtr.Zero;
            try
            {
                Wrapper.get_parameters_modified_during_the_last_writing_of_parameter_value GetParametersModifiedDuringTheLastWritingOfParameterValueWr = GetDelegateInstance(typeof(Wrapper.get_parameters_modified_during_the_last_writing_of_parameter_value)) as Wrapper.get_parameters_modified_during_the_last_writing_of_parameter_value;
                if (GetParametersModifiedDuringTheLastWritingOfParameterValueWr != null)
                {
                    pBuffer = GetParametersModifiedDuringTheLastWritingOfParameterValueWr(pIPam);
                }
            }
            catch (Exception) { }

            return pBuffer;
        }

        /// <summary>
        /// Returns the unit-id pointer for mnemonic, or IntPtr.Zero when the lookup or call fails.
        /// </summary>
        public IntPtr GetUnitId(IntPtr pIPam, string mnemonic)
        {
            IntPtr pszResult = IntPtr.Zero;
            try
            {
                Wrapper.get_unit_id GetUnitIdWr = GetDelegateInstance(typeof(Wrapper.get_unit_id)) as Wrapper.get_unit_id;
                if (GetUnitIdWr != null)
                {
                    pszResult = GetUnitIdWr(pIPam, mnemonic);
                }
            }
            catch (Exception) { }

            return pszResult;
        }

        /// <summary>
        /// Forwards the pam pointer, nine ushort values and the product name in the given order. It
        /// returns nothing, so a missing export goes unnoticed by the caller.
        /// </summary>
        public void SetNCVVCAL(IntPtr pIPam, ushort ncvValue, ushort vcalValue, ushort spnValue, ushort SFE1Value, ushort SFE2Value, ushort SFE3Value, ushort SFE4Value, ushort PWVUValue, ushort C1CTValue, string ProductName)
        {
            try
            {
                Wrapper.set_NCV_VCAL SetNCVVCALWr = GetDelegateInstance(typeof(Wrapper.set_NCV_VCAL)) as Wrapper.set_NCV_VCAL;
                if (SetNCVVCALWr != null)
                {
                    SetNCVVCALWr(pIPam, ncvValue, vcalValue, spnValue, SFE1Value, SFE2Value, SFE3Value, SFE4Value, PWVUValue, C1CTValue, ProductName);
                }
            }
            catch (Exception) { }
        }

        #endregion region pam interface functions

        #region region ifile functions
        /// <summary>
        /// The four identifier bytes are passed through unchanged, and the bool is the export's
        /// answer or false on failure.
        /// </summary>
        public bool SetFileIdentifiers(IntPtr pIUmasMb, byte type, byte sub_type, byte version, byte sub_version_)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.set_file_identifiers SetFileIdentifiersWr = GetDelegateInstance(typeof(Wrapper.set_file_identifiers)) as Wrapper.set_file_identifiers;
                if (SetFileIdentifiersWr != null)
                {
                    isSuccessful = SetFileIdentifiersWr(pIUmasMb, type, sub_type, version, sub_version_);
                }
            }
            catch (Exception) { }
            return isSuccessful;
        }

        /// <summary>
        /// file_size is a ushort, so sizes above 65535 cannot be expressed through this call.
        /// </summary>
        public bool SetFileSize(IntPtr pIUmasMb, ushort file_size)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.set_file_size SetFileSizeWr = GetDelegateInstance(typeof(Wrapper.set_file_size)) as Wrapper.set_file_size;
                if (SetFileSizeWr != null)
                {
                    isSuccessful = SetFileSizeWr(pIUmasMb, file_size);
                }
            }
            catch (Exception) { }
            return isSuccessful;
        }

        /// <summary>
        /// 0 is returned both for a genuine zero size and when the export could not be resolved or
        /// threw.
        /// </summary>
        public ushort GetFileSize(IntPtr pIUmasMb)
        {
            ushort fileSize = 0;

            try
            {
                Wrapper.get_file_size GetFileSizeWr = GetDelegateInstance(typeof(Wrapper.get_file_size)) as Wrapper.get_file_size;
                if (GetFileSizeWr != null)
                {
                    fileSize = GetFileSizeWr(pIUmasMb);
                }
            }
            catch (Exception) { }

            return fileSize;
        }

        /// <summary>
        /// Unlike the other file methods, this takes pIPam rather than pIUmasMb; it returns the
        /// export's buffer pointer or IntPtr.Zero.
        /// </summary>
        public IntPtr GetFileBuffer(IntPtr pIPam)
        {
            IntPtr pzBuff = IntPtr.Zero;
            try
            {
                Wrapper.get_file_buffer GetFileBufferWr = GetDelegateInstance(typeof(Wrapper.get_file_buffer)) as Wrapper.get_file_buffer;
                if (GetFileBufferWr != null)
                {
                    pzBuff = GetFileBufferWr(pIPam);
                }
            }
            catch (Exception) { }

            return pzBuff;
        }

        /// <summary>
        /// recreated is written through ref by the export; after a failed lookup it keeps the
        /// caller's value, as does analysed in DownloadFile.
        /// </summary>
        public bool UploadFile(IntPtr pIUmasMb, ref bool recreated)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.upload_file UploadFileWr = GetDelegateInstance(typeof(Wrapper.upload_file)) as Wrapper.upload_file;
                if (UploadFileWr != null)
                {
                    isSuccessful = UploadFileWr(pIUmasMb, ref recreated);
                }
            }
            catch (Exception) { }
            return isSuccessful;
        }

        /// <summary>
        /// Returns the export's bool together with the analysed flag; false also covers an export
        /// that could not be resolved.
        /// </summary>
        public bool DownloadFile(IntPtr pIUmasMb, ref bool analysed)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.download_file DownloadFileWr = GetDelegateInstance(typeof(Wrapper.download_file)) as Wrapper.download_file;
                if (DownloadFileWr != null)
                {
                    isSuccessful = DownloadFileWr(pIUmasMb, ref analysed);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        #endregion region ifile functions

        #region Region for DICO Interface
        /// <summary>
        /// A result of 0 is returned both when the export reports 0 and when the lookup or call
        /// fails.
        /// </summary>
        public byte GetVersion(IntPtr pIDico)
        {
            byte versionDico = 0;
            try
            {
                Wrapper.get_version GetVersionWr = GetDelegateInstance(typeof(Wrapper.get_version)) as Wrapper.get_version;
                if (GetVersionWr != null)
                {
                    versionDico = GetVersionWr(pIDico);
                }
            }
            catch (Exception) { }

            return versionDico;
        }

        /// <summary>
        /// Same byte-with-0-default contract as GetVersion, through the get_evolution_index export.
        /// </summary>
        public byte GetEvolutionIndex(IntPtr pIDico)
        {
            byte inEvol = 0;
            try
            {
                Wrapper.get_evolution_index GetEvolutionIndexWr = GetDelegateInstance(typeof(Wrapper.get_evolution_index)) as Wrapper.get_evolution_index;
                if (GetEvolutionIndexWr != null)
                {
                    inEvol = GetEvolutionIndexWr(pIDico);
                }
            }
            catch (Exception) { }

            return inEvol;
        }

        /// <summary>
        /// Same byte-with-0-default contract as GetVersion, through the get_PAM_evolution_index
        /// export.
        /// </summary>
        public byte GetPAMEvolutionIndex(IntPtr pIDico)
        {
            byte inEvol = 0;
            try
            {
                Wrapper.get_PAM_evolution_index GetPAMEvolutionIndexWr = GetDelegateInstance(typeof(Wrapper.get_PAM_evolution_index)) as Wrapper.get_PAM_evolution_index;
                if (GetPAMEvolutionIndexWr != null)
                {
                    inEvol = GetPAMEvolutionIndexWr(pIDico);
                }
            }
            catch (Exception) { }

            return inEvol;
        }

        /// <summary>
        /// The block count is a byte (0 to 255), and GetBlock likewise takes its index as a byte. A
        /// failed lookup gives 0, which looks the same as a dictionary with no blocks.
        /// </summary>
        public byte GetNumberOfBlocks(IntPtr pIDico)
        {
            byte numberOfBlocks = 0;
            try
            {
                Wrapper.get_number_of_blocks GetNumberOfBlocksWr = GetDelegateInstance(typeof(Wrapper.get_number_of_blocks)) as Wrapper.get_number_of_blocks;
                if (GetNumberOfBlocksWr != null)
                {
                    numberOfBlocks = GetNumberOfBlocksWr(pIDico);
                }
            }
            catch (Exception) { }

            return numberOfBlocks;
        }

        /// <summary>
        /// Returns the block handle that GetDBEvolutionIndex, GetDBNumberOfParameters and
        /// GetFirstParameterLogicalAddress take, or IntPtr.Zero on failure.
        /// </summary>
        public IntPtr GetBlock(IntPtr pIDico, byte index)
        {
            IntPtr pIDicoBlock = IntPtr.Zero;
            try
            {
                Wrapper.get_a_block GetABlockWr = GetDelegateInstance(typeof(Wrapper.get_a_block)) as Wrapper.get_a_block;
                if (GetABlockWr != null)
                {
                    pIDicoBlock = GetABlockWr(pIDico, index);
                }
            }
            catch (Exception) { }

            return pIDicoBlock;
        }

        /// <summary>
        /// Takes both the dictionary handle and a block handle, such as one from GetBlock, and
        /// returns the export's bool.
        /// </summary>
        public bool ReleaseBlock(IntPtr pIDico, IntPtr pIDicoBlockToRelease)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.release_block ReleaseBlocWr = GetDelegateInstance(typeof(Wrapper.release_block)) as Wrapper.release_block;
                if (ReleaseBlocWr != null)
                {
                    isSuccessful = ReleaseBlocWr(pIDico, pIDicoBlockToRelease);
                }
            }
            catch (Exception) { }
            return isSuccessful;
        }

        /// <summary>
        /// The count is an int here, while GetNumberOfBlocks uses a byte. A failure gives 0, the
        /// same as no applicative functions.
        /// </summary>
        public int GetNumberOfApplicativeFunctions(IntPtr pIDico)
        {
            int numberOfAppFct = 0;
            try
            {
                Wrapper.get_number_of_applicative_functions GetNumberOfApplicativeFunctionsWr = GetDelegateInstance(typeof(Wrapper.get_number_of_applicative_functions)) as Wrapper.get_number_of_applicative_functions;
                if (GetNumberOfApplicativeFunctionsWr != null)
                {
                    numberOfAppFct = GetNumberOfApplicativeFunctionsWr(pIDico);
                }
            }
            catch (Exception) { }
            return numberOfAppFct;
        }

        /// <summary>
        /// Returns the pIAppFct handle used by GetName and the APF methods, or IntPtr.Zero on
        /// failure.
        /// </summary>
        public IntPtr GetDICApplicativeFunction(IntPtr pIDico, int index)
        {
            IntPtr pIAppFct = IntPtr.Zero;
            try
            {
                Wrapper.get_DIC_applicative_function GetDICApplicativeFunctionWr = GetDelegateInstance(typeof(Wrapper.get_DIC_applicative_function)) as Wrapper.get_DIC_applicative_function;
                if (GetDICApplicativeFunctionWr != null)
                {
                    pIAppFct = GetDICApplicativeFunctionWr(pIDico, index);
                }
            }
            catch (Exception) { }

            return pIAppFct;
        }

        /// <summary>
        /// Takes the dictionary handle together with an applicative function handle, such as one
        /// from GetDICApplicativeFunction.
        /// </summary>
        public bool ReleaseDICApplicativeFunction(IntPtr pIDico, IntPtr pIAppFctToRelease)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.release_DIC_applicative_function ReleaseDICApplicativeFunctionWr = GetDelegateInstance(typeof(Wrapper.release_DIC_applicative_function)) as Wrapper.release_DIC_applicative_function;
                if (ReleaseDICApplicativeFunctionWr != null)
                {
                    isSuccessful = ReleaseDICApplicativeFunctionWr(pIDico, pIAppFctToRelease);
                }
            }
            catch (Exception) { }
            return isSuccessful;
        }

        /// <summary>
        /// Returns an int family count, or 0 when the export is missing or throws.
        /// </summary>
        public int GetNumberOfFamilies(IntPtr pIDico)
        {
            int numberOfFAM = 0;
            try
            {
                Wrapper.get_number_of_families GetNumberOfFamiliesWr = GetDelegateInstance(typeof(Wrapper.get_number_of_families)) as Wrapper.get_number_of_families;
                if (GetNumberOfFamiliesWr != null)
                {
                    numberOfFAM = GetNumberOfFamiliesWr(pIDico);
                }
            }
            catch (Exception) { }

            return numberOfFAM;
        }

        /// <summary>
        /// Returns the pIFamily handle taken by the FAM methods, or IntPtr.Zero on failure.
        /// </summary>
        public IntPtr GetFamily(IntPtr pIDico, int index)
        {
            IntPtr pIFamily = IntPtr.Zero;
            try
            {
                Wrapper.get_family GetFamilyWr = GetDelegateInstance(typeof(Wrapper.get_family)) as Wrapper.get_family;
                if (GetFamilyWr != null)
                {
                    pIFamily = GetFamilyWr(pIDico, index);
                }
            }
            catch (Exception) { }

            return pIFamily;
        }

        /// <summary>
        /// Pairs the dictionary handle with a family handle, such as one from GetFamily, and
        /// returns the export's bool.
        /// </summary>
        public bool ReleaseFamily(IntPtr pIDico, IntPtr pIFamilyToRelease)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.release_family ReleaseFamilyWr = GetDelegateInstance(typeof(Wrapper.release_family)) as Wrapper.release_family;
                if (ReleaseFamilyWr != null)
                {
                    isSuccessful = ReleaseFamilyWr(pIDico, pIFamilyToRelease);
                }
            }
            catch (Exception) { }
            return isSuccessful;
        }

        /// <summary>
        /// The UInt16 identifier defaults to 0, so an identifier of 0 and a failed call look alike.
        /// </summary>
        public UInt16 GetFAMIdentifier(IntPtr pIFamily)
        {
            UInt16 famId = 0;
            try
            {
                Wrapper.get_FAM_identifier GetFAMIdentifierWr = GetDelegateInstance(typeof(Wrapper.get_FAM_identifier)) as Wrapper.get_FAM_identifier;
                if (GetFAMIdentifierWr != null)
                {
                    famId = GetFAMIdentifierWr(pIFamily);
                }
            }
            catch (Exception) { }

            return famId;
        }

        /// <summary>
        /// Returns an int parameter count for the family, with 0 on failure.
        /// </summary>
        public int GetFAMNumberOfParameters(IntPtr pIFamily)
        {
            int numberOfParameters = 0;
            try
            {
                Wrapper.get_FAM_number_of_parameters GetFAMNumberOfParametersWr = GetDelegateInstance(typeof(Wrapper.get_FAM_number_of_parameters)) as Wrapper.get_FAM_number_of_parameters;
                if (GetFAMNumberOfParametersWr != null)
                {
                    numberOfParameters = GetFAMNumberOfParametersWr(pIFamily);
                }
            }
            catch (Exception) { }

            return numberOfParameters;
        }

        /// <summary>
        /// out_parameter_address keeps the caller's input when the lookup fails; check the bool
        /// before using it.
        /// </summary>
        public bool GetFAMParameterAddressByIndex(IntPtr pIFamily, ref UInt16 out_parameter_address, int index)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_FAM_parameter_address_by_index GetFAMParameterAddressByIndexWr = GetDelegateInstance(typeof(Wrapper.get_FAM_parameter_address_by_index)) as Wrapper.get_FAM_parameter_address_by_index;
                if (GetFAMParameterAddressByIndexWr != null)
                {
                    isSuccessful = GetFAMParameterAddressByIndexWr(pIFamily, ref out_parameter_address, index);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Returns the export's answer on whether the family holds parameter_address. false also
        /// covers a call that failed.
        /// </summary>
        public bool KnowFAMParameter(IntPtr pIFamily, UInt16 parameter_address)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.know_FAM_a_parameter KnowFAMParameterWr = GetDelegateInstance(typeof(Wrapper.know_FAM_a_parameter)) as Wrapper.know_FAM_a_parameter;
                if (KnowFAMParameterWr != null)
                {
                    isSuccessful = KnowFAMParameterWr(pIFamily, parameter_address);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Takes an applicative function handle and returns the export's name pointer, or
        /// IntPtr.Zero on failure.
        /// </summary>
        public IntPtr GetName(IntPtr pIAppFct)
        {
            IntPtr pIName = IntPtr.Zero;
            try
            {
                Wrapper.get_name GetNameWr = GetDelegateInstance(typeof(Wrapper.get_name)) as Wrapper.get_name;
                if (GetNameWr != null)
                {
                    pIName = GetNameWr(pIAppFct);
                }
            }
            catch (Exception) { }

            return pIName;
        }

        /// <summary>
        /// The UInt16 identifier defaults to 0 on failure, as in GetFAMIdentifier.
        /// </summary>
        public UInt16 GetAPFIdentifier(IntPtr pIAppFct)
        {
            UInt16 identifier = 0;
            try
            {
                Wrapper.get_APF_identifier GetAPFIdentifierWr = GetDelegateInstance(typeof(Wrapper.get_APF_identifier)) as Wrapper.get_APF_identifier;
                if (GetAPFIdentifierWr != null)
                {
                    identifier = GetAPFIdentifierWr(pIAppFct);
                }
            }
            catch (Exception) { }

            return identifier;
        }

        /// <summary>
        /// Returns an int parameter count for the applicative function, with 0 on failure.
        /// </summary>
        public int GetAPFNumberOfParameters(IntPtr pIAppFct)
        {
            int numberOfParameters = 0;
            try
            {
                Wrapper.get_APF_number_of_parameters GetAPFNumberOfParametersWr = GetDelegateInstance(typeof(Wrapper.get_APF_number_of_parameters)) as Wrapper.get_APF_number_of_parameters;
                if (GetAPFNumberOfParametersWr != null)
                {
                    numberOfParameters = GetAPFNumberOfParametersWr(pIAppFct);
                }
            }
            catch (Exception) { }
            return numberOfParameters;
        }

        /// <summary>
        /// Same contract as GetFAMParameterAddressByIndex, but applied to an applicative function
        /// handle.
        /// </summary>
        public bool GetAPFParameterAddressByIndex(IntPtr pIAppFct, ref UInt16 out_parameter_address, int index)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.get_APF_parameter_address_by_index GetAPFParameterAddressByIndexWr = GetDelegateInstance(typeof(Wrapper.get_APF_parameter_address_by_index)) as Wrapper.get_APF_parameter_address_by_index;
                if (GetAPFParameterAddressByIndexWr != null)
                {
                    isSuccessful = GetAPFParameterAddressByIndexWr(pIAppFct, ref out_parameter_address, index);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Returns the export's bool for parameter_address; a failed lookup also yields false.
        /// </summary>
        public bool KnowAPFParameter(IntPtr pIAppFct, UInt16 parameter_address)
        {
            bool isSuccessful = false;
            try
            {
                Wrapper.know_APF_a_parameter KnowAPFParameterWr = GetDelegateInstance(typeof(Wrapper.know_APF_a_parameter)) as Wrapper.know_APF_a_parameter;
                if (KnowAPFParameterWr != null)
                {
                    isSuccessful = KnowAPFParameterWr(pIAppFct, parameter_address);
                }
            }
            catch (Exception) { }

            return isSuccessful;
        }

        /// <summary>
        /// Block-level evolution index as a byte, with 0 on failure.
        /// </summary>
        public byte GetDBEvolutionIndex(IntPtr pIDicoBlock)
        {
            byte inEvol = 0;
            try
            {
                Wrapper.get_DB_evolution_index GetDBEvolutionIndexWr = GetDelegateInstance(typeof(Wrapper.get_DB_evolution_index)) as Wrapper.get_DB_evolution_index;
                if (GetDBEvolutionIndexWr != null)
                {
                    inEvol = GetDBEvolutionIndexWr(pIDicoBlock);
                }
            }
            catch (Exception) { }

            return inEvol;
        }

        /// <summary>
        /// Returns a byte count (0 to 255) of the block's parameters, with 0 on failure.
        /// </summary>
        public byte GetDBNumberOfParameters(IntPtr pIDicoBlock)
        {
            byte numberOfParameters = 0;

            try
            {
                Wrapper.get_DB_number_of_parameters GetDBNumberOfParametersWr = GetDelegateInstance(typeof(Wrapper.get_DB_number_of_parameters)) as Wrapper.get_DB_number_of_parameters;
                if (GetDBNumberOfParametersWr != null)
                {
                    numberOfParameters = GetDBNumberOfParametersWr(pIDicoBlock);
                }
            }
            catch (Exception) { }
            return numberOfParameters;
        }

        /// <summary>
        /// The address defaults to 0, so a real first address of 0 cannot be told apart from a
        /// failed call.
        /// </summary>
        public UInt16 GetFirstParameterLogicalAddress(IntPtr pIDicoBlock)
        {
            UInt16 logicalAddress = 0;
            try
            {
                Wrapper.get_first_parameter_logical_address GetFirstParameterLogicalAddressWr = GetDelegateInstance(typeof(Wrapper.get_first_parameter_logical_address)) as Wrapper.get_first_parameter_logical_address;
                if (GetFirstParameterLogicalAddressWr != null)
                {
                    logicalAddress = GetFirstParameterLogicalAddressWr(pIDicoBlock);
                }
            }
            catch (Exception) { }
            return logicalAddress;
        }
        #endregion Region for DICO Interface

        /// <summary>
        /// Looks up the export whose name is exactly delegateType.Name, so each delegate type in
        /// Wrapper must carry the exported symbol's name. If a delegate is renamed, its method
        /// quietly returns its default. The delegate is returned as object, and callers narrow it
        /// with as.
        /// </summary>
        private object GetDelegateInstance(Type delegateType)
        {
            object Ret = null;
            // If the lookup yields IntPtr.Zero, GetDelegateForFunctionPointer throws
            // ArgumentNullException. That exception, not a null return, is what each caller's
            // catch turns into its default result.
            IntPtr functionPtr = IntPtr.Zero;

            // Get function pointer
            functionPtr = LibraryManager.GetProcAddress(_wrapperDllHandle, delegateType.Name);

            // Convert IntPtr to delegate for the dynamic method
            Ret = Marshal.GetDelegateForFunctionPointer(functionPtr, delegateType);

            return Ret;
        }
    }
}
