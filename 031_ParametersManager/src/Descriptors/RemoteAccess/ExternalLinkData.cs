using System;

namespace ParametersManager.Descriptors.RemoteAccess
{
    /// <summary>
    /// How an attribute is linked outside its model: published to the kernel informations
    /// (Public) or following an information published elsewhere (Remote).
    /// </summary>
    public abstract class ExternalLinkData
    {
        public enum LinkType
        {
            None,
            Public,
            Remote
        }

        protected ExternalLinkData(LinkType myType)
        {
            Type = myType;
        }

        public LinkType Type { get; private set; }

        /// <summary>
        /// Reads the externalLinkType text; a missing or unknown text gives None.
        /// </summary>
        public static LinkType _GetLinkTypeFromString(string linkType)
        {
            LinkType result;
            if (string.IsNullOrEmpty(linkType) || !Enum.TryParse(linkType, true, out result))
            {
                result = LinkType.None;
            }
            return result;
        }
    }

    /// <summary>
    /// Publishes the attribute as the information at PublishedPath of the domain.
    /// </summary>
    public sealed class ExternalLinkDataPublic : ExternalLinkData
    {
        public ExternalLinkDataPublic(string myDomainId, string myPublishedPath)
            : base(LinkType.Public)
        {
            DomainId = myDomainId;
            PublishedPath = myPublishedPath;
        }

        public string DomainId { get; private set; }

        public string PublishedPath { get; private set; }

        public string PublishedFullPath
        {
            get { return DomainId + ConstantValues.ElementPathTypeSeparator + PublishedPath; }
        }

        public override bool Equals(object obj)
        {
            ExternalLinkDataPublic other = obj as ExternalLinkDataPublic;
            return other != null && other.PublishedFullPath == PublishedFullPath;
        }

        public override int GetHashCode()
        {
            return PublishedFullPath.GetHashCode();
        }
    }

    /// <summary>
    /// Follows the information at RemotePath, given as domain#path.
    /// </summary>
    public sealed class ExternalLinkDataRemote : ExternalLinkData
    {
        public ExternalLinkDataRemote(string myRemoteFullPath)
            : base(LinkType.Remote)
        {
            string fullPath = myRemoteFullPath ?? string.Empty;
            int index = fullPath.IndexOf(ConstantValues.ElementPathTypeSeparator, StringComparison.Ordinal);
            DomainId = index < 0 ? string.Empty : fullPath.Substring(0, index);
            RemotePath = index < 0 ? fullPath : fullPath.Substring(index + 1);
        }

        public string DomainId { get; private set; }

        public string RemotePath { get; private set; }

        public override bool Equals(object obj)
        {
            ExternalLinkDataRemote other = obj as ExternalLinkDataRemote;
            return other != null && other.DomainId == DomainId && other.RemotePath == RemotePath;
        }

        public override int GetHashCode()
        {
            return (DomainId + RemotePath).GetHashCode();
        }
    }
}
