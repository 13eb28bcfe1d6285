/*
 * A pair of short transfer rights, ULR and DLR, read from or written to the drive or the model.
 */
namespace ATH2xxProtection
{
    public class TransferRights
    {
        public short ULR { get; set; }
        public short DLR { get; set; }
    }
}
