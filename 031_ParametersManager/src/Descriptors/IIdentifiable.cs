/*
 * Minimal contract for descriptors that expose a string id.
 */
using System;

namespace ParametersManager.Descriptors
{
    public interface IIdentifiable
    {
        String Id
        {
            get;
        }
    }
}
