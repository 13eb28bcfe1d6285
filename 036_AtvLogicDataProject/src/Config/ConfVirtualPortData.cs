using System;
using System.Collections.ObjectModel;

namespace AtvLogicDataProject.Config
{
    /// <summary>
    /// Les blocs en DATA ne peuvent pas etre lies aux virtuels (seulement les blocks en logique ADL!)
    /// </summary>
    public class VirtPortElement
    {
        /// <summary>
        /// Defaults ensure a new element has no null strings and an unset port type.
        /// </summary>
        public VirtPortElement()
        {
            VirtualPortType = VirtPortType.NotImplemented;
            Description = String.Empty;
            fbTypeName = String.Empty;
        }
        /// <summary>
        /// Type of virtual port
        /// </summary>
        public VirtPortType VirtualPortType { get; set; }
        private string fbTypeName;
        
        /// <summary>
        /// Nom du fb type HMI
        /// </summary>
        public string Description
        {
            get;
            set;
        }
        /// <summary>
        /// Nom du fb type pour la compileation
        /// </summary>
        public string FbTypeName
        {
            get
            {
                return this.fbTypeName;
            }
            set
            {
                // Null or empty values are ignored, so the previous name is kept and the field
                // never becomes null.
                if (!String.IsNullOrEmpty(value))
                {
                    this.fbTypeName = value;                    
                }
            }
        }
    }

    /// <summary>
    /// Attention : on ne peut pas lier un port en sortie avec n port en entrees
    /// </summary>
    public class ConfVirtualPortData
    {
        /// <summary>
        /// Created once and never replaced. WorkspaceFbd.IsEmpty counts these entries as diagram
        /// content.
        /// </summary>
        private readonly Collection<VirtPortElement> listPortConfig = new Collection<VirtPortElement>();
        /// <summary>
        /// Link between port and function name
        /// </summary>
        public Collection<VirtPortElement> ListPortConfig
        {
            get
            {
                return this.listPortConfig;
            }
        }
    }
}
