/*
 * Keeps the local domain's published informations, the subscriptions to them and the information
 * lists of remote domains, and turns changes into notifications for local subscribers, the
 * kernel's modules manager and a remote provider. It holds two InformationsData sets. Every
 * mutation goes to workingData, while currentTKData, which readers and remote subscription counts
 * use, points at workingData normally and at the backupData snapshot while
 * AllowNotifications(false) blocks notifications. On unblocking, the differences between the two
 * sets are reported. Public members serialize on lock(this), and nested calls such as
 * UnregisterInformations re-enter the same monitor. Initialize must run before readers, since
 * currentTKData starts null.
 */
using System;
using System.Collections.Generic;
using KernelInterfaces.Architecture;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.ElementsProvider;
using KernelInterfaces.Techno;
using System.Xml;

namespace ArchitectureLayer.Informations
{
    internal class InformationsManager : IInformationsManager, IInformationsProvider, IAccessible
    {
        /// <summary>
        /// Maps each remote domain id to its last known information id list; NotifyDomainAdded
        /// fills it and NotifyRemoteInformationListChanged replaces it.
        /// </summary>
        private readonly Dictionary<string, List<string>> remoteInformationsList = new Dictionary<string,List<string>>();
        private IKernel kernel;
        private IRemoteInformationProvider remoteInformationProvider;
        private readonly InformationsData workingData = new InformationsData();
        private readonly InformationsData backupData = new InformationsData();
        /// <summary>
        /// The set that readers and remote subscription counters use: workingData normally,
        /// backupData while blocked, and null before Initialize and after Release.
        /// </summary>
        private InformationsData currentTKData;
        /// <summary>
        /// Starts true, so nothing is notified until the first AllowNotifications(true). If no
        /// snapshot was taken yet, that call compares against an empty backup and reports every
        /// registered information as added.
        /// </summary>
        private volatile bool notificationsAreBlocked = true;
        /// <summary>
        /// Nesting depth of AllowNotifications(false) calls.
        /// </summary>
        private volatile int notificationBlocksCount;

        private const string _INFORMATIONLIST_ELEMENT_NAME = "InformationList";
        private const string _INFORMATION_ELEMENT_NAME = "Information";
        private const string _INFORMATION_INFORMATIONID_ATTRIBUTE_NAME = "id";

        /// <summary>
        /// No member locks this object. Every member locks on this.
        /// </summary>
        object syncObject = new object();

        /// <summary>
        /// Only stores the collaborators; Initialize must follow before any read.
        /// </summary>
        public InformationsManager(IKernel kernelInstance, IRemoteInformationProvider externalInformationProvider)
        {
            kernel = kernelInstance;
            remoteInformationProvider = externalInformationProvider;
        }

        public void Initialize()
        {
            currentTKData = workingData;
        }

        /// <summary>
        /// Clears both data sets and drops the kernel, provider and reader set references.
        /// </summary>
        public void Release()
        {
            kernel = null;
            workingData.Clear();
            backupData.Clear();
            currentTKData = null;
            remoteInformationProvider = null;
        }

        /// <summary>
        /// Fills the three output collections by comparing two sets keyed by id. Example: backup
        /// {A:1, B:2} and current {B:3, C:4} give removed [A], changed {B:3} and added [C]; a
        /// changed entry carries the current value.
        /// </summary>
        private void CompareCurrentListToBackupList(IDictionary<string, Information> currentList, IDictionary<string, Information> backupList, ICollection<string> addedInformations, ICollection<string> removedInformations, IDictionary<string, string> changedValues)
        {
            foreach (Information backupInformation in backupList.Values)
            {
                string backupInformationId = backupInformation.Id;

                if (!currentList.ContainsKey(backupInformationId))
                {
                    removedInformations.Add(backupInformationId);
                }
                else
                {
                    // Values are compared as strings with Equals.
                    string backupValue = backupInformation.Value;
                    string currentValue = currentList[backupInformationId].Value;

                    if (!backupValue.Equals(currentValue))
                    {
                        changedValues.Add(backupInformationId, currentValue);
                    }
                }
            }

            // The second pass finds ids present only in the current set.
            foreach (Information currentInformation in currentList.Values)
            {
                string currentInformationId = currentInformation.Id;

                if (!backupList.ContainsKey(currentInformationId))
                {
                    addedInformations.Add(currentInformationId);
                }
            }
        }

        /// <summary>
        /// Rebuilds backupData from workingData. Informations are wrapped in BackupInformation and
        /// counters are copied by value. Each subscriber list is copied into a new list, so later
        /// edits to the working lists leave the snapshot's lists alone.
        /// </summary>
        private void BackupData()
        {
            backupData.Clear();

            foreach (Information i in workingData.publicInformations.Values)
            {
                BackupInformation bi = new BackupInformation(i);

                backupData.publicInformations.Add(bi.Id, bi);
            }

            foreach (Information i in workingData.registeredInformations.Values)
            {
                BackupInformation bi = new BackupInformation(i);

                backupData.registeredInformations.Add(bi.Id, bi);
            }

            foreach (KeyValuePair<string, long> kvp in workingData.publicSubscriptions)
            {
                backupData.publicSubscriptions.Add(kvp.Key, kvp.Value);
            }

            // Subscribers are copied per domain and per information id, two levels deep.
            foreach (KeyValuePair<string, Dictionary<string, List<IInformationSubscriber>>> domainKvp in workingData.localSubscribers)
            {
                string domainId = domainKvp.Key;
                Dictionary<string, List<IInformationSubscriber>> domainInformationList = new Dictionary<string, List<IInformationSubscriber>>();

                backupData.localSubscribers.Add(domainId, domainInformationList);

                foreach (KeyValuePair<string, List<IInformationSubscriber>> domainInformationKvp in domainKvp.Value)
                {
                    string infoId = domainInformationKvp.Key;
                    List<IInformationSubscriber> subscribers = new List<IInformationSubscriber>(domainInformationKvp.Value);

                    domainInformationList.Add(infoId, subscribers);
                }
            }
        }

        /// <summary>
        /// Carries subscription counts taken while blocked, which went to backupData through
        /// currentTKData, back into workingData. Ids registered during the block keep their working
        /// count, and ids unregistered during it are skipped. Example: X is at 0, a remote
        /// subscribes while blocked, backup X becomes 1, and this sets working X to 1.
        /// </summary>
        private void RestoreData()
        {
            foreach (KeyValuePair<string, long> informationKvp in backupData.publicSubscriptions)
            {
                if (workingData.publicSubscriptions.ContainsKey(informationKvp.Key))
                {
                    workingData.publicSubscriptions[informationKvp.Key] = informationKvp.Value;
                }
            }
        }

        private void NotifyDomainInformationChanged(string domainId, string infoId, string newValue)
        {
            // Blocking only silences the local domain; changes from remote domains reach
            // subscribers at any time.
            if ((notificationsAreBlocked == false) || (domainId.Equals(kernel.DomainId) == false))
            {
                if (workingData.localSubscribers.ContainsKey(domainId))
                {

                    Dictionary<string, List<IInformationSubscriber>> infoList = workingData.localSubscribers[domainId];

                    if (infoList.ContainsKey(infoId))
                    {
                        foreach (IInformationSubscriber subscriber in infoList[infoId])
                        {
                            subscriber.NotifyDomainInformationChanged(domainId, infoId, newValue);
                        }
                    }
                }
            }
        }

        private void NotifyPublicInformationChanged(string infoId, string newValue)
        {
            // Sent to the remote provider only when unblocked and when at least one remote
            // subscription to this id is counted.
            if (!notificationsAreBlocked
                && workingData.publicSubscriptions.ContainsKey(infoId)
                && (workingData.publicSubscriptions[infoId] >= 1L))
            {
                remoteInformationProvider.NotifyInformationChanged(infoId, newValue);
            }
        }

        private void NotifyDomainInformationsListChanged(string domainId, List<string> addedInformations, List<string> removedInformations)
        {
            if ((notificationsAreBlocked == false) || (domainId.Equals(kernel.DomainId) == false))
            {
                // Removed ids are dropped from subscriber lists in both sets before the modules
                // manager hears of them.
                workingData.RemoveInformationsFromSubscribers(domainId, removedInformations);
                backupData.RemoveInformationsFromSubscribers(domainId, removedInformations);
                kernel.ModulesManager.NotifyDomainInformationsListChanged(domainId, addedInformations, removedInformations);
            }
        }

        private void NotifyPublicInformationsListChanged()
        {
            if (!notificationsAreBlocked)
            {
                // Always lists every public id of workingData, not only the changed ones.
                XmlDocument informationListDocument = BuildInformationListDocument(workingData.publicInformations.Keys);
                remoteInformationProvider.NotifyInformationListChanged(informationListDocument.InnerXml);                
            }
        }

        private void BuildInformationList(string newInfoList, ICollection<string> informations)
        {
            XmlDocument doc = new XmlDocument();

            // Malformed XML is swallowed and leaves the collection unchanged.
            try
            {
                doc.InnerXml = newInfoList;
            }
            catch (Exception)
            {
                doc = null;
            }
            
            if (doc != null)
            {
                XmlNodeList xmlList = doc.GetElementsByTagName(_INFORMATIONLIST_ELEMENT_NAME);

                if (xmlList.Count > 0)
                {
                    // Only the first InformationList element is read; its Information descendants
                    // at any depth supply the ids in document order.
                    XmlElement informationList = xmlList[0] as XmlElement;
                    XmlNodeList infoNodeList = informationList.GetElementsByTagName(_INFORMATION_ELEMENT_NAME);

                    foreach (XmlElement node in infoNodeList)
                    {
                        string infoId = node.GetAttribute(_INFORMATION_INFORMATIONID_ATTRIBUTE_NAME);

                        informations.Add(infoId);
                    }
                }
            }
        }

        /// <summary>
        /// Produces the shared list format: an InformationList root with one Information element
        /// per id, carrying the id in its id attribute. Ids A and B give two such children in that
        /// order.
        /// </summary>
        private XmlDocument BuildInformationListDocument(IEnumerable<string> informationsToList)
        {
            // Fill document
            XmlDocument doc = new XmlDocument();
            XmlElement xmlList = doc.CreateElement(_INFORMATIONLIST_ELEMENT_NAME);

            doc.AppendChild(xmlList);

            foreach (string infoId in informationsToList)
            {
                XmlElement xmlInfo = doc.CreateElement(_INFORMATION_ELEMENT_NAME);

                xmlInfo.SetAttribute(_INFORMATION_INFORMATIONID_ATTRIBUTE_NAME, infoId);
                xmlList.AppendChild(xmlInfo);
            }

            return doc;
        }

        /// <summary>
        /// Handler attached to every registered Information. It runs on whatever thread raises the
        /// event and takes the lock on this.
        /// </summary>
        protected void DomainInformation_InformationChanged(string infoId, string newValue)
        {
            lock (this)
            {
                NotifyDomainInformationChanged(kernel.DomainId, infoId, newValue);
                NotifyPublicInformationChanged(infoId, newValue);
            }
        }

        #region IInformationsManager members

        public string GetInformation(string infoId)
        {
            // Unknown or non-public ids yield an empty string; while blocked, the value comes from
            // the snapshot.
            string info = "";

            lock (this)
            {
                if (currentTKData.publicInformations.ContainsKey(infoId))
                {
                    info = currentTKData.publicInformations[infoId].Value;
                }
            }

            return info;
        }

        public string GetInformationList()
        {
            string result = null;

            lock (this)
            {
                // The result stays null before Initialize and after Release.
                if (currentTKData != null)
                {
                    XmlDocument informationList = BuildInformationListDocument(currentTKData.publicInformations.Keys);

                    result = informationList.InnerXml;
                }
            }

            return result;
        }

        public void NotifyARemoteInformationChanged(string infoId, string newValue, string domainId)
        {
            lock (this)
            {
                // Forwarded to the local subscribers of that domain; blocking holds it back only
                // when domainId is the local one.
                NotifyDomainInformationChanged(domainId, infoId, newValue);
            }
        }

        public void NotifyRemoteInformationListChanged(string domainId, string newInfoList)
        {
            lock (this)
            {
                List<string> newList = new List<string>();
                BuildInformationList(newInfoList, newList);

                // Requires an earlier NotifyDomainAdded for this domain; otherwise the indexer
                // throws KeyNotFoundException.
                List<string> oldList = remoteInformationsList[domainId];

                // Set difference by removal. Example: old [A, B] and new [B, C] leave added [C]
                // and removed [A]. The new list is stored even when nothing changed, and a
                // notification follows only when one side is non-empty.
                List<string> addedInformations = new List<string>(newList);
                List<string> removedInformations = new List<string>(oldList);

                foreach (string infoId in newList)
                {
                    removedInformations.Remove(infoId);
                }

                foreach (string infoId in oldList)
                {
                    addedInformations.Remove(infoId);
                }

                remoteInformationsList[domainId] = newList;

                if ((addedInformations.Count > 0) || (removedInformations.Count > 0))
                {
                    NotifyDomainInformationsListChanged(domainId, addedInformations, removedInformations);
                }
            }
        }

        public void NotifyDomainAdded(string remoteDomainId)
        {
            lock (this)
            {
                // The provider's XML list is parsed into ids; an unreadable answer leaves the
                // domain with an empty list.
                string infoList = remoteInformationProvider.GetRemoteInformationList(remoteDomainId);
            
                List<string> list = new List<string>();
                BuildInformationList(infoList, list);

                // Overwrites any list kept from an earlier addition of the same domain.
                remoteInformationsList[remoteDomainId] = list;

                // Modules receive the full initial list rather than a diff.
                kernel.ModulesManager.NotifyDomainAdded(remoteDomainId, list);
            }
        }

        public void NotifyDomainRemoved(string remoteDomainId)
        {
            lock (this)
            {
                // Subscriptions to the departing domain are stripped from both sets, keeping the
                // snapshot in step.
                workingData.RemoveInformationsBelongingToDomainFromSubscribers(remoteDomainId);
                backupData.RemoveInformationsBelongingToDomainFromSubscribers(remoteDomainId);

                if (remoteInformationsList.ContainsKey(remoteDomainId))
                {
                    remoteInformationsList.Remove(remoteDomainId);
                }

                kernel.ModulesManager.NotifyDomainRemoved(remoteDomainId);
            }
        }

        public bool SubscribeToInformationChange(string infoId)
        {
            lock (this)
            {
                // Counts remote subscriptions to a public id; ids that are not public return
                // false. While blocked, the count lands in the snapshot and RestoreData copies it
                // back.
                if (currentTKData.publicSubscriptions.ContainsKey(infoId))
                {
                    currentTKData.publicSubscriptions[infoId]++;

                    return true;
                }
            }

            return false; 
        }

        public bool UnsubscribeToInformationChange(string infoId)
        {
            bool result = false;

            lock (this)
            {
                // The counter never goes below zero; an unsubscribe at zero returns false.
                if (currentTKData.publicSubscriptions.ContainsKey(infoId)
                    && (currentTKData.publicSubscriptions[infoId] >= 1L))
                {
                    currentTKData.publicSubscriptions[infoId]--;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// False opens a nesting level, and the outermost one switches readers to a fresh snapshot.
        /// True closes a level, and once no levels remain it notifies every difference between the
        /// working data and the snapshot.
        /// </summary>
        public void AllowNotifications(bool allow)
        {
            lock (this)
            {
                // A true call with no open level still runs this branch and reports against the
                // last snapshot.
                if (allow)
                {
                    if (notificationBlocksCount >= 1)
                    {
                        notificationBlocksCount--;
                    }

                    if (notificationBlocksCount == 0)
                    {
                        notificationsAreBlocked = false;
                        // Process notifications

                        // Remote information notifications
                        List<string> remoteAddedInformations = new List<string>();
                        List<string> remoteRemovedInformations = new List<string>();
                        Dictionary<string, string> remoteChangedInformations = new Dictionary<string, string>();

                        // Registered informations of the local domain are diffed first, then the
                        // public subset; each diff has its own output collections.
                        CompareCurrentListToBackupList(workingData.registeredInformations, backupData.registeredInformations, remoteAddedInformations, remoteRemovedInformations, remoteChangedInformations);

                        // Public information notifications
                        List<string> publicAddedInformations = new List<string>();
                        List<string> publicRemovedInformations = new List<string>();
                        Dictionary<string, string> publicChangedInformations = new Dictionary<string, string>();

                        CompareCurrentListToBackupList(workingData.publicInformations, backupData.publicInformations, publicAddedInformations, publicRemovedInformations, publicChangedInformations);

                        // Restoring and switching back to workingData happen before any
                        // notification, so reads made during the notifications below see the
                        // working set.
                        RestoreData();

                        currentTKData = workingData;

                        // Local registered informations are reported before public ones, and
                        // values before list changes.
                        foreach (KeyValuePair<string, string> informationChanged in remoteChangedInformations)
                        {
                            NotifyDomainInformationChanged(kernel.DomainId, informationChanged.Key, informationChanged.Value);
                        }

                        if ((remoteAddedInformations.Count > 0) || (remoteRemovedInformations.Count > 0))
                        {
                            // Reported for the local domain, which also strips removed ids from
                            // subscriber lists.
                            NotifyDomainInformationsListChanged(kernel.DomainId, remoteAddedInformations, remoteRemovedInformations);
                        }

                        foreach (KeyValuePair<string, string> informationChanged in publicChangedInformations)
                        {
                            NotifyPublicInformationChanged(informationChanged.Key, informationChanged.Value);
                        }

                        if ((publicAddedInformations.Count > 0) || (publicRemovedInformations.Count > 0))
                        {
                            // Any public addition or removal sends the whole public list once.
                            NotifyPublicInformationsListChanged();
                        }
                    }
                }
                else
                {
                    // Each false call adds one level, and readers switch to the snapshot at once.
                    notificationBlocksCount++;
                    notificationsAreBlocked = true;

                    // Only the outermost false call takes the snapshot. The comparison is therefore
                    // against the state at the outermost block.
                    if (notificationBlocksCount == 1)
                    {
                        BackupData();
                    }

                    // Also runs on nested calls, which only point readers at the existing snapshot
                    // again.
                    currentTKData = backupData;
                }
            }
        }

        public string GetDomainInformation(string domainId, string infoId)
        {
            string information = "";

            lock (this)
            {
                // Local values come from currentTKData, so they are frozen while blocked; remote
                // values are fetched from the provider each time.
                if (domainId.Equals(kernel.DomainId))
                {
                    if (currentTKData.registeredInformations.ContainsKey(infoId))
                    {
                        information = currentTKData.registeredInformations[infoId].Value;
                    }
                }
                else
                {
                    information = remoteInformationProvider.GetRemoteInformation(domainId, infoId);
                }

            }

            return information;
        }

        public string GetDomainInformationList(string domainId)
        {
            string informationList;

            lock (this)
            {
                if (domainId.Equals(kernel.DomainId))
                {
                    // The local list is built from currentTKData, so it shows the snapshot while
                    // blocked.
                    XmlDocument doc = BuildInformationListDocument(currentTKData.registeredInformations.Keys);

                    informationList = doc.InnerXml;
                }
                else
                {
                    informationList = remoteInformationProvider.GetRemoteInformationList(domainId);
                }
            }

            return informationList;
        }

        /// <summary>
        /// Duplicate ids are ignored. The information goes into workingData, so while blocked,
        /// readers do not see it and its local list notification is suppressed; the unblock diff
        /// then reports it as added.
        /// </summary>
        public void RegisterInformation(Information informationToRegister)
        {
            lock (this)
            {
                string informationId = informationToRegister.Id;

                if (!workingData.registeredInformations.ContainsKey(informationId))
                {
                    workingData.registeredInformations.Add(informationId, informationToRegister);
                    // From here on, value changes of the information arrive through
                    // DomainInformation_InformationChanged.
                    informationToRegister.InformationChangedEvent += new InformationChangedEventHandler(DomainInformation_InformationChanged);

                    List<string> added = new List<string>(new string[]{informationId});
                    List<string> removed = new List<string>();

                    NotifyDomainInformationsListChanged(kernel.DomainId, added, removed);

                    // Only public informations are offered to the remote side, through
                    // publicInformations and the public list.
                    if (informationToRegister.Visibility == InformationVisibility.Public)
                    {
                        workingData.publicInformations.Add(informationId, informationToRegister);
                        // Public informations start with no remote subscriptions.
                        workingData.publicSubscriptions.Add(informationId, 0L);

                        NotifyPublicInformationsListChanged();
                    }
                }
            }
        }

        public bool SubscribeToDomainInformationChange(string domainId, string infoId, IInformationSubscriber subscriber)
        {
            bool result = false;

            lock (this)
            {
                // While blocked, the subscriber is also added to the snapshot so both sets stay in
                // step.
                workingData.SubscribeToDomainInformationChange(domainId, infoId, subscriber);
                if (notificationsAreBlocked)
                {
                    backupData.SubscribeToDomainInformationChange(domainId, infoId, subscriber);
                }

                // Only remote subscriptions go through the provider; for the local domain the
                // result stays false.
                if (domainId.Equals(kernel.DomainId) == false)
                {
                    result = remoteInformationProvider.SubscribeToRemoteInformationChange(domainId, infoId);
                }
            }

            return result;
        }

        public void UnregisterInformation(string infoId)
        {
            lock (this)
            {
                // Removes local subscribers, the public counter, the public entry and then the
                // registered entry, each with its own notification; an unknown id changes nothing.
                if (workingData.localSubscribers.ContainsKey(kernel.DomainId))
                {
                    Dictionary<string, List<IInformationSubscriber>> infoList = workingData.localSubscribers[kernel.DomainId];

                    if (infoList.ContainsKey(infoId))
                    {
                        infoList.Remove(infoId);
                    }
                }

                if (workingData.publicSubscriptions.ContainsKey(infoId))
                {
                    workingData.publicSubscriptions.Remove(infoId);
                }

                if (workingData.publicInformations.ContainsKey(infoId))
                {
                    workingData.publicInformations.Remove(infoId);

                    // Sent only when the id was public.
                    NotifyPublicInformationsListChanged();
                }

                if (workingData.registeredInformations.ContainsKey(infoId))
                {
                    workingData.registeredInformations.Remove(infoId);

                    List<string> added = new List<string>();
                    List<string> removed = new List<string>(new string[] { infoId });

                    // Removal is reported for the local domain and, when unblocked, drops the id
                    // from subscriber lists.
                    NotifyDomainInformationsListChanged(kernel.DomainId, added, removed);
                }
            }
        }

        public void UnregisterInformations(IArchitectureElement owner)
        {
            lock (this)
            {
                // The block gathers the per-id notifications of the loop below into a single diff,
                // reported by the closing AllowNotifications(true).
                AllowNotifications(false);

                // Ids are gathered first because removing from registeredInformations while
                // enumerating it would throw InvalidOperationException.
                List<string> informationsToUnregister = new List<string>();

                foreach (Information information in workingData.registeredInformations.Values)
                {
                    // Owners are matched by reference.
                    if (information.Owner == owner)
                    {
                        informationsToUnregister.Add(information.Id);
                    }
                }

                foreach (string informationId in informationsToUnregister)
                {
                    UnregisterInformation(informationId);
                }

                AllowNotifications(true);
            }
        }

        public bool UnsubscribeFromDomainInformationChange(string domainId, string infoId, IInformationSubscriber subscriber)
        {
            // Starts true, so unsubscribing in the local domain always reports success.
            bool result = true;

            lock (this)
            {
                workingData.UnsubscribeFromDomainInformationChange(domainId, infoId, subscriber);

                if (notificationsAreBlocked)
                {
                    backupData.UnsubscribeFromDomainInformationChange(domainId, infoId, subscriber);
                }

                // The remote unsubscription result comes from the provider.
                if (domainId.Equals(kernel.DomainId) == false)
                {
                    result = remoteInformationProvider.UnsubscribeToRemoteInformationChange(domainId, infoId);
                }
            }

            return result;
        }

        public void UnsubscribeInformationChanges(IArchitectureElement owner)
        {
            lock (this)
            {
                // Applied to the snapshot too while blocked, like the other subscription changes.
                workingData.UnsubscribeInformationChanges(owner);

                if (notificationsAreBlocked)
                {
                    backupData.UnsubscribeInformationChanges(owner);
                }
            }
        }

        public string GetDtmId()
        {
            // Passed straight to the provider without taking the lock.
            return remoteInformationProvider.GetDtmID();
        }

        #endregion
    }
}
