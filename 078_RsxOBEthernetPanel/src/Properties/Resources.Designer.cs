namespace RsxOBEthernetPanel.Properties {
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal Resources() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RsxOBEthernetPanel.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		internal static string ENABLE_DYN_ADDR {
			get {
				return ResourceManager.GetString("ENABLE_DYN_ADDR", resourceCulture);
			}
		}
		
		internal static string ERROR_ACCESS {
			get {
				return ResourceManager.GetString("ERROR_ACCESS", resourceCulture);
			}
		}
		
		internal static string NEW_ACCESS {
			get {
				return ResourceManager.GetString("NEW_ACCESS", resourceCulture);
			}
		}
		
		internal static string SET_LOGIN_FAILED {
			get {
				return ResourceManager.GetString("SET_LOGIN_FAILED", resourceCulture);
			}
		}
		
		internal static string TITLE_ENABLE_DYN_ADDR {
			get {
				return ResourceManager.GetString("TITLE_ENABLE_DYN_ADDR", resourceCulture);
			}
		}
		
		internal static string TITLE_ERROR_ACCESS {
			get {
				return ResourceManager.GetString("TITLE_ERROR_ACCESS", resourceCulture);
			}
		}
		
		internal static string VERIF_PASSWORD_FAILED {
			get {
				return ResourceManager.GetString("VERIF_PASSWORD_FAILED", resourceCulture);
			}
		}
		
		internal static string ZALLANEXBASEDARCHITECTURE {
			get {
				return ResourceManager.GetString("ZALLANEXBASEDARCHITECTURE", resourceCulture);
			}
		}
	}
}
