/*
 * Static string helpers split a path into its first node and the rest, split a node into its type
 * and id, and join nodes back into paths. GetElement resolves a full path in two steps: the
 * kernel's elements provider finds the brick named by the prefix, then that brick resolves the
 * remainder, which starts at the model node.
 */
using System;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations
{
    /// <summary>
    /// Builds and splits element paths: nodes TYPE#id joined by '|'. A full path starts with the id
    /// of the parameters manager brick that holds the model, e.g.
    /// ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#m|CFG#c|PRM#p|ATB#a.
    /// </summary>
    public static class ElementPath
    {
        public static string _GetFirstNode(string path)
        {
            // Null or empty paths give an empty string instead of throwing, so these helpers can
            // be chained safely to the end of a path.
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            int index = path.IndexOf(ConstantValues.ElementPathNodeSeparator, StringComparison.Ordinal);
            // A path without a node separator is one single node; MDL#m|CFG#c gives MDL#m, and
            // MDL#m gives MDL#m.
            return index < 0 ? path : path.Substring(0, index);
        }

        public static string _RemoveFirstNode(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            int index = path.IndexOf(ConstantValues.ElementPathNodeSeparator, StringComparison.Ordinal);
            // With no separator nothing remains, so calling this repeatedly walks a path down to
            // the empty string.
            return index < 0 ? string.Empty : path.Substring(index + 1);
        }

        public static string _GetFirstElementType(string path)
        {
            string node = _GetFirstNode(path);
            int index = node.IndexOf(ConstantValues.ElementPathTypeSeparator, StringComparison.Ordinal);
            // A node without a type separator has no type here, and _GetFirstElementId then
            // returns the whole node as its id. Only the first type separator splits, so ATB#a#b
            // has type ATB and id a#b.
            return index < 0 ? string.Empty : node.Substring(0, index);
        }

        public static string _GetFirstElementId(string path)
        {
            string node = _GetFirstNode(path);
            int index = node.IndexOf(ConstantValues.ElementPathTypeSeparator, StringComparison.Ordinal);
            return index < 0 ? node : node.Substring(index + 1);
        }

        public static string _CreateNode(string elementType, string elementId)
        {
            // Neither part is checked; a null type or id is concatenated as empty.
            return elementType + ConstantValues.ElementPathTypeSeparator + elementId;
        }

        public static string _CreatePath(string parentPath, string elementType, string elementId)
        {
            return _ConcatenatePaths(parentPath, _CreateNode(elementType, elementId));
        }

        public static string _ConcatenatePaths(string firstPath, string secondPath)
        {
            // An empty side is dropped, so no leading or trailing node separator appears: an empty
            // parent with CFG#c gives CFG#c.
            if (string.IsNullOrEmpty(firstPath))
            {
                return secondPath;
            }
            if (string.IsNullOrEmpty(secondPath))
            {
                return firstPath;
            }
            return firstPath + ConstantValues.ElementPathNodeSeparator + secondPath;
        }

        public static string _CreatePathFromNodes(params string[] nodes)
        {
            // Unlike _ConcatenatePaths, empty or null nodes are kept, which gives adjacent
            // separators.
            return string.Join(ConstantValues.ElementPathNodeSeparator, nodes);
        }

        /// <summary>
        /// Resolves a full path: the part before the first "|MDL#" names the brick.
        /// </summary>
        public static IElement GetElement(string fullPath, IKernel kernel)
        {
            if (string.IsNullOrEmpty(fullPath) || kernel == null)
            {
                return null;
            }
            // Splits at the node separator that begins the model node, so the brick id before it
            // may itself contain type separators, as in the class example.
            int index = fullPath.IndexOf(ConstantValues.ElementPathNodeSeparator + ConstantValues.ElementTypeModel + ConstantValues.ElementPathTypeSeparator, StringComparison.Ordinal);
            if (index < 0)
            {
                return null;
            }
            ParametersManagerBrick brick = kernel.ElementsProvider.GetElement(fullPath.Substring(0, index)) as ParametersManagerBrick;
            // index + 1 skips the node separator, so the brick gets a path that starts with the
            // model node. A prefix that names no ParametersManagerBrick gives null.
            return brick != null ? brick.GetElement(fullPath.Substring(index + 1)) : null;
        }

        /// <summary>
        /// The attribute at the full path, or null when there is none.
        /// </summary>
        public static IAttribute GetAttribute(string fullPath, IKernel kernel)
        {
            return GetElement(fullPath, kernel) as IAttribute;
        }

        /// <summary>
        /// Same result as GetAttribute, null included.
        /// </summary>
        public static IAttribute GetExistingAttribute(string fullPath, IKernel kernel)
        {
            return GetAttribute(fullPath, kernel);
        }
    }
}
