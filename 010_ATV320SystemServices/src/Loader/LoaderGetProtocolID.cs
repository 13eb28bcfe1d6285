/*
 * Synchronous service named LoaderGetProtocolID that ignores its arguments and always returns a
 * one-element array holding the protocol identifier string IOC. The value is a constant, and
 * nothing about the owner is read.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ATV320SystemServices.Loader
{
    [DefaultService(true)]
    public class LoaderGetProtocolID : SynchronousService
    {
        public LoaderGetProtocolID(IArchitectureElement serviceOwner) : base("LoaderGetProtocolID", serviceOwner)
        {

        }
        protected override object[] DoExecute(params object[] arguments)
        {
            return new object[] { "IOC" };
        }
    }
}
