/*
 * Callback for TypesAdded and TypesRemoved, giving the port and the list of affected type ids.
 */
using System;
using System.Collections.Generic;

namespace ParametersManager.Architecture
{
    public delegate void SupportedTypesHandler(IParametersManagerPort sender, IList<String> types);
}
