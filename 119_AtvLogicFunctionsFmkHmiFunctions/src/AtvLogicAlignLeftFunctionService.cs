using RENLAVO.SysDev.Device;

using AtvLogicComFmk;

using ArchitectureLayer.Kernel;
using ArchitectureLayer.Architecture;

namespace AtvLogicFunctionsFmkHmi.Functions.AlignTool
{    
    /// <summary>
    /// Classe d'implémentation de la fonction d'alignement à droite
    /// </summary>
    public class AtvLogicAlignRightFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        /// <summary>
        /// The brick path is copied into every command class in this file, and the copies must stay
        /// identical.
        /// </summary>
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicAlignRightFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicAlignRightFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicAlignRightFunctionService(IArchitectureElement serviceOwner)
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
            // The lookup path has to match the path under which the communication brick is
            // registered with the kernel. Every command in this file uses the same string, so a
            // change here must be made in all of them.
            AtvLogicComFmkBrick atvLogicComFmkBrick = kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(AtvLogicBrickPath, kernel.DomainId));

            // The brick may be absent, for example when the drive module is not loaded. The
            // command then reports failure without showing a message.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // The brick can exist before its manager is set, and the error message treats that as
            // an uninitialized brick. This check has to come before the call below, or a missing
            // manager would raise an exception instead of returning false.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The command identifier sent here is functionModelId. This class hands
            // FunctionModelIdConstant to the base as the function model identifier, so renaming
            // that constant changes which menu command the manager receives. The manager's result
            // is returned unchanged as the command's success.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction d'alignement au bas
    /// </summary>
    public class AtvLogicAlignBottomFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicAlignBottomFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicAlignBottomFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicAlignBottomFunctionService(IArchitectureElement serviceOwner)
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
            // The same brick path is used as for the other commands in this file, so all of them
            // act on one shared communication component.
            AtvLogicComFmkBrick atvLogicComFmkBrick = kernel.ElementsProvider.GetElement<AtvLogicComFmkBrick>(string.Format(AtvLogicBrickPath, kernel.DomainId));

            // A missing brick makes the bottom-align command fail silently with a false result.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // The manager is checked only after the brick has been found, because reading it from
            // a null brick would throw.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The bottom-align identifier travels to the manager as the menu command name.
            // Whatever the manager returns becomes the command's result.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction d'alignement au centre
    /// </summary>
    public class AtvLogicAlignCenterFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        /// <summary>
        /// This path must name the same element as in the other commands. A typo here would make
        /// only this command fail, and it would fail without any message.
        /// </summary>
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicAlignCenterFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicAlignCenterFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicAlignCenterFunctionService(IArchitectureElement serviceOwner)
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

            // A null brick ends the center-align command with false, and no error is shown.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // An error is logged only when the brick exists but its manager is missing.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The center-align identifier is sent as the menu command, so the manager must
            // recognise this exact string.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction d'alignement au milieu
    /// </summary>
    public class AtvLogicAlignMiddleFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        /// <summary>
        /// This path is the same shared brick path as in the other commands in this file.
        /// </summary>
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicAlignMiddleFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicAlignMiddleFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicAlignMiddleFunctionService(IArchitectureElement serviceOwner)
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

            // A missing brick gives a silent false result for the middle-align command.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // A manager that is not yet initialized is reported through Message.Error and returns
            // false, before any command is sent.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The middle-align identifier is forwarded unchanged as the menu command name.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction d'alignement au haut
    /// </summary>
    public class AtvLogicAlignTopFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        /// <summary>
        /// The top-align command looks up the same shared brick path.
        /// </summary>
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicAlignTopFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicAlignTopFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicAlignTopFunctionService(IArchitectureElement serviceOwner)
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

            // Without the brick, the top-align command returns false and shows no message.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // This check must stay ahead of the call below, which dereferences the manager.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The manager receives the top-align identifier and decides the outcome.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction de mise au premier plan
    /// </summary>
    public class AtvLogicBringToFrontFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        /// <summary>
        /// This path must match the registered brick for the bring-to-front command to find its
        /// target.
        /// </summary>
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicBringToFrontFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicBringToFrontFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicBringToFrontFunctionService(IArchitectureElement serviceOwner)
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

            // A missing brick makes bring-to-front fail quietly.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // A missing manager is logged and the command fails before anything is sent.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The bring-to-front identifier is sent as the command, and its result is returned as
            // is.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction de mise en arrière-plan
    /// </summary>
    public class AtvLogicSendToBackFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        /// <summary>
        /// This is the same brick path as for bring-to-front, so both stacking commands go through
        /// one manager.
        /// </summary>
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicSendToBackFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicSendToBackFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicSendToBackFunctionService(IArchitectureElement serviceOwner)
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

            // Without the brick, send-to-back returns false and no error is shown.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // The manager has to be present before it can be called, otherwise an exception would
            // be thrown.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The send-to-back identifier is passed to the manager as the menu command.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction d'espace vertical
    /// </summary>
    public class AtvLogicVerticalSpacingFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        /// <summary>
        /// The spacing commands share this brick path with the alignment commands.
        /// </summary>
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicVerticalSpacingFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicVerticalSpacingFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicVerticalSpacingFunctionService(IArchitectureElement serviceOwner)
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

            // A missing brick ends vertical spacing with a silent false result.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // A null manager is logged as an uninitialized brick, and the command fails.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The vertical-spacing identifier is forwarded, and the manager's result decides
            // success.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction d'espace horizontal
    /// </summary>
    public class AtvLogicHorizontalSpacingFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        /// <summary>
        /// Horizontal spacing uses the same shared brick path.
        /// </summary>
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicHorizontalSpacingFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicHorizontalSpacingFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicHorizontalSpacingFunctionService(IArchitectureElement serviceOwner)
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

            // Without the brick, horizontal spacing returns false and shows no message.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // The manager check must come before the call below, which uses it.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The horizontal-spacing identifier is sent as the menu command.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }

    /// <summary>
    /// Classe d'implémentation de la fonction d'alignement à gauche
    /// </summary>
    public class AtvLogicAlignLeftFunctionService : FunctionService
    {
        #region Constantes

        private const string AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";
        /// <summary>
        /// Left alignment also resolves the shared communication brick through this path.
        /// </summary>
        private const string AtvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

        /// <summary>
        /// Identifiant de la fonction a lier au service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string FunctionModelIdConstant = "AtvLogicAlignLeftFunctionService";

        /// <summary>
        /// Identifiant du service créé ( doit être le même que celui associé a la fonction in the Function Registry )
        /// </summary>
        public const string ServiceIdConstant = "AtvLogicAlignLeftFunctionService";

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceOwner">Propriétaire du service</param>
        public AtvLogicAlignLeftFunctionService(IArchitectureElement serviceOwner)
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

            // A missing brick ends left alignment with false and no message.
            if(atvLogicComFmkBrick == null)
            {
                return false;
            }

            // A missing manager is logged, and the call below is skipped.
            if(atvLogicComFmkBrick.ComFmkManager == null)
            {
                Message.Error(this, ComFmkNotNullMessage);
                return false;
            }

            // The left-align identifier is passed to the manager, which must recognise it. Its
            // result is returned as the command's success.
            return atvLogicComFmkBrick.ComFmkManager.ExecuteCommandMenu(functionModelId);
        }
    }
}
