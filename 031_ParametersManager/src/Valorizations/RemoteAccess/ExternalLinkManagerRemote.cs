using System;
using System.Collections.Generic;

using ArchitectureLayer.Architecture;
using ArchitectureLayer.Informations;

using ParametersManager.Descriptors.RemoteAccess;
using ParametersManager.Valorizations.Attributes;

using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Valorizations.RemoteAccess
{
    /// <summary>
    /// Follows one remote value for one attribute. Subscription exists only while Build has run and
    /// the remote value is present; Release undoes both regardless of prior state.
    /// </summary>
    public sealed class ExternalLinkManagerRemote : IExternalLinkManager
    {
        /// <summary>
        /// Helper class holding all the needed informations delegation tools
        /// </summary>
        public interface ILinkToolsProvider
        {
            //! Entity that performs the link
            IArchitectureElement LinkOwner { get; }

            //! Services required to manage domain-related informations
            IInformationsManager InformationsManager { get; }

            //! Event thrown whenever the domain is changed
            event DomainChangedHandler DomainChangedEvent;
        }

        /// <summary>
        /// Generic subscriber to "this.linkData" domain/info location
        /// </summary>
        private class LinkInformationSubscriber : IInformationSubscriber
        {
            //! Reference to the entity providing this service
            private readonly IArchitectureElement owner = null;

            //! Reference to the linked attribute
            private Attribute slaveAttribute = null;

            /// <summary>
            /// Instanciates a new LinkInformationSubscriber
            /// </summary>
            /// <param name="myOwner">Local entity acting as a slave</param>
            public LinkInformationSubscriber(IArchitectureElement myOwner) 
            {
                // Only the owner is fixed here; the slave attribute stays null until Build sets
                // it, so notifications before Build would fail.
                this.owner = myOwner;
            }

            /// <summary>
            /// (@see IInformationSubscriber)
            /// </summary>
            public void NotifyDomainInformationChanged(string domainId, string infoId, string newValue)
            {
                // Domain and info ids are ignored because each subscriber serves exactly one link;
                // the subscriber itself is passed as the change source.
                this.slaveAttribute.ChangeFromMasterString(this, newValue);
            }

            /// <summary>
            /// (@see IInformationSubscriber)
            /// </summary>
            public IArchitectureElement Owner
            {
                get { return this.owner; }
            }

            /// <summary>
            /// Accessor on "this.slaveAttribute"
            /// </summary>
            public Attribute SlaveAttribute
            {
                get { return this.slaveAttribute; }
                // Set by Build and cleared by Release, after the unsubscribe, so no notification
                // reaches a null attribute.
                set { this.slaveAttribute = value; }
            }
        }

        /// <summary>
        /// Structure helper describing a change in a domain
        /// </summary>
        public abstract class DomainChangedBaseEventArgs : EventArgs
        {
            /// <summary>
            /// Domain change type
            /// </summary>
            public enum ChangeType
            {
                None = 0,          //! No specific change, default value, unused
                DomainAdded,       //! A new domain was added
                DomainRemoved,     //! A domain was removed
                InformationsAdded, //! New informations were added
                InformationsRemoved//! Informations were removed
            }

            /// <summary>
            /// Read by the manager to decide whether to subscribe, unsubscribe or ignore the event.
            /// </summary>
            public abstract ChangeType Type
            {
                get;
            }

            public abstract string DomainId
            {
                get;
            }

            /// <summary>
            /// Paths added or removed; only consulted for the two Informations change types, so it
            /// may be null for domain events.
            /// </summary>
            public abstract IList<string> Informations
            {
                get;
            }
        }

        public class DomainChangedDefaultEventArgs : DomainChangedBaseEventArgs
        {
            //! Type of change for this event args
            private readonly ChangeType changeType;

            //! Domain affected by the changes
            private readonly string domainId;

            //! Informations affected by the changes
            private readonly IList<string> addedInformations;
            
            /// <summary>
            /// The list is kept by reference, not copied; later changes by the caller show through
            /// Informations.
            /// </summary>
            public DomainChangedDefaultEventArgs(ChangeType myChangeType, string myDomainId, IList<string> myInformations)
            {
                this.changeType = myChangeType;
                this.domainId = myDomainId;
                this.addedInformations = myInformations;
            }

            public override ChangeType Type
            {
                get { return this.changeType; }
            }

            public override string DomainId
            {
                get { return domainId; }
            }

            public override IList<string> Informations
            {
                get { return this.addedInformations; }
            }
        }

        public delegate void DomainChangedHandler(object sender, DomainChangedBaseEventArgs eventArguments);

        public class LinkToolsProviderBaseConstants
        {
            /// <summary>
            /// Format takes three arguments: function name, a second name and the argument name.
            /// </summary>
            public const string _DebugErrorMsgNullArgumentNotAllowed = "{0}-{1} : argument \"{2}\" must not be null.";

            public const string _FunctionNameExternalLinkManager = "ExternalLinkManagerRemote";
            public const string _FunctionNameBuildLink = "BuildLink";
            public const string _ParameterNameMyLinkToolsProvider = "myLinkToolsProvider";
            public const string _ParameterNameMyLinkData = "myLinkData";
            public const string _ParameterNameMyLinkedAttribute = "myLinkedAttribute";
        }

        /// <summary>
        /// Implements a generic ILinkToolsProvider
        /// </summary>
        public abstract class LinkToolsProviderBase : ILinkToolsProvider
        {
            //! (@see ILinkToolsProvider)
            private readonly IArchitectureElement linkOwner = null;

            //! (@see ILinkToolsProvider)
            private readonly IInformationsManager informationsManager = null;

            /// <summary>
            /// Left abstract so each provider decides where domain changes come from.
            /// </summary>
            public abstract event DomainChangedHandler DomainChangedEvent;
            
            public LinkToolsProviderBase(IArchitectureElement theOwner, IInformationsManager theInformationManager)
            {
                this.linkOwner = theOwner;
                this.informationsManager = theInformationManager;
            }

            public IArchitectureElement LinkOwner { get { return linkOwner; } }
            public IInformationsManager InformationsManager { get { return informationsManager; } }
        }
        
        /// <summary>
        /// Provider within scope of any external link manager
        /// </summary>
        private readonly ILinkToolsProvider linkToolsProvider;

        //! (@see IExternalLinkManager.LinkData)
        private readonly ExternalLinkDataRemote linkData = null;

        //! Slave subscriber to the (master) reference
        private readonly LinkInformationSubscriber linkInformationSubscriber = null;

        /// <summary>
        /// Tells if the element was build (and subscriptions were made)
        /// </summary>
        private bool isBuild = false;

        /// <summary>
        /// Tells if this slave attribute is properly linked to
        /// </summary>
        private bool isLinked = false;

        /// <summary>
        /// Instanciates a new ExternalLinkManager
        /// </summary>
        /// <param name="myLinkToolsProvider">External domain/info processing service provider</param>
        /// <param name="myLinkData">Tells where to link the attribute to</param>
        public ExternalLinkManagerRemote(ILinkToolsProvider myLinkToolsProvider,
                                         ExternalLinkDataRemote myLinkData)
        {
            // The subscriber captures the provider's owner now; a null provider throws here.
            lock (this)
            {
                this.linkToolsProvider = myLinkToolsProvider;
                this.linkData = myLinkData;
                this.linkInformationSubscriber = new LinkInformationSubscriber(this.linkToolsProvider.LinkOwner);
            }
        }

        /// <summary>
        /// Accessor on the link type
        /// </summary>
        public ExternalLinkData.LinkType LinkType
        {
            get 
            {
                lock (this)
                {
                    // Throws if the manager was created with null link data.
                    return this.linkData.Type;
                }
            }
        }

        /// <summary>
        /// (@see IExternalLinkManager)
        /// </summary>
        public ExternalLinkData LinkData
        {
            get { return this.linkData; }
        }

        /// <summary>
        /// (@see IExternalLinkManager)
        /// </summary>
        public void Build(Attribute myLinkedAttribute)
        {
            lock (this)
            {
                // Guards against subscribing twice to DomainChangedEvent and re-linking when Build
                // is called repeatedly.
                if (!this.isBuild)
                {
                    // Handler is attached before the first link attempt so a value that appears
                    // later still gets linked.
                    this.linkToolsProvider.DomainChangedEvent += DomainChangeDelegate;
                    this.linkInformationSubscriber.SlaveAttribute = myLinkedAttribute;

                    // May leave the attribute unlinked if the remote value is absent; the domain
                    // handler retries on InformationsAdded.
                    this.BuildLink();

                    this.isBuild = true;
                }
            }
        }

        /// <summary>
        /// (@see IExternalLinkManager)
        /// </summary>
        public void Release()
        {
            lock (this)
            {
                // Removing a handler that was never added is a no-op, so Release is safe before
                // Build.
                this.linkToolsProvider.DomainChangedEvent -= DomainChangeDelegate;
                this.ReleaseLink();
                // Cleared only after ReleaseLink so the unsubscribe completes while the attribute
                // is still set.
                this.linkInformationSubscriber.SlaveAttribute = null;

                this.isBuild = false;
            }
        }

        /// <summary>
        /// (@see IExternalLinkManager)
        /// </summary>
        public bool IsLinked
        {
            get 
            {
                lock (this)
                {
                    return this.isLinked;
                }
            }
        }
        
        /// <summary>
        /// Binds the "linked attribute" to the desired info (if available)
        /// </summary>
        private void BuildLink()
        {
            // Short-circuits when already linked so a duplicate InformationsAdded never subscribes
            // twice; subscription failure leaves isLinked false.
            if (!this.isLinked && this.linkToolsProvider.InformationsManager.SubscribeToDomainInformationChange(this.linkData.DomainId, this.linkData.RemotePath, this.linkInformationSubscriber))
            {
                // Flag is set before the initial copy so a re-entrant domain event sees the link
                // as made.
                this.isLinked = true;

                // Update initial value

                string initialValue = this.linkToolsProvider.InformationsManager.GetDomainInformation(this.linkData.DomainId, this.linkData.RemotePath);

                // Initial value is pushed right after subscribing because the subscriber only
                // reports later changes.
                this.linkInformationSubscriber.SlaveAttribute.ChangeFromMasterString(this, initialValue);
            }
        }

        /// <summary>
        /// Unsubscribes to the information this attribute is computed from
        /// </summary>
        private void ReleaseLink()
        {
            // Unsubscribing only when linked keeps Release and DomainRemoved idempotent.
            if (this.isLinked)
            {
                this.linkToolsProvider.InformationsManager.UnsubscribeFromDomainInformationChange(this.linkData.DomainId, this.linkData.RemotePath, this.linkInformationSubscriber);
                
                this.isLinked = false;
            }
        }

        /// <summary>
        /// Generic handler for domain status changes
        /// </summary>
        /// <param name="eventArguments">Change details</param>
        private void DomainChangeDelegate(object sender, DomainChangedBaseEventArgs eventArguments)
        {
            // Runs on the provider's thread and takes the lock used by Build and Release.
            if (eventArguments == null)
            {
                return;
            }

            // Events for other domains are dropped; a null DomainId in the event throws here.
            if (!eventArguments.DomainId.Equals(this.linkData.DomainId)) { return; }

            lock (this)
            {
            // Events that arrive once Release has run are ignored.
            if (!this.isBuild) { return; }

            switch (eventArguments.Type)
            {
                case DomainChangedBaseEventArgs.ChangeType.InformationsAdded:
                    // Relinks only when the exact remote path is among the added informations.
                    if (!this.isLinked && eventArguments.Informations.Contains(this.linkData.RemotePath))
                    {
                        this.BuildLink();
                    }
                    break;
                case DomainChangedBaseEventArgs.ChangeType.InformationsRemoved:
                    if (this.isLinked && eventArguments.Informations.Contains(this.linkData.RemotePath))
                    {
                        this.ReleaseLink();
                    }
                    break;
                case DomainChangedBaseEventArgs.ChangeType.DomainRemoved:
                    // The whole domain is gone, so no path check is needed before unsubscribing.
                    if (this.isLinked) { this.ReleaseLink(); }
                    break;
                // Domain arrival alone does not guarantee the path exists; linking waits for
                // InformationsAdded.
                case DomainChangedBaseEventArgs.ChangeType.DomainAdded: // nothing to do when a new domain is added, the requested information could already be here...
                default: // Nothing to do
                    break;
            }
            }
        }
    }
}
