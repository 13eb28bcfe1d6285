using System.IO;
using ArchitectureLayer.Architecture;
using ATH2xxParametersManager;
using ATV320ParametersManager;
using ParametersManager.Valorizations;
using Ps2ParametersManager;
using Tests.OptionBoards;
using Xunit;

namespace Tests.Parameters
{
    [Collection("Protocols")]
    public class InterpreterTests
    {
        /// <summary>
        /// When the native engine can't load the GP library the configuration names, the parameters manager reports it at
        /// start and its interpreter knows no parameter.
        /// </summary>
        [Fact]
        public void AnInterpreterWhoseEngineCannotLoadItsLibraryIsReportedAndKnowsNoParameter()
        {
            using (ShippedDomain atv320 = new ShippedDomain("ATV320", folder =>
            {
                string config = Path.Combine(folder, "kernel.config");
                File.WriteAllText(config, File.ReadAllText(config).Replace("data\\Drive\\ATV320.gp", "data\\Drive\\Missing.gp"));
            }))
            {
                ATV320ParametersManagerBrick brick = atv320.Kernel.ElementsProvider.GetElement<ATV320ParametersManagerBrick>("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel");

                Assert.Contains("Error: Error level 1 : ATV320#DEV#Drive#DeviceModule.CD.ParameterModel : the parameter interpreter could not start with data\\Drive\\Missing.gp", atv320.Log);
                Assert.Null(brick.ActiveInterpreter.GetParameterPossibleValues("CNF1"));
            }
        }

        /// <summary>
        /// The ATV71 parameters manager starts 093's interpreter at start, on the zipped data (site.zip) and the
        /// native stand-in, and the real value of a parameter is shown in its display unit through it.
        /// </summary>
        [Fact]
        public void Atv71InterpreterStartsOnTheZippedDataAndShowsARealValueInItsDisplayUnit()
        {
            using (ShippedDomain atv71 = new ShippedDomain("ATV71"))
            {
                IKernel kernel = atv71.Kernel;
                Ps2ParametersManagerBrick brick = kernel.ElementsProvider.GetElement<Ps2ParametersManagerBrick>("ATV71#DEV#Drive#DeviceModule.CD.ParameterModel");

                Assert.DoesNotContain(atv71.Log, line => line.Contains("the parameter interpreter could not start"));
                Assert.Equal("12.5", brick.TransformRealValueToDisplayedValue(ElementPath.GetAttribute(brick.FullId + "|MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value", kernel), "125"));
                Assert.True(brick.ActiveGP.ps2Interpreter.IsSigned(3202));
                Assert.Equal(-55, brick.ActiveGP.ps2Interpreter.TransformDisplayedValueToRealValue(3202, "-5.5"));
            }
        }

        /// <summary>
        /// A value set through the ATH2xx interpreter while its consistency checks are off is the value it then gives.
        /// </summary>
        [Fact]
        public void Ath2xxInterpreterGivesTheValueSetWhileItsConsistencyChecksAreOff()
        {
            using (ShippedDomain ath2xx = new ShippedDomain("ATH2xx"))
            {
                ATH2xxParametersManagerBrick brick = ath2xx.Kernel.ElementsProvider.GetElement<ATH2xxParametersManagerBrick>("ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel");

                Assert.True(brick.DisableConsistency());
                Assert.True(brick.ActiveInterpreter.SetParameterCurrentValue("ACC", 45));
                Assert.Equal(45, brick.ActiveInterpreter.GetParameterCurrentValue("ACC"));
            }
        }
    }
}
