/*
 * Registry of a valued model's data types, keyed by their Id.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Model
{
    /// <summary>
    /// The data types of a valued model, by id.
    /// </summary>
    internal sealed class DataTypes
    {
        private readonly Dictionary<string, IDataType> descriptors = new Dictionary<string, IDataType>();

        public void AddDescriptor(IDataType dataType)
        {
            // Uses indexer assignment, so a second type with the same id replaces the first one
            // instead of throwing.
            descriptors[dataType.Id] = dataType;
        }

        public IDataType GetDescriptor(string dataTypeId)
        {
            IDataType result;
            // The null check comes first because TryGetValue throws on a null key. An unknown id
            // also gives null.
            return dataTypeId != null && descriptors.TryGetValue(dataTypeId, out result) ? result : null;
        }
    }
}
