/*
 * Copies another Information's id, full id, visibility and value into a new instance that has no
 * owner.
 */
namespace ArchitectureLayer.Informations
{
    class BackupInformation : Information
    {
        public BackupInformation(Information informationToCopy)
            : base(informationToCopy.Id, informationToCopy.FullId, informationToCopy.Visibility, informationToCopy.Value)
        {
        }
    }
}
