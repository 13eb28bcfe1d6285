/*
 * Declares a COM-visible contract that extends UI messaging with calls to start, stop and save an
 * architecture, list services by kind, and run a service by identifier with string arguments.
 */
using System;
using System.Collections.Generic;
using Architecture=KernelInterfaces.Architecture;
using Techno = KernelInterfaces.Techno;
using static AKLoaderTechnoLayer.AKLoaderTL;
using System.Runtime.InteropServices;

namespace AKLoaderTechnoLayer
{
	/// <summary>
	/// The fixed GUID gives COM clients a stable interface identity, so changing it or reordering
	/// members breaks existing callers.
	/// </summary>
	[Guid("71844078-11E7-4dc9-A05A-49FFB4415BA4")]
	[ComVisible(true)]
	public interface IAKLoaderTL : Techno.IAKUIMessaging
	{
		Techno.IAKUIMessaging GetUIMessagingProvider();
		bool StartArchi(IDemoFrame demFrame, string archiFolder, string savdData);
		bool StopArchi();
		string Save();
		Architecture.IScreen GetGraphicalServiceScreen(string serviceId);
		List<string> GetGraphicalServices();
		List<string> GetSynchronousServices();
		List<string> GetAsynchronousServices();
		string ExecuteInternalService(string serviceId, string arguments);
		string ExecuteAsynchronousService(string serviceId, string arguments);
	}
}
