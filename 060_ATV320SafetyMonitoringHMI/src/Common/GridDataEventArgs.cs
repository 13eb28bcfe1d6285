/*
 * Wraps a DataTable in event arguments; GridData exposes it as a plain object.
 */
using System;
using System.Data;

namespace ATV320SafetyMonitoringHMI.Common
{
    public class GridDataEventArgs : EventArgs
    {
        public GridDataEventArgs(DataTable gridData)
        {
            GridData = gridData;
        }

        public object GridData { get; set; }
    }

}
