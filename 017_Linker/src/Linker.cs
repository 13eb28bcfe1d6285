/*
 * Keeps a two-way record between caller-supplied object ids and attributes resolved from
 * parameters-manager ports, and forwards attribute value changes to the owning ILinkerOwner. A
 * path string is resolved to an attribute through a port map keyed by port id. That map is filled
 * from the kernel's ParametersManagerBrick elements and rebuilt when a path names an unknown port
 * or a port raises its releasing event. Register, unregister and release handling keep
 * objectIdToAttributeMap and attributeToObjectIdMap in step under one lock, and each link
 * subscribes OnAttributeChanged to its attribute's ValueChanged event. Unload, also run from the
 * finalizer, drops all links and port subscriptions and releases the owner and kernel.
 */
namespace Linker
{
    using ArchitectureLayer.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using System.Collections.Generic;

    /// <summary>
    /// Class Linker.
    /// Implements the <see cref="Linker.ILinker" />
    /// </summary>
    /// <seealso cref="ILinker" />
    public class Linker : ILinker
    {
        /// <summary>
        /// Each object id maps to exactly one attribute; RegisterLink ignores a second registration
        /// of the same id, so the first link stays in place.
        /// </summary>
        private readonly Dictionary<object, IAttribute> objectIdToAttributeMap;

        /// <summary>
        /// Reverse index from an attribute to every object id linked to it, used to fan out one
        /// change notification and to purge links by parameters manager.
        /// </summary>
        private readonly Dictionary<IAttribute, List<object>> attributeToObjectIdMap;

        private ILinkerOwner linkerOwner;

        private IKernel kernel;

        /// <summary>
        /// Ports keyed by PMId, each holding a subscription to this instance's
        /// OnParametersManagerReleasing, so entries are unsubscribed before the map is cleared.
        /// </summary>
        private Dictionary<string, IParametersManagerPort> parameterManagerPortMap = new Dictionary<string, IParametersManagerPort>();

        /// <summary>
        /// Guards both link maps in register, unregister and release handling; ChangeModelData,
        /// GetLinkedAttribute and OnAttributeChanged read the maps without taking it.
        /// </summary>
        private object locker = new object();

        public Linker(ILinkerOwner linkerOwner, IKernel kernel)
        {
            this.linkerOwner = linkerOwner;
            this.kernel = kernel;
            this.objectIdToAttributeMap = new Dictionary<object, IAttribute>();
            this.attributeToObjectIdMap = new Dictionary<IAttribute, List<object>>();
            // Fills the port map at construction, so RegisterLink calls made right away can
            // resolve against the ports the kernel already exposes.
            this.RefreshParameterManagerPortMap();
        }

        ~Linker()
        {
            this.Unload();
        }

        public void RefreshParameterManagerPortMap()
        {
            // Unhooks from every current port first, so rebuilding does not leave a second handler
            // on ports that are still present.
            foreach (KeyValuePair<string, IParametersManagerPort> item in this.parameterManagerPortMap)
            {
                item.Value.ParametersManagerReleasing -= this.OnParametersManagerReleasing;
            }

            this.parameterManagerPortMap.Clear();

            IEnumerable<ParametersManagerBrick> parametersManagerBricks = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
            foreach (ParametersManagerBrick item in parametersManagerBricks)
            {
                item.parameterManagerPort.ParametersManagerReleasing += this.OnParametersManagerReleasing;
                // Dictionary.Add throws if two bricks report the same PMId, since the map holds
                // one port per id.
                this.parameterManagerPortMap.Add(item.parameterManagerPort.PMId, item.parameterManagerPort);
            }
        }

        /// <summary>
        /// Called by a port as it goes away: attributes whose PMId matches the releasing port's Id
        /// are unhooked from ValueChanged and removed from both maps, then the port map is rebuilt
        /// from the kernel.
        /// </summary>
        private void OnParametersManagerReleasing(IParametersManagerPort releasingPMprovider)
        {
            lock (this.locker)
            {
                // purge objectIdToAttributeMap and attributeToObjectIdMap
                List<IAttribute> toRemove = new List<IAttribute>();

                // Keys are collected into a separate list first because a Dictionary cannot be
                // modified while it is being enumerated.
                foreach (KeyValuePair<IAttribute, List<object>> pair in this.attributeToObjectIdMap)
                {
                    if (pair.Key.PMId == releasingPMprovider.Id)
                    {
                        toRemove.Add(pair.Key);
                    }
                }

                foreach (IAttribute item in toRemove)
                {
                    item.ValueChanged -= this.OnAttributeChanged;

                    foreach (object itemValue in this.attributeToObjectIdMap[item])
                    {
                        // Drops only the forward entry that still points at this attribute, which
                        // frees that id to be registered again.
                        if (this.objectIdToAttributeMap[itemValue] == item)
                        {
                            this.objectIdToAttributeMap.Remove(itemValue);
                        }
                    }

                    this.attributeToObjectIdMap.Remove(item);
                }

                toRemove.Clear();
                // The rebuild re-subscribes every port the kernel still lists and leaves out any
                // it no longer returns.
                this.RefreshParameterManagerPortMap();
            }
        }

        /// <summary>
        /// Resolves a path to an attribute. The part before "|MDL" is the port key, and everything
        /// after the "|" goes to that port's GetElement. For "ATB1|MDL/a", IndexOf gives 4, so the
        /// key is "ATB1" and the element path is "MDL/a". It returns null when the path lacks "ATB"
        /// or no port matches.
        /// </summary>
        private IAttribute GetData(string dataPath)
        {
            int control = 1;

            IAttribute linkedAttribute = null;

            if (control != 0 && dataPath.Contains("ATB"))
            {
                string valueToParse = dataPath;
                int indexMDL = valueToParse.IndexOf("|MDL");
                var data = valueToParse.Substring(indexMDL + 1, valueToParse.Length - indexMDL - 1);

                valueToParse = valueToParse.Substring(0, indexMDL);

                // An unknown port key triggers one rebuild from the kernel, so ports added after
                // construction can still be found; if the key is still missing, null is returned.
                if (!this.parameterManagerPortMap.ContainsKey(valueToParse))
                {
                    this.RefreshParameterManagerPortMap();
                }

                if (this.parameterManagerPortMap.ContainsKey(valueToParse))
                {
                    linkedAttribute = (IAttribute)this.parameterManagerPortMap[valueToParse].GetElement(data);
                }
            }

            return linkedAttribute;
        }

        /// <summary>
        /// Registers a link on a model's data.
        /// The new link will be recorded in this.objectIdToAttributeMap and this.attributeToObjectIdMap.
        /// It will also register the OnAttributeChanged callback on this data attribute.
        /// </summary>
        /// <param name="objectId">The object's ID that will be linked to the data.</param>
        /// <param name="globalDataPath">The data path (ATB | MDL...)</param>
        public void RegisterLink(object objectId, string globalDataPath)
        {
            lock (this.locker)
            {
                IAttribute linkedAttribute = this.GetData(globalDataPath);

                // A null attribute or an already linked id makes the call a no-op, and the owner
                // gets no notification.
                if (linkedAttribute != null && !this.objectIdToAttributeMap.ContainsKey(objectId))
                {
                    this.objectIdToAttributeMap.Add(objectId, linkedAttribute);

                    // If the attribute is not yet in the collection, then we add a new key to the dictionnary.
                    // Else, we just add the new objectId to the (existing) list.
                    if (!this.attributeToObjectIdMap.ContainsKey(linkedAttribute))
                    {
                        this.attributeToObjectIdMap.Add(linkedAttribute, new List<object>());
                    }

                    // Subscribes once per registration, so an attribute linked to n ids carries n
                    // subscriptions, and UnRegisterLink removes one per call.
                    linkedAttribute.ValueChanged += this.OnAttributeChanged;

                    this.attributeToObjectIdMap[linkedAttribute].Add(objectId);
                    // The owner receives the current value at once, so it matches the model before
                    // any change event fires.
                    this.linkerOwner.NotificationLinkedDataHasChanged(objectId, linkedAttribute.AsObject());
                }
            }
        }

        /// <summary>
        /// UnRegisters all links between models objects (Gate, ...) and data.
        /// </summary>
        public void UnRegisterAllLinks()
        {
            lock (this.locker)
            {
                // Per-entry handling here is what removes one ValueChanged subscription per link;
                // both maps are emptied after the loop.
                foreach (KeyValuePair<object, IAttribute> kp in this.objectIdToAttributeMap)
                {
                    IAttribute linkedAttribute = kp.Value;
                    if (this.attributeToObjectIdMap.ContainsKey(linkedAttribute))
                    {
                        linkedAttribute.ValueChanged -= this.OnAttributeChanged;
                        this.attributeToObjectIdMap[linkedAttribute].Remove(kp.Key);
                        if (this.attributeToObjectIdMap[linkedAttribute].Count == 0)
                        {
                            this.attributeToObjectIdMap.Remove(linkedAttribute);
                        }
                    }
                }

                this.objectIdToAttributeMap.Clear();

                this.attributeToObjectIdMap.Clear();
            }
        }

        /// <summary>
        /// UnRegisters a link between a model's object (Gate, ...) and a data.
        /// </summary>
        /// <param name="objectToUnLink">The object that needs to be unlinked.</param>
        public void UnRegisterLink(object objectToUnLink)
        {
            lock (this.locker)
            {
                if (this.objectIdToAttributeMap.ContainsKey(objectToUnLink))
                {
                    IAttribute linkedAttribute = this.objectIdToAttributeMap[objectToUnLink];
                    if (this.attributeToObjectIdMap.ContainsKey(linkedAttribute))
                    {
                        linkedAttribute.ValueChanged -= this.OnAttributeChanged;
                        this.attributeToObjectIdMap[linkedAttribute].Remove(objectToUnLink);
                        if (this.attributeToObjectIdMap[linkedAttribute].Count == 0)
                        {
                            this.attributeToObjectIdMap.Remove(linkedAttribute);
                        }
                    }

                    this.objectIdToAttributeMap.Remove(objectToUnLink);
                }
            }
        }

        public void Unload()
        {
            // Links are cleared first, so no attribute keeps a ValueChanged subscription pointing
            // at this instance.
            this.UnRegisterAllLinks();
            foreach (KeyValuePair<string, IParametersManagerPort> item in this.parameterManagerPortMap)
            {
                item.Value.ParametersManagerReleasing -= this.OnParametersManagerReleasing;
            }

            this.parameterManagerPortMap.Clear();

            this.linkerOwner = null;
            this.kernel = null;
        }

        /// <summary>
        /// Fans one attribute change out to every object id linked to that attribute, passing the
        /// attribute's current value as an object to the owner.
        /// </summary>
        public void OnAttributeChanged<T>(T sender, IAttribute attribute)
        {
            T previousSender = sender;

            if (this.attributeToObjectIdMap.ContainsKey(attribute))
            {
                foreach (T objectId in this.attributeToObjectIdMap[attribute])
                {
                    if (sender == null || previousSender != null)
                    {
                        this.linkerOwner.NotificationLinkedDataHasChanged(objectId, attribute.AsObject());
                    }
                }
            }
        }

        private bool IsObjectsEquals<T>(T object1, T object2)
        {
            return object1.Equals(object2);
        }

        /// <summary>
        /// Changes the model's datum for a specific Model's object (link).
        /// The call will be transmitted to the desired model throw the ParametersManager.
        /// </summary>
        /// <param name="objectId">The model's object (Gate, ...) that contain the data that needs to be changed.</param>
        /// <param name="value">The new value that needs to be set in the model</param>
        public void ChangeModelData<T>(object objectId, T value)
        {
            // Ids with no link are ignored; otherwise the id and the value are both handed to the
            // linked attribute's ChangeFrom.
            if (this.objectIdToAttributeMap.ContainsKey(objectId))
            {
                IAttribute linkedAttribute = this.objectIdToAttributeMap[objectId];
                linkedAttribute.ChangeFrom(objectId, value);
            }
        }

        /// <summary>
        /// Gets the Datum of a linked object.
        /// </summary>
        /// <param name="linkedObject">The object that is linked.</param>
        /// <returns>The datum.</returns>
        public IAttribute GetLinkedAttribute(object linkedObject)
        {
            // Returns null for an object that has no link.
            IAttribute linkedAttribute = null;
            if (this.objectIdToAttributeMap.ContainsKey(linkedObject))
            {
                linkedAttribute = this.objectIdToAttributeMap[linkedObject];
            }

            return linkedAttribute;
        }
    }
}
