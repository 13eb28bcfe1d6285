using System.Collections.Generic;
using ParametersManager.Descriptors.Loaders.File;

namespace ParametersManager.Descriptors.File
{
    /// <summary>
    /// Describes a file of the model: name, version, the encoder that turns it into bytes (a type
    /// name) and its content, in order.
    /// </summary>
    public sealed class FileDescriptor : IFileDescriptor
    {
        private readonly string name;
        private readonly string version;
        private readonly List<ReferenceDescription> content = new List<ReferenceDescription>();

        public FileDescriptor(string myName, string myVersion, string myEncoderTypeName)
        {
            name = myName;
            version = myVersion;
            EncoderTypeName = myEncoderTypeName;
        }

        public string EncoderTypeName { get; private set; }

        public void AddContent(ReferenceDescription reference)
        {
            content.Add(reference);
        }

        public IEnumerable<ReferenceDescription> GetContent()
        {
            return content;
        }

        public string GetName()
        {
            return name;
        }

        public string GetVersion()
        {
            return version;
        }
    }
}
