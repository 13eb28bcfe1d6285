using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;

namespace ParametersManager.Valorizations.Files
{
    /// <summary>
    /// Class that represent a File stored on physical device
    /// </summary>
    internal sealed class File : IFile, IFileContent
    {
        private readonly string fileName;
        private readonly string version;

        // Content of physical file
        private readonly List<FileContentElement> contents;

        // encoder to used for encoding files
        private FileEncoder encoder;

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="name">name of file (without extension)</param>
        /// <param name="version">version of file to create</param>
        public File(string name, string version)
        {
            this.fileName = name;
            this.version = version;
            this.contents = new List<FileContentElement>();
        }

        /// <summary>
        /// Add an attribute to this file
        /// </summary>
        /// <param name="elementToAdd">element containing attribute</param>
        public void AddContentElement(FileContentElement elementToAdd)
        {
            this.contents.Add(elementToAdd);
        }

        /// <summary>
        /// Add a list of element to add in this file
        /// </summary>
        /// <param name="elements">list of elements containing attribute to store</param>
        public void AddContentElements(IEnumerable<FileContentElement> elements)
        {
            this.contents.AddRange(elements);
        }

        /// <summary>
        /// Set the encoder to be used to encode the file for each save or let update
        /// </summary>
        public void SetFileEncoder(FileEncoder fileEncoder)
        {
            this.encoder = fileEncoder;
        }
		
		/// <summary>
        /// Encode the content of the file for writing on device
        /// </summary>
        /// <returns>encoded data</returns>
        public byte[] EncodeFileContent()
        {
            // Throws when no encoder has been set; SetFileEncoder must be called before saving.
            return this.encoder.EncodeContent(this);

        }

        /// <summary>
        /// Set the file content with data from file containing in device
        /// </summary>
        /// <param name="content">encrypted data from the file from device</param>
        /// <returns>true if file content is set else false</returns>
        public bool SetFileContent(byte[] content)
        {
            // The data is written only after the encoder accepts it, so rejected data leaves the
            // current content untouched.
            var canWriteData = this.encoder.CanWriteData(this, content);

            if (canWriteData)
            {
                this.encoder.WriteInFile(this, content);
            }

            return canWriteData;

        }

        /// <summary>
        /// Name of file
        /// </summary>
        /// <returns>name of file</returns>
        public string GetName()
        {
            return this.fileName;
        }

        /// <summary>
        /// version of file
        /// </summary>
        /// <returns>version </returns>
        public string GetVersion()
        {
            return this.version;
        }

        /// <summary>
        /// Content of the file
        /// </summary>
        /// <returns>all element stored in this file</returns>
        public IList<FileContentElement> GetContent()
        {
            // Returns the live list rather than a copy.
            return this.contents;
        }
    }

    /// <summary>
    /// register element for give to attribute egistered in it, parent conf and parent group of attribute
    /// </summary>
    public sealed class FileContentElement
    {

        private IAttribute attribute;
        private IGroup groupReference;
        private IConfiguration parent;

        public FileContentElement(IAttribute referencedAtt, IGroup groupReference, IConfiguration parent)
        {
            this.attribute = referencedAtt;
            this.groupReference = groupReference;
            this.parent = parent;
        }

        /// <summary>
        /// Get the attribute inside this element
        /// </summary>
        /// <returns></returns>
        public IAttribute GetAttribute()
        {
            return this.attribute;
        }


        /// <summary>
        /// get the configuration containinga ttribute
        /// </summary>
        /// <returns></returns>
        public IConfiguration GetParentConfiguration()
        {
            return parent;
        }

        /// <summary>
        /// get the group containing the attribute
        /// </summary>
        /// <returns></returns>
        public IGroup GetParentGroup()
        {
            return this.groupReference;
        }
    }

    /// <summary>
    /// All encoder to be created from kernel to encode or decode file for secure files
    /// </summary>
    public abstract class FileEncoder
    {
        /// <summary>
        /// Kernel
        /// </summary>
        protected ArchitectureLayer.Architecture.IKernel kernel;

        /// <summary>
        /// Encodes the content of the file
        /// </summary>
        /// <param name="fileToEncode">the file to encode data from</param>
        /// <returns>encoded data</returns>
        public abstract byte[] EncodeContent(IFileContent fileToEncode);

        /// <summary>
        /// Check if encrypted file is good for decryption in order to set file content
        /// </summary>
        /// <param name="fileToWriteOn">file that data will be wrote in</param>
        /// <param name="fileData">file containing data</param>
        /// <returns>true if fileData can be written in fileToWriteOn else false</returns>
        public abstract bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData);

        /// <summary>
        /// Write a file in the current file
        /// </summary>
        /// <param name="fileToEncode">file that data will be wrote in</param>
        /// <param name="fileData">file containing data</param>
        public abstract void WriteInFile(IFileContent fileToEncode, byte[] fileData);

        /// <summary>
        /// WRITER of Kernel
        /// </summary>
        public ArchitectureLayer.Architecture.IKernel Kernel
        {
            // Write-only; subclasses read the kernel through the protected field, which stays null
            // until this is set.
            set { kernel = value; }
        }
    }
}
