using System;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.CANProt
{
  /// <summary>
  /// This class is used to manage CAN Connection params among differents Request.
  /// </summary>
  class CANConnectionParams : ConnectionParams
  {
    /// <summary>
    /// The node identifier.
    /// </summary>
    private byte nodeID;

    /// <summary>
    /// Initializes a new instance of the <see cref="CANConnectionParams"/> class.
    /// </summary>
    /// <param name="nodeID">The node identifier.</param>
    public CANConnectionParams (byte nodeID)
    {
      // Only the node number takes part in equality, so two connect requests to the same node
      // compare equal whatever their SDO or timeout arguments.
      this.nodeID = nodeID;
    }

    /// <summary>
    /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals (object obj)
    {
      // The direct cast throws InvalidCastException when obj is of another type, and a null obj
      // throws on the next line, so comparisons are only meant between CANConnectionParams
      // instances.
      CANConnectionParams connectionParams = (CANConnectionParams) obj;
      return connectionParams.nodeID == this.nodeID;
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
    /// </returns>
    public override int GetHashCode ()
    {
      // Hashes on the node number alone, so instances equal under Equals always give the same
      // hash.
      return this.nodeID.GetHashCode ();
    }
  }
}
