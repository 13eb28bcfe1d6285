/*
 * Describes one link between block ports: its value type, its origin and destination block and
 * port names, a signal id and the current value as text. The value is set by the constructors and
 * afterwards only by UpdateValue, which formats a raw integer according to the link type.
 */
namespace AtvLogicDataProject.FunctionBlocks
{
    using System;

    public class FBLinkParam
    {
        private string value;

        public FBLinkParam(string type, string value, string originPortName, string destinationPortName)
        {
            this.Type = type;
            this.DestinationPort = destinationPortName;
            this.OriginPort = originPortName;
            this.value = value;
        }

        public FBLinkParam()
        {
        }

        public FBLinkParam(FBLinkParam linkParam)
        {
            if (linkParam != null)
            {
                this.Type = linkParam.Type;
                this.value = linkParam.Value;
                this.OriginPort = linkParam.OriginPort;
                this.OriginFB = linkParam.OriginFB;
                this.DestinationPort = linkParam.DestinationPort;
                this.DestinationFB = linkParam.DestinationFB;
            }
        }

        public FBLinkParam(string type, string value, string originFb, string originPortName, string destinationFb, string destinationPortName)
        {
            this.Type = type;
            this.value = value;
            this.OriginFB = originFb;
            this.OriginPort = originPortName;
            this.DestinationFB = destinationFb;
            this.DestinationPort = destinationPortName;
        }

        public string Type { get; set; }

        /// <summary>
        /// Has no setter, so XmlSerializer leaves it out, and a deserialised link has a null value
        /// until UpdateValue runs.
        /// </summary>
        public string Value
        {
            get { return this.value; }
        }

        public string OriginPort { get; set; }

        public string OriginFB { get; set; }

        public string DestinationPort { get; set; }

        public string DestinationFB { get; set; }

        public int LinkSignalID { get; set; }

        /// <summary>
        /// Compares Type exactly against three configured type names; for any other type the value
        /// is left unchanged.
        /// </summary>
        public void UpdateValue(int linkNewValue)
        {
            if (string.Equals(this.Type, Properties.Settings.Default.S16))
            {
                // The cast keeps the low 16 bits as a signed value, so 65535 becomes -1.
                this.value = ((short)linkNewValue).ToString();
                return;
            }

            if (string.Equals(this.Type, Properties.Settings.Default.U16))
            {
                // Lower-case hex of the full int with no padding or masking: 255 gives 16#ff and
                // 70000 gives 16#11170.
                this.value = "16#" + string.Format("{0:x}", linkNewValue);
                return;
            }

            if (string.Equals(this.Type, Properties.Settings.Default.BOOL))
            {
                // Only 0 and 1 are mapped; any other number leaves the previous text in place.
                if (linkNewValue == 0)
                {
                    this.value = "FALSE";
                }
                else if (linkNewValue == 1)
                {
                    this.value = "TRUE";
                }
            }
        }
    }
}
