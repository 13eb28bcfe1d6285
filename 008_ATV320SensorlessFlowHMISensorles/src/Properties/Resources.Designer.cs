namespace ATV320SensorlessFlowHMI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ATV320SensorlessFlowHMI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string Title_Pump_Power_Flow {
            get {
                return ResourceManager.GetString("Title_Pump_Power_Flow", resourceCulture);
            }
        }
        
        internal static string PumpCurvePoints_Message_Please_wait {
            get {
                return ResourceManager.GetString("PumpCurvePoints_Message_Please_wait", resourceCulture);
            }
        }
        
        internal static string PumpCurvePoints_Message_PCQx_data {
            get {
                return ResourceManager.GetString("PumpCurvePoints_Message_PCQx_data", resourceCulture);
            }
        }
        
        internal static string PumpCurvePoints_Message_PCPx_data {
            get {
                return ResourceManager.GetString("PumpCurvePoints_Message_PCPx_data", resourceCulture);
            }
        }
        
        internal static string PumpCurvePoints_Message_Reference_speed {
            get {
                return ResourceManager.GetString("PumpCurvePoints_Message_Reference_speed", resourceCulture);
            }
        }
    }
}
