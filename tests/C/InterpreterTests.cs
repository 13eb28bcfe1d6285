using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ATV320ParametersManager;
using Xunit;

namespace Tests.C
{
    [Collection("Protocols")]
    public class InterpreterTests : AKLoaderTL.IDemoFrame
    {
        private readonly List<string> log = new List<string>();

        /// <summary>
        /// When the native engine can't load the GP library the configuration names, the parameters manager reports it at
        /// start and its interpreter knows no parameter.
        /// </summary>
        [Fact]
        public void AnInterpreterWhoseEngineCannotLoadItsLibraryIsReportedAndKnowsNoParameter()
        {
            string folder = Tests.B.StartTests.ShippedArchitecture("ATV320");
            string config = Path.Combine(folder, "kernel.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("data\\Drive\\ATV320.gp", "data\\Drive\\Missing.gp"));
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(this, folder, null));
            try
            {
                IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
                ATV320ParametersManagerBrick brick = kernel.ElementsProvider.GetElement<ATV320ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel");

                Assert.Contains("Error level 1 : ATV320#DEV#Drive#DeviceModule.CD.ParameterModel : the parameter interpreter could not start with data\\Drive\\Missing.gp", log);
                Assert.Null(brick.ActiveInterpreter.GetParameterPossibleValues("CNF1"));
            }
            finally
            {
                loader.StopArchi();
            }
        }

        void AKLoaderTL.IDemoFrame.LogMessage(string messageGroup, string s)
        {
            log.Add(s);
        }

        string AKLoaderTL.IDemoFrame.ExecuteExternalService(string serviceId, string arguments)
        {
            return string.Empty;
        }
    }
}
