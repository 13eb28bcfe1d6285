/*
 * Exposes the images and text strings embedded under the ATV71SketchviewHMI.Properties.Resources
 * resource set as typed static properties. The first read of ResourceManager creates one manager
 * and stores it in a static field, and every other property calls through it. Each lookup passes
 * the shared resourceCulture, so a single Culture setting steers all lookups. Image properties
 * fetch an object by key and cast it to Bitmap, while text properties fetch a string by key. The
 * class keeps nothing besides the manager and the culture, so each property read calls into the
 * manager again.
 */
namespace ATV71SketchviewHMI.Properties {
    
    
    /// <summary>
    /// DebuggerNonUserCode makes a debugger running with Just My Code step over these members.
    /// CompilerGenerated only tags the type for tools. Neither attribute changes how any lookup
    /// behaves.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Null until the first read of the ResourceManager property. After that, nothing in this
        /// class replaces or clears it, so all later lookups share one manager and the resource
        /// sets that manager has already loaded.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null unless Culture is assigned. When a lookup gets a null culture, ResourceManager uses
        /// the calling thread's CurrentUICulture at that moment, so by default the text and images
        /// follow the UI culture of whichever thread reads them.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Internal, so only this assembly can create an instance. Because every member is static,
        /// an instance gives no extra access to any resource.
        /// </summary>
        internal Resources() {
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides this property from default IntelliSense lists. It stays
        /// fully callable for code that needs the manager itself, for example to call GetStream or
        /// enumerate a resource set.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Builds the manager only on first access. Every property below reaches it through
                // this getter, so the first image or string read anywhere in the program is what
                // creates it.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the manifest name of the embedded .resources file
                    // in this assembly. A mismatch does not fail here; the first GetObject or
                    // GetString call throws MissingManifestResourceException. Passing this type's
                    // assembly makes the manager read neutral entries from the main assembly and
                    // look for satellite assemblies beside it. Example: with culture fr-CA it
                    // tries fr-CA, then fr, then the neutral set.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ATV71SketchviewHMI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                // After the first call this returns the same instance every time, so the manager's
                // loaded resource sets are reused across all properties.
                return resourceMan;
            }
        }
           
        /// <summary>
        /// Static, so a value set here applies to every later lookup from any caller or thread in
        /// the process until it is assigned again.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns only the stored value. While it is null this does not report the
            // CurrentUICulture that lookups actually fall back to.
            get {
                return resourceCulture;
            }
            // Assigning null restores the default of following each thread's CurrentUICulture.
            // Example: after assigning a German culture, AdvancedSettings returns the German text
            // if a satellite holds that key, otherwise the neutral entry.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The key keeps its leading underscore, so the resource entry must be named _2_Wire
        /// exactly. If no culture in the fallback chain has the key, GetObject returns null and the
        /// cast passes null through. Callers then receive a null Bitmap rather than an exception.
        /// </summary>
        internal static global::System.Drawing.Bitmap _2_Wire {
            get {
                object obj = ResourceManager.GetObject("_2_Wire", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Looked up independently of _2_Wire under its own key. Reading one entry gives no
        /// guarantee that the other exists.
        /// </summary>
        internal static global::System.Drawing.Bitmap _3_Wire {
            get {
                object obj = ResourceManager.GetObject("_3_Wire", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// If the entry stored under this key is not an image, the explicit cast throws
        /// InvalidCastException when the property is read, rather than returning null.
        /// </summary>
        internal static global::System.Drawing.Bitmap AdvancedBrakeSettings {
            get {
                object obj = ResourceManager.GetObject("AdvancedBrakeSettings", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Only the string literal passed to GetObject decides which entry is read. Renaming the
        /// property alone keeps the lookup working; changing the literal needs a matching entry in
        /// the resource file.
        /// </summary>
        internal static global::System.Drawing.Bitmap AdvancedIcon {
            get {
                object obj = ResourceManager.GetObject("AdvancedIcon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Text entries go through GetString, which returns the text for the resolved culture, or
        /// null when no culture in the chain has this key. It throws InvalidOperationException if
        /// the key holds something other than a string.
        /// </summary>
        internal static string AdvancedSettings {
            get {
                return ResourceManager.GetString("AdvancedSettings", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key string includes the abbreviated spelling exactly as written. Lookups do not
        /// correct or expand names, so any other spelling finds no entry and yields null.
        /// </summary>
        internal static global::System.Drawing.Bitmap AppBtn_Backgrnd {
            get {
                object obj = ResourceManager.GetObject("AppBtn_Backgrnd", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Reads resourceCulture at call time, so two reads separated by a Culture change can
        /// return images from different cultures.
        /// </summary>
        internal static global::System.Drawing.Bitmap Arrow_right {
            get {
                object obj = ResourceManager.GetObject("Arrow_right", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A separate key from Arrow_right. The two are independent lookups, and which image to
        /// show is decided by the caller, not by this class.
        /// </summary>
        internal static global::System.Drawing.Bitmap Arrow_right_gray {
            get {
                object obj = ResourceManager.GetObject("Arrow_right_gray", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Follows the same GetObject-then-cast path as the other images. A non-image entry under
        /// this key fails at the cast, not inside the manager.
        /// </summary>
        internal static global::System.Drawing.Bitmap AutoTune {
            get {
                object obj = ResourceManager.GetObject("AutoTune", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Independent of the AutoTune entry. The suffix is just part of the key string and has no
        /// meaning to ResourceManager.
        /// </summary>
        internal static global::System.Drawing.Bitmap AutoTune_disabled {
            get {
                object obj = ResourceManager.GetObject("AutoTune_disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Keys match case-sensitively while the manager's IgnoreCase stays at its default of
        /// false, so an entry named bluebullet would not satisfy this lookup.
        /// </summary>
        internal static global::System.Drawing.Bitmap BlueBullet {
            get {
                object obj = ResourceManager.GetObject("BlueBullet", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Looked up under its own key. Its value does not depend on whether BlueBullet resolves.
        /// </summary>
        internal static global::System.Drawing.Bitmap BlueBulletBorder {
            get {
                object obj = ResourceManager.GetObject("BlueBulletBorder", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Returns whatever image the resolved culture's resource set holds under this key. A
        /// satellite entry for the current culture takes precedence over the neutral one.
        /// </summary>
        internal static global::System.Drawing.Bitmap BlueTable {
            get {
                object obj = ResourceManager.GetObject("BlueTable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A one-word key like the others. Its lookup follows the same path as every image
        /// property.
        /// </summary>
        internal static global::System.Drawing.Bitmap Box {
            get {
                object obj = ResourceManager.GetObject("Box", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Paired by name with Braking_Enabled, but the two are fetched separately and nothing here
        /// keeps them consistent.
        /// </summary>
        internal static global::System.Drawing.Bitmap Braking_Disabled {
            get {
                object obj = ResourceManager.GetObject("Braking_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A null result here means the key is absent in every culture of the chain, not that a
        /// disabled variant was substituted.
        /// </summary>
        internal static global::System.Drawing.Bitmap Braking_Enabled {
            get {
                object obj = ResourceManager.GetObject("Braking_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A string entry. It is distinct from BrakingControl_Icon even though the names share a
        /// prefix, because keys are compared as whole strings.
        /// </summary>
        internal static string BrakingControl {
            get {
                return ResourceManager.GetString("BrakingControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// An image entry that shares a prefix with the string key BrakingControl. Only the full
        /// key decides which entry is read.
        /// </summary>
        internal static global::System.Drawing.Bitmap BrakingControl_Icon {
            get {
                object obj = ResourceManager.GetObject("BrakingControl_Icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fetched as text, so reading it never involves a Bitmap cast. A non-string entry under
        /// this key throws inside GetString.
        /// </summary>
        internal static string BrakingControl_Page1Description {
            get {
                return ResourceManager.GetString("BrakingControl_Page1Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is the entry for the resolved culture. With resourceCulture null, two
        /// threads with different UI cultures can get different strings from the same property.
        /// </summary>
        internal static string BrakingSequenceOptimization {
            get {
                return ResourceManager.GetString("BrakingSequenceOptimization", resourceCulture);
            }
        }
        
        /// <summary>
        /// The full key with its underscore-joined suffix must exist as written. A lookup with only
        /// the prefix finds nothing.
        /// </summary>
        internal static global::System.Drawing.Bitmap BrakingSequenceOptimization_SpeedLoop {
            get {
                object obj = ResourceManager.GetObject("BrakingSequenceOptimization_SpeedLoop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Read on each access. A caller that stores the returned string keeps the old text after a
        /// later Culture change.
        /// </summary>
        internal static string BRT_ElectricalValue {
            get {
                return ResourceManager.GetString("BRT_ElectricalValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate text entry from BRT_ElectricalValue. Each is resolved through the culture
        /// chain on its own.
        /// </summary>
        internal static string BRT_HydraulicValue {
            get {
                return ResourceManager.GetString("BRT_HydraulicValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Behaves like every other image property: a null result for an absent key, and an
        /// exception only for a wrong entry type.
        /// </summary>
        internal static global::System.Drawing.Bitmap Bulb {
            get {
                object obj = ResourceManager.GetObject("Bulb", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Its name matches no member of ResourceManager; it is purely a key here and has no effect
        /// on lookup behaviour.
        /// </summary>
        internal static global::System.Drawing.Bitmap Cancel {
            get {
                object obj = ResourceManager.GetObject("Cancel", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key is used exactly as written, including its mixed case and underscore.
        /// </summary>
        internal static global::System.Drawing.Bitmap CBoxBlue_curl {
            get {
                object obj = ResourceManager.GetObject("CBoxBlue_curl", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The lowercase key must match the entry's case exactly, as in the other lookups.
        /// </summary>
        internal static global::System.Drawing.Bitmap closed_loop_diagram {
            get {
                object obj = ResourceManager.GetObject("closed_loop_diagram", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Distinct from closed_loop_diagram. The suffix makes a separate key with its own entry
        /// and its own culture fallback.
        /// </summary>
        internal static global::System.Drawing.Bitmap closed_loop_diagram_IE01 {
            get {
                object obj = ResourceManager.GetObject("closed_loop_diagram_IE01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Resolved through the shared manager like the rest; nothing in this getter inspects the
        /// image before returning it.
        /// </summary>
        internal static global::System.Drawing.Bitmap Formula {
            get {
                object obj = ResourceManager.GetObject("Formula", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Each read asks the manager again. Any reuse of loaded data happens inside
        /// ResourceManager, not in this property.
        /// </summary>
        internal static global::System.Drawing.Bitmap Forward {
            get {
                object obj = ResourceManager.GetObject("Forward", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The returned image is whatever the entry holds. This getter does no resizing or
        /// conversion beyond the Bitmap cast.
        /// </summary>
        internal static global::System.Drawing.Bitmap Gain_Diagram_thumbnail {
            get {
                object obj = ResourceManager.GetObject("Gain_Diagram_thumbnail", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The abbreviated key is taken literally and must appear the same way in the resource
        /// file.
        /// </summary>
        internal static global::System.Drawing.Bitmap Gr_border {
            get {
                object obj = ResourceManager.GetObject("Gr_border", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Another single-key image lookup. A culture-specific satellite entry under this key would
        /// override the neutral image.
        /// </summary>
        internal static global::System.Drawing.Bitmap GradBg {
            get {
                object obj = ResourceManager.GetObject("GradBg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Case-sensitive key match, so GrayBullet and a hypothetical Greybullet entry would be
        /// different keys.
        /// </summary>
        internal static global::System.Drawing.Bitmap GrayBullet {
            get {
                object obj = ResourceManager.GetObject("GrayBullet", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fetched independently of the other coloured bullet entries. No grouping exists at the
        /// lookup level.
        /// </summary>
        internal static global::System.Drawing.Bitmap GreenBullet {
            get {
                object obj = ResourceManager.GetObject("GreenBullet", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Reading this does not touch Hoisting_Enabled or Hoisting_White; each key is resolved
        /// alone.
        /// </summary>
        internal static global::System.Drawing.Bitmap Hoisting {
            get {
                object obj = ResourceManager.GetObject("Hoisting", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Like other _Enabled names, it is just a key string to the manager. Whether an enabled or
        /// disabled image is shown is up to the caller.
        /// </summary>
        internal static global::System.Drawing.Bitmap Hoisting_Enabled {
            get {
                object obj = ResourceManager.GetObject("Hoisting_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Text entry whose key embeds a page number. The number is part of the literal and is
        /// never computed or parsed here.
        /// </summary>
        internal static string Hoisting_Page10_BrakeSeqDescription {
            get {
                return ResourceManager.GetString("Hoisting_Page10_BrakeSeqDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// Shares the Hoisting_Page10 prefix with neighbouring keys. Each full key maps to its own
        /// string, so changing one entry leaves the others unchanged.
        /// </summary>
        internal static string Hoisting_Page10_MotorSlipDescription {
            get {
                return ResourceManager.GetString("Hoisting_Page10_MotorSlipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolved through GetString with the shared culture. The result is null when no culture
        /// in the chain carries this key.
        /// </summary>
        internal static string Hoisting_Page10_SpeedloopDescription {
            get {
                return ResourceManager.GetString("Hoisting_Page10_SpeedloopDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another Hoisting_Page10 text key. Like its neighbours, it is matched as a complete
        /// string.
        /// </summary>
        internal static string Hoisting_Page10_TemporizationDescription {
            get {
                return ResourceManager.GetString("Hoisting_Page10_TemporizationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from the keys that continue with an extra underscore segment.
        /// Hoisting_Page10Description and Hoisting_Page10_BrakeSeqDescription are different
        /// entries.
        /// </summary>
        internal static string Hoisting_Page10Description {
            get {
                return ResourceManager.GetString("Hoisting_Page10Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Page numbers in these keys are literal text. Page11 is not derived from Page10 or any
        /// counter.
        /// </summary>
        internal static string Hoisting_Page11Description {
            get {
                return ResourceManager.GetString("Hoisting_Page11Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each page's text is fetched by its own property. Adding a page needs both a resource
        /// entry and a property with the matching literal.
        /// </summary>
        internal static string Hoisting_Page1Description {
            get {
                return ResourceManager.GetString("Hoisting_Page1Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the entry for the resolved culture. A translated satellite string overrides the
        /// neutral text when present.
        /// </summary>
        internal static string Hoisting_Page3Description {
            get {
                return ResourceManager.GetString("Hoisting_Page3Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Adv variant is a separate key from Hoisting_Page4Description, and the two are
        /// resolved independently.
        /// </summary>
        internal static string Hoisting_Page4AdvDescription {
            get {
                return ResourceManager.GetString("Hoisting_Page4AdvDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looked up on every access, so a changed Culture affects the next read of this page text.
        /// </summary>
        internal static string Hoisting_Page4Description {
            get {
                return ResourceManager.GetString("Hoisting_Page4Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// A compound key; the whole literal must match an entry for a non-null result.
        /// </summary>
        internal static string Hoisting_Page5ClosedLoopDescription {
            get {
                return ResourceManager.GetString("Hoisting_Page5ClosedLoopDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain page text key, separate from the ClosedLoop variant that shares its page number.
        /// </summary>
        internal static string Hoisting_Page5Description {
            get {
                return ResourceManager.GetString("Hoisting_Page5Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same GetString path as the other page descriptions.
        /// </summary>
        internal static string Hoisting_Page6Description {
            get {
                return ResourceManager.GetString("Hoisting_Page6Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fetched with the shared resourceCulture like every text lookup here.
        /// </summary>
        internal static string Hoisting_Page7Description {
            get {
                return ResourceManager.GetString("Hoisting_Page7Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Hoisting_Page8Description, as the Adv suffix makes a different key.
        /// </summary>
        internal static string Hoisting_Page8AdvDescription {
            get {
                return ResourceManager.GetString("Hoisting_Page8AdvDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolved alone. It does not fall back to the Adv variant or any other key when absent.
        /// </summary>
        internal static string Hoisting_Page8Description {
            get {
                return ResourceManager.GetString("Hoisting_Page8Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns null rather than an empty string when the key is missing from every culture in
        /// the chain.
        /// </summary>
        internal static string Hoisting_Page9Description {
            get {
                return ResourceManager.GetString("Hoisting_Page9Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another text key in the Hoisting series, resolved like the page entries.
        /// </summary>
        internal static string Hoisting_SummaryPageDescription {
            get {
                return ResourceManager.GetString("Hoisting_SummaryPageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// An image lookup whose key shares the Hoisting prefix with text keys. Its type here is
        /// Bitmap because GetObject is cast, not GetString.
        /// </summary>
        internal static global::System.Drawing.Bitmap Hoisting_White {
            get {
                object obj = ResourceManager.GetObject("Hoisting_White", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Text fetched per read. A caller caching the result will not see a later culture switch.
        /// </summary>
        internal static string HoistingMacroConfigurationAppliedText {
            get {
                return ResourceManager.GetString("HoistingMacroConfigurationAppliedText", resourceCulture);
            }
        }
        
        /// <summary>
        /// A short text key fetched like the longer descriptions. GetString makes no distinction by
        /// length.
        /// </summary>
        internal static string HoistingOptimization {
            get {
                return ResourceManager.GetString("HoistingOptimization", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolved through the culture chain on each access.
        /// </summary>
        internal static string HoistingSettings {
            get {
                return ResourceManager.GetString("HoistingSettings", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of the other Hoisting text keys.
        /// </summary>
        internal static string HoistingTest {
            get {
                return ResourceManager.GetString("HoistingTest", resourceCulture);
            }
        }
        
        /// <summary>
        /// Home_Icon and Home_Icon_Disabled are separate entries; nothing here chooses between
        /// them.
        /// </summary>
        internal static global::System.Drawing.Bitmap Home_Icon {
            get {
                object obj = ResourceManager.GetObject("Home_Icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A null result means the key is absent, not that the enabled image was substituted.
        /// </summary>
        internal static global::System.Drawing.Bitmap Home_Icon_Disabled {
            get {
                object obj = ResourceManager.GetObject("Home_Icon_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fetched and cast like every image entry; an entry of another type fails at the cast.
        /// </summary>
        internal static global::System.Drawing.Bitmap Important {
            get {
                object obj = ResourceManager.GetObject("Important", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key's lowercase suffix must match the resource file exactly.
        /// </summary>
        internal static global::System.Drawing.Bitmap Info_small {
            get {
                object obj = ResourceManager.GetObject("Info_small", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The HL variant is a different key and is not consulted when this one is absent.
        /// </summary>
        internal static global::System.Drawing.Bitmap Integral_Gain {
            get {
                object obj = ResourceManager.GetObject("Integral_Gain", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Read separately from Integral_Gain with its own culture fallback.
        /// </summary>
        internal static global::System.Drawing.Bitmap Integral_Gain_HL {
            get {
                object obj = ResourceManager.GetObject("Integral_Gain_HL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// One of a disabled/enabled pair by name only. Each read is an independent lookup.
        /// </summary>
        internal static global::System.Drawing.Bitmap IO_Assign_Disabled {
            get {
                object obj = ResourceManager.GetObject("IO_Assign_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Resolved independently of IO_Assign_Disabled.
        /// </summary>
        internal static global::System.Drawing.Bitmap IO_Assign_Enabled {
            get {
                object obj = ResourceManager.GetObject("IO_Assign_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Text entry. A non-string value under this key makes GetString throw
        /// InvalidOperationException.
        /// </summary>
        internal static string MacroConfiguration {
            get {
                return ResourceManager.GetString("MacroConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate key from MacroConfiguration despite the shared prefix.
        /// </summary>
        internal static string MacroConfigurationConfirmationDescription {
            get {
                return ResourceManager.GetString("MacroConfigurationConfirmationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// An image key of the pair style. Both entries must exist for a caller that switches
        /// between them to get two non-null images.
        /// </summary>
        internal static global::System.Drawing.Bitmap MaterialHandling_Disabled {
            get {
                object obj = ResourceManager.GetObject("MaterialHandling_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Looked up on its own; its presence says nothing about MaterialHandling_Disabled.
        /// </summary>
        internal static global::System.Drawing.Bitmap MaterialHandling_Enabled {
            get {
                object obj = ResourceManager.GetObject("MaterialHandling_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Returns the image for the resolved culture, or null if no culture in the chain has the
        /// key.
        /// </summary>
        internal static global::System.Drawing.Bitmap MotorPlate {
            get {
                object obj = ResourceManager.GetObject("MotorPlate", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Text lookup using the shared culture setting.
        /// </summary>
        internal static string MotorSlippingOptimization {
            get {
                return ResourceManager.GetString("MotorSlippingOptimization", resourceCulture);
            }
        }
        
        /// <summary>
        /// The arrow image pairs share a naming pattern, but each key is resolved by exact match.
        /// </summary>
        internal static global::System.Drawing.Bitmap Next_Arrow {
            get {
                object obj = ResourceManager.GetObject("Next_Arrow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Independent of Next_Arrow; there is no automatic fallback from the disabled to the
        /// enabled key.
        /// </summary>
        internal static global::System.Drawing.Bitmap Next_Arrow_Disabled {
            get {
                object obj = ResourceManager.GetObject("Next_Arrow_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A text entry fetched per access; null when the key is absent.
        /// </summary>
        internal static string NotAssignedText {
            get {
                return ResourceManager.GetString("NotAssignedText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key's capitalisation differs from closed_loop_diagram, and keys match
        /// case-sensitively, so the exact form written here is what is looked up.
        /// </summary>
        internal static global::System.Drawing.Bitmap Open_loop_diagram {
            get {
                object obj = ResourceManager.GetObject("Open_loop_diagram", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Separate key from Open_loop_diagram because of its suffix.
        /// </summary>
        internal static global::System.Drawing.Bitmap Open_loop_diagram_IE01 {
            get {
                object obj = ResourceManager.GetObject("Open_loop_diagram_IE01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Image lookup, cast to Bitmap on return.
        /// </summary>
        internal static global::System.Drawing.Bitmap Optimized_Gain {
            get {
                object obj = ResourceManager.GetObject("Optimized_Gain", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key is used exactly as written, underscore included.
        /// </summary>
        internal static global::System.Drawing.Bitmap OptionCard_IO {
            get {
                object obj = ResourceManager.GetObject("OptionCard_IO", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// One of the coloured bullet images; resolved independently of the bordered variant.
        /// </summary>
        internal static global::System.Drawing.Bitmap OrangeBullet {
            get {
                object obj = ResourceManager.GetObject("OrangeBullet", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Its own key, distinct from OrangeBullet.
        /// </summary>
        internal static global::System.Drawing.Bitmap OrangeBulletBorder {
            get {
                object obj = ResourceManager.GetObject("OrangeBulletBorder", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Oscilloscope, Oscilloscope_line and Oscilloscope_line_disabled are three separate keys
        /// with three separate lookups.
        /// </summary>
        internal static global::System.Drawing.Bitmap Oscilloscope {
            get {
                object obj = ResourceManager.GetObject("Oscilloscope", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Not derived from the Oscilloscope entry; it is fetched under its own key.
        /// </summary>
        internal static global::System.Drawing.Bitmap Oscilloscope_line {
            get {
                object obj = ResourceManager.GetObject("Oscilloscope_line", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The disabled suffix is part of the key and carries no meaning to the manager.
        /// </summary>
        internal static global::System.Drawing.Bitmap Oscilloscope_line_disabled {
            get {
                object obj = ResourceManager.GetObject("Oscilloscope_line_disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fetched independently of Packaging_Enabled.
        /// </summary>
        internal static global::System.Drawing.Bitmap Packaging_Disabled {
            get {
                object obj = ResourceManager.GetObject("Packaging_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A null return means this key is absent in every culture of the chain.
        /// </summary>
        internal static global::System.Drawing.Bitmap Packaging_Enabled {
            get {
                object obj = ResourceManager.GetObject("Packaging_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Text key read with the shared culture on each access.
        /// </summary>
        internal static string ParameterSetSwitchingTitle {
            get {
                return ResourceManager.GetString("ParameterSetSwitchingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Placed outside the alphabetical run of its neighbours. A property's position in the
        /// class has no effect on which entry it reads.
        /// </summary>
        internal static global::System.Drawing.Bitmap Catch_on_the_fly_Icon {
            get {
                object obj = ResourceManager.GetObject("Catch_on_the_fly_Icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Separate from the Enabled and White variants that share its prefix.
        /// </summary>
        internal static global::System.Drawing.Bitmap ParameterSwitching_Disabled {
            get {
                object obj = ResourceManager.GetObject("ParameterSwitching_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Resolved alone by exact key.
        /// </summary>
        internal static global::System.Drawing.Bitmap ParameterSwitching_Enabled {
            get {
                object obj = ResourceManager.GetObject("ParameterSwitching_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Another variant key with its own entry.
        /// </summary>
        internal static global::System.Drawing.Bitmap ParameterSwitching_White {
            get {
                object obj = ResourceManager.GetObject("ParameterSwitching_White", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Independent of PID_Enabled and PID_Enabled1.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Disabled {
            get {
                object obj = ResourceManager.GetObject("PID_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// PID_Enabled and PID_Enabled1 are distinct keys; the trailing digit makes a different
        /// entry.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Enabled {
            get {
                object obj = ResourceManager.GetObject("PID_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Looked up under the key with the trailing 1. It never falls back to PID_Enabled.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Enabled1 {
            get {
                object obj = ResourceManager.GetObject("PID_Enabled1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The numeric suffix is part of the literal key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Example_01 {
            get {
                object obj = ResourceManager.GetObject("PID_Example_01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Image lookup, cast to Bitmap like the others.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Feedback {
            get {
                object obj = ResourceManager.GetObject("PID_Feedback", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// PID_Icon and PID_Icon4 are separate entries.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Icon {
            get {
                object obj = ResourceManager.GetObject("PID_Icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fetched only by its full key, including the digit.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Icon4 {
            get {
                object obj = ResourceManager.GetObject("PID_Icon4", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Page-numbered text key. The number is literal, not computed.
        /// </summary>
        internal static string PID_Page10Description {
            get {
                return ResourceManager.GetString("PID_Page10Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolved independently of the other PID page descriptions.
        /// </summary>
        internal static string PID_Page11Description {
            get {
                return ResourceManager.GetString("PID_Page11Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text for this key under the resolved culture, or null if absent.
        /// </summary>
        internal static string PID_Page2Description {
            get {
                return ResourceManager.GetString("PID_Page2Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same GetString path as the other page texts.
        /// </summary>
        internal static string PID_Page3Description {
            get {
                return ResourceManager.GetString("PID_Page3Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fetched per read with the shared culture.
        /// </summary>
        internal static string PID_Page4Description {
            get {
                return ResourceManager.GetString("PID_Page4Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent text entry in the PID page series.
        /// </summary>
        internal static string PID_Page5Description {
            get {
                return ResourceManager.GetString("PID_Page5Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolved by exact key match.
        /// </summary>
        internal static string PID_Page6Description {
            get {
                return ResourceManager.GetString("PID_Page6Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Null result when no culture has this key.
        /// </summary>
        internal static string PID_Page7Description {
            get {
                return ResourceManager.GetString("PID_Page7Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another PID page text resolved alone.
        /// </summary>
        internal static string PID_Page8Description {
            get {
                return ResourceManager.GetString("PID_Page8Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Follows the same lookup as its neighbours.
        /// </summary>
        internal static string PID_Page9Description {
            get {
                return ResourceManager.GetString("PID_Page9Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each suffixed variant such as PID_Ref_Internal_A_IE02 is a separate key; this lookup
        /// reads only the unsuffixed one.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Ref_Internal_A {
            get {
                object obj = ResourceManager.GetObject("PID_Ref_Internal_A", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Its own entry; not a fallback for PID_Ref_Internal_A.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Ref_Internal_A_IE02 {
            get {
                object obj = ResourceManager.GetObject("PID_Ref_Internal_A_IE02", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Distinct from the _02 variant below it.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Ref_Internal_RPI {
            get {
                object obj = ResourceManager.GetObject("PID_Ref_Internal_RPI", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The _02 suffix is part of the key and must match exactly.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Ref_Internal_RPI_02 {
            get {
                object obj = ResourceManager.GetObject("PID_Ref_Internal_RPI_02", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Separate from the _IE03 variant.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Reference_A_Adv {
            get {
                object obj = ResourceManager.GetObject("PID_Reference_A_Adv", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fetched only under the full suffixed key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Reference_A_Adv_IE03 {
            get {
                object obj = ResourceManager.GetObject("PID_Reference_A_Adv_IE03", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A different key from PID_Ref_Internal_A even though the names are close.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Reference_Internal {
            get {
                object obj = ResourceManager.GetObject("PID_Reference_Internal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Image lookup cast to Bitmap; an absent key gives null.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_AutoSwitch {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_AutoSwitch", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The Error_No and Error_Yes entries are separate keys. Picking between them is the
        /// caller's job.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Error_No {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Error_No", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Independent of both the _No entry and the _IE01 variant.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Error_Yes {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Error_Yes", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fetched only under its full suffixed key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Error_Yes_IE01 {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Error_Yes_IE01", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Resolved through the shared manager and culture.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Feedback {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Feedback", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Another single image key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Gains {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Gains", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A separate key from PID_Regulator_Image.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_IE02 {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_IE02", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Returns whatever image the resolved culture holds under this key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Image {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Image", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Independent of PID_Regulator_Switch and PID_Regulator_AutoSwitch.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_ManSwitch {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_ManSwitch", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The lowercase manual here and the capitalised Manual in the _IE02 keys are distinct
        /// because matching is case-sensitive.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_manual {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_manual", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Looked up with lowercase manual; PID_Regulator_Manual_No_IE02 below is a different key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_manual_No {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_manual_No", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The capitalised Manual and the suffix must both match the entry exactly.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Manual_No_IE02 {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Manual_No_IE02", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Lowercase manual, distinct from the capitalised _IE02 variant.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_manual_Yes {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_manual_Yes", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A separate entry from PID_Regulator_manual_Yes.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Manual_Yes_IE02 {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Manual_Yes_IE02", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Image lookup under its own key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Outputs {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Outputs", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Separate from PID_Regulator_Predictive_Graph.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Predictive {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Predictive", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The full key with the _Graph suffix is required for a non-null result.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Predictive_Graph {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Predictive_Graph", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Resolved like the other regulator images.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Ramp {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Ramp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// An image key. PID_RegulatorReference below, without the underscore, is a different text
        /// key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Reference {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Reference", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Independent of the AutoSwitch and ManSwitch entries.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Switch {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Switch", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Wakeup_No and Wakeup_Yes are separate keys.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Wakeup_No {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Wakeup_No", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fetched independently of the _No variant.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Regulator_Wakeup_Yes {
            get {
                object obj = ResourceManager.GetObject("PID_Regulator_Wakeup_Yes", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A text key with no underscore before Advanced, so it differs from any similarly named
        /// image key.
        /// </summary>
        internal static string PID_RegulatorAdvancedSetting {
            get {
                return ResourceManager.GetString("PID_RegulatorAdvancedSetting", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text fetched with the shared culture on each read.
        /// </summary>
        internal static string PID_RegulatorIntroduction {
            get {
                return ResourceManager.GetString("PID_RegulatorIntroduction", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resolved alone by exact key.
        /// </summary>
        internal static string PID_RegulatorOptimize {
            get {
                return ResourceManager.GetString("PID_RegulatorOptimize", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text entry, distinct from the image key PID_Regulator_Reference.
        /// </summary>
        internal static string PID_RegulatorReference {
            get {
                return ResourceManager.GetString("PID_RegulatorReference", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another PID regulator text key.
        /// </summary>
        internal static string PID_RegulatorSettings {
            get {
                return ResourceManager.GetString("PID_RegulatorSettings", resourceCulture);
            }
        }
        
        /// <summary>
        /// Null when absent in every culture of the chain.
        /// </summary>
        internal static string PID_RegulatorSummary {
            get {
                return ResourceManager.GetString("PID_RegulatorSummary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Image lookup cast to Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Scaling {
            get {
                object obj = ResourceManager.GetObject("PID_Scaling", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Separate from PID_Sleep_Disabled.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Sleep {
            get {
                object obj = ResourceManager.GetObject("PID_Sleep", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Not a fallback for PID_Sleep; each key is resolved on its own.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Sleep_Disabled {
            get {
                object obj = ResourceManager.GetObject("PID_Sleep_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Image under its own key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PID_Table {
            get {
                object obj = ResourceManager.GetObject("PID_Table", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Text per access; callers caching it keep the culture that was current when they read it.
        /// </summary>
        internal static string PIDRegulationMacroConfigurationAppliedText {
            get {
                return ResourceManager.GetString("PIDRegulationMacroConfigurationAppliedText", resourceCulture);
            }
        }
        
        /// <summary>
        /// An image key resolved like the others.
        /// </summary>
        internal static global::System.Drawing.Bitmap PresetBorder {
            get {
                object obj = ResourceManager.GetObject("PresetBorder", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A text entry, while the PresetSpeed_ variants around it are images. The property types
        /// follow the GetString and GetObject calls.
        /// </summary>
        internal static string PresetSpeed {
            get {
                return ResourceManager.GetString("PresetSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of PresetSpeed_Enabled.
        /// </summary>
        internal static global::System.Drawing.Bitmap PresetSpeed_Disabled {
            get {
                object obj = ResourceManager.GetObject("PresetSpeed_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Resolved alone by exact key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PresetSpeed_Enabled {
            get {
                object obj = ResourceManager.GetObject("PresetSpeed_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A separate image entry from the text key PresetSpeed.
        /// </summary>
        internal static global::System.Drawing.Bitmap PresetSpeed_Icon {
            get {
                object obj = ResourceManager.GetObject("PresetSpeed_Icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Page text fetched with the shared culture.
        /// </summary>
        internal static string PresetSpeed_Page1Description {
            get {
                return ResourceManager.GetString("PresetSpeed_Page1Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Image lookup under its own key.
        /// </summary>
        internal static global::System.Drawing.Bitmap PresetSpeed_Table {
            get {
                object obj = ResourceManager.GetObject("PresetSpeed_Table", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Paired by name with Previous_Arrow_Disabled; the two are fetched separately.
        /// </summary>
        internal static global::System.Drawing.Bitmap Previous_Arrow {
            get {
                object obj = ResourceManager.GetObject("Previous_Arrow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// There is no fallback to Previous_Arrow when this key is absent.
        /// </summary>
        internal static global::System.Drawing.Bitmap Previous_Arrow_Disabled {
            get {
                object obj = ResourceManager.GetObject("Previous_Arrow_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Image fetched and cast to Bitmap; an absent key gives null.
        /// </summary>
        internal static global::System.Drawing.Bitmap ProcessControl {
            get {
                object obj = ResourceManager.GetObject("ProcessControl", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Independent of ProcessMach_Enabled.
        /// </summary>
        internal static global::System.Drawing.Bitmap ProcessMach_Disabled {
            get {
                object obj = ResourceManager.GetObject("ProcessMach_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Resolved by its exact key.
        /// </summary>
        internal static global::System.Drawing.Bitmap ProcessMach_Enabled {
            get {
                object obj = ResourceManager.GetObject("ProcessMach_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The HL variant below is a separate entry.
        /// </summary>
        internal static global::System.Drawing.Bitmap Proportional_Gain {
            get {
                object obj = ResourceManager.GetObject("Proportional_Gain", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fetched only under the full suffixed key.
        /// </summary>
        internal static global::System.Drawing.Bitmap Proportional_Gain_HL {
            get {
                object obj = ResourceManager.GetObject("Proportional_Gain_HL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// An image entry resolved like Forward.
        /// </summary>
        internal static global::System.Drawing.Bitmap Reverse {
            get {
                object obj = ResourceManager.GetObject("Reverse", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Single image key.
        /// </summary>
        internal static global::System.Drawing.Bitmap RoundedBox {
            get {
                object obj = ResourceManager.GetObject("RoundedBox", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Both the property name and the key are lowercase, and the key must be lowercase in the
        /// resource file because matching is case-sensitive.
        /// </summary>
        internal static global::System.Drawing.Bitmap search {
            get {
                object obj = ResourceManager.GetObject("search", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A text entry named Settings. Inside this class the name refers only to this property and
        /// its lookup key.
        /// </summary>
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        /// Image under its own key.
        /// </summary>
        internal static global::System.Drawing.Bitmap ShortLine {
            get {
                object obj = ResourceManager.GetObject("ShortLine", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Independent of SimplyStart_Enabled.
        /// </summary>
        internal static global::System.Drawing.Bitmap SimplyStart_Disabled {
            get {
                object obj = ResourceManager.GetObject("SimplyStart_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Resolved alone by exact key.
        /// </summary>
        internal static global::System.Drawing.Bitmap SimplyStart_Enabled {
            get {
                object obj = ResourceManager.GetObject("SimplyStart_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Image lookup cast to Bitmap like the rest.
        /// </summary>
        internal static global::System.Drawing.Bitmap SoMovePreview {
            get {
                object obj = ResourceManager.GetObject("SoMovePreview", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Paired by name with Textiles_Enabled; each is fetched separately.
        /// </summary>
        internal static global::System.Drawing.Bitmap Textiles_Disabled {
            get {
                object obj = ResourceManager.GetObject("Textiles_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// A null result means only this key is absent.
        /// </summary>
        internal static global::System.Drawing.Bitmap Textiles_Enabled {
            get {
                object obj = ResourceManager.GetObject("Textiles_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Tick_Green and Tick_Grey are separate keys; the caller picks which one to show.
        /// </summary>
        internal static global::System.Drawing.Bitmap Tick_Green {
            get {
                object obj = ResourceManager.GetObject("Tick_Green", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Independent of Tick_Green.
        /// </summary>
        internal static global::System.Drawing.Bitmap Tick_Grey {
            get {
                object obj = ResourceManager.GetObject("Tick_Grey", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Image lookup under its own key.
        /// </summary>
        internal static global::System.Drawing.Bitmap Titlebar {
            get {
                object obj = ResourceManager.GetObject("Titlebar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Returned as a Bitmap. Any tooltip behaviour belongs to the callers, not to this lookup.
        /// </summary>
        internal static global::System.Drawing.Bitmap Tooltip {
            get {
                object obj = ResourceManager.GetObject("Tooltip", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Named Update but performs only a lookup; reading it changes no state.
        /// </summary>
        internal static global::System.Drawing.Bitmap Update {
            get {
                object obj = ResourceManager.GetObject("Update", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Single image key resolved through the shared manager.
        /// </summary>
        internal static global::System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Text entry fetched with the shared culture; null when no culture has the key.
        /// </summary>
        internal static string WizardStep {
            get {
                return ResourceManager.GetString("WizardStep", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of WoodMachine_Enabled.
        /// </summary>
        internal static global::System.Drawing.Bitmap WoodMachine_Disabled {
            get {
                object obj = ResourceManager.GetObject("WoodMachine_Disabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Like every property above, it reads through the shared ResourceManager with
        /// resourceCulture. A change to either affects this lookup at the next read.
        /// </summary>
        internal static global::System.Drawing.Bitmap WoodMachine_Enabled {
            get {
                object obj = ResourceManager.GetObject("WoodMachine_Enabled", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
