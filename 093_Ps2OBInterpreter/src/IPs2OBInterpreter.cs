using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Ps2OBInterpreter
{
    /// <summary>
    /// The interface that defines the behavior for the PS2 Options Card Driver Interpreter DLL.
    /// </summary>
    public interface IPs2OBInterpreter
    {
        /// <summary>
        /// Initialize the interpreter
        /// </summary>
        /// <param name="ps2PamFilePath">location for the pam file</param>
        /// <param name="ps2PamDllPath">location for the Pam Dll</param>
        /// <returns>true if succeeded</returns>
        bool InitializePam(string ps2PamFilePath, string ps2PamDllPath);

        /// <summary>
        /// Close the interpreter
        /// </summary>
        void FinalizePam();

        /// <summary>
        /// Read the current value of a parameter in a 32bit enconding. Reads the modbus address as word, then formats into 32bit
        /// value. This is the value that would be sent through Modbus.
        /// </summary>
        /// <param name="parameterValue">current parameter value (formatted in 32bit)</param>
        /// <param name="parameterAddress">modbus Address of the parameter</param>
        /// <returns>True if success, false if failed.</returns>
        bool read_value32(ref uint parameterValue, ushort parameterAddress);
        
        /// <summary>
        /// Write a parameter in a 32bit encoding. Unformats from 32bits encoding. This value is the same which
        /// would be sent through Modbus.
        /// </summary>
        /// <param name="parameterValue">32bit encoded value of parameter</param>
        /// <param name="parameterAddress">Modbus address of the parameter </param>
        /// <returns>true if success, false if failed</returns>
        bool write_value32(uint parameterValue, ushort parameterAddress);
        
        /// <summary>
        /// Set all PS2 Parameters to factory settings.
        /// </summary>
        /// <returns>true if success, false if failed.</returns>
        bool ResetToFactorySettings();
        
        /// <summary>
        /// Check if the parameter is signed or unsigned (for 16bit formatting/unformatting use)
        /// </summary>
        /// <param name="parameterAddress">Address of parameter on Modbus</param>
        /// <returns>true if signed, false if unsigned</returns>
        bool IsSigned(ushort parameterAddress);
        
        /// <summary>
        /// Format a value to 16bit, this value will be the same used through the modbus communication with the PS2.
        /// </summary>
        /// <param name="value">value to format to 16bit</param>
        /// <param name="isSigned">true if the value is signed</param>
        /// <returns>16bit formatted value</returns>
        ushort format16(int value, bool isSigned);
        
        /// <summary>
        /// Unformat a value from 16bit.
        /// </summary>
        /// <param name="value">value to unformat</param>
        /// <param name="isSigned">true if value is signed</param>
        /// <returns>16bit deformatted value</returns>
        int unformat16(ushort value, bool isSigned);
        
        /// <summary>
        /// Get parameter current value. This is the unformated value internal to the interpreter, to retrieve
        /// PLC's value, also use read_value32(). (This does not contact the PLC).
        /// </summary>
        /// <param name="parameterAddress">parameter address on modbus</param>
        /// <returns>parameter value</returns>
        int GetParameterCurrentValue(ushort parameterAddress);
        
        /// <summary>
        /// Get displayed current parameter value. Like GetParameterCurrentValue() but displayed.  Extracted from
        /// DSP file.
        /// </summary>
        /// <param name="parameterAddress">parameter address on modbus</param>
        /// <returns>displayed parameters value</returns>
        string GetParameterDisplayedCurrentValue(ushort parameterAddress);
        
        /// <summary>
        /// If parameter is numerical, get minimum parameter value.
        /// </summary>
        /// <param name="parameterAddress">parameter address on modbus</param>
        /// <returns>int for min value</returns>
        int GetNumericalParameterMinValue(ushort parameterAddress);
        
        /// <summary>
        /// Get parameter minimum value, this is the displayed value.
        /// </summary>
        /// <param name="parameterAddress">parameter address on modbus</param>
        /// <returns>string for min displayed value</returns>
        string GetParameterDisplayedMinValue(ushort parameterAddress);
        
        /// <summary>
        /// If parameter is numerical, get maximum parameter value.
        /// </summary>
        /// <param name="parameterAddress">parameter address on modbus</param>
        /// <returns>int of max value.</returns>
        int GetNumericalParameterMaxValue(ushort parameterAddress);
        
        /// <summary>
        /// Get maximum parameter value, this is the displayed value.
        /// </summary>
        /// <param name="parameterAddress">parameter address on modbus</param>
        /// <returns>string for max displayed value</returns>
        string GetParameterDisplayedMaxValue(ushort parameterAddress);
        
        /// <summary>
        /// Get the type of a parameter (numerical or discete).
        /// </summary>
        /// <param name="modbusAddress">parameter address on modbus</param>
        /// <returns>Parameter.enumType</returns>
        Parameter.enumType GetParameterType(ushort modbusAddress);
        
        /// <summary>
        /// Get the number of decimal places of a parameter.
        /// </summary>
        /// <param name="parameterAddress">parameter address on modbus</param>
        /// <returns>number of decimal places</returns>
        int GetParameterNumberOfDecimal(ushort parameterAddress);
        
        /// <summary>
        /// If parameter is numerical, get parameter default value.
        /// </summary>
        /// <param name="parameterAddress">parameter address on modbus</param>
        /// <returns>ushort for the default factory value.</returns>
        ushort GetNumericalParameterDefaultValue(ushort parameterAddress);
        
        /// <summary>
        /// Get parameter displayed default value.
        /// </summary>
        /// <param name="parameterAddress">parameter address on modbus</param>
        /// <returns>string for the displayed value</returns>
        string GetParameterDisplayedDefaultValue(ushort parameterAddress);
        
        /// <summary>
        /// Convert as displayed parameter value to true interpreter 16 bit encoded value. This operation does not
        /// communicate with PLC.
        /// </summary>
        /// <param name="modbusAddress">Modbus address of parameter</param>
        /// <param name="sDispValue">Displayed parameter value</param>
        /// <returns>True parameter value(interpreter's)</returns>
        int TransformDisplayedValueToRealValue(ushort modbusAddress, string sDispValue);
        
        /// <summary>
        /// Convert as interpreter 16bit value to given language user display value. ( value shown on the PLC
        /// graphic display).
        /// </summary>
        /// <param name="modbusAddress">modbus address of the parameter</param>
        /// <param name="iRealValue">real parameter value</param>
        /// <returns>string of Displayed Parameter value (given language spec)</returns>
        string TransformRealValueToDisplayedValue(ushort modbusAddress, int iRealValue);
        
        /// <summary>
        /// Get possible values for a discrete parameter (Dictionary(int, string) of possible values that may be retrieved
        /// to identify a discreted parameters corresponding string value, sach as retrieved by
        /// GetParameterDisplayedCurrentValue()).
        /// </summary>
        /// <param name="parameterAddress">Parameters address on modbus</param>
        /// <returns>Dictionary(int, string) for a given discrete parameter's possible values.</returns>
        Dictionary<int, string> GetParameterPossibleValues(ushort parameterAddress);
        
        /// <summary>
        /// Enable consistency checks when initializing PAM.
        /// </summary>
        /// <returns>True if Success / False if Failed.</returns>
        bool EnableConsistency();
        
        /// <summary>
        /// Disable consistency checks when initializing PAM.
        /// </summary>
        /// <returns>True if Success/ False if Failed</returns>
        bool DisableConsistency();
        
    }
}
