/*
 * Holds four identifying values for one channel: an unsigned numeric id plus slot, model and
 * protocol strings. Each is a plain get/set property over a private field with no validation, so
 * the strings stay null until set.
 */
namespace Tools.CyberSecurity
{

  public class ChannelDetails
  {

    private uint channelUidField;

    private string slotIdField;

    private string modelIdField;

    private string protocolIdField;

    public uint ChannelUid
    {
      get
      {
        return this.channelUidField;
      }
      set
      {
        this.channelUidField = value;
      }
    }

    public string SlotId
    {
      get
      {
        return this.slotIdField;
      }
      set
      {
        this.slotIdField = value;
      }
    }

    public string ModelId
    {
      get
      {
        return this.modelIdField;
      }
      set
      {
        this.modelIdField = value;
      }
    }

    public string ProtocolId
    {
      get
      {
        return this.protocolIdField;
      }
      set
      {
        this.protocolIdField = value;
      }
    }
  }
}
