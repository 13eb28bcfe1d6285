using System;

namespace ParametersManager.Valorizations
{
    /// <summary>
    /// Base of every node of the valued tree: an id, a parent, and a path built by UpdatePathes
    /// from the parent's path.
    /// </summary>
    public abstract class Element : IElement
    {
        private readonly string id;

        private bool isRootUpdated;

        protected Element(string myId)
        {
            id = myId;
        }

        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Built on each read, so it follows a change of parent or of the model id.
        /// </summary>
        public string Path
        {
            get { return UpdatePathes(); }
        }

        /// <summary>
        /// The owner manager's id, taken from the parent up to the model.
        /// </summary>
        public virtual string PMId
        {
            get { return Parent != null ? Parent.PMId : string.Empty; }
            set { }
        }

        public IElement Parent { get; set; }

        /// <summary>
        /// Read from the root: the model sets it once it is loaded.
        /// </summary>
        public bool IsRootUpdated
        {
            get { return Parent != null ? Parent.IsRootUpdated : isRootUpdated; }
            set { isRootUpdated = value; }
        }

        public virtual IElement GetChild(String childPath)
        {
            return null;
        }

        public abstract string UpdatePathes();
    }
}
