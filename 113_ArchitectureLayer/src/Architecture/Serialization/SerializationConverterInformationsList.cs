using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace ArchitectureLayer.Architecture.Serialization
{
    /// <summary>
    /// Orders converters by their source version only. Target versions play no part in the order.
    /// </summary>
    internal class SerializationConverterInformationComparer : IComparer<SerializationConverterInformation>
    {
        public int Compare(SerializationConverterInformation x, SerializationConverterInformation y)
        {
            return x.FromVersion.CompareTo(y.FromVersion);
        }
    }

    /// <summary>
    /// List of available converters
    /// </summary>
    public class SerializationConverterInformationsList : List<SerializationConverterInformation>
    {
        /// <summary>
        /// Converter assembly path attribute name
        /// </summary>
        private const string _CONVERTER_ASSEMBLYPATH_ATTRIBUTE_NAME = "assemblyPath";

        /// <summary>
        /// Converter elements xPath
        /// </summary>
        private const string _CONVERTER_ELEMENTS_XPATH = "//Converters/Converter";

        /// <summary>
        /// Converter from version attribute name
        /// </summary>
        private const string _CONVERTER_FROMVERSION_ATTRIBUTE_NAME = "fromVersion";

        /// <summary>
        /// Converter destination version attribute name
        /// </summary>
        private const string _CONVERTER_TOVERSION_ATTRIBUTE_NAME = "toVersion";

        /// <summary>
        /// Converter type attribute name
        /// </summary>
        private const string _CONVERTER_TYPE_ATTRIBUTE_NAME = "type";

        /// <summary>
        /// Load informations from a configuration file
        /// </summary>
        /// <param name="topology">Configuration file contents</param>
        /// <param name="lastDataCompatibilityVersion">Last saved data version</param>
        /// <param name="binaryPath">Binary path</param>
        public void Load(XmlElement topology, Version lastDataCompatibilityVersion, string binaryPath)
        {
            // Every Converter element under any Converters node in the topology is read, whatever
            // its depth.
            foreach (XmlElement converterNode in topology.SelectNodes(_CONVERTER_ELEMENTS_XPATH))
            {
                // type, assemblyPath and fromVersion are mandatory; GetSafeAttribute throws if any
                // of them is missing or empty.
                string converterType = Shared.XmlUtils.GetSafeAttribute(converterNode, _CONVERTER_TYPE_ATTRIBUTE_NAME);
                string converterAssemblyPath =
                    Shared.XmlUtils.GetSafeAttribute(converterNode, _CONVERTER_ASSEMBLYPATH_ATTRIBUTE_NAME);
                string converterFromVersion =
                    Shared.XmlUtils.GetSafeAttribute(converterNode, _CONVERTER_FROMVERSION_ATTRIBUTE_NAME);
                // toVersion is optional. It falls back to the last data compatibility version, so
                // a converter without it upgrades straight to the current version.
                string converterToVersion = converterNode.GetAttribute(_CONVERTER_TOVERSION_ATTRIBUTE_NAME);

                converterToVersion = string.IsNullOrEmpty(converterToVersion)
                                         ? lastDataCompatibilityVersion.ToString()
                                         : converterToVersion;

                // The assembly path is taken relative to the binary folder.
                SerializationConverterInformation converter =
                    new SerializationConverterInformation(converterType, Path.Combine(binaryPath, converterAssemblyPath),
                                                          converterFromVersion, converterToVersion);

                // Load appends to any existing content, so calling it twice keeps the earlier
                // entries as well.
                this.Add(converter);
            }

            SerializationConverterInformationComparer comparer = new SerializationConverterInformationComparer();
            // The list must stay sorted by source version, because GetConverters walks it in
            // order. List.Sort is not stable, so converters sharing a fromVersion may end up in
            // any order.
            this.Sort(comparer);
        }

        /// <summary>
        /// Gets needed converters for the saved version to the last version
        /// </summary>
        /// <param name="savedVersion">Saved version</param>
        /// <returns>Needed converters</returns>
        public List<SerializationConverterInformation> GetConverters(Version savedVersion)
        {
            // Builds an upgrade chain. It starts at the first sorted converter whose source
            // version is at or below the saved version and whose target reaches it; every
            // converter after that is then added.
            List<SerializationConverterInformation> converters = new List<SerializationConverterInformation>();

            // Example: with converters 1.0->1.1, 1.1->1.2 and 1.2->2.0 and saved data at 1.1, the
            // first one already qualifies (1.0 <= 1.1 and 1.1 >= 1.1), so all three are returned.
            for (int i = 0; i < this.Count; i++)
            {
                SerializationConverterInformation currentConverter = this[i];

                if (converters.Count > 0)
                {
                    // si on a déjà un convertisseur valide, on ajoute tous ceux
                    // qui viennent ensuite afin d'avoir tous les convertisseurs nécessaires à l'upgrade
                    converters.Add(currentConverter);
                }
                    // si on a pas encore de convertisseur valide, premier ajout
                else if (currentConverter.FromVersion.CompareTo(savedVersion) <= 0)
                {
                    // si on a un convertisseur qui a plus d'indice de version que la version de la donnée sauvegardée, on le prend
                    // pour le moment on fait les conversions avec des indices de versions
                    // on rajouter un convertisseur si la version du converter est supérieure à la version de la donnée sauvegardée 
                    // (>= pour inclure version des deux cotés)
                    if (currentConverter.ToVersion.CompareTo(savedVersion) >= 0 ||
                        currentConverter.ToVersion.ToString().Equals(SerializationConverterInformation._DEFAULT_VERSION))
                    {
                        converters.Add(currentConverter);
                    }
                }
            }

            return converters;
        }

        /// <summary>
        /// Empty registry content
        /// </summary>
        public void Clean()
        {
        }
    }
}
