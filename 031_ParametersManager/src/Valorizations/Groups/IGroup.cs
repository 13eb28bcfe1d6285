/*
 * Valorized group, a mutable tree node that holds parameters and subgroups. Its attributes are
 * keyed by id, and its parameters are also indexed by local id. Parameters and subgroups are added
 * or removed, and Clear empties the group. Each kind of change has its own event, matching the
 * members of GroupModificationType one for one.
 */
using ParametersManager.Descriptors;
using ParametersManager.Descriptors.Groups;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

using System.Collections.Generic;

namespace ParametersManager.Valorizations.Groups
{
    public interface IGroup : IElement, IPersistent
    {
        #region Properties

        /// <summary>
        /// Settable, unlike the read-only IsPersistent inherited from IPersistent.
        /// </summary>
        bool Persisted
        {
            get; set;
        }

        bool IsRoot
        {
            get;
        }
        #endregion

        #region Methods

        Dictionary<string, IExtendedAttribute> GetAttributes();

        IList<IParameter> GetParameters();

        IDictionary<string,IParameter> GetParametersByLocalId();

        IList<IGroup> GetSubgroups();

        IExtendedAttribute GetAttribute(string attributeId);

        IParameter GetParameter(string parameterId);

        IGroup GetSubgroup(string groupId);

        IGroupDescriptor GetDescriptor();

        /// <summary>
        /// The caller supplies the parameter id separately from the parameter object, and the
        /// result is a boolean.
        /// </summary>
        bool AddParameter(IParameter parameter, string parameterId);

        bool RemoveParameter(string parameterId);

        bool AddSubGroup(IGroup subGroupToAdd);

        bool RemoveSubGroup(string subGroupId);

        void Clear();

        event ParameterAdded OnParameterAdded;

        event ParameterRemoved OnParameterRemoved;

        event SubGroupAdded OnSubGroupAdded;

        event SubGroupRemoved OnSubGroupRemoved;

        event GroupCleared OnGroupCleared;

        #endregion
    }
}
