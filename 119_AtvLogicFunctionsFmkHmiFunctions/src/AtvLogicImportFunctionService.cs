using RENLAVO.SysDev.Device;

using AtvLogicComFmk;

using ArchitectureLayer.Kernel;
using ArchitectureLayer.Architecture;

namespace AtvLogicFunctionsFmkHmi.Functions
{
    /// <summary>
    /// Classe d'implémentation de la fonction d'import d'une application ATV Logic
    /// </summary>
    public class AtvLogicImportFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicImportFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicImportFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicImportFunctionService(IArchitectureElement serviceOwner)
            : base(FunctionModelIdConstant, ServiceIdConstant, serviceOwner)
        {
        }

        #endregion

        /// <summary>
        /// Méthode permettant d'exécuter la fonction
        /// </summary>
        /// <returns>Vrai si l'exécution à bien réussi, sinon faux</returns>
        protected override bool ExecuteFunction()
        {
            AtvLogicComFmkBrick atvLogicComFmkBrick = kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(AtvLogicBrickPath, kernel.DomainId));

            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The import identifier is sent as the menu command.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction d'export de l'application ATV Logic
    /// </summary>
    public class AtvLogicExportFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicExportFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicExportFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicExportFunctionService(IArchitectureElement serviceOwner)
            : base(FunctionModelIdConstant, ServiceIdConstant, serviceOwner)
        {
        }

        #endregion

        /// <summary>
        /// Méthode permettant d'exécuter la fonction
        /// </summary>
        /// <returns>Vrai si l'exécution à bien réussi, sinon faux</returns>
        protected override bool ExecuteFunction()
        {
            AtvLogicComFmkBrick atvLogicComFmkBrick = kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(AtvLogicBrickPath, kernel.DomainId));

            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The export identifier is sent as the menu command.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction de configuration de l'application
    /// </summary>
    public class AtvLogicConfigureFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicConfigureFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicConfigureFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicConfigureFunctionService(IArchitectureElement serviceOwner)
            : base(FunctionModelIdConstant, ServiceIdConstant, serviceOwner)
        {
        }

        #endregion

        /// <summary>
        /// Méthode permettant d'exécuter la fonction
        /// </summary>
        /// <returns>Vrai si l'exécution à bien réussi, sinon faux</returns>
        protected override bool ExecuteFunction()
        {
            AtvLogicComFmkBrick atvLogicComFmkBrick = kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(AtvLogicBrickPath, kernel.DomainId));

            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The configure identifier is sent as the menu command.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction des préférences de l'utilisateur
    /// </summary>
    public class AtvLogicPreferencesFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicPreferencesFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicPreferencesFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicPreferencesFunctionService(IArchitectureElement serviceOwner)
            : base(FunctionModelIdConstant, ServiceIdConstant, serviceOwner)
        {
        }

        #endregion

        /// <summary>
        /// Méthode permettant d'exécuter la fonction
        /// </summary>
        /// <returns>Vrai si l'exécution à bien réussi, sinon faux</returns>
        protected override bool ExecuteFunction()
        {
            AtvLogicComFmkBrick atvLogicComFmkBrick = kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(AtvLogicBrickPath, kernel.DomainId));

            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The preferences identifier is sent as the menu command.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction du mot de passe de l'application
    /// </summary>
    public class AtvLogicPassWordFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicPassWordFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicPassWordFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicPassWordFunctionService(IArchitectureElement serviceOwner)
            : base(FunctionModelIdConstant, ServiceIdConstant, serviceOwner)
        {
        }

        #endregion

        /// <summary>
        /// Méthode permettant d'exécuter la fonction
        /// </summary>
        /// <returns>Vrai si l'exécution à bien réussi, sinon faux</returns>
        protected override bool ExecuteFunction()
        {
            AtvLogicComFmkBrick atvLogicComFmkBrick = kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(AtvLogicBrickPath, kernel.DomainId));

            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The password identifier is sent as the menu command.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction de réinitialisation de l'ordre d'exécution
    /// </summary>
    public class AtvLogicResetExecutionOrderFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicResetExecutionOrderFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicResetExecutionOrderFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicResetExecutionOrderFunctionService(IArchitectureElement serviceOwner)
            : base(FunctionModelIdConstant, ServiceIdConstant, serviceOwner)
        {
        }

        #endregion

        /// <summary>
        /// Méthode permettant d'exécuter la fonction
        /// </summary>
        /// <returns>Vrai si l'exécution à bien réussi, sinon faux</returns>
        protected override bool ExecuteFunction()
        {
            AtvLogicComFmkBrick atvLogicComFmkBrick = kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(AtvLogicBrickPath, kernel.DomainId));

            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The reset execution order identifier is sent as the menu command.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction d'affichage de l'ordre d'exécution
    /// </summary>
    public class AtvLogicSetViewExecutionOrderFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicSetViewExecutionOrderFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicSetViewExecutionOrderFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicSetViewExecutionOrderFunctionService(IArchitectureElement serviceOwner)
            : base(FunctionModelIdConstant, ServiceIdConstant, serviceOwner)
        {
        }

        #endregion

        /// <summary>
        /// Méthode permettant d'exécuter la fonction
        /// </summary>
        /// <returns>Vrai si l'exécution à bien réussi, sinon faux</returns>
        protected override bool ExecuteFunction()
        {
            AtvLogicComFmkBrick atvLogicComFmkBrick = kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(AtvLogicBrickPath, kernel.DomainId));

            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The execution order view identifier is sent as the menu command.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }
}
