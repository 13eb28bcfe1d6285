/*
 * Declares the native entry points of PS2OBWrapper.dll. Every call after pam_create_instance takes
 * the instance pointer it returned, so the order is: create, load the device description, then
 * read, write and query by logical address, then destroy. The three string-returning entries are
 * private and ref-IntPtr based. Each is wrapped by a public overload of the same name that copies
 * the returned ANSI text and yields an empty string when no pointer comes back; the native success
 * flag is dropped.
 */
using System;
using System.Runtime.InteropServices;

namespace Ps2OBInterpreter
{
    /// <summary>
    /// This class is a wrapping class around the wrapper dll
    /// </summary>
    public class Wrapper
    {
        #region Dll Import (Wrapper)

        /// <summary>
        /// A bare file name shared by every import, so the DLL is found through the normal library
        /// search when the first call binds.
        /// </summary>
        public const string wrapperPath = "PS2OBWrapper.dll";

        //PAM

        //visible
        [DllImport(wrapperPath)]
        public static extern IntPtr pam_create_instance(string dllPath, string sourceFolder);

        /// <summary>
        /// After this call the pointer no longer refers to a live instance and must not be passed
        /// again.
        /// </summary>
        [DllImport(wrapperPath)]
        public static extern bool pam_destroy_instance(IntPtr pPam);

        /// <summary>
        /// The interpreter passes the text and its length in characters. The string is marshalled
        /// as ANSI, the default for DllImport.
        /// </summary>
        [DllImport(wrapperPath)]
        public static extern bool load_device_description(IntPtr pPam, string file_buffer_, int buffer_size_);

        // read & write
        [DllImport(wrapperPath)]
        public static extern bool write_value32(IntPtr pIPam, uint value_of_parameter, ushort logical_address);

        /// <summary>
        /// The 32-bit value comes back raw and unsigned; callers cast it to int or apply the sign
        /// themselves.
        /// </summary>
        [DllImport(wrapperPath)]
        public static extern bool read_value32(IntPtr pIPam, ref uint out_value_of_parameter, ushort logical_address);

        [DllImport(wrapperPath)]
        public static extern bool back_to_factory_settings(IntPtr pIPam);

        /// <summary>
        /// Paired with enable_consistency; both take only the instance pointer.
        /// </summary>
        [DllImport(wrapperPath)]
        public static extern bool disable_consistency(IntPtr pIPam);

        [DllImport(wrapperPath)]
        public static extern bool enable_consistency(IntPtr pIPam);

        // parameters info

        [DllImport(wrapperPath)]
        public static extern bool is_signed(IntPtr pIPam, ref bool out_is_signed, ushort logical_address);

        /// <summary>
        /// Both bounds come back as uint, and the interpreter casts them to int.
        /// </summary>
        [DllImport(wrapperPath)]
        public static extern bool get_range32(IntPtr pIPam, ref uint minimum, ref uint maximum, ushort logical_address);

        /// <summary>
        /// The default is only 16 bits wide; has_default_value reports whether one exists.
        /// </summary>
        [DllImport(wrapperPath)]
        public static extern bool get_default_value(IntPtr pIPam, ref bool has_default_value, ref ushort default_value, ushort logical_address);

        [DllImport(wrapperPath)]
        public static extern bool get_number_of_decimals(IntPtr pIPam, ref int out_number_of_decimals, ushort logical_address);

        /// <summary>
        /// The first output is cast to Parameter.enumType by numeric value; the safety and storage
        /// outputs are read but not used by the interpreter.
        /// </summary>
        [DllImport(wrapperPath)]
        public static extern bool get_types(IntPtr pIPam, ref Int32 out_parameter_type, ref Int32 out_safety_type, ref Int32 out_storage_type, ushort logical_address);

        /// <summary>
        /// The EntryPoint keeps the native name, so the public wrapper below can share it; the two
        /// differ by parameter count.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_mnemonic")]
        private static extern bool get_mnemonic(IntPtr pIPam, ushort logical_address, ref IntPtr sMnemo);
        public static string get_mnemonic(IntPtr pIPam, ushort logical_address)
        {
            string mnemo = "";
            IntPtr str = IntPtr.Zero;
            get_mnemonic(pIPam, logical_address, ref str);
            // A zero pointer leaves the empty string. Non-zero text is copied up to its
            // terminator, and the native buffer is not freed here.
            if (str != IntPtr.Zero)
                mnemo = Marshal.PtrToStringAnsi(str);

            return mnemo;
        }

        // list type mnemonics

        [DllImport(wrapperPath, EntryPoint = "get_one_list_mnemonic")]
        private static extern bool get_one_list_mnemonic(IntPtr pIPam, int index, ushort logical_address, ref IntPtr sMnemo);

        /// <summary>
        /// The mnemonic may carry a list name and '#' in front of it, and callers split it there.
        /// </summary>
        public static string get_one_list_mnemonic(IntPtr pIPam, int index, ushort logical_address)
        {
            string mnemo = "";
            IntPtr str = IntPtr.Zero;
            get_one_list_mnemonic(pIPam, index, logical_address, ref str);
            if (str != IntPtr.Zero)
                mnemo = Marshal.PtrToStringAnsi(str);

            return mnemo;
        }

        // mixed type mnemonics
        [DllImport(wrapperPath)]
        public static extern bool get_number_of_mixed_mnemonics(IntPtr pIPam, ref int out_number_of_mnemonics, ushort logical_address);

        [DllImport(wrapperPath, EntryPoint = "get_one_mixed_specific_value")]
        private static extern bool get_one_mixed_specific_value(IntPtr pIPam, ref ushort out_specific_value, Int32 index, ushort logical_address, ref IntPtr sMnemo);

        /// <summary>
        /// Also returns the numeric value of the entry at index through out_specific_value. The
        /// interpreter calls it for indexes 0 up to the count from get_number_of_mixed_mnemonics.
        /// </summary>
        public static string get_one_mixed_specific_value(IntPtr pIPam, ref ushort out_specific_value, Int32 index, ushort logical_address)
        {
            string mnemo = "";
            IntPtr str = IntPtr.Zero;
            get_one_mixed_specific_value(pIPam, ref out_specific_value, index, logical_address, ref str);
            if (str != IntPtr.Zero)
                mnemo = Marshal.PtrToStringAnsi(str);

            return mnemo;
        }

        /// <summary>
        /// Gives the count used as the upper bound when walking list entries with
        /// is_authorised_value.
        /// </summary>
        [DllImport(wrapperPath)]
        public static extern bool get_number_of_list_mnemonics(IntPtr pIPam, ref Int32 out_number_of_mnemonics, ushort logical_address);

        /// <summary>
        /// Here logical_address is uint, while the other calls use ushort. A ushort argument widens
        /// to uint without loss.
        /// </summary>
        [DllImport(wrapperPath)]
        public static extern bool is_authorised_value(IntPtr pIPam, Int32 index, ref uint value, uint logical_address);

        #endregion Dll Import (Wrapper)

    }
}
