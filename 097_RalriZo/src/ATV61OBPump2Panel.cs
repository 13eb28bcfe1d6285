using System.Collections.Generic;
using System.Windows.Forms;

using ParametersManager;
using GUILibraryInterfaces;
using ArchitectureLayer;

namespace RalriZo
{
    #region class ComboData
    /// <summary>
    /// /// Class to wrap ComboBox to control the setting the selectedIndex via iPar
    /// </summary>
    internal class ComboData
    {
        /// <summary>
        /// Holds no logic; it only keeps a drop-down list with the text entries and binding manager
        /// used to set its selection, so every field stays public and assignable later.
        /// </summary>
        public System.Windows.Forms.ComboBox combo;
        public List<string> list;
        public CurrencyManager currencyManager;
        /// <summary>
        /// Stores the references as given, with no null checks.
        /// </summary>
        public ComboData(ComboBox combobox, List<string> dataList, CurrencyManager bindingManager)
        {
            this.combo = combobox;
            this.list = dataList;
            this.currencyManager = bindingManager;
        }
    }
    #endregion
    #region class ComboIdentifier
    /// <summary>
    /// /// Class to wrap ComboBox name to try to match to the Enumerated list with legacy values
    /// </summary>
    internal class ComboIdentifier
    {
        public System.Windows.Forms.ComboBox combo;
        /// <summary>
        /// Starts empty, but the constructor overwrites it, even with null.
        /// </summary>
        public string identifier = string.Empty;
        public ComboIdentifier(ComboBox comboBox, string identifierString)
        {
            combo = comboBox;
            identifier = identifierString;
        }
    }
    #endregion
}
