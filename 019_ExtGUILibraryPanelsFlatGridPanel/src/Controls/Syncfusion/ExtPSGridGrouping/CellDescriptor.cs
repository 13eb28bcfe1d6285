using ParametersManager.Valorizations.Parameters;

namespace ExtGUILibrary.Controls.Syncfusion.ExtPSGridGrouping
{
    /// <summary>
    /// The parameter behind a grid row. RowId is "groupPath|PRM#localId".
    /// </summary>
    public class CellDescriptor
    {
        public CellDescriptor(string rowId, string localId, IParameter parameter)
        {
            RowId = rowId;
            LocalId = localId;
            Parameter = parameter;
        }

        /// <summary>
        /// The setters are private and set only by the constructor, so a descriptor does not change
        /// after creation.
        /// </summary>
        public string RowId { get; private set; }
        public string LocalId { get; private set; }
        public IParameter Parameter { get; private set; }
    }
}
