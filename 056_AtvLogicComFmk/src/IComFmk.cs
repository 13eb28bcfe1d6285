using System.Globalization;

namespace AtvLogicComFmk
{
    /// <summary>
    /// IComFmk interface
    /// </summary>
    public interface IComFmk
    {
        /// <summary>
        /// Execute Command
        /// </summary>
        /// <param name="commandId"></param>
        /// <returns></returns>
        bool ExecuteCommandMenu(string commandId);

        /// <summary>
        /// Change Culture
        /// </summary>
        /// <param name="cultureInfo"></param>
        void ChangeUICulture(CultureInfo cultureInfo);

        #region Atv320 and Atv12 Logic
        /// <summary>
        /// Can download Drive
        /// </summary>
        /// <returns></returns>
        bool CanDownload();

        /// <summary>
        /// After Download
        /// </summary>
        /// <returns></returns>
        bool AfterDownload();

        /// <summary>
        /// Download Drive
        /// </summary>
        /// <returns></returns>
        object[] DownloadDrive(object[] arguments);

        /// <summary>
        /// Can upload drive
        /// </summary>
        /// <returns></returns>
        bool CanUpload();

        /// <summary>
        /// After Upload
        /// </summary>
        /// <returns></returns>
        bool AfterUpload();

        /// <summary>
        /// Upload Drive
        /// </summary>
        /// <returns></returns>
        object[] UploadDrive(object[] arguments);

        /// <summary>
        /// After Export
        /// </summary>
        /// <returns></returns>
        bool AfterExport();

        /// <summary>
        /// After Import
        /// </summary>
        /// <returns></returns>
        bool AfterImport();

        /// <summary>
        /// Can export
        /// </summary>
        /// <returns></returns>
        bool CanExport();

        /// <summary>
        /// Can import
        /// </summary>
        /// <returns></returns>
        bool CanImport();

        /// <summary>
        /// If the Atv320 and Atv12 Logic exists
        /// </summary>
        /// <returns></returns>
        bool IfProgramExists();

        /// <summary>
        ///  If function is executed
        /// </summary>
        /// <returns></returns>
        bool IsFunctionExecuted();

        /// <summary>
        /// To remove a configuration
        /// </summary>
        /// <returns></returns>
        bool RemoveAll();

        #endregion
    }
}
