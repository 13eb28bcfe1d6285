using System.Collections.Generic;
using ArchitectureLayer.Architecture.ElementsProvider;

namespace ArchitectureLayer.Languages
{
    /// <summary>
    /// En attendant un service on met cet interface dans le module IHM
    /// </summary>
    public interface ILanguagesManager : IAccessible
    {
        /// <summary>
        /// Gets the available language IDs
        /// </summary>
        /// <returns>Available language IDs</returns>
        IEnumerable<int> GetSupportedLanguages();

        /// <summary>
        /// Change current language of indexed file
        /// </summary>
        /// <exception cref="ExceptionCurrentLanguageNotAvailable"></exception>
        /// <param name="languageId">Language ID</param>
        void SetCurrentLanguage(int languageId);

        /// <summary>
        /// Add language file
        /// </summary>
        /// <param name="ownerId">Owner unique ID</param>
        /// <param name="rulesPath">File paths list</param>
        void AddTranslationsFromFiles(string ownerId, string[] rulesPath);
        
        /// <summary>
        /// Add stream for a language
        /// </summary>
        /// <param name="languageId">Stream language</param>
        /// <param name="rulesBuffer">Stream containing the rules</param>
        /// <param name="ownerId">Owner unique ID</param>
        void AddTranslationsFromBuffer(int languageId, string rulesBuffer, string ownerId);

        /// <summary>
        /// Remove a language file for the current file or the indexed file
        /// </summary>
        /// <param name="ownerId">Owner unique ID</param>
        void RemoveTranslation(string ownerId);

        /// <summary>
        /// Activates the language manager once the architecture has been loaded.
        /// </summary>
        void Activate();

        /// <summary>
        /// Returns the current language as a string, while the other members of this interface use
        /// int language ids.
        /// </summary>
        string GetCurrentLanguageId();
    }
}
