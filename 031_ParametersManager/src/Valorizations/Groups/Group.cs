/*
 * Holds one node of a parameter tree: parameters keyed by id, subgroups in an element dictionary,
 * and attributes linked from elsewhere that are looked up after the group's own. GetChild walks a
 * path one node at a time, handing the rest of the path to the child it finds. The overloads that
 * take notifyChange report each change to the services manager and append it to a modification
 * list, but only when the group is initialized, has a services manager and, for most of them, is
 * persistent. ApplyChanges keeps the current collections and forgets that list, while
 * CancelChanges replays the inverse of each entry, newest first. Events tell listeners about each
 * add, remove, clear and change of modified state.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.Groups;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Groups
{
    /// <summary>
    /// IGroup of sub-parameters.
    /// </summary>
    internal sealed class Group : AttributeSet, IGroup
    {
        #region Fields

        #region IGroup's fields

        /// <summary>
        /// Live parameter map keyed by local id; readers get copies from GetParameters and
        /// GetParametersByLocalId, made under a lock on this instance.
        /// </summary>
        private Dictionary<string, IParameter> parameters = new Dictionary<string, IParameter>();

        private ElementDictionary<IGroup> subGroups = new ElementDictionary<IGroup>();

        #region ILock

        /// <summary>
        /// Created lazily by AddAttribute, so every reader must test it for null before using the
        /// LinkedAttributes property, which locks on it.
        /// </summary>
        private Dictionary<string, IExtendedAttribute> linkedAttributes = null;

        #endregion

        #endregion

        #region Modifications management

        /// <summary>
        /// Undo history of recorded changes; IsModified is true exactly when it holds entries, and
        /// the recording branches append to it.
        /// </summary>
        private IList<GroupMofication> listOfGroupMofications = null;

        /// <summary>
        /// Snapshots read by CancelChanges to rebuild the group after a GroupCleared entry; both
        /// are set back to null once they have been used or the changes applied.
        /// </summary>
        private Dictionary<string, IParameter> copyOfParameters = null;

        private ElementDictionary<IGroup> copyOfSubGroups = null;

        /// <summary>
        /// When true, the parameter add and remove overloads that take notifyChange also raise
        /// OnGroupModified.
        /// </summary>
        private bool modificationEnd = false;

        /// <summary>
        /// Part of the condition that decides whether a change is sent to the services manager and
        /// recorded.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Target of the internal "ParametersManagerServices" call made for each recorded change;
        /// when null, nothing is recorded.
        /// </summary>
        private IServicesManager servicesManager;


        #endregion

        #endregion

        #region Props

        #region IGroup Members

        /// <summary>
        /// Initialized state
        /// </summary>
        private bool Initialized
        {
            get => this._initialized;
            set => this._initialized = value;
        }

        /// <summary>
        /// Exposes modificationEnd so callers can switch on the extra OnGroupModified notification.
        /// </summary>
        public bool EndModification { get => modificationEnd; set => modificationEnd = value; }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Group construction.
        /// </summary>
        /// <param name="myId">Identifier of sub-parameters.</param>
        /// <param name="myDescriptor">Descriptor of sub-parameters.</param>
        public Group(string myId, IGroupDescriptor myDescriptor) : base(myId, myDescriptor)
        {
            // Root and persistence flags are copied once from the descriptor; only Persisted can
            // change persistence later.
            this.IsRoot = myDescriptor.IsRoot;
            this.IsPersistent = myDescriptor.IsPersistent;
        }

        #endregion

        #region IGroup Members

        #region IElement

        /// <summary>
        /// Resolves a path node by node: the type of the first node picks the collection, and any
        /// path left over is passed to the child found, so "GRP"/"PRM" chains go down the tree. An
        /// unknown type or a missing id gives null.
        /// </summary>
        public override IElement GetChild(string childPath)
        {
            IElement child = null;

            var firstNode = ElementPath._GetFirstNode(childPath);
            var elementType = ElementPath._GetFirstElementType(firstNode);
            var elementId = ElementPath._GetFirstElementId(firstNode);

            switch (elementType)
            {
                case "GRP":
                    if (this.SubGroups.ContainsKey(elementId))
                    {
                        child = this.SubGroups[elementId];
                    }

                    break;

                case "PRM":
                    if (this.Parameters.ContainsKey(elementId))
                    {
                        child = this.Parameters[elementId];
                    }

                    break;

                case "ATB":

                    var found = false;

                    // MyAttributes may be null, in which case the own-attribute lookup is skipped
                    // and found stays false.
                    if (this.MyAttributes != null) { found = this.MyAttributes.ContainsKey(elementId); }

                    // Own attributes win over linked ones with the same id. The field is
                    // null-checked before LinkedAttributes is used because that property locks on
                    // the field, and lock on null throws.
                    if (found)
                    {
                        child = this.MyAttributes[elementId];
                    }
                    else if (this.linkedAttributes != null)
                    {
                        found = this.LinkedAttributes.ContainsKey(elementId);

                        if (found)
                        {
                            child = this.LinkedAttributes[elementId];
                        }
                    }

                    break;
            }

            // Only a found child strips the first node; an empty remainder means the child itself
            // is the target.
            if (child != null)
            {
                childPath = ElementPath._RemoveFirstNode(childPath);
                if (!String.IsNullOrEmpty(childPath))
                {
                    child = child.GetChild(childPath);
                }
            }

            return child;
        }

        #endregion

        public bool IsRoot { get; private set; }

        #region Parameters management

        /// <summary>
        /// Gives list of parameters.
        /// </summary>
        public IList<IParameter> GetParameters()
        {
            // The copy is built under the lock, so callers can iterate it while the live
            // dictionary changes.
            lock (this.parameters)
            {
                return new List<IParameter>(this.parameters.Values);
            }
        }
        /// <summary>
        /// Gives dictionary of parameters.
        /// </summary>
        public IDictionary<string, IParameter> GetParametersByLocalId()
        {
            lock (this.parameters)
            {
                return new Dictionary<string, IParameter>(this.parameters);
            }
        }
        /// <summary>
        /// Find parameter by its Id.
        /// </summary>
        /// <param name="parameterId">Parameter's Id.</param>
        /// <returns>Found parameter.</returns>
        public IParameter GetParameter(string parameterId)
        {
            IParameter findedParameter = null;

            // Null is tested first because Dictionary.ContainsKey throws on a null key.
            if (parameterId != null && this.Parameters.ContainsKey(parameterId))
            {
                findedParameter = this.Parameters[parameterId];
            }

            return findedParameter;
        }
        /// <summary>
        /// Add parameter.
        /// </summary>
        /// <param name="parameter">Parameter to add.</param>
        /// <param name="parameterId">Parameter Id to add.</param>
        /// <returns>false if parameter is null or if the same parameter already exist, true else.</returns>
        public bool AddParameter(IParameter parameter, string parameterId)
        {
            bool actionDone = false;

            // This overload raises OnParameterAdded but never records the change or calls the
            // services manager; a duplicate id leaves the existing entry and returns false.
            if (parameter != null && !this.Parameters.ContainsKey(parameterId))
            {
                this.Parameters.Add(parameterId, parameter);
                if (this.OnParameterAdded != null) { this.OnParameterAdded(this, parameter); }
                actionDone = true;
            }

            return actionDone;
        }
        /// <summary>
        /// Remove parameter.
        /// </summary>
        /// <param name="parameterId">Id of parameter.</param>
        /// <returns>false if no parameter in collection with the same id, true else.</returns>
        public bool RemoveParameter(string parameterId)
        {
            bool actionDone = false;
            IParameter removedParameter = null;

            // A null or empty id returns false without a lookup; OnParameterRemoved fires only
            // after Remove succeeds, with the instance read just before.
            if (!String.IsNullOrEmpty(parameterId) && this.Parameters.ContainsKey(parameterId))
            {
                removedParameter = this.Parameters[parameterId];
                actionDone = this.Parameters.Remove(parameterId);
                if (actionDone && this.OnParameterRemoved != null) { this.OnParameterRemoved(this, removedParameter); }
            }

            return actionDone;
        }

        #endregion

        #region Sub-IGroup management

        /// <summary>
        /// Gives list of subCategories.
        /// </summary>
        public IList<IGroup> GetSubgroups()
        {
            // Locks the same instance the property returns, then hands back a snapshot list of the
            // subgroups.
            lock (this.SubGroups)
            {
                return new List<IGroup>(this.SubGroups.Values);
            }
        }

        /// <summary>Gives the descriptor of this instance.</summary>
        public IGroupDescriptor GetDescriptor()
        {
            return null;
        }

        /// <summary>
        /// Find subGroup by its Id.
        /// </summary>
        /// <param name="groupId">SubCategory's Id.</param>
        /// <returns>Finded subGroup.</returns>
        public IGroup GetSubgroup(string groupId)
        {
            IGroup findedGroup = null;

            if (groupId != null && this.SubGroups.ContainsKey(groupId))
            {
                findedGroup = this.SubGroups[groupId];
            }

            return findedGroup;
        }
        /// <summary>
        /// Add subGroup.
        /// </summary>
        /// <param name="subGroupToAdd">SubGroup to add.</param>
        /// <returns>false if subGroup is null or if the same subGroup already exist, true else.</returns>
        public bool AddSubGroup(IGroup subGroupToAdd)
        {
            bool actionDone = false;
            // The duplicate test uses the element dictionary's own ContainsKey for an element, so
            // whatever key it derives from the group decides what counts as a duplicate.
            if (subGroupToAdd != null
             && !this.SubGroups.ContainsKey(subGroupToAdd))
            {
                this.SubGroups.Add(subGroupToAdd);
                actionDone = true;
                if (this.OnSubGroupAdded != null) { this.OnSubGroupAdded(this, subGroupToAdd); }
            }
            return actionDone;
        }
        /// <summary>
        /// Remove sub-IGroup.
        /// </summary>
        /// <param name="subGroupId">Id of sub-IGroup.</param>
        /// <returns>false if no category in collection with the same id, true else.</returns>
        public bool RemoveSubGroup(string subGroupId)
        {
            bool actionDone = false;

            if (subGroupId != null && this.SubGroups.ContainsKey(subGroupId))
            {
                IGroup removedSubGroup = this.SubGroups[subGroupId];
                this.SubGroups.Remove(subGroupId);
                if (this.OnSubGroupRemoved != null) { this.OnSubGroupRemoved(this, removedSubGroup); }
                actionDone = true;
            }

            return actionDone;
        }

        #endregion

        #endregion

        /// <summary>
        /// Empties both collections and raises OnGroupCleared without changing the modification
        /// list or filling the copy snapshots.
        /// </summary>
        public void Clear()
        {
            this.Parameters.Clear();
            this.SubGroups.Clear();
            if (this.OnGroupCleared != null) { this.OnGroupCleared(this); }
        }

        internal bool ApplyChanges()
        {
            // Returns false only when there is no modification list. Changes are already in the
            // live collections, so applying them only drops the undo history and snapshots.
            var actionDone = true;

            // if 'listOfGroupMofications' is null, group is not persistent and no action needed on this group.
            if (this.listOfGroupMofications != null)
            {
                // apply groupMofications
                this.listOfGroupMofications.Clear();

                // reset reference
                this.copyOfParameters = null;
                this.copyOfSubGroups = null;

                // IsModified is read after the list is cleared, so listeners receive false here.
                if (this.OnGroupModifiedStateChange != null) { this.OnGroupModifiedStateChange(this, this.IsModified); }
            }
            else
            {
                actionDone = false;
            }

            return actionDone;
        }

        internal bool CancelChanges()
        {
            var actionDone = true;

            // if 'listOfGroupMofications' is null, group is not persistent and no action needed on this group
            if (this.listOfGroupMofications != null)
            {
                // Entries are undone newest first; each inverse must succeed for the list
                // to be cleared, otherwise the entries stay for a later attempt.
                foreach (GroupMofication groupMofication in System.Linq.Enumerable.Reverse(this.listOfGroupMofications))
                {
                    // Example: entries [ParametersAdded p1, ParameterRemoved p2] are undone as
                    // re-add p2, then remove p1. Each inverse passes notifyChange false, so
                    // undoing neither records new entries nor reaches the services manager.
                    switch (groupMofication.ModificationType)
                    {
                        case GroupModificationType.ParametersAdded:
                            if (groupMofication.Element is IParameter addedParameter)
                            {
                                // actionDone is combined with &=, so a single failed inverse, such
                                // as removing a parameter already gone, makes the whole result
                                // false and keeps the list.
                                actionDone &= this.RemoveParameter(addedParameter.Id, false);
                            }

                            break;

                        case GroupModificationType.ParameterRemoved:
                            if (groupMofication.Element is IParameter removedParameter)
                            {
                                actionDone &= this.AddParameter(removedParameter, removedParameter.Id, false);
                            }

                            break;

                        case GroupModificationType.SubGroupAdded:
                            if (groupMofication.Element is IGroup addedGroup)
                            {
                                actionDone &= this.RemoveSubGroup(addedGroup.Id, false);
                            }

                            break;

                        case GroupModificationType.SubGroupRemoved:
                            if (groupMofication.Element is IGroup removedGroup)
                            {
                                actionDone &= this.AddSubGroup(removedGroup, false);
                            }

                            break;

                        case GroupModificationType.GroupCleared:

                            // restore precedent collection
                            if (this.copyOfParameters != null)
                            {
                                // Entries of the snapshot whose id is already present make
                                // AddParameter return false and so mark the cancel as failed.
                                foreach (KeyValuePair<string, IParameter> param in this.copyOfParameters)
                                {
                                    actionDone &= this.AddParameter(param.Value, param.Key, false);
                                }
                            }

                            if (this.copyOfSubGroups != null)
                            {
                                foreach (KeyValuePair<string, IGroup> subGroup in this.copyOfSubGroups)
                                {
                                    actionDone &= this.AddSubGroup(subGroup.Value, false);
                                }
                            }

                            // reset references
                            this.copyOfParameters = null;
                            // Snapshots are dropped after a GroupCleared entry has been replayed,
                            // so a later entry of the same kind finds nothing to restore.
                            this.copyOfSubGroups = null;

                            break;
                    }
                }

                // A partial failure keeps every entry, including those already undone, so a retry
                // replays them all again.
                if (actionDone)
                {
                    this.listOfGroupMofications.Clear();
                }

                // Raised whether or not the cancel fully succeeded, with the state that results
                // from it.
                if (this.OnGroupModifiedStateChange != null) { this.OnGroupModifiedStateChange(this, this.IsModified); }
            }

            return actionDone;
        }

        #region IGroup Members

        /// <summary>
        /// Add subGroup.
        /// </summary>
        /// <param name="subGroupToAdd">SubGroup to add.</param>
        /// <returns>false if subGroup is null or if the same subGroup already exist, true else.</returns>
        public bool AddSubGroup(IGroup subGroupToAdd, bool notifyChange)
        {
            bool actionDone = false;
            if (subGroupToAdd != null
             && !this.SubGroups.ContainsKey(subGroupToAdd))
            {
                this.SubGroups.Add(subGroupToAdd);
                actionDone = true;
                if (this.OnSubGroupAdded != null) { this.OnSubGroupAdded(this, subGroupToAdd); }

                // The change is reported and recorded only if all four conditions hold; otherwise
                // it acts like the overload without notifyChange.
                if (notifyChange && this.Initialized && this.servicesManager != null && this.IsPersistent)
                {
                    var service = new object[] { PMServicesType.OnGroupMofication, this, GroupModificationType.SubGroupAdded, subGroupToAdd };
                    this.servicesManager.ExecuteInternalService("ParametersManagerServices", service);
                    // Checked before the entry is appended, so the state event fires only on the
                    // move from unmodified to modified: the first recorded change raises it, later
                    // ones do not.
                    if (this.OnGroupModifiedStateChange != null && !this.IsModified) { this.OnGroupModifiedStateChange(this, true); }
                    // The appended entry is what CancelChanges later inverts by removing this
                    // subgroup.
                    this.listOfGroupMofications.Add(new GroupMofication(GroupModificationType.SubGroupAdded, subGroupToAdd));
                }

            }
            return actionDone;
        }

        /// <summary>
        /// Remove sub-IGroup.
        /// </summary>
        /// <param name="subGroupId">Id of sub-IGroup.</param>
        /// <returns>false if no category in collection with the same id, true else.</returns>
        public bool RemoveSubGroup(string subGroupId, bool notifyChange)
        {
            bool actionDone = false;
            if (subGroupId != null && this.SubGroups.ContainsKey(subGroupId))
            {
                IGroup removedSubGroup = this.SubGroups[subGroupId];
                this.SubGroups.Remove(subGroupId);
                if (this.OnSubGroupRemoved != null) { this.OnSubGroupRemoved(this, removedSubGroup); }
                // The subgroup is already gone and OnSubGroupRemoved has fired before the change
                // is reported; the removed instance is kept in the entry so a cancel can add it
                // back.
                if (notifyChange && this.Initialized && this.servicesManager != null && this.IsPersistent)
                {
                    var service = new object[] { PMServicesType.OnGroupMofication, this, GroupModificationType.SubGroupRemoved, removedSubGroup };
                    this.servicesManager.ExecuteInternalService("ParametersManagerServices", service);
                    if (this.OnGroupModifiedStateChange != null && !this.IsModified) { this.OnGroupModifiedStateChange(this, true); }
                    this.listOfGroupMofications.Add(new GroupMofication(GroupModificationType.SubGroupRemoved, removedSubGroup));
                }

                actionDone = true;
            }

            return actionDone;
        }
        /// <summary>
        /// Remove parameter.
        /// </summary>
        /// <param name="parameterId">Id of parameter.</param>
        /// <returns>false if no parameter in collection with the same id, true else.</returns>
        public bool RemoveParameter(string parameterId, bool notifyChange)
        {
            bool actionDone = false;
            IParameter removedParameter = null;
            if (!String.IsNullOrEmpty(parameterId) && this.Parameters.ContainsKey(parameterId))
            {
                removedParameter = this.Parameters[parameterId];
                actionDone = this.Parameters.Remove(parameterId);
                if (actionDone)
                {
                    if (this.OnParameterRemoved != null) { this.OnParameterRemoved(this, removedParameter); }
                    // Raised on every successful removal while modificationEnd is true, even when
                    // notifyChange is false, so undo in CancelChanges also raises it.
                    if (this.OnGroupModified != null && this.modificationEnd) { this.OnGroupModified(this, this.modificationEnd); }
                    if (notifyChange && this.Initialized && this.servicesManager != null && this.IsPersistent)
                    {
                        var service = new object[] { PMServicesType.OnGroupMofication, this, GroupModificationType.ParameterRemoved, removedParameter };
                        this.servicesManager.ExecuteInternalService("ParametersManagerServices", service);
                        if (this.OnGroupModifiedStateChange != null && !this.IsModified) { this.OnGroupModifiedStateChange(this, true); }
                        this.listOfGroupMofications.Add(new GroupMofication(GroupModificationType.ParameterRemoved, removedParameter));
                    }
                }
            }

            return actionDone;
        }
        /// <summary>
        /// Add parameter.
        /// </summary>
        /// <param name="parameter">Parameter to add.</param>
        /// <param name="parameterId">Parameter Id to add.</param>
        /// <returns>false if parameter is null or if the same parameter already exist, true else.</returns>
        public bool AddParameter(IParameter parameter, string parameterId, bool notifyChange)
        {
            bool actionDone = false;
            if (parameter != null && !this.Parameters.ContainsKey(parameterId))
            {
                this.Parameters.Add(parameterId, parameter);
                if (this.OnParameterAdded != null) { this.OnParameterAdded(this, parameter); }
                if (this.OnGroupModified != null && this.modificationEnd) { this.OnGroupModified(this, this.modificationEnd); }
                // Unlike the other recording overloads, this condition has no IsPersistent check.
                if (notifyChange && this.Initialized && this.servicesManager != null)
                {
                    var service = new object[] { PMServicesType.OnGroupMofication, this, GroupModificationType.ParametersAdded, parameter };
                    this.servicesManager.ExecuteInternalService("ParametersManagerServices", service);
                    if (this.OnGroupModifiedStateChange != null && !this.IsModified) { this.OnGroupModifiedStateChange(this, true); }
                    this.listOfGroupMofications.Add(new GroupMofication(GroupModificationType.ParametersAdded, parameter));
                }
                
                actionDone = true;
            }
            return actionDone;
        }

        /// <summary>'True' si le IGroup a été modifié depuis sa création ou depuis le dernier apply</summary>
        public bool IsModified
        {
            // Counts recorded entries, so it reads the modification list directly and needs that
            // list to exist.
            get => this.listOfGroupMofications.Count != 0;
        }

        #region Events

        public event ParameterAdded OnParameterAdded;
        public event ParameterRemoved OnParameterRemoved;

        public event SubGroupAdded OnSubGroupAdded;
        public event SubGroupRemoved OnSubGroupRemoved;

        public event GroupCleared OnGroupCleared;

        /// <summary>
        /// Carries the modified state: true on the first recorded change, and the current state
        /// after apply or cancel.
        /// </summary>
        public event NotifyGroupModifiedState OnGroupModifiedStateChange;

        public event NotifyGroupModified OnGroupModified;

        #endregion

        #endregion

        #region Internal methods

        /// <summary>
        /// Builds the tree: adds without events or recorded changes and sets Parent, which
        /// UpdatePathes relies on to derive this group's path.
        /// </summary>
        public void AddSubGroup(Group subGroup)
        {
            if (subGroup != null && !this.SubGroups.ContainsKey(subGroup))
            {
                this.SubGroups.Add(subGroup);
                subGroup.Parent = this;
            }
        }

        #endregion

        #region IElement Members

        public override string UpdatePathes()
        {
            // The path is the parent's path plus a "GRP" node for this id, so Parent has to be set
            // first.
            return ElementPath._CreatePath(this.Parent.Path, "GRP", this.Id);
        }

        #region ILock Members

        /// <summary>
        /// Useful to access and iterate locks states in the iGroup.
        /// </summary>
        /// <returns>Attribute collection.</returns>
        public override Dictionary<string, IExtendedAttribute> GetAttributes()
        {
            // Merges copies of own and linked attributes. Own entries win on a shared key; for
            // example own {a:x} and linked {a:y, b:z} give {a:x, b:z}. With neither set, the
            // result is null.
            Dictionary<string, IExtendedAttribute> result = null;

            Dictionary<string, IExtendedAttribute> categoryAttributes = base.GetAttributes();
            if (categoryAttributes != null)
            {
                result = new Dictionary<string, IExtendedAttribute>(categoryAttributes);
            }

            if (this.linkedAttributes != null)
            {
                lock (this.linkedAttributes)
                {
                    // The result exists only if base attributes did, so it is created here when
                    // linked attributes are the only source.
                    if (categoryAttributes == null)
                    {
                        result = new Dictionary<string, IExtendedAttribute>();
                    }

                    foreach (KeyValuePair<string, IExtendedAttribute> pair in this.linkedAttributes)
                    {
                        if (!result.ContainsKey(pair.Key))
                        {
                            result.Add(pair.Key, pair.Value);
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Useful to access Iattribute in the list of attribute linked and to IGroup attribute.
        /// </summary>
        /// <param name="attributeId">Id of the attribute.</param>
        /// <returns>Attrbute found with the Id.</returns>
        public override IExtendedAttribute GetAttribute(string attributeId)
        {
            // The base lookup runs first, so a linked attribute with the same id as an own
            // attribute is never returned here.
            IExtendedAttribute attribute = base.GetAttribute(attributeId);
            if (attribute == null && this.linkedAttributes != null)
            {
                if (this.LinkedAttributes.ContainsKey(attributeId))
                {
                    attribute = this.LinkedAttributes[attributeId];
                }
            }
            return attribute;
        }
        public void AddAttribute(string localId, Attributes.Attribute attribute)
        {
            // Lazy creation on first use; a later call with an id already present is ignored, so
            // the first attribute linked under an id is kept.
            if (this.linkedAttributes == null)
            {
                this.linkedAttributes = new Dictionary<string, IExtendedAttribute>();
            }

            if (!this.LinkedAttributes.ContainsKey(localId))
            {
                this.LinkedAttributes.Add(localId, attribute);
            }
        }

        #endregion

        #region Méthodes de propriétés synchronisées

        /// <summary>
        /// These properties lock the current instance only while its reference is read or replaced;
        /// operations on the returned dictionary run outside that lock.
        /// </summary>
        private Dictionary<string, IExtendedAttribute> LinkedAttributes
        {
            get
            {
                // Throws if the field is still null, because lock rejects a null reference;
                // callers null-check the field first.
                lock (this.linkedAttributes) { return this.linkedAttributes; }
            }
            set
            {
                lock (this.linkedAttributes)
                {
                    this.linkedAttributes = value;
                }
            }
        }

        private Dictionary<string, IParameter> Parameters
        {
            get
            {
                lock (this.parameters) { return this.parameters; }
            }
            set
            {
                lock (this.parameters)
                {
                    this.parameters = value;
                }
            }
        }

        private ElementDictionary<IGroup> SubGroups
        {
            get
            {
                lock (this.subGroups) { return this.subGroups; }
            }
            set
            {
                lock (this.subGroups)
                {
                    this.subGroups = value;
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Public way to change persistence, which decides whether subgroup changes and parameter
        /// removals are recorded; the IsPersistent setter itself is private.
        /// </summary>
        public bool Persisted
        {
            get => this.IsPersistent;
            set => this.IsPersistent = value;
        }

        public bool IsPersistent { get; private set; }
    }
}
