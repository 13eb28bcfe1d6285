/*
 * Shared registry state for informations and their subscribers, kept as public dictionaries that
 * callers read and change directly. Local subscribers are indexed two levels deep, first by domain
 * id and then by information id, each leading to a list of subscribers. The subscribe methods
 * create these levels lazily, and the remove methods drop them by domain or by information id. No
 * method here locks, so callers must serialise access.
 */
using System.Collections.Generic;
using ArchitectureLayer.Architecture;

namespace ArchitectureLayer.Informations
{
    internal class InformationsData
    {
        public Dictionary<string, Information> publicInformations = new Dictionary<string, Information>();
        public Dictionary<string, Information> registeredInformations = new Dictionary<string, Information>();
        public Dictionary<string, long> publicSubscriptions = new Dictionary<string, long>();
        /// <summary>
        /// Maps domain id to information id to subscribers. Empty inner lists and dictionaries are
        /// left in place after unsubscribing.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<IInformationSubscriber>>> localSubscribers = new Dictionary<string, Dictionary<string, List<IInformationSubscriber>>>();

        public void Clear()
        {
            publicInformations.Clear();
            registeredInformations.Clear();
            publicSubscriptions.Clear();
            localSubscribers.Clear();
        }

        /// <summary>
        /// Removes every subscription, across all domains and informations, whose subscriber's
        /// Owner is the same object as owner. Owners that are equal but distinct objects are kept.
        /// </summary>
        public void UnsubscribeInformationChanges(IArchitectureElement owner)
        {
            foreach (var domainId in localSubscribers.Values)
            {
                foreach (var informationList in domainId.Values)
                {
                    // Iterates over a copy, because removing from the list being enumerated would
                    // throw InvalidOperationException.
                    foreach (var subscriber in new List<IInformationSubscriber>(informationList))
                    {
                        if (ReferenceEquals(subscriber.Owner, owner))
                            informationList.Remove(subscriber);
                    }
                }
            }
        }

        public void UnsubscribeFromDomainInformationChange(string domainId, string infoId, IInformationSubscriber subscriber)
        {
            if(localSubscribers.ContainsKey(domainId))
            {
                var dic = localSubscribers[domainId];
                if(dic.ContainsKey(infoId))
                {
                    // Removes every entry that is this exact object. An unknown domain or info id
                    // does nothing.
                    dic[infoId].RemoveAll(informationSubscriber => ReferenceEquals(subscriber, informationSubscriber));
                }
            }
        }

        public void SubscribeToDomainInformationChange(string domainId, string infoId, IInformationSubscriber subscriber)
        {
            Dictionary<string, List<IInformationSubscriber>> infoIdSusbcribers;
            if(!localSubscribers.ContainsKey(domainId))
            {
                infoIdSusbcribers = new Dictionary<string, List<IInformationSubscriber>>();
                localSubscribers.Add(domainId, infoIdSusbcribers);
            }
            else
            {
                infoIdSusbcribers = localSubscribers[domainId];
            }

            List<IInformationSubscriber> subscribers;
            if (!infoIdSusbcribers.ContainsKey(infoId))
            {
                subscribers = new List<IInformationSubscriber>();
                infoIdSusbcribers.Add(infoId, subscribers);
            }
            else
            {
                subscribers = infoIdSusbcribers[infoId];
            }
            // Contains uses the subscriber's Equals, so subscribing the same subscriber twice
            // keeps a single entry.
            if (!subscribers.Contains(subscriber))
                subscribers.Add(subscriber);
        }

        /// <summary>
        /// Drops the whole subscriber lists for the given information ids within one domain. Ids
        /// that have no subscribers are skipped.
        /// </summary>
        public void RemoveInformationsFromSubscribers(string domainId, IEnumerable<string> removedInformations)
        {
            if(localSubscribers.ContainsKey(domainId))
            {
                var infoIdSusbcribers = localSubscribers[domainId];
                foreach (var informationId in removedInformations)
                {
                    if(infoIdSusbcribers.ContainsKey(informationId))
                    {
                        infoIdSusbcribers.Remove(informationId);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the domain's entire subscriber tree. This is a no-op when the domain has none.
        /// </summary>
        public void RemoveInformationsBelongingToDomainFromSubscribers(string domainId)
        {
            if(localSubscribers.ContainsKey(domainId))
            {
                localSubscribers.Remove(domainId);
            }
        }
    }
}
