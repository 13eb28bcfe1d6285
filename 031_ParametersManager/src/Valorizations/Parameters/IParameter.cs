/*
 * Valorized parameter: its attributes keyed by id, its descriptor, its template id, and settable
 * flags for persistence and for being modified from its default.
 */
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Valorizations.Attributes;

using System.Collections.Generic;

namespace ParametersManager.Valorizations.Parameters
{
    public interface IParameter : IElement
    {
        Dictionary<string, IExtendedAttribute> GetAttributes();

        IExtendedAttribute GetAttribute(string attributeId);

        IParameterDescriptor GetDescriptor();

        #region properties
        bool Persisted { get; set; }
        string TemplateId { get; }
        bool IsModifiedFromDefault { get; set; }
        #endregion
    }
}
