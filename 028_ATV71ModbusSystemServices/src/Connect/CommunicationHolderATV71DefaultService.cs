using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using log4net;

namespace ATV71ModbusSystemServices.Connect
{
   /// <summary>
   /// This is the synchro service that will be executed on every system device on the domain.
   /// </summary>
   [DefaultService(false)]
   public class CommunicationHolderATV71DefaultService : AsynchronousServiceLoop
   {
      /// <summary>
      /// Unique identifier of the service.
      /// </summary>
      public const string _ServiceId = "CommandSynchroService";

      private IDeviceBrick systemDevice;

      #region Constructors
      /// <summary>
      /// Constructor with owner
      /// </summary>
      /// <param name="serviceOwner"></param>
      public CommunicationHolderATV71DefaultService(IDeviceBrick serviceOwner) : base(_ServiceId, serviceOwner)
      {
         systemDevice = serviceOwner;
      }
      #endregion Constructors

      public override bool BeforeRun(params object[] arguments)
      {
         return true;
      }

      public override object[] AfterRun(bool interupted, params object[] arguments)
      {
         // This service never returns results.
         return new object[0] { };
      }


      /// <summary>
      /// Executes every step.
      /// </summary>
      protected override void DoOneStep()
      {
        
      }
  
   }
}
