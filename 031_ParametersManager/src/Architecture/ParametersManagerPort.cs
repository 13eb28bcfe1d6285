/*
 * Exposes a parameters manager brick to callers by passing each query, model load, unload and save
 * straight to that brick and returning its result unchanged. The brick given to the constructor is
 * both the base port's owner and the typed target of every call. Two notifications start here:
 * DoRelease raises ParametersManagerReleasing when the port is released, and NotifyModelLoaded
 * lets other code in the assembly raise ModelLoaded. Subscribers of both events get this port as
 * the sender.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ParametersManager.Descriptors.Model;
using ParametersManager.Operations;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;

namespace ParametersManager.Architecture
{
    /// <summary>
    /// The port of a parameters manager brick; every call goes to the brick.
    /// </summary>
    public class ParametersManagerPort : FunctionalPort, IParametersManagerPort
    {
        /// <summary>
        /// The same object the base class receives as owner, kept with its concrete type so brick
        /// members can be reached without casting.
        /// </summary>
        private readonly ParametersManagerBrick parametersManagerBrick;

        public ParametersManagerPort(ParametersManagerBrick portOwner)
            : base(portOwner)
        {
            parametersManagerBrick = portOwner;
        }

        /// <summary>
        /// Runs as part of the base port's release and tells subscribers, with this port as the
        /// sender, that it is going away. The null check avoids a NullReferenceException when
        /// nobody has subscribed.
        /// </summary>
        protected override void DoRelease()
        {
            if (ParametersManagerReleasing != null)
            {
                ParametersManagerReleasing(this);
            }
        }

        public string PMId
        {
            get { return parametersManagerBrick.PMId; }
        }

        public IList<string> SupportedTypes
        {
            // Copies the factory keys into a new list, so the caller gets a snapshot taken at call
            // time and changing it does not alter the brick's factories.
            get { return new List<string>(parametersManagerBrick.DataTypeFactoriesManager.DataTypeFactories.Keys); }
        }

        public IList<OperationSignature> SupportedOperations
        {
            get { return new List<OperationSignature>(); }
        }

        public event SupportedTypesHandler TypesAdded;

        public event SupportedTypesHandler TypesRemoved;

        public event ModelLoadedHandler ModelLoaded;

        public event ParametersManagerReleasingHandler ParametersManagerReleasing;

        /// <summary>
        /// Internal, so only code in this assembly can raise ModelLoaded, passing this port and the
        /// model that was loaded. Without subscribers it does nothing.
        /// </summary>
        internal void NotifyModelLoaded(IModel model)
        {
            if (ModelLoaded != null)
            {
                ModelLoaded(this, model);
            }
        }

        public IAttribute GetAttribute(string fullPath)
        {
            return parametersManagerBrick.GetAttribute(fullPath);
        }

        public IAttribute BuildConstantAttribute(string value, string typeId)
        {
            return parametersManagerBrick.BuildConstantAttribute(value, typeId);
        }

        public IOperation GetOperation(OperationSignature operationSignature)
        {
            return null;
        }

        public IList<IModelDescriptor> GetModelDescriptors()
        {
            return parametersManagerBrick.GetModelDescriptors();
        }

        public IModelDescriptor GetModelDescriptor(string modelId)
        {
            return parametersManagerBrick.GetModelDescriptor(modelId);
        }

        public IList<IModel> GetModels()
        {
            return parametersManagerBrick.GetModels();
        }

        public IModel GetModel(string modelId)
        {
            return parametersManagerBrick.GetModel(modelId);
        }

        public IElement GetElement(string elementFullPath)
        {
            return parametersManagerBrick.GetElement(elementFullPath);
        }

        public IList<T> GetElements<T>() where T : IElement
        {
            return parametersManagerBrick.GetElements<T>();
        }

        /// <summary>
        /// Both lists go to the brick exactly as given; the port neither checks nor pairs them.
        /// </summary>
        public void LoadModelsFromFiles(IList<string> modelFilePathsList, IList<string> modelDataBuffersList)
        {
            parametersManagerBrick.LoadModelsFromFiles(modelFilePathsList, modelDataBuffersList);
        }

        public void LoadModelFromResource(string modelBuffer, string modelDataBuffer)
        {
            parametersManagerBrick.LoadModelFromResource(modelBuffer, modelDataBuffer);
        }

        public void LoadModelFromResource(string moduleId, string modelFilePath, string modelDataBuffer)
        {
            parametersManagerBrick.LoadModelFromResource(moduleId, modelFilePath, modelDataBuffer);
        }

        public void UnloadModel(string modelId)
        {
            parametersManagerBrick.UnloadModel(modelId);
        }

        /// <summary>
        /// Returns whatever text the brick produces for the model id.
        /// </summary>
        public string SaveModelData(string modelId)
        {
            return parametersManagerBrick.SaveModelData(modelId);
        }
    }
}
