#region Using Directives
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
#endregion

namespace ATV71CanOpenSystemServices.Connect
{
	/// <summary>
	/// A looping asynchronous service with the id "Monitoring" for its owning device brick, whose
	/// start check always passes, whose loop step does nothing and whose end step returns an empty
	/// result array.
	/// </summary>
	internal class Monitoring : AsynchronousServiceLoop
	{
		private const string MONITORING_SERVICE_ID = "Monitoring";

		private IDeviceBrick systemDevice;

		public Monitoring(IDeviceBrick serviceOwner) : base(MONITORING_SERVICE_ID, serviceOwner)
		{
			systemDevice = serviceOwner;
		}

		public override bool BeforeRun(params object[] arguments)
		{
			return true;
		}

		public override object[] AfterRun(bool interupted, params object[] arguments)
		{
			return new object[0];
		}

		protected override void DoOneStep()
		{
		}
	}
}
