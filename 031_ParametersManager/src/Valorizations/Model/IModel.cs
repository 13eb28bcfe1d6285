/*
 * Valorized model, the element that owns configurations and groups. Each can be listed in full,
 * listed as roots only, or fetched by id. The model also gives its descriptor, stored file
 * contents addressed by name and version, and the parameters manager brick that holds it.
 */
using ParametersManager.Descriptors;
using ParametersManager.Descriptors.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using System;
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Model
{
    public interface IModel : IElement, IPersistent
    {
        bool Saved();
        
        IList<IConfiguration> GetConfigurations();

        IConfiguration GetConfiguration(String configurationId);
        
        IList<IConfiguration> GetRootConfigurations();
        

        IList<IGroup> GetGroups();

        IGroup GetGroup(String groupId);

        IList<IGroup> GetRootGroups();

        IModelDescriptor GetDescriptor();

        void ReleaseDescriptor();
        bool DescriptorReleaseEnabled { get; set; }

        /// <summary>
        /// Files are addressed by name plus version; FileExists lets a caller check before reading,
        /// and the setter returns a boolean.
        /// </summary>
        byte[] GetFileContent(string fileName, string fileVersion);
        bool SetFileContent(string fileName, string fileVersion, byte[] fileContent);
        bool FileExists(string fileName, string fileVersion);
        /// <summary>The parameters manager brick that holds this model.</summary>
        ParametersManager.Architecture.ParametersManagerBrick GetEnvironmentPm();

        void ChangeValorizedModelId(string modelId);

    }
}
