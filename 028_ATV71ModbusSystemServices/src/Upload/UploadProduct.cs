/*
 * Runs an upload across a whole device tree as an asynchronous service. OnRun reads a
 * standard-mode attribute from the kernel's parameter model and picks either the basic-mode or the
 * normal per-device upload service. It then walks the sub-devices recursively, running init,
 * execute and end for each device that exposes that service, with info logs at start and end. The
 * combined success flag is kept in uploadSuceeded, and AfterRun returns it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ArchitectureLayer.Architecture.Attributes;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ATV71ModbusSystemServices.Upload;
using log4net;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations;

namespace ATV71ModbusSystemServices.Upload
{
	[DefaultService(true)]
	public class UploadProduct : AsynchronousServiceSingle
	{
		#region Fields

		private const string _FunctionNameLaunchUpload = "LaunchUpload";
		private const string _TransferInterruptionDangerScreenGuiId = "TransferInterruptionDangerScreen";
		private const string FUNCTION_MANAGER_BRICK_PATH = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
		private const string _PMID_SYSTEMDEVICEMODULE_EXTRADATAPM = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
		private const string _PMID_SYSTEMDEVICEMODULE_PARAMETERMODEL = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";

		private const string _InfoMsgStartUploadForDevice = "{0}-{1} : info : start upload for device \"{2}\".";
		private const string _InfoMsgEndUploadForDevice = "{0}-{1} : info : end upload for device \"{2}\".";

		private const string _ServiceId = "UploadSystem";
		private const string _DeviceUploadServiceId = "UploadDevice";
		private const string _DeviceUploadServiceBasicModeId = "UploadDeviceBasicMode";
		/// <summary>
		/// Position in the device service's result array where its boolean outcome is expected.
		/// </summary>
		private const int _DeviceUploadServiceResultResultIndex = 0;
		public const string _DtmUploadDebugLoggerId = "Dtm.Upload";
		private readonly ILog uploadDebugLogger = LogManager.GetLogger(_DtmUploadDebugLoggerId);
		/// <summary>
		/// Assigned in OnRun only when kernel is non-null; a null value sends the run down the
		/// normal upload path.
		/// </summary>
		private IAttribute isDtmInStandardModeAttr;
		private readonly IDeviceBrick systemDevice;

		protected ILog UploadDebugLogger
		{
			get { return uploadDebugLogger; }
		}

		/// <summary>
		/// Attribute path template; {0} is filled with kernel.DomainId before lookup.
		/// </summary>
		private string IsStandardModePath = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_IsStandardMode";

		/// <summary>
		/// Written by OnRun and read by AfterRun, so AfterRun must follow OnRun to report this
		/// run's outcome.
		/// </summary>
		private bool uploadSuceeded;

		private readonly GlobalServiceToolsAccessor globalServiceToolsAccessor;

		#endregion Fields

		#region Constructors

		public UploadProduct(IDeviceBrick serviceOwner)
			: base(_ServiceId, serviceOwner)
		{
			systemDevice = serviceOwner;
			globalServiceToolsAccessor = new GlobalServiceToolsModbusATV71Accessor(systemDevice.Kernel, serviceOwner);
		}

		#endregion Constructors

		#region Public methods

		public override bool BeforeRun(params object[] arguments)
		{
			// No precondition is checked, so every run is allowed to start.
			return true;
		}

		/// <summary>
		/// Terminate the request and return the result.
		/// </summary>
		public override object[] AfterRun(bool interupted, params object[] arguments)
		{
			// The result array always holds exactly one element, the boolean set by OnRun.
			return new object[] { uploadSuceeded };
		}

		protected override void OnRun(params object[] arguments)
		{
			if (kernel != null)
			{
				isDtmInStandardModeAttr = ElementPath.GetExistingAttribute(String.Format(IsStandardModePath, kernel.DomainId), kernel);
			}

			if (isDtmInStandardModeAttr != null)
			{
				// Only the exact string "YES" selects basic mode; values such as "yes" or "NO"
				// take the normal upload.
				if (isDtmInStandardModeAttr.AsString() == "YES")
				{
					uploadSuceeded = LaunchUploadInBasicMode(systemDevice);
				}
				else
				{
					uploadSuceeded = LaunchUpload(systemDevice);
				}
			}
			else
			{
				uploadSuceeded = LaunchUpload(systemDevice);
			}
		}
		/// <summary>
		/// Visits each sub-device depth first, running the basic-mode upload service where it
		/// exists, and returns true only if every visited device and its descendants succeeded.
		/// </summary>
		private bool LaunchUploadInBasicMode(IDeviceBrick device)
		{
			Boolean result = true;

			#region boucle sur les devices

			foreach (IDeviceBrick subDevice in device.SubDevices.Values)
			{
				// A device without the service counts as a success, and its children are still
				// visited.
				Boolean currentResult = true;

				if (subDevice.SynchronousServiceExists(_DeviceUploadServiceBasicModeId))
				{
					ILog logger = LogManager.GetLogger(_DtmUploadDebugLoggerId);
					if (logger.IsInfoEnabled)
					{
						string message = string.Format(CultureInfo.InvariantCulture,
							_InfoMsgStartUploadForDevice,
							typeof(UploadProduct).FullName,
							_FunctionNameLaunchUpload,
							subDevice.FullId);
						logger.Info(message);
					}

					// A failed init skips execute and end for this device and marks it as failed.
					currentResult = subDevice.InitSynchronousDeviceService(_DeviceUploadServiceBasicModeId);

					if (currentResult)
					{
						//Launch upload
						object[] uploadResult = subDevice.ExecuteSynchronousDeviceService(_DeviceUploadServiceBasicModeId);
						// Failure is assumed first, so a null or empty result, or a first element
						// that is not a bool, counts as failure. For example, {true} gives true,
						// while {"ok"} gives false.
						currentResult = false;
						if (uploadResult != null && uploadResult.Length > 0)
						{
							bool isBooleanResult = uploadResult[_DeviceUploadServiceResultResultIndex] is bool;
							if (isBooleanResult)
							{
								currentResult = (bool)uploadResult[_DeviceUploadServiceResultResultIndex];
							}
						}
					}
					// End is called only after a successful execute; a device that fails init or
					// execute is not ended.
					if (currentResult)
					{
						subDevice.EndSynchronousDeviceService(_DeviceUploadServiceBasicModeId);
					}

					if (logger.IsInfoEnabled)
					{
						string message = string.Format(CultureInfo.InvariantCulture,
							_InfoMsgEndUploadForDevice,
							typeof(UploadProduct).FullName,
							_FunctionNameLaunchUpload,
							subDevice.FullId);
						logger.Info(message);
					}
				}
				// Children of a failed device are not visited.
				if (currentResult)
				{
					currentResult = LaunchUploadInBasicMode(subDevice);
				}
				// Once false, result stays false, but the loop continues. If sibling A fails and B
				// succeeds, the return is false and B is still uploaded.
				result = result && currentResult;
			}

			#endregion boucle sur les devices
			return result;
		}

		/// <summary>
		/// Same traversal and success rules as LaunchUploadInBasicMode, but it uses the normal
		/// device upload service id.
		/// </summary>
		private bool LaunchUpload(IDeviceBrick device)
		{
			Boolean result = true;

			#region boucle sur les devices

			foreach (IDeviceBrick subDevice in device.SubDevices.Values)
			{
				Boolean currentResult = true;

				if (subDevice.SynchronousServiceExists(_DeviceUploadServiceId))
				{
					ILog logger = LogManager.GetLogger(_DtmUploadDebugLoggerId);
					if (logger.IsInfoEnabled)
					{
						string message = string.Format(CultureInfo.InvariantCulture,
							_InfoMsgStartUploadForDevice,
							typeof(UploadProduct).FullName,
							_FunctionNameLaunchUpload,
							subDevice.FullId);
						logger.Info(message);
					}

					currentResult = subDevice.InitSynchronousDeviceService(_DeviceUploadServiceId);

					if (currentResult)
					{
						//Launch upload
						object[] uploadResult = subDevice.ExecuteSynchronousDeviceService(_DeviceUploadServiceId);
						currentResult = false;
						if (uploadResult != null && uploadResult.Length > 0)
						{
							bool isBooleanResult = uploadResult[_DeviceUploadServiceResultResultIndex] is bool;
							if (isBooleanResult)
							{
								currentResult = (bool)uploadResult[_DeviceUploadServiceResultResultIndex];
							}
						}
					}
					if (currentResult)
					{
						subDevice.EndSynchronousDeviceService(_DeviceUploadServiceId);
					}

					if (logger.IsInfoEnabled)
					{
						string message = string.Format(CultureInfo.InvariantCulture,
							_InfoMsgEndUploadForDevice,
							typeof(UploadProduct).FullName,
							_FunctionNameLaunchUpload,
							subDevice.FullId);
						logger.Info(message);
					}
				}
				if (currentResult)
				{
					currentResult = LaunchUpload(subDevice);
				}
				result = result && currentResult;
			}

			#endregion boucle sur les devices
			return result;
		}

		private ServiceToolsModbus GlobalServiceTools
		{
			get
			{
				// The explicit cast throws InvalidCastException if the accessor's tools object is
				// not a ServiceToolsModbus.
				var s=((ServiceToolsModbus)globalServiceToolsAccessor.GlobalServiceTools);
				return s;
			}
		}

		#endregion Private methods
	}
}
