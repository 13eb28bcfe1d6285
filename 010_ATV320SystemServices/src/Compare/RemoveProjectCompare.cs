/*
 * Hides the CompareValue column, the same column a project compare shows, through the owning
 * device's GUI manager, and always reports true.
 */
using System;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATV320SystemServices.Compare {
   [DefaultService(true)]
   internal class RemoveProjectCompare : SynchronousService {
      
      #region Constructor
      /// <summary>
      /// The owner must be a SystemDeviceBrick, because systemDevice is used without a null check.
      /// </summary>
      public RemoveProjectCompare(IServiceOwner serviceOwner) : base(SERVICE_ID, serviceOwner) {
         systemDevice = serviceOwner as SystemDeviceBrick;
      }
      #endregion

      #region Methods
      protected override object[] DoExecute(params object[] arguments) {

         // Nothing is asked of the user; the result is fixed at true.
         var confirmed = true;
         systemDevice.guiManager.SetFunctionalProperty(HIDE_COLUMN, COLUMN_NAME);
         return new Object[1] { confirmed };
      }
      #endregion

      #region Attributes
      private const String SERVICE_ID = "RemoveProjectCompare_DTM";

      private const string HIDE_COLUMN = "HideColumn";
      private const string COLUMN_NAME = "CompareValue";
      private readonly SystemDeviceBrick systemDevice;
      #endregion
   }
}
