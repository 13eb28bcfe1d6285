/*
 * Wraps the architecture layer's Information type for help data: the constructor passes all four
 * values unchanged to the base, and NotifyInformation raises the base change notification carrying
 * a help context string.
 */
using ArchitectureLayer.Informations;
using Collections = System.Collections.Generic;

namespace CommonDomain.HelpManager.Architecture
{
    /// <summary>
    /// Contains the help information published by the help manager
    /// </summary>
    public class HelpInfo : Information
    {
        public HelpInfo(string informationId, string fullInformationId, InformationVisibility informationVisibility, string informationValue)
            : base(informationId, fullInformationId, informationVisibility, informationValue)
        {

        }

        public void NotifyInformation(string helpContext)
        {
            base.NotifyInformationChanged(helpContext);
        }
    }
}
