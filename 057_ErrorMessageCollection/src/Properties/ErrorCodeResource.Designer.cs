namespace ErrorMessageCollection.Properties {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class ErrorCodeResource {
		
		private static System.Resources.ResourceManager resourceMan;
		private static System.Globalization.CultureInfo resourceCulture;
		
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal ErrorCodeResource() {
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ErrorMessageCollection.Properties.ErrorCodeResource", typeof(ErrorCodeResource).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		internal static string Error1001 {
			get {
				return ResourceManager.GetString("Error1001", resourceCulture);
			}
		}
		
		internal static string Error1002 {
			get {
				return ResourceManager.GetString("Error1002", resourceCulture);
			}
		}
		
		internal static string Error1003 {
			get {
				return ResourceManager.GetString("Error1003", resourceCulture);
			}
		}
		
		internal static string Error1004 {
			get {
				return ResourceManager.GetString("Error1004", resourceCulture);
			}
		}
		
		internal static string Error1005 {
			get {
				return ResourceManager.GetString("Error1005", resourceCulture);
			}
		}
		
		internal static string Error1006 {
			get {
				return ResourceManager.GetString("Error1006", resourceCulture);
			}
		}
		
		internal static string Error1008 {
			get {
				return ResourceManager.GetString("Error1008", resourceCulture);
			}
		}
		
		internal static string Error1010 {
			get {
				return ResourceManager.GetString("Error1010", resourceCulture);
			}
		}
		
		internal static string Error1011 {
			get {
				return ResourceManager.GetString("Error1011", resourceCulture);
			}
		}
		
		internal static string Error1012 {
			get {
				return ResourceManager.GetString("Error1012", resourceCulture);
			}
		}
		
		internal static string Error1013 {
			get {
				return ResourceManager.GetString("Error1013", resourceCulture);
			}
		}
		
		internal static string Error1014 {
			get {
				return ResourceManager.GetString("Error1014", resourceCulture);
			}
		}
		
		internal static string Error1015 {
			get {
				return ResourceManager.GetString("Error1015", resourceCulture);
			}
		}
		
		internal static string Error1016 {
			get {
				return ResourceManager.GetString("Error1016", resourceCulture);
			}
		}
		
		internal static string Error1018 {
			get {
				return ResourceManager.GetString("Error1018", resourceCulture);
			}
		}
		
		internal static string Error1019 {
			get {
				return ResourceManager.GetString("Error1019", resourceCulture);
			}
		}
		
		internal static string Error1021 {
			get {
				return ResourceManager.GetString("Error1021", resourceCulture);
			}
		}
		
		internal static string Error1022 {
			get {
				return ResourceManager.GetString("Error1022", resourceCulture);
			}
		}
		
		internal static string Error2002 {
			get {
				return ResourceManager.GetString("Error2002", resourceCulture);
			}
		}
		
		internal static string Error2003 {
			get {
				return ResourceManager.GetString("Error2003", resourceCulture);
			}
		}
		
		internal static string Error2004 {
			get {
				return ResourceManager.GetString("Error2004", resourceCulture);
			}
		}
	}
}
