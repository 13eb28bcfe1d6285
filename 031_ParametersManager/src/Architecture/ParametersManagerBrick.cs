using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using CommonTools.IO;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.Loaders;
using ParametersManager.Descriptors.Model;
using ParametersManager.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Serializers;
using ParametersManager.Valorizators;

namespace ParametersManager.Architecture
{
    /// <summary>
    /// The parameters manager brick: holds the valued models read from the model files its
    /// configuration names (Model elements, file relative to the brick's data folder), offers them
    /// through its ParametersManagerPort, addresses their elements by path, saves their data with
    /// the brick's data and registers the "ParametersManagerServices" service.
    /// </summary>
    public class ParametersManagerBrick : Brick, IValorizator
    {
        private const string _ParametersManagerPortName = "ParametersManagerPort";
        private const string _XML_MODEL_NODE_NAME = "Model";
        private const string _XML_MODEL_FILE_ATTRIBUTE_NAME = "file";
        private const string _ERROR_MODEL_NOT_LOADED = "{0} : the model file {1} could not be loaded: {2}";
        private const string _EVENT_MODEL_LOADED = "ModelLoaded";
        private const string _EVENT_MODEL_LOADED_ARGUMENTS = "<ModelLoaded parametersManager=\"{0}\" modelId=\"{1}\"/>";

        /// <summary>
        /// The port this brick offers.
        /// </summary>
        [ProvidedPort(_ParametersManagerPortName)]
        public ParametersManagerPort parameterManagerPort = null;

        private readonly Dictionary<string, Model> models = new Dictionary<string, Model>();
        private readonly Dictionary<string, IModelDescriptor> modelDescriptors = new Dictionary<string, IModelDescriptor>();
        private readonly List<string> modelFiles = new List<string>();
        private readonly DataTypeFactoriesManager dataTypeFactoriesManager = new DataTypeFactoriesManager();
        private XmlElement savedData;

        public ParametersManagerBrick()
        {
            NbPmBrick.NUMBER_OF_PM_BRICKS++;
        }

        /// <summary>
        /// The brick's full id, which starts the full path of its elements.
        /// </summary>
        public string PMId
        {
            get { return FullId; }
        }

        public DataTypeFactoriesManager DataTypeFactoriesManager
        {
            get { return dataTypeFactoriesManager; }
        }

        #region IValorizator

        public bool IsRootValorized
        {
            get { return true; }
        }

        public IServicesManager ServicesManager
        {
            get { return Kernel != null ? Kernel.ServicesManager : null; }
        }

        #endregion

        #region Brick

        /// <summary>
        /// Creates the port; overridden by the domain bricks to offer their own port.
        /// </summary>
        protected virtual ParametersManagerPort CreatePort()
        {
            return new ParametersManagerPort(this);
        }

        protected override void Loading(XmlDocument architectureElementConfiguration)
        {
            parameterManagerPort = CreatePort();
            foreach (XmlElement modelElement in architectureElementConfiguration.GetElementsByTagName(_XML_MODEL_NODE_NAME))
            {
                modelFiles.Add(modelElement.GetAttribute(_XML_MODEL_FILE_ATTRIBUTE_NAME));
            }
        }

        protected override void Initializing()
        {
            if (Kernel != null && !Kernel.ServicesManager.SynchronousServiceRegistered(AttributsConstants.PARAMETERS_MANAGER_SERVICES_ID))
            {
                Kernel.ServicesManager.RegisterSynchronousService(new ParametersManagerServices(this));
            }
            List<string> paths = new List<string>();
            foreach (string modelFile in modelFiles)
            {
                paths.Add(Kernel.GetFullAbsoluteDataPath(this, modelFile));
            }
            LoadModelsFromFiles(paths, null);
            PostInitializing();
        }

        /// <summary>
        /// Runs once the brick's models are loaded.
        /// </summary>
        protected virtual void PostInitializing()
        {
        }

        protected override void LoadingData(XmlElement dataElement)
        {
            savedData = dataElement;
            if (dataElement != null)
            {
                foreach (XmlNode node in dataElement.ChildNodes)
                {
                    XmlElement modelData = node as XmlElement;
                    if (modelData != null)
                    {
                        LoadModelData(modelData.OuterXml);
                    }
                }
            }
        }

        protected override void Releasing()
        {
            foreach (string modelId in new List<string>(models.Keys))
            {
                UnloadModel(modelId);
            }
            NbPmBrick.NUMBER_OF_PM_BRICKS--;
        }

        protected override void Saving(XmlElement savedDataElement)
        {
            Serializer.SerializationContext context = new Serializer.SerializationContext(savedDataElement.OwnerDocument, parameterManagerPort);
            ModelSerializer serializer = new ModelSerializer(context);
            foreach (IModel model in GetModels())
            {
                XmlElement modelData = serializer.Save(model);
                if (modelData != null)
                {
                    savedDataElement.AppendChild(modelData);
                }
            }
        }

        #endregion

        #region Models

        public virtual void LoadModelsFromFiles(IList<string> modelFilePathsList, IList<string> modelDataBuffersList)
        {
            for (int index = 0; index < modelFilePathsList.Count; index++)
            {
                string modelData = modelDataBuffersList != null && index < modelDataBuffersList.Count ? modelDataBuffersList[index] : null;
                try
                {
                    LoadModelFromResource(ReadModelFile(modelFilePathsList[index]), modelData);
                }
                catch (Exception exception)
                {
                    if (Kernel == null)
                    {
                        throw;
                    }
                    Kernel.ServicesManager.NotifyError(ErrorLevel.Warning, string.Format(_ERROR_MODEL_NOT_LOADED, PMId, modelFilePathsList[index], exception.Message));
                }
            }
        }

        /// <summary>
        /// Loads the model held by modelBuffer, then the model data given, if any. A model already
        /// loaded under the same id is kept.
        /// </summary>
        public virtual void LoadModelFromResource(string modelBuffer, string modelDataBuffer)
        {
            ModelLoader loader = new ModelLoader(parameterManagerPort, Kernel != null ? Kernel.DomainId : string.Empty, dataTypeFactoriesManager);
            ModelDescriptor descriptor = loader.LoadModel(modelBuffer);
            if (descriptor == null || models.ContainsKey(descriptor.Id))
            {
                return;
            }
            Model model = ModelValorizator.Valorize(descriptor, this, Kernel);
            model.PMId = PMId;
            lock (models)
            {
                models[descriptor.Id] = model;
                modelDescriptors[descriptor.Id] = descriptor;
            }
            model.UpdateLinks();
            model.UpdateExternalLinks(this);
            model.IsRootUpdated = true;
            if (!string.IsNullOrEmpty(modelDataBuffer))
            {
                LoadModelData(modelDataBuffer);
            }
            else if (savedData != null)
            {
                foreach (XmlNode node in savedData.ChildNodes)
                {
                    XmlElement modelData = node as XmlElement;
                    if (modelData != null && modelData.GetAttribute(ModelSerializer.XML_MODEL_ID_ATTRIBUTE_NAME) == descriptor.Id)
                    {
                        LoadModelData(modelData.OuterXml);
                    }
                }
            }
            model.ReleaseDescriptor();
            parameterManagerPort.NotifyModelLoaded(model);
            if (Kernel != null)
            {
                Kernel.ServicesManager.NotifyEvent(_EVENT_MODEL_LOADED, string.Format(_EVENT_MODEL_LOADED_ARGUMENTS, PMId, descriptor.Id));
            }
        }

        public virtual void LoadModelFromResource(string moduleId, string modelFilePath, string modelDataBuffer)
        {
            string path = modelFilePath;
            IArchitectureElement module = Kernel.ElementsProvider.GetElement(moduleId) as IArchitectureElement;
            if (!System.IO.Path.IsPathRooted(path))
            {
                path = Kernel.GetFullAbsoluteDataPath(module ?? this, modelFilePath);
            }
            LoadModelFromResource(ReadModelFile(path), modelDataBuffer);
        }

        /// <summary>
        /// The text of a model file, from the data folder or its archives.
        /// </summary>
        private string ReadModelFile(string path)
        {
            return Kernel != null && Kernel.FilesManager != null ? Kernel.FilesManager.BuildStringReader(path) : System.IO.File.ReadAllText(path);
        }

        /// <summary>
        /// Fills the loaded model named by the data (ModelData, or ZippedModelData as saved).
        /// </summary>
        public void LoadModelData(string modelDataBuffer)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(modelDataBuffer);
            XmlElement modelData = document.DocumentElement;
            if (modelData.Name == ModelSerializer.XML_ZIPPED_MODEL_NODE_NAME)
            {
                XmlElement unzipped = document.CreateElement(ModelSerializer.XML_MODEL_NODE_NAME);
                unzipped.SetAttribute(ModelSerializer.XML_MODEL_ID_ATTRIBUTE_NAME, modelData.GetAttribute(ModelSerializer.XML_MODEL_ID_ATTRIBUTE_NAME));
                unzipped.InnerXml = FilesManager.Decompress(modelData.InnerText);
                modelData = unzipped;
            }
            Model model;
            if (models.TryGetValue(modelData.GetAttribute(ModelSerializer.XML_MODEL_ID_ATTRIBUTE_NAME), out model))
            {
                new ModelSerializer(new Serializer.SerializationContext(document, parameterManagerPort)).Load(model, modelData);
            }
        }

        public virtual void UnloadModel(string modelId)
        {
            lock (models)
            {
                models.Remove(modelId);
                modelDescriptors.Remove(modelId);
            }
        }

        /// <summary>
        /// The model's data as saved with the brick's data (a ZippedModelData element), or null
        /// for an unknown or not persistent model.
        /// </summary>
        public string SaveModelData(string modelId)
        {
            IModel model = GetModel(modelId);
            if (model == null)
            {
                return null;
            }
            XmlDocument document = new XmlDocument();
            XmlElement modelData = new ModelSerializer(new Serializer.SerializationContext(document, parameterManagerPort)).Save(model);
            return modelData != null ? modelData.OuterXml : null;
        }

        public IList<IModel> GetModels()
        {
            lock (models)
            {
                return new List<IModel>(models.Values);
            }
        }

        public IModel GetModel(string modelId)
        {
            Model model;
            lock (models)
            {
                return modelId != null && models.TryGetValue(modelId, out model) ? model : null;
            }
        }

        public IList<IModelDescriptor> GetModelDescriptors()
        {
            lock (models)
            {
                return new List<IModelDescriptor>(modelDescriptors.Values);
            }
        }

        public IModelDescriptor GetModelDescriptor(string modelId)
        {
            IModelDescriptor descriptor;
            lock (models)
            {
                return modelId != null && modelDescriptors.TryGetValue(modelId, out descriptor) ? descriptor : null;
            }
        }

        #endregion

        #region Elements

        /// <summary>
        /// The element at the path MDL#model|..., which may start with this brick's id.
        /// </summary>
        public IElement GetElement(string elementFullPath)
        {
            if (string.IsNullOrEmpty(elementFullPath))
            {
                return null;
            }
            string path = elementFullPath;
            if (path.StartsWith(PMId + ConstantValues.ElementPathNodeSeparator, StringComparison.Ordinal))
            {
                path = path.Substring(PMId.Length + 1);
            }
            if (ElementPath._GetFirstElementType(path) != ConstantValues.ElementTypeModel)
            {
                return null;
            }
            IModel model = GetModel(ElementPath._GetFirstElementId(path));
            path = ElementPath._RemoveFirstNode(path);
            if (model == null || string.IsNullOrEmpty(path))
            {
                return model;
            }
            return model.GetChild(path);
        }

        public IAttribute GetAttribute(string fullPath)
        {
            return GetElement(fullPath) as IAttribute;
        }

        /// <summary>
        /// The configurations, groups and parameters of all models that are of type T.
        /// </summary>
        public IList<T> GetElements<T>() where T : IElement
        {
            List<T> result = new List<T>();
            foreach (IModel model in GetModels())
            {
                foreach (IConfiguration configuration in model.GetConfigurations())
                {
                    if (configuration is T)
                    {
                        result.Add((T)(object)configuration);
                    }
                    foreach (IParameter parameter in configuration.GetParameters())
                    {
                        if (parameter is T)
                        {
                            result.Add((T)(object)parameter);
                        }
                    }
                }
                foreach (IGroup group in model.GetGroups())
                {
                    if (group is T)
                    {
                        result.Add((T)(object)group);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A constant attribute of the named data type holding the value.
        /// </summary>
        public IAttribute BuildConstantAttribute(string value, string typeId)
        {
            if (!dataTypeFactoriesManager.HasFactory(typeId))
            {
                return null;
            }
            DataType dataType = dataTypeFactoriesManager[typeId].InstantiateDataType(typeId) as DataType;
            return dataType != null ? dataType.InstantiateAttribute(typeId, true, value) : null;
        }

        #endregion
    }
}
