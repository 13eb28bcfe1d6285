/*
 * Internal manager of an attribute's external link: it is built from the linked attribute, reports
 * whether a link exists along with its type and data, and can be released.
 */
using ParametersManager.Descriptors.RemoteAccess;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations.RemoteAccess
{
    interface IExternalLinkManager
    {
        bool IsLinked { get; }

        ExternalLinkData.LinkType LinkType { get; }
        ExternalLinkData LinkData { get; }

        void Build(Attribute linkedAttribute);

        void Release();
    }
}
