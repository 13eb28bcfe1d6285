/*
 * A fixed bitmap node that marks one input or output pin of a block on the diagram. The
 * constructor locks the node against editing and opens a central port: a Target for inputs and a
 * Source for outputs. The pin's position sets how far its links are drawn from the block.
 * Position, direction, type and HMI name are saved in GetObjectData and read back in the protected
 * constructor under matching keys.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Diagram;
using System.Windows.Forms;
using AtvLogicMain.Hmi;

namespace AtvLogicSyncFusionHmi
{
    [Serializable]
    public class AtvLogicConnexionPoint : BitmapNode
    {
        /// <summary>
        /// Stays -1 unless a position is passed in or restored, and LinkDistance scales with it.
        /// </summary>
        private int m_pos = -1;

        public AtvLogicConnexionPoint(Bitmap bitmap, RectangleF rect, bool isInput, int position, ConnexionType type, string name, string hmiName)
            : base(bitmap, rect)
        {
            IsInput = isInput;
            m_pos = position;
            this.Type = type;
            this.Name = name;
            HmiName = hmiName;
            // The user can't select, resize or rotate the pin, so its geometry stays where the
            // owning block put it.
            EditStyle.AllowSelect = false;
            EditStyle.AllowChangeHeight = false;
            EditStyle.AllowChangeWidth = false;
            EditStyle.AllowRotate = false;
            EditStyle.HideRotationHandle = true;
            EditStyle.HidePinPoint = true;
            TreatAsObstacle = true;
            EnableCentralPort = true;
            
            // The node outline is drawn transparent, so only the bitmap and the port show.
            LineStyle.LineColor = Color.Transparent;
            CentralPort.ConnectionPointType = IsInput ?
                                              ConnectionPointType.Target :
                                              ConnectionPointType.Source;
        }

        protected AtvLogicConnexionPoint(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Unknown keys are skipped, and a missing Pos key leaves m_pos at -1.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "AtvLogicConnexionPoint.Pos": m_pos = (int)entry.Value; break;
                    case "AtvLogicConnexionPoint.IsInput": IsInput = (bool)entry.Value; break;
                    case "AtvLogicConnexionPoint.Type": Type = (ConnexionType)entry.Value; break;
                    case "AtvLogicConnexionPoint.HmiName": HmiName = (string)entry.Value; break;
                }
            }
        }

        public RectangleF ComputeRect()
        {
            // The result is a 6x6 square centred on the port; for example, offset (10,20) in a
            // container at (100,50) gives the rectangle (107,67,6,6).
            float x = (CentralPort.OffsetX + CentralPort.Container.BoundingRectangle.Left) - 3;
            float y = (CentralPort.OffsetY + CentralPort.Container.BoundingRectangle.Top) - 3;

            return new RectangleF(x, y, 6, 6);
        }

        public Point ComputeToolTipOrigin(RectangleF parentBoundRect)
        {
            RectangleF rect = ComputeRect();
            // Using that rectangle with a parent at (5,5), the tooltip opens at (128,68), 10 right
            // of the square and 10 above its bottom, in the parent's coordinates.
            return new Point((int)rect.Right + 10 + (int)parentBoundRect.X,
                             (int)rect.Bottom - 10 + (int)parentBoundRect.Y);
        }

        public Color PortColor
        {
            get { return CentralPort.FillStyle.Color; }
            set 
            {
                // Fill and fore colours are both set, so the port is painted in a single colour.
                CentralPort.FillStyle.Color = value;
                CentralPort.FillStyle.ForeColor = value;
            }
        }

        public bool IsInput { get; set; }

        public string HmiName { get; set; }

        public int LinkDistance
        {
            // For example, Offset_links 10, step 5 and position 2 give 20, while an unset position
            // of -1 gives 5.
            get { return Properties.Settings.Default.Offset_links + (m_pos * Properties.Settings.Default.Offset_step_links); }
        }

        public ConnexionType Type {get; private set;}

        #region ISerializable Members

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // These keys must stay identical to those matched in the deserialization constructor.
            info.AddValue("AtvLogicConnexionPoint.Pos", m_pos);
            info.AddValue("AtvLogicConnexionPoint.IsInput", IsInput);
            info.AddValue("AtvLogicConnexionPoint.Type", Type);
            info.AddValue("AtvLogicConnexionPoint.HmiName", HmiName);
        }

        #endregion
    }
}
