/*
 * Declares the operations a parameter interpreter offers its callers, nearly all of them keyed by
 * a parameter mnemonic string. Parameter values pass through the interface in two forms: an int
 * raw value and a string displayed value. Methods convert between the two and read ranges,
 * defaults, decimals, units, signedness and possible list values. Further members start and end a
 * session, report and clear the set of modified parameters, choose monitored parameters, and
 * switch consistency on and off.
 */
using System;
using System.Collections.Generic;
using Ps2OBInterpreter;

namespace ATH2xxInterpreter
{
    public interface IATH2xxInterpreter
    {
        /// <summary>
        /// Takes a library path, sixteen UInt16 values and a product name, and reports the outcome
        /// only as a bool.
        /// </summary>
        bool InitializePam(string gpDllPath, UInt16 ncvValue, UInt16 vcalValue, UInt16 spnValue, UInt16 SFE1Value, UInt16 SFE2Value, UInt16 SFE3Value, UInt16 SFE4Value, UInt16 PWVUValue, UInt16 C1CTValue, string ProductName, UInt16 pn0Value, UInt16 pn1Value, UInt16 pn2Value, UInt16 o1ctValue, UInt16 o1cgValue, UInt16 ctvuValue, UInt16 prtValue);

        void FinalizePam();

        bool SetParameterCurrentValue(string sMnemo, int value);

        void UpdateModifiedParameterProperties(List<string> mnemoOfParamToUpdate);

        Parameter.enumType getParameterType(string sMnemo);

        int GetParameterCurrentValue(string sMnemo);

        int GetParameterDefaultValue(string sMnemo);

        bool ResetToFactorySettings(/*device reset*/);

        int GetNumericalParameterMinValue(string sMnemo);

        int GetNumericalParameterMaxValue(string sMnemo);

        uint GetParameterNumberOfDecimal(string sMnemo);

        /// <summary>
        /// Each possible value is returned as an int key paired with a string, so a list
        /// parameter's raw values and texts come back together.
        /// </summary>
        Dictionary<int, string> GetParameterPossibleValues(string sMnemo);


        //Retourne la liste des mnemo parameters modifié
        List<string> GetParametersThatHaveBeenModified();

        List<string> GetModifiedParametersAndReset();

        //Réinitilisation du flag de modification sur les registres
        void ResetModifiedParameterStatus();


        string GetParameterDisplayedCurrentValue(string sMnemo);

        string GetParameterDisplayedDefaultValue(string sMnemo);

        string GetParameterDisplayedValue(string sMnemo, int curValue);

        string GetParameterDisplayedMaxValue(string sMnemo);

        string GetParameterDisplayedMinValue(string sMnemo);

        bool SetParameterDispCurrentValue(string sMnemo, string sValue);


        string getParameterUnitId(string sMnemo);

        int TransformDisplayedValueToRealValue(string sMnemo, string sDispValue);

        string TransformRealValueToDisplayedValue(string sMnemo, int iRealValue);

        void SetMonitoredParameters(List<string> monitoredParameters);

        bool DisableConsistency();

        bool EnableConsistency();

        bool IsNumericalType(string sMnemo);

        bool ConsistencyDisabled { get; }

        bool IsParameterSigned(string sMnemo);
    }

}
