using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using ParametersManager.Valorizations;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// Links between the functions of a domain, given by their paths in the function models
    /// ("MDL#model|CFG#function"): while a function runs, the functions linked to it cannot be
    /// run. One instance per kernel, shared by the devices of the domain.
    /// </summary>
    public class FunctionsManagerTools
    {
        private const string _FUNCTIONS_MANAGER_PATH = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        private static readonly Dictionary<IKernel, FunctionsManagerTools> tools = new Dictionary<IKernel, FunctionsManagerTools>();

        private readonly IKernel kernel;
        private FunctionsManagerBrick functionsManager;
        private int users;

        private FunctionsManagerTools(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public static FunctionsManagerTools _GetFunctionsManagerTools(IKernel kernel)
        {
            lock (tools)
            {
                FunctionsManagerTools kernelTools;
                if (!tools.TryGetValue(kernel, out kernelTools))
                {
                    kernelTools = new FunctionsManagerTools(kernel);
                    tools[kernel] = kernelTools;
                }
                return kernelTools;
            }
        }

        public void Initialize()
        {
            users++;
            if (functionsManager == null)
            {
                functionsManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(_FUNCTIONS_MANAGER_PATH, kernel.DomainId));
            }
        }

        /// <summary>
        /// Forgets the instance of the kernel once its last user has released it.
        /// </summary>
        public void Release()
        {
            if (--users <= 0)
            {
                functionsManager = null;
                lock (tools)
                {
                    tools.Remove(kernel);
                }
            }
        }

        /// <summary>
        /// While the function at runningFunctionPath runs, the function at functionPath is disabled.
        /// </summary>
        public void AddFunctionPathToDisable(string functionPath, string runningFunctionPath)
        {
            if (functionsManager != null)
            {
                functionsManager.AddFunctionToDisable(GetFunctionId(functionPath), GetFunctionId(runningFunctionPath));
            }
        }

        public void RemoveFunctionPathToDisable(string functionPath, string runningFunctionPath)
        {
            if (functionsManager != null)
            {
                functionsManager.RemoveFunctionToDisable(GetFunctionId(functionPath), GetFunctionId(runningFunctionPath));
            }
        }

        /// <summary>
        /// The function id is the id of the last node of its path.
        /// </summary>
        private static string GetFunctionId(string functionPath)
        {
            string functionId = functionPath;
            for (string path = functionPath; !string.IsNullOrEmpty(path); path = ElementPath._RemoveFirstNode(path))
            {
                functionId = ElementPath._GetFirstElementId(path);
            }
            return functionId;
        }
    }
}
