/*
 * Declares the functional port of a parameters manager. Callers load models from file paths or
 * string buffers, unload them by id, save a model's data as a string, and resolve models,
 * descriptors, elements and attributes by id or path. The port also builds constant attributes
 * from a value and a type id, returns operations by signature, and raises events when types
 * change, a model loads or the port is released.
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
    public interface IParametersManagerPort : IFunctionalPort
    {
        string PMId
        {
            get;
        }

        IList<string> SupportedTypes
        {
            get;
        }

        IList<OperationSignature> SupportedOperations
        {
            get;
        }

        /// <summary>
        /// Both events use the same delegate, so a handler can tell an addition from a removal only
        /// by which event it was attached to.
        /// </summary>
        event SupportedTypesHandler TypesAdded;
        event SupportedTypesHandler TypesRemoved;

        event ModelLoadedHandler ModelLoaded;

        event ParametersManagerReleasingHandler ParametersManagerReleasing;

        IAttribute GetAttribute(String fullPath);
        IAttribute BuildConstantAttribute(string value, string typeId);
        IOperation GetOperation(OperationSignature operationSignature);
        IList<IModelDescriptor> GetModelDescriptors();
        IModelDescriptor GetModelDescriptor(String modelId);

        IList<IModel> GetModels();
        IModel GetModel(String modelId);
        IElement GetElement(String elementFullPath);

        void LoadModelsFromFiles(IList<String> modelFilePathsList, IList<String> modelDataBuffersList);
        void LoadModelFromResource(String modelBuffer, String modelDataBuffer);
        void LoadModelFromResource(String moduleId, String modelFilePath, String modelDataBuffer);
        void UnloadModel(String modelId);
        string SaveModelData(string modelId);
    }
}
