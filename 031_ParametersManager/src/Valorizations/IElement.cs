using System;

namespace ParametersManager.Valorizations
{
    /// <summary>
    /// A node in the element tree, addressed by Path and owned by the manager named in PMId.
    /// </summary>
    public interface IElement
    {
        #region Properties

        String Id
        {
            get;
        }

        String Path
        {
            get;
        }

        String PMId
        {
            get;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Resolves a child element from a path relative to this element.
        /// </summary>
        IElement GetChild(String childPath);

        /// <summary>
        /// Parent element in the tree.
        /// </summary>
        IElement Parent { get;}

        /// <summary>
        /// Indicates if the root node is updated (needed when a complex attribute is modified).
        /// Optimization necessary because the root node is too costly to update in very complex cases.
        /// </summary>
        bool IsRootUpdated
        {
            get;
        }

        #endregion
    }
}
