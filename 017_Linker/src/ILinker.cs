namespace Linker
{
    using ParametersManager.Valorizations.Attributes;

    /// <summary>
    /// Keeps links between display objects and parameter attributes, and relays value changes in
    /// both directions.
    /// </summary>
    public interface ILinker
    {
        /// <summary>
        /// Registers a link on a model's data.
        /// The new link will be recorded in this.objectIdToAttributeMap and this.attributeToObjectIdMap.
        /// It will also register the OnAttributeChanged callback on this data attribute.
        /// </summary>
        /// <param name="objectId">The object's ID that will be linked to the data.</param>
        /// <param name="globalDataPath">The data path (ATB | MDL...)</param>
        void RegisterLink(object objectId, string globalDataPath);

        /// <summary>
        /// UnRegisters a link between a model's object (Gate, ...) and a data.
        /// </summary>
        /// <param name="objectToUnLink">The object that needs to be unlinked.</param>
        void UnRegisterLink(object objectToUnLink);

        /// <summary>
        /// UnRegisters all links between model's objects (Gate, ...) and data.
        /// </summary>
        void UnRegisterAllLinks();

        /// <summary>
        /// Changes the model's datum for a specific Model's object (link).
        /// The call will be transmitted to the desired model throw the ParametersManager.
        /// </summary>
        /// <param name="objectToLink">The model's object (Gate, ...) that contain the data that needs to be changed.</param>
        /// <param name="NewValue">The new value that needs to be set in the model</param>
        void ChangeModelData<T>(object objectToLink, T NewValue);

        /// <summary>
        /// Gets the Datum of a linked object.
        /// </summary>
        /// <param name="linkedObject">The object that is linked.</param>
        /// <returns>The datum.</returns>
        IAttribute GetLinkedAttribute(object linkedObject);

        /// <summary>
        /// Re-reads the available parameter managers from the kernel and resubscribes to their
        /// release events.
        /// </summary>
        void RefreshParameterManagerPortMap();

        /// <summary>
        /// Removes all links and event subscriptions and detaches from the owner and kernel.
        /// </summary>
        void Unload();
    }

    /// <summary>
    /// Receives the new value of a linked attribute for each linked object.
    /// </summary>
    public interface ILinkerOwner
    {
        void NotificationLinkedDataHasChanged(object objectId, object newValue);
    }
}
