/*
 * Publishes a local attribute's value as a public information entry and keeps that entry in step
 * with the attribute. Build creates an ExternalLinkInformation at the link data's published path,
 * seeded with the attribute's current string. It registers the entry with the informations manager
 * and subscribes it to the attribute's ValueChanged event, so each later change is pushed as a new
 * string. Release undoes these steps in reverse order. An isLinked flag, read and written under a
 * lock on the instance, makes Build act only when unlinked and Release only when linked.
 */
using ArchitectureLayer.Informations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Descriptors.RemoteAccess;
using System;
using System.Linq;

namespace ParametersManager.Valorizations.RemoteAccess
{
    /// <summary>Constants used by ExternalLinkManagerPublic for its debug messages.</summary>
    public class ExternalLinkManagerPublicConstants
    {
        /// <summary>
        /// Positional format strings: the build message takes four arguments, the first two forming
        /// a prefix and the last two quoted names; the null-argument message takes three.
        /// </summary>
        public const string _DebugErrorMsgBuildWithoutRelease = "{0}-{1} : can't build new link for \"{2}\" without releasing the previous from for \"{3}\".";
        public const string _DebugErrorMsgNullArgumentNotAllowed = "{0}-{1} : argument \"{2}\" must not be null.";
        public const string _FunctionNameBuildLink = "BuildLink";
        public const string _FunctionNameExternalLinkManager = "ExternalLinkManagerPublic";
        public const string _ParameterNameMyLinkData = "myLinkData";
        public const string _ParameterNameMyLinkedAttribute = "myLinkedAttribute";
        public const string _ParameterNameMyLinkToolsProvider = "myLinkToolsProvider";
    }

    /// <summary>Manages the information used to link a local attribute to the PM remote accessor.</summary>
    internal sealed class ExternalLinkManagerPublic : IExternalLinkManager
    {
        #region ILinkToolsProvider

        /// <summary>
        /// The link manager reaches the informations manager only through this provider, during
        /// Build and Release.
        /// </summary>
        public interface ILinkToolsProvider
        {
            IInformationsManager InformationsManager { get; }
        }

        /// <summary>
        /// Returns whatever informations manager it was given at construction; nothing here checks
        /// it for null.
        /// </summary>
        public class LinkToolsProviderDefault : ILinkToolsProvider
        {
            private readonly IInformationsManager informationsManager;

            public LinkToolsProviderDefault(IInformationsManager myInformationsManager)
            {
                informationsManager = myInformationsManager;
            }

            public IInformationsManager InformationsManager
            {
                get
                {
                    return informationsManager;
                }
            }
        }
        #endregion ILinkToolsProvider

        /// <summary>
        /// Public information entry that mirrors one attribute; the constructor notifies the
        /// initial value, so the entry already holds the attribute's string before it is
        /// registered.
        /// </summary>
        private class ExternalLinkInformation : Information
        {
            public ExternalLinkInformation(string informationId, string fullInformationId, string initialValue)
                : base(informationId, fullInformationId, InformationVisibility.Public, "")
            {
                NotifyInformationChanged(initialValue);
            }

            /// <summary>
            /// Handler for the attribute's ValueChanged event: the sender is ignored and the new
            /// value is taken from the attribute's string form.
            /// </summary>
            public void AttributeValueChangedDelegate(object sender, IAttribute attribute)
            {
                NotifyInformationChanged(attribute.AsString());
            }
        }

        private readonly ExternalLinkDataPublic linkData;
        private readonly ILinkToolsProvider linkToolsProvider;
        /// <summary>
        /// True between a Build and the next Release; while it is true, kernelInformation and
        /// linkedAttribute are both set.
        /// </summary>
        private bool isLinked;
        private ExternalLinkInformation kernelInformation;
        private Attributes.Attribute linkedAttribute;

        public ExternalLinkManagerPublic(
            ILinkToolsProvider myLinkToolsProvider, ExternalLinkDataPublic myLinkData)
        {
            lock (this)
            {
                linkToolsProvider = myLinkToolsProvider;
                linkData = myLinkData;
            }
        }

        public ExternalLinkData.LinkType LinkType
        {
            get
            {
                lock (this)
                {
                    return linkData.Type;
                }
            }
        }

        /// <summary>
        /// Returned without the lock because the field is readonly and assigned only in the
        /// constructor.
        /// </summary>
        public ExternalLinkData LinkData
        {
            get
            {
                return linkData;
            }
        }
        public bool IsLinked
        {
            get
            {
                lock (this)
                {
                    return isLinked;
                }
            }
        }

        /// <summary>
        /// Does nothing while already linked, even when given a different attribute; the first
        /// attribute stays linked until Release.
        /// </summary>
        public void Build(Attributes.Attribute myLinkedAttribute)
        {
            lock (this)
            {
                if (!isLinked)
                {

                    linkedAttribute = myLinkedAttribute;
                    ExternalLinkDataPublic myLinkData = linkData;
                    // The entry's id and full id come from PublishedPath and PublishedFullPath;
                    // the same id is used later to unregister it.
                    kernelInformation = new ExternalLinkInformation(
                        myLinkData.PublishedPath,
                        myLinkData.PublishedFullPath,
                        myLinkedAttribute.AsString());
                    linkToolsProvider.InformationsManager.RegisterInformation(
                        kernelInformation);

                    // The subscription comes after registration, so every change the attribute
                    // reports lands on an entry the manager already holds.
                    linkedAttribute.ValueChanged += kernelInformation.AttributeValueChangedDelegate;

                    // Set last, so IsLinked reports true only once registration and subscription
                    // have both been done.
                    isLinked = true;
                }


            }

        }

        /// <summary>
        /// Does nothing unless linked, so repeated calls are harmless.
        /// </summary>
        public void Release()
        {
            lock (this)
            {
                if (isLinked)
                {
                    // Unsubscribing before unregistering stops the attribute from pushing values
                    // into an entry the manager no longer holds.
                    linkedAttribute.ValueChanged -= kernelInformation.AttributeValueChangedDelegate;

                    linkToolsProvider.InformationsManager.UnregisterInformation(
                        kernelInformation.Id);

                    // Clearing both references and the flag lets a later Build link again,
                    // possibly to another attribute.
                    kernelInformation = null;
                    linkedAttribute = null;

                    isLinked = false;
                }


            }
        }
    }
}
