/*
 * Declares the integer codes the native wrapper library uses for parameter, safety and storage
 * types, and a delegate for each export it offers. An instance pointer from pam_create_instance is
 * the first argument of most delegates. Other pointers come from get_dictionary (pIDico),
 * get_a_block, get_family and get_DIC_applicative_function, and are passed on as that interface's
 * first argument. Several getters have a matching release delegate that takes the same pointer
 * back. The delegates' names, parameter order and types have to match the exports exactly, because
 * they are used to call native code through function pointers.
 */
using System;

namespace ATH2xxInterpreter
{
    /// <summary>
    /// Parameter type as the native library numbers it (the order of Parameter.enumType).
    /// </summary>
    public enum enumTypeIntrf : int
    {
        /// <summary>
        /// Values are implicit, 0 to 5 in this order; get_types returns them as out_parameter_type,
        /// so reordering members changes their meaning.
        /// </summary>
        UNKNOWN_TYPE,
        NUMERICAL_TYPE,
        LIST_TYPE,
        MIXED_TYPE,
        REGISTER_TYPE,
        MULTIPLE_LIST_TYPE
    }

    /// <summary>
    /// Safety type as the native library numbers it.
    /// </summary>
    public enum enumSafetyTypeIntrf : int
    {
        /// <summary>
        /// Values fixed explicitly; returned by get_types as out_safety_type.
        /// </summary>
        UNKNOWN_SAFETY_TYPE = 0,
        MONITORING_SAFETY_TYPE = 1,
        SETTING_SAFETY_TYPE = 2,
        CONFIG_SAFETY_TYPE = 3,
        COMMAND_SAFETY_TYPE = 4,
        IDENT_SAFETY_TYPE = 5
    }

    /// <summary>
    /// Storage type as the native library numbers it.
    /// </summary>
    public enum enumStorageTypeIntrf : int
    {
        /// <summary>
        /// Values fixed explicitly; returned by get_types as out_storage_type.
        /// </summary>
        RAM_STORAGE_TYPE = 0,
        EEPCUSTOMER_STORAGE_TYPE = 1,
        EEPPOWER_STORAGE_TYPE = 2,
        EEPCTRL_STORAGE_TYPE = 3
    }

    /// <summary>
    /// Signatures of the wrapper library's exports. Each delegate is named as the export it stands
    /// for, which is how WrapperFunctionExecutor finds it.
    /// </summary>
    public class Wrapper
    {
        /// <summary>
        /// Returns the instance pointer that is passed first to pam_destroy_instance,
        /// load_device_description and most delegates below.
        /// </summary>
        public delegate IntPtr pam_create_instance(string dllPath);
        public delegate UInt32 pam_destroy_instance(IntPtr pamInstance);
        /// <summary>
        /// Under default marshalling a bool result is read as a 4-byte Win32 BOOL.
        /// </summary>
        public delegate bool load_device_description(IntPtr pamInstance);
        /// <summary>
        /// The dictionary pointer returned here is the pIDico argument of get_version through
        /// get_number_of_families.
        /// </summary>
        public delegate IntPtr get_dictionary(IntPtr pamInstance);
        public delegate IntPtr release_dictionary(IntPtr pamInstance);
        public delegate bool back_to_factory_settings(IntPtr pamInstance);
        public delegate bool disable_consistency(IntPtr pamInstance);
        public delegate bool enable_consistency(IntPtr pamInstance);
        public delegate bool release_PM_applicative_function(IntPtr pamInstance, IntPtr appFct);
        /// <summary>
        /// Fills the 16-bit logical address of the parameter named by inmnemonic; the bool tells
        /// whether it was found.
        /// </summary>
        public delegate bool get_address(IntPtr pamInstance, ref UInt16 outlogicaladdress, string inmnemonic);
        /// <summary>
        /// Fills a count and a native buffer pointer for the parameter at logical_address;
        /// release_possible_list_values takes such a pointer by ref.
        /// </summary>
        public delegate bool get_possible_list_values(IntPtr pIPam, ref int number_of_values, ref IntPtr values_buffer, string logical_address);
        public delegate void release_possible_list_values(ref IntPtr pIPam);
        public delegate void release_producer_affected_values(ref IntPtr pIPam);
        public delegate bool flush_errors(IntPtr pIPam);
        public delegate bool write_value(IntPtr pIPam, UInt16 valueofparameter, string mnemonic);
        public delegate bool read_value(IntPtr pIPam, ref UInt16 valueofparameter, string mnemonic);
        public delegate bool get_types(IntPtr pIPam, ref int out_parameter_type, ref int out_safety_type, ref int out_storage_type, string mnemonic);
        public delegate bool get_range(IntPtr pIPam, ref UInt16 minimum, ref UInt16 maximum, string mnemonic);
        public delegate bool get_producer_affected_values(IntPtr pIPam, ref int numberofvalues, ref IntPtr valuesbuffer, string mnemonic);
        public delegate bool get_producer_default_values(IntPtr pIPam, ref int numberofvalues, ref UInt16 valuesbuffer, string mnemonic);
        public delegate bool get_default_value(IntPtr pIPam, ref UInt16 defaultvalue, string mnemonic);
        public delegate bool is_known_by_a_device(IntPtr pIPam, ref bool outisknown, string mnemonic);
        public delegate bool get_unit_drivecom(IntPtr pIPam, ref UInt16 outunitindex, ref Int16 outunitmultiplier, string mnemonic);
        /// <summary>
        /// Delivers its text through result as a native pointer rather than a managed string.
        /// </summary>
        public delegate void get_unit_mnemonic(IntPtr pIPam, string mnemonic, ref IntPtr result);
        public delegate bool get_number_of_decimals(IntPtr pIPam, ref int out_number_of_decimals, string mnemonic);
        public delegate bool is_signed(IntPtr pIPam, ref bool outissigned, string mnemonic);
        public delegate bool get_number_of_list_mnemonics(IntPtr pIPam, ref int outnumberofmnemonics, string mnemonic);
        public delegate void get_one_list_mnemonic(IntPtr pIPam, int index, string mnemonic, ref IntPtr result);
        public delegate bool get_number_of_mixed_mnemonics(IntPtr pIPam, ref int outnumberofmnemonics, string mnemonic);
        /// <summary>
        /// Answers a native pointer and fills the specific value of the mixed entry at index.
        /// </summary>
        public delegate IntPtr get_one_mixed_specific_value(IntPtr pIPam, ref UInt16 outspecificvalue, int index, string mnemonic);
        public delegate bool get_eeprom_gp_zone_mask_value(IntPtr pIPam, ref UInt16 eeprom_gp_zone_value, string mnemonic);
        /// <summary>
        /// Answers a native buffer pointer; ReleaseStringMemory takes an instance and a buffer
        /// pointer to free.
        /// </summary>
        public delegate IntPtr get_all_parameters_mnemos(IntPtr pIPam);
        public delegate void ReleaseStringMemory(IntPtr pIPam, IntPtr pBuffer);
        public delegate IntPtr get_parameters_modified_during_the_last_writing_of_parameter_value(IntPtr pIPam);
        public delegate IntPtr get_unit_id(IntPtr pIPam, string mnemonic);
        /// <summary>
        /// Takes nine 16-bit values, then the product name, in this order; the order must match the
        /// native function.
        /// </summary>
        public delegate void set_NCV_VCAL(IntPtr pIPam, ushort ncvValue, ushort vcalValue, ushort spnValue, ushort SFE1Value, ushort SFE2Value, ushort SFE3Value, ushort SFE4Value, ushort PWVUValue, ushort C1CTValue, string ProductName);
        /// <summary>
        /// This delegate and the five after it take a pIUmasMb pointer, not the pIPam instance.
        /// </summary>
        public delegate bool set_file_identifiers(IntPtr pIUmasMb, byte type, byte sub_type, byte version, byte sub_version_);
        public delegate bool set_file_size(IntPtr pIUmasMb, ushort file_size);
        public delegate ushort get_file_size(IntPtr pIUmasMb);
        public delegate IntPtr get_file_buffer(IntPtr pIPam);
        /// <summary>
        /// The ref bools are out results filled by the native call.
        /// </summary>
        public delegate bool upload_file(IntPtr pIUmasMb, ref bool recreated);
        public delegate bool download_file(IntPtr pIUmasMb, ref bool analysed);
        public delegate byte get_version(IntPtr pIDico);
        public delegate byte get_evolution_index(IntPtr pIDico);
        public delegate byte get_PAM_evolution_index(IntPtr pIDico);
        public delegate byte get_number_of_blocks(IntPtr pIDico);
        /// <summary>
        /// Returns a block pointer used as pIDicoBlock by the last three delegates; release_block
        /// gives it back to the dictionary.
        /// </summary>
        public delegate IntPtr get_a_block(IntPtr pIDico, byte index);
        public delegate bool release_block(IntPtr pIDico, IntPtr pIDicoBlockToRelease);
        public delegate int get_number_of_applicative_functions(IntPtr pIDico);
        /// <summary>
        /// Returns an applicative-function pointer used as pIAppFct by get_name and the APF
        /// delegates; release_DIC_applicative_function gives it back.
        /// </summary>
        public delegate IntPtr get_DIC_applicative_function(IntPtr pIDico, int index);
        public delegate bool release_DIC_applicative_function(IntPtr pIDico, IntPtr pIAppFctToRelease);
        public delegate int get_number_of_families(IntPtr pIDico);
        /// <summary>
        /// Returns a family pointer used as pIFamily by the four family delegates; release_family
        /// gives it back.
        /// </summary>
        public delegate IntPtr get_family(IntPtr pIDico, int index);
        public delegate bool release_family(IntPtr pIDico, IntPtr pIFamilyToRelease);
        public delegate UInt16 get_FAM_identifier(IntPtr pIFamily);
        public delegate int get_FAM_number_of_parameters(IntPtr pIFamily);
        /// <summary>
        /// Index runs from 0 to get_FAM_number_of_parameters minus one; the address is written
        /// through the ref argument.
        /// </summary>
        public delegate bool get_FAM_parameter_address_by_index(IntPtr pIFamily, ref UInt16 out_parameter_address, int index);
        public delegate bool know_FAM_a_parameter(IntPtr pIFamily, UInt16 parameter_address);
        public delegate IntPtr get_name(IntPtr pIAppFct);
        public delegate UInt16 get_APF_identifier(IntPtr pIAppFct);
        public delegate int get_APF_number_of_parameters(IntPtr pIAppFct);
        /// <summary>
        /// Same index scheme as the family version, bounded by get_APF_number_of_parameters.
        /// </summary>
        public delegate bool get_APF_parameter_address_by_index(IntPtr pIAppFct, ref UInt16 out_parameter_address, int index);
        public delegate bool know_APF_a_parameter(IntPtr pIAppFct, UInt16 parameter_address);
        public delegate byte get_DB_evolution_index(IntPtr pIDicoBlock);
        public delegate byte get_DB_number_of_parameters(IntPtr pIDicoBlock);
        public delegate UInt16 get_first_parameter_logical_address(IntPtr pIDicoBlock);
    }
}
