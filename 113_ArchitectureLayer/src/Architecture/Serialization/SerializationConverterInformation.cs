using System;

namespace ArchitectureLayer.Architecture.Serialization
{
    /// <summary>
    /// Information about the serialization converter to use while loading data
    /// </summary>
    public class SerializationConverterInformation
    {
        /// <summary>
        /// Default version
        /// </summary>
        public const string _DEFAULT_VERSION = "1.0.0.0";

        /// <summary>
        /// Converter instance
        /// </summary>
        private ISerializationConverter converter;

        /// <summary>
        /// Converter not loadable flag
        /// </summary>
        private bool converterNotLoadable;

        /// <summary>
        /// Data Converter type
        /// </summary>
        private string converterType = string.Empty;

        /// <summary>
        /// Assembly containing the converter
        /// </summary>
        private string converterAssemblyPath = string.Empty;

        /// <summary>
        /// The version of the data that can be converted by this converter to the toVersion value
        /// </summary>
        private Version fromVersion = new Version(_DEFAULT_VERSION);

        /// <summary>
        /// The version of the converted data using this converter
        /// </summary>
        private Version toVersion = new Version(_DEFAULT_VERSION);

        /// <summary>
        /// Exception : converter's versions not loadable
        /// </summary>
        private const string _VERSION_NOT_LOADABLE = "Converter.version (%1 or %2) is not loadable (%3)";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="readConverterType">Converter type</param>
        /// <param name="readConverterAssemblyPath">Converter assembly path</param>
        /// <param name="readFromVersion">Converter origin version</param>
        /// <param name="readToVersion">Converter destination version</param>
        public SerializationConverterInformation(string readConverterType, string readConverterAssemblyPath, string readFromVersion, string readToVersion)
        {
            // Both paths are kept as given. Nothing is loaded until LoadConverter is first called.
            this.converterType = readConverterType;
            this.converterAssemblyPath = readConverterAssemblyPath;

            try
            {
                this.fromVersion = new Version(readFromVersion);
                this.toVersion = new Version(readToVersion);
            }
            catch (Exception e)
            {
                // The parse failure is rethrown as a plain Exception carrying both raw version
                // strings. The original exception survives only as message text.
                throw new Exception(_VERSION_NOT_LOADABLE.Replace("%1", readFromVersion).Replace("%2", readToVersion).
                                                          Replace("%3", e.Message));
            }
        }

        /// <summary>
        /// Load an assembly from file path
        /// </summary>
        /// <returns>Loaded converter instance. Null if the converter has not been loadable</returns>
        public ISerializationConverter LoadConverter()
        {
            // Once loading has failed, the converter stays unloadable for the life of this object.
            // Every later call returns null without trying reflection again.
            if (!this.converterNotLoadable)
            {
                if (this.converter == null)
                {
                    // Loading is lazy and cached, so the assembly is instantiated at most once per
                    // successful load. A type that does not implement ISerializationConverter also
                    // yields null through the "as" cast.
                    this.converter =
                        Shared.CsUtils.InstanciateByReflection(this.converterAssemblyPath, this.converterType) as
                        ISerializationConverter;

                    if (this.converter == null)
                    {
                        this.converterNotLoadable = true;
                    }
                }
            }
            else
            {
                // This branch only runs after a failed load, so it keeps the returned value null.
                this.converter = null;
            }

            return this.converter;
        }

        /// <summary>
        /// Gets from version
        /// </summary>
        public Version FromVersion
        {
            get
            {
                return this.fromVersion;
            }
        }

        /// <summary>
        /// Gets to version
        /// </summary>
        public Version ToVersion
        {
            get
            {
                return this.toVersion;
            }
        }
    }
}
