namespace ArchitectureLayer.Architecture.States
{
    /// <summary>
    /// IHM architecture functions enumeration
    /// </summary>
    public enum Functions
    {
        /// <summary>
        /// Initialize function
        /// </summary>
        ArchiLayer_Initialize,

        /// <summary>
        /// Gets section information froomthe DTM
        /// </summary>
        ArchiLayer_GetInformationProvider,

        /// <summary>
        /// GetServiceProvider function
        /// </summary>
        ArchiLayer_GetServiceProvider,

        /// <summary>
        /// GetDataToSave function
        /// </summary>
        ArchiLayer_GetDataToSave,

        /// <summary>
        /// SetDataToLoad function
        /// </summary>
        ArchiLayer_SetDataToLoad,

        /// <summary>
        /// PrepareToRelease function
        /// </summary>
        ArchiLayer_PrepareToRelease,

        /// <summary>
        /// UpdateDynamicModules function
        /// </summary>
        ArchiLayer_UpdateDynamicModules,

        /// <summary>
        /// ExecuteInternalService function
        /// </summary>
        IInternalServicesProvider_ExecuteInternalService,

        /// <summary>
        /// GetGraphicalServiceScreen function
        /// </summary>
        IInternalServicesProvider_GetGraphicalServiceScreen,

        /// <summary>
        /// StartDomainAction function
        /// </summary>
        IServicesManager_StartDomainAction
    }
}
