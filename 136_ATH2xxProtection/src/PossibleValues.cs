/*
 * Holds an id/value pair, with the integer key stored as its decimal string, so 3 becomes "3".
 */
namespace ATH2xxProtection
{
    public class PossibleValues
    {
        public string Id
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }
        public PossibleValues(int key, string value)
        {
            Id       = key.ToString();
            Value    = value;
        }
    }
}
