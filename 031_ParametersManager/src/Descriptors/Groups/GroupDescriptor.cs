/*
 * Holds one group's structure as the model loader fills it in: its sub-groups, its parameters
 * keyed by local id to their full path, and its links keyed by local id to a path in another
 * model. A group starts out as a root and stops being one once another group adopts it as a
 * sub-group. The model relies on that flag to list its root groups.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.Attributes;

namespace ParametersManager.Descriptors.Groups
{
    /// <summary>
    /// Describes a group: its attributes, the parameters it gathers (by local id and full path in
    /// the model), its sub-groups and the parameters it links from other models.
    /// </summary>
    public class GroupDescriptor : AttributeSetDescriptor, IGroupDescriptor
    {
        private readonly string id;
        private readonly bool isPersistent;
        private readonly List<IGroupDescriptor> subGroups = new List<IGroupDescriptor>();
        private readonly Dictionary<string, string> parameterFullPaths = new Dictionary<string, string>();
        private readonly Dictionary<string, string> linksToParameter = new Dictionary<string, string>();

        public GroupDescriptor(string myId, bool asPersistent)
        {
            id = myId;
            isPersistent = asPersistent;
            // Each group starts as a root; AddSubgroupDescriptor on a parent clears this flag.
            IsRoot = true;
        }

        public string Id
        {
            get { return id; }
        }

        public bool IsPersistent
        {
            get { return isPersistent; }
        }

        public bool IsRoot { get; set; }

        public IGroupDescriptor GetTemplate()
        {
            // Groups here have no template, so this always returns null.
            return null;
        }

        public void AddSubgroupDescriptor(GroupDescriptor subgroupDescriptor)
        {
            // A null sub-group is ignored, and so is one already in the list according to
            // Contains, so each sub-group is listed at most once.
            if (subgroupDescriptor != null && !subGroups.Contains(subgroupDescriptor))
            {
                subGroups.Add(subgroupDescriptor);
                // Clearing the flag keeps the child out of the model's root groups, so it is
                // reached only through its parent.
                subgroupDescriptor.IsRoot = false;
            }
        }

        public IList<IGroupDescriptor> GetSubgroupDescriptors()
        {
            return subGroups;
        }

        public IGroupDescriptor GetSubgroupDescriptor(string subgroupDescriptorId)
        {
            // Returns the first sub-group with that id, or null when none matches.
            return subGroups.Find(g => g.Id == subgroupDescriptorId);
        }

        public void AddParameterFullPath(string parameterId, string fullPath)
        {
            // The indexer overwrites, so a repeated parameter id keeps only the last path.
            parameterFullPaths[parameterId] = fullPath;
        }

        public IDictionary<string, string> GetParameterFullPaths()
        {
            // Returns the live dictionary, so a caller's changes alter this group.
            return parameterFullPaths;
        }

        public string GetParameterFullPath(string parameterId)
        {
            string result;
            // Null for an unknown id, not an exception.
            return parameterFullPaths.TryGetValue(parameterId, out result) ? result : null;
        }

        public void AddLinkToParameter(string localId, string path)
        {
            // A repeated local id replaces the earlier link path.
            linksToParameter[localId] = path;
        }

        public IDictionary<string, string> GetLinksToParameter()
        {
            return linksToParameter;
        }
    }
}
