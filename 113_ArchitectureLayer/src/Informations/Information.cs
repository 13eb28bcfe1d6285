/*
 * Base for a named value owned by an architecture element. The full id joins the owner's full id
 * and the information id. Subclasses change the value only through NotifyInformationChanged, which
 * raises InformationChangedEvent only when the value really changes.
 */
using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Informations
{
    public abstract class Information
    {
        protected string fullId;
        protected string id;
        private readonly IArchitectureElement owner;
        protected InformationVisibility visibility;
        /// <summary>
        /// This is a public field, so any code can replace or clear the handler list. Handlers are
        /// called with the short id, not the full id.
        /// </summary>
        public InformationChangedEventHandler InformationChangedEvent;

        public string FullId
        {
            get { return fullId; }
        }

        public string Id
        {
            get { return id; }
        }

        public IArchitectureElement Owner
        {
            get { return owner; }
        }

        public InformationVisibility Visibility
        {
            get { return visibility; }
        }

        private string value;

        public string Value
        {
            get { return value; }
        }

        protected Information(string informationId, IArchitectureElement informationOwner, InformationVisibility informationVisibility)
        {
            id = informationId;
            owner = informationOwner;
            visibility = informationVisibility;
            value = string.Empty;
            // For an owner FullId of "Root.Motor" and an id of "Speed", this gives
            // "Root.Motor#Speed".
            fullId = owner.FullId + "#" + id;
        }

        /// <summary>
        /// No owner is set on this path, so Owner returns null for instances built this way. The
        /// full id is taken as given rather than rebuilt from an owner.
        /// </summary>
        protected Information(string informationId, string fullInformationId, InformationVisibility informationVisibility, string informationValue)
        {
            id = informationId;
            fullId = fullInformationId;
            visibility = informationVisibility;
            value = informationValue;
        }

        protected void NotifyInformationChanged(string newValue)
        {
            // Storing the same string again is a no-op: a change from "1" to "1" stores nothing
            // and fires nothing.
            if (!value.Equals(newValue))
            {
                value = newValue;
                if (InformationChangedEvent != null)
                {
                    InformationChangedEvent(id, Value);
                }
            }
        }
    }
}
