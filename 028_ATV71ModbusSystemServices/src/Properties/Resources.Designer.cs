namespace ATV71ModbusSystemServices.Properties
{
   [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
   [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
   internal class Resources
   {
      private static global::System.Resources.ResourceManager resourceMan;

      private static global::System.Globalization.CultureInfo resourceCulture;

      internal Resources()
      {
      }

      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Resources.ResourceManager ResourceManager
      {
         get
         {
            if (object.ReferenceEquals(resourceMan, null))
            {
               global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ATV71ModbusSystemServices.Properties.Resources", typeof(Resources).Assembly);
               resourceMan = temp;
            }
            return resourceMan;
         }
      }

      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Globalization.CultureInfo Culture
      {
         get
         {
            return resourceCulture;
         }
         set
         {
            resourceCulture = value;
         }
      }

      internal static string DOWNLOAD_CONNECTION_LOSS_MESSAGE
      {
         get
         {
            return ResourceManager.GetString("DOWNLOAD_CONNECTION_LOSS_MESSAGE", resourceCulture);
         }
      }

      internal static string DOWNLOAD_INFORMATION_TITLE
      {
         get
         {
            return ResourceManager.GetString("DOWNLOAD_INFORMATION_TITLE", resourceCulture);
         }
      }

      internal static string Message_Product_Invalid
      {
         get
         {
            return ResourceManager.GetString("Message_Product_Invalid", resourceCulture);
         }
      }

      internal static string Message_ProductNotSupported
      {
         get
         {
            return ResourceManager.GetString("Message_ProductNotSupported", resourceCulture);
         }
      }

      internal static string Message_UpdationFailed_CheckConnection
      {
         get
         {
            return ResourceManager.GetString("Message_UpdationFailed_CheckConnection", resourceCulture);
         }
      }

      internal static string Message_UpdationFailed_DeviceNotReady
      {
         get
         {
            return ResourceManager.GetString("Message_UpdationFailed_DeviceNotReady", resourceCulture);
         }
      }

      internal static string Messsage_ProductInvalidOrNotSupported
      {
         get
         {
            return ResourceManager.GetString("Messsage_ProductInvalidOrNotSupported", resourceCulture);
         }
      }

      internal static string SYNCHRONIZED_MODE_CONNECTION_LOSS_INFORMATION_MESSAGE
      {
         get
         {
            return ResourceManager.GetString("SYNCHRONIZED_MODE_CONNECTION_LOSS_INFORMATION_MESSAGE", resourceCulture);
         }
      }

      internal static string SYNCHRONIZED_MODE_INFORMATION_TITLE
      {
         get
         {
            return ResourceManager.GetString("SYNCHRONIZED_MODE_INFORMATION_TITLE", resourceCulture);
         }
      }

      internal static string UPLOAD_CONNECTION_LOSS_MESSAGE
      {
         get
         {
            return ResourceManager.GetString("UPLOAD_CONNECTION_LOSS_MESSAGE", resourceCulture);
         }
      }

      internal static string UPLOAD_INFORMATION_TITLE
      {
         get
         {
            return ResourceManager.GetString("UPLOAD_INFORMATION_TITLE", resourceCulture);
         }
      }
   }
}
