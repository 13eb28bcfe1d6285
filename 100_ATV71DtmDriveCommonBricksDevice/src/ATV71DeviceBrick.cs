/*
 * Declares a device brick that, once initialized, registers a fixed table of pairs of function
 * paths with a FunctionsManagerTools instance and withdraws the same pairs before release. Six
 * paths are built here once, each from an MDL node naming a functions model and a CFG node naming
 * a function; the password, factory settings and multi configuration paths come from their own
 * types. OnPostInitialize obtains the tools from the Kernel, initializes them and then links the
 * pairs. BeforeRelease unlinks them, releases the tools and only then hands over to the base
 * class. The link and unlink methods must stay in step, pair for pair, so every registration made
 * at start is withdrawn at the end.
 */
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;

namespace ATV71Dtm.Drive.Common.Bricks.Device
{
    /// <summary>
    /// Adds the function pairing table to the base DeviceBrick life cycle; subclasses can read the
    /// path fields and the tools property, while the table itself is fixed inside the two protected
    /// link and unlink methods.
    /// </summary>
    public class ATV71DeviceBrick : DeviceBrick
    {
        /// <summary>
        /// Model id used as the MDL node of the Protection, Autotune and Personalization paths.
        /// </summary>
        private const string _DriveFunctionsModelId = "DEV#DriveFunctions";
        /// <summary>
        /// Model id used as the MDL node of the RefreshConfiguration, Connect and Disconnect paths.
        /// </summary>
        private const string _SystemFunctionsModelId = "SystemFunctions";
        /// <summary>
        /// Each function id becomes the CFG node of one path below, so changing one changes the
        /// path string passed in every link and unlink call that uses it.
        /// </summary>
        private const string _ProtectionFunctionId = "ATV71Protection";
        private const string _PersonalizationFunctionId = "PersonalisationServiceId";
        private const string _AutotuneFunctionId = "Autotune";
        private const string _RefreshConfigurationFunctionId = "RefreshConfiguration";
        private const string _ConnectFunctionId = "Connect";
        private const string _DisconnectFunctionId = "Disconnect";

        /// <summary>
        /// Static readonly, so each path is built once when the type is first used and is shared by
        /// all instances; this one joins the drive functions model node with the protection
        /// function node.
        /// </summary>
        protected static readonly string _ProtectionFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _DriveFunctionsModelId), ElementPath._CreateNode("CFG", _ProtectionFunctionId) });

        /// <summary>
        /// Same two-node shape as the path above, but under the system functions model, as are the
        /// Connect and Disconnect paths.
        /// </summary>
        protected static readonly string _RefreshConfigurationFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _SystemFunctionsModelId), ElementPath._CreateNode("CFG", _RefreshConfigurationFunctionId) });

        /// <summary>
        /// Autotune is the only path here that the table always passes as the first argument.
        /// </summary>
        protected static readonly string _AutotuneFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _DriveFunctionsModelId), ElementPath._CreateNode("CFG", _AutotuneFunctionId) });

        /// <summary>
        /// Appears only once in the table, as the second path of the last Autotune pair.
        /// </summary>
        protected static readonly string _PersonalizationFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _DriveFunctionsModelId), ElementPath._CreateNode("CFG", _PersonalizationFunctionId) });

        /// <summary>
        /// Connect and Disconnect appear only as the second path of their pairs and are never
        /// paired with themselves.
        /// </summary>
        protected static readonly string _ConnectFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _SystemFunctionsModelId), ElementPath._CreateNode("CFG", _ConnectFunctionId) });

        protected static readonly string _DisconnectFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _SystemFunctionsModelId), ElementPath._CreateNode("CFG", _DisconnectFunctionId) });

        /// <summary>
        /// Null until OnPostInitialize assigns it; any call through DtmFonctionsManagerTools before
        /// then throws a NullReferenceException.
        /// </summary>
        private FunctionsManagerTools fonctionsManagerTools;

        /// <summary>
        /// Read-only access for subclasses; within this class the backing field is assigned only in
        /// OnPostInitialize.
        /// </summary>
        protected FunctionsManagerTools DtmFonctionsManagerTools
        {
            get { return fonctionsManagerTools; }
        }

        /// <summary>
        /// Base initialization runs first, then the tools are fetched and initialized, and only
        /// then are pairs added, because linking goes through those tools.
        /// </summary>
        protected override void OnPostInitialize()
        {
            base.OnPostInitialize();

            // The Kernel is passed in so the tools instance is obtained for this brick's
            // environment rather than created here.
            fonctionsManagerTools = FunctionsManagerTools._GetFunctionsManagerTools(Kernel);
            // Initialize runs before LinkFunctionsToDeactivate so the tools are ready before the
            // first pair is added.
            DtmFonctionsManagerTools.Initialize();

            // Adds all forty pairs; moving this ahead of the two lines above would call through a
            // field that is still null.
            LinkFunctionsToDeactivate();
        }

        /// <summary>
        /// Undoes OnPostInitialize in reverse order: pairs are removed while the tools are still
        /// usable, then the tools are released, and the base class runs last.
        /// </summary>
        public override void BeforeRelease()
        {
            // Must precede Release, since every removal goes through the same tools instance.
            UnlinkFunctionsToDeactivate();
            DtmFonctionsManagerTools.Release();
            // Runs last, mirroring base.OnPostInitialize running first during initialization.
            base.BeforeRelease();
        }

        /// <summary>
        /// Registers forty pairs through AddFunctionPathToDisable, grouped under Note comments that
        /// each name one function. In the first six groups that function is the second argument and
        /// the first argument runs over the other functions. In the Autotune group, Autotune is the
        /// first argument and the second argument varies. FactorySettings, MultiConfiguration,
        /// RefreshConfiguration and Autotune also appear paired with themselves, while Protection,
        /// Connect and Disconnect do not.
        /// </summary>
        protected void LinkFunctionsToDeactivate()
        {
            // Note: Protection function
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, _ProtectionFunctionPath);
            // The three password paths lead off every group from here through Disconnect, always
            // in the order create, delete, change.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, _ProtectionFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, _ProtectionFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, _ProtectionFunctionPath);
            // RefreshConfiguration is paired with Protection here, but Protection is never passed
            // as a first argument anywhere in the table.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_RefreshConfigurationFunctionPath, _ProtectionFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, _ProtectionFunctionPath);

            // Note: FactorySettings function
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            // After the self pair above, this group lists the same first arguments as the
            // Protection group, except that FactorySettings takes the place it held there.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_RefreshConfigurationFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            // Together with the matching pairs in the MultiConfiguration and RefreshConfiguration
            // groups, FactorySettings, MultiConfiguration and RefreshConfiguration are each paired
            // with one another in both argument orders.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);

            // Note: MultiConfiguration function
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            // Like the FactorySettings group, this one opens with a self pair and then lists every
            // other non-Autotune function except Connect and Disconnect.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_RefreshConfigurationFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);

            // Note: RefreshConfiguration function
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_RefreshConfigurationFunctionPath, _RefreshConfigurationFunctionPath);
            // Six pairs, matching the shape of the FactorySettings and MultiConfiguration groups
            // above.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, _RefreshConfigurationFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, _RefreshConfigurationFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, _RefreshConfigurationFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, _RefreshConfigurationFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, _RefreshConfigurationFunctionPath);

            // Note: Connect function
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, _ConnectFunctionPath);
            // The Connect group has five pairs and does not include RefreshConfiguration.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, _ConnectFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, _ConnectFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, _ConnectFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, _ConnectFunctionPath);

            // Note: Disconnect function
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, _DisconnectFunctionPath);
            // Starts with the same five first arguments as the Connect group.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, _DisconnectFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, _DisconnectFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, _DisconnectFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, _DisconnectFunctionPath);
            // This pair is the only difference between the Disconnect and Connect groups.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_RefreshConfigurationFunctionPath, _DisconnectFunctionPath);

            // Note: Autotune function
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_AutotuneFunctionPath, _AutotuneFunctionPath);
            // From here the argument order is reversed relative to the earlier groups: Autotune
            // stays first and the second path changes on each line.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_AutotuneFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_AutotuneFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_AutotuneFunctionPath, _ProtectionFunctionPath);
            // Autotune is paired with Protection and Personalization, but not with
            // RefreshConfiguration, Connect or Disconnect.
            DtmFonctionsManagerTools.AddFunctionPathToDisable(_AutotuneFunctionPath, _PersonalizationFunctionPath);
        }

        /// <summary>
        /// Withdraws the same forty pairs, in the same groups and the same order, through
        /// RemoveFunctionPathToDisable. Any pair added to or dropped from LinkFunctionsToDeactivate
        /// has to be matched here with identical arguments in the same argument order, so that
        /// release withdraws exactly what initialization registered.
        /// </summary>
        protected void UnlinkFunctionsToDeactivate()
        {
            // Note: Protection function
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, _ProtectionFunctionPath);
            // Arguments are kept in the same order as at registration, with the function named in
            // the Note passed second.
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, _ProtectionFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, _ProtectionFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, _ProtectionFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_RefreshConfigurationFunctionPath, _ProtectionFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, _ProtectionFunctionPath);

            // Note: FactorySettings function
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            // Mirrors the FactorySettings group of the link method, including its self pair on the
            // line above.
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_RefreshConfigurationFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);

            // Note: MultiConfiguration function
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            // Mirrors the MultiConfiguration group of the link method, with the self pair removed
            // first.
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_RefreshConfigurationFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);

            // Note: RefreshConfiguration function
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_RefreshConfigurationFunctionPath, _RefreshConfigurationFunctionPath);
            // Mirrors the RefreshConfiguration group, with the self pair removed on the line
            // above.
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, _RefreshConfigurationFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, _RefreshConfigurationFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, _RefreshConfigurationFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, _RefreshConfigurationFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, _RefreshConfigurationFunctionPath);

            // Note: Connect function
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, _ConnectFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, _ConnectFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, _ConnectFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, _ConnectFunctionPath);
            // Five removals, matching the five pairs registered in the Connect group.
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, _ConnectFunctionPath);

            // Note: Disconnect function
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionCreatePassword._CreatePasswordFunctionPath, _DisconnectFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionDeletePassword._DeletePasswordFunctionPath, _DisconnectFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71Protection.ProtectionChangePassword._ChangePasswordFunctionPath, _DisconnectFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath, _DisconnectFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath, _DisconnectFunctionPath);
            // Sixth removal, matching the extra RefreshConfiguration pair registered only in the
            // Disconnect group.
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_RefreshConfigurationFunctionPath, _DisconnectFunctionPath);

            // Note: Autotune function
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_AutotuneFunctionPath, _AutotuneFunctionPath);
            // Autotune pairs are removed with Autotune still passed first, as they were
            // registered.
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_AutotuneFunctionPath, ATV71MultiConfiguration.ATV71MultiConfiguration._MultiConfigurationFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_AutotuneFunctionPath, ATV71FactorySettings.ATV71FactorySettingsFunction._FactorySettingsFunctionPath);
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_AutotuneFunctionPath, _ProtectionFunctionPath);
            // Matches the last registration; BeforeRelease releases the tools right after this
            // method returns.
            DtmFonctionsManagerTools.RemoveFunctionPathToDisable(_AutotuneFunctionPath, _PersonalizationFunctionPath);
        }
    }
}
