namespace ATH2xxOBFunctionalPanel
{
    /// <summary>
    /// Held in the Tag of a text box linked to several parameters: the number of characters each
    /// parameter holds, and whether the text is being written from the model (no write back).
    /// </summary>
    public class TextBoxInfo
    {
        public TextBoxInfo(int nbCharPerParam)
        {
            this.nbCharPerParam = nbCharPerParam;
        }

        public int nbCharPerParam;

        public bool inhibateUpdate;
    }
}
