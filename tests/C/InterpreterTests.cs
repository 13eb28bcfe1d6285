using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AKLoaderTechnoLayer;
using ArchitectureLayer.Architecture;
using ATV320ParametersManager;
using ParametersManager.Valorizations;
using Ps2ParametersManager;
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

        /// <summary>
        /// The ATV71 parameters manager starts 093's interpreter at start, on the zipped data (site.zip) and the
        /// native stand-in, and the real value of a parameter is shown in its display unit through it.
        /// </summary>
        [Fact]
        public void Atv71InterpreterStartsOnTheZippedDataAndShowsARealValueInItsDisplayUnit()
        {
            AKLoaderTL loader = new AKLoaderTL();
            Assert.True(loader.StartArchi(this, Tests.B.StartTests.ShippedArchitecture("ATV71"), null));
            try
            {
                IKernel kernel = (IKernel)typeof(AKLoaderTL).GetField("archiLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loader);
                Ps2ParametersManagerBrick brick = kernel.ElementsProvider.GetElement<Ps2ParametersManagerBrick>("ATV71#DEV#Drive#DeviceModule.CD.ParameterModel");

                Assert.DoesNotContain(log, line => line.Contains("the parameter interpreter could not start"));
                Assert.Equal("12.5", brick.TransformRealValueToDisplayedValue(ElementPath.GetAttribute(brick.FullId + "|MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value", kernel), "125"));
                Assert.True(brick.ActiveGP.ps2Interpreter.IsSigned(3202));
                Assert.Equal(-55, brick.ActiveGP.ps2Interpreter.TransformDisplayedValueToRealValue(3202, "-5.5"));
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
