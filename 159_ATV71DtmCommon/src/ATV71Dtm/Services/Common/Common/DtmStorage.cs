namespace ATV71Dtm.Services.Common.Common
{
    /// <summary>
    /// The data a DTM keeps for its services.
    /// </summary>
    public static class DtmStorage
    {
        /// <summary>
        /// Creates a data item the first time it is asked for.
        /// </summary>
        public interface IDataParameterLessCreator
        {
            object CreateData();
        }
    }
}
