/*
 * Reads and writes the pump curve parameters through the Parameters model, and answers the page's
 * info and action requests, which arrive as string ids. At initialization it registers a link on
 * the drive model's Synchronized state. Changes to that link set isOnline and are forwarded to the
 * page as an "IsOnline" event, while any other change goes to the base presenter.
 * bestEfficiencyPoint holds the chosen point number as text: "UpdateInsertedPointsComboBox" and
 * "GetComboBoxValue" set it, and WriteCurve reads it to copy that point's flow and power into PCBQ
 * and PCBP, so the choice must be made before "WriteParametersToDrive". Ids not handled here fall
 * through to the base class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CommonSketchviewUserControl;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV320SensorlessFlowHMI.SensorlessFlowEst
{
    /// <summary>
    /// Business side of the sensorless flow page: the pump curve mode (FEM), the curve's speed (PCSP) and points
    /// (PCQ1-5 flow, PCP1-5 power) and the best efficiency point (PCBQ, PCBP: the point chosen among the five),
    /// read from and written to the drive model; the estimated flow (SLFV) and power (OPRW) for the monitoring
    /// chart, and whether the drive is connected ("IsOnline" events).
    /// </summary>
    public class SensorlessFlowBusinessPresenter : SketchViewBusinessPresenter
    {
        /// <summary>
        /// The {0} placeholder is filled with kernel.DomainId in InitializePresenter.
        /// </summary>
        private const string SynchronizedPath = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string IsOnlineLink = "IsOnline";
        /// <summary>
        /// Bounds both point loops, giving the codes PCQ1 to PCQ5 and PCP1 to PCP5.
        /// </summary>
        private const int NumberOfPoints = 5;

        /// <summary>
        /// Appended to "PCQ" and "PCP" in WriteCurve, so "1" selects PCQ1 and PCP1 until another
        /// point is chosen.
        /// </summary>
        private string bestEfficiencyPoint = "1";
        private bool isOnline;

        public override bool InitializePresenter(string panelId_m)
        {
            bool initialized = base.InitializePresenter(panelId_m);
            // Registered after the base call; later changes of the Synchronized value come back
            // through NotificationLinkedDataHasChanged with IsOnlineLink as the object id.
            Linker.RegisterLink(IsOnlineLink, string.Format(SynchronizedPath, kernel.DomainId));
            return initialized;
        }

        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            if (IsOnlineLink.Equals(objectId))
            {
                // Only the exact text "YES" counts as online; null or any other value gives false.
                isOnline = newValue != null && newValue.ToString() == "YES";
                NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = IsOnlineLink, Value = isOnline });
                // Returning here keeps the IsOnline link away from the base handler.
                return;
            }
            base.NotificationLinkedDataHasChanged(objectId, newValue);
        }

        protected override bool SetInfo(string infoId, object value)
        {
            object[] args = value as object[];
            switch (infoId)
            {
                case "UpdateControlValue":
                    // The pump curve mode is given by its code ("PQ" or "NO").
                    IEnumerableAttribute mode = args != null && args.Length == 2 ? Parameters.ValueAttribute(args[0] as string) as IEnumerableAttribute : null;
                    return mode != null && Parameters.Write((string)args[0], mode.GetDisplayedValueFromCode(args[1] as string));
                case "UpdateInsertedPointsComboBox":
                    // The first element is ignored, and the second's text is stored without a
                    // range check, so "3" makes WriteCurve use PCQ3 and PCP3.
                    if (args != null && args.Length == 2 && args[1] != null)
                    {
                        bestEfficiencyPoint = args[1].ToString();
                        return true;
                    }
                    return false;
                default:
                    return base.SetInfo(infoId, value);
            }
        }

        protected override object GetInfo(string infoId)
        {
            switch (infoId)
            {
                case "IsOnline":
                    return isOnline;
                case "MonitoringGraphValues":
                    // SLFV comes first, then OPRW; a value that doesn't parse is sent as 0.
                    return new List<decimal> { Decimal("SLFV"), Decimal("OPRW") };
                default:
                    return base.GetInfo(infoId);
            }
        }

        protected override object PerformAction(string actionId, object arguments)
        {
            SketchViewSetControlInfo controlInfo = arguments as SketchViewSetControlInfo;
            object[] args = arguments as object[];
            switch (actionId)
            {
                case "GetComboBoxValue":
                    // Re-reads the point from the model, replacing any choice made on the page
                    // that has not been written yet.
                    bestEfficiencyPoint = BestEfficiencyPointOfModel();
                    return bestEfficiencyPoint;
                case "GetMonitoringChartParameters":
                    return Decimal(arguments as string);
                case "GetUnitOfDisplayedValue":
                    return controlInfo != null ? Parameters.Text(controlInfo.ParameterCode, "UnitLabel") : null;
                case "GetModifiedValueWithUnit":
                    // The point is kept on the page until OK writes the curve; a value out of range gives way
                    // to the model's.
                    controlInfo = args != null && args.Length == 2 ? args[0] as SketchViewSetControlInfo : null;
                    if (controlInfo == null)
                    {
                        return null;
                    }
                    string entered = controlInfo.Value != null ? controlInfo.Value.ToString() : null;
                    // An in-range entry is returned formatted with its unit; otherwise the
                    // parameter's current model value with unit is returned.
                    return Parameters.IsValueInRange(controlInfo.ParameterCode, entered) ? Parameters.WithUnit(controlInfo.ParameterCode, entered) : Parameters.GetValueWithUnit(controlInfo.ParameterCode);
                case "ApplyChanges":
                    object[] applied = kernel.ServicesManager.ExecuteInternalService("ParametersManagerServices", new object[] { PMServicesType.OnApplyActionRequest });
                    // Returns the first element of the service's result, or null when the result
                    // is null or empty.
                    return applied != null && applied.Length > 0 ? applied[0] : null;
                case "WriteParametersToDrive":
                    Dictionary<string, SketchViewSetControlInfo> points = args != null && args.Length == 1 ? args[0] as Dictionary<string, SketchViewSetControlInfo> : null;
                    // Returns false unless args is a one-element array holding the points
                    // dictionary.
                    return points != null && WriteCurve(points);
                case "UpdateParameterToDefaultValue":
                    Dictionary<string, string> defaults = new Dictionary<string, string>();
                    // Resets the ten point parameters to their factory values and returns each new
                    // value with its unit, keyed by code; PCSP, PCBQ and PCBP are left unchanged.
                    foreach (string code in PointCodes())
                    {
                        Parameters.Write(code, Parameters.Text(code, "FactoryValue"));
                        defaults[code] = Parameters.GetValueWithUnit(code);
                    }
                    return defaults;
                default:
                    return base.PerformAction(actionId, arguments);
            }
        }

        /// <summary>Writes the points into the model, then the best efficiency point chosen among them.</summary>
        private bool WriteCurve(Dictionary<string, SketchViewSetControlInfo> points)
        {
            // The &= keeps writing after a failure, so every point is still attempted, and the
            // result is true only if all writes succeeded.
            bool written = true;
            foreach (SketchViewSetControlInfo point in points.Values)
            {
                written &= Parameters.Write(point.ParameterCode, point.Value != null ? point.Value.ToString() : null);
            }
            // Runs after the points are written, so PCBQ and PCBP copy the new values of the
            // chosen point.
            written &= Parameters.Write("PCBQ", Parameters.GetDisplayedValue("PCQ" + bestEfficiencyPoint));
            written &= Parameters.Write("PCBP", Parameters.GetDisplayedValue("PCP" + bestEfficiencyPoint));
            return written;
        }

        /// <summary>The number of the point whose flow and power the best efficiency point holds; "1" when none.</summary>
        private string BestEfficiencyPointOfModel()
        {
            for (int point = 1; point <= NumberOfPoints; point++)
            {
                // Both flow and power must match as displayed text; if two points are identical,
                // the lower number wins.
                if (Parameters.GetDisplayedValue("PCQ" + point) == Parameters.GetDisplayedValue("PCBQ") && Parameters.GetDisplayedValue("PCP" + point) == Parameters.GetDisplayedValue("PCBP"))
                {
                    return point.ToString(CultureInfo.InvariantCulture);
                }
            }
            // Reached when no point matches the stored best efficiency point.
            return "1";
        }

        private static IEnumerable<string> PointCodes()
        {
            for (int point = 1; point <= NumberOfPoints; point++)
            {
                yield return "PCQ" + point;
                yield return "PCP" + point;
            }
        }

        private decimal Decimal(string code)
        {
            decimal value;
            // The TryParse result is ignored, so a failed parse leaves 0. It uses the current
            // culture, so "12,5" reads as 12.5 under a culture with a comma decimal separator.
            decimal.TryParse(Parameters.GetDisplayedValue(code), NumberStyles.Number, CultureInfo.CurrentCulture, out value);
            return value;
        }
    }
}
