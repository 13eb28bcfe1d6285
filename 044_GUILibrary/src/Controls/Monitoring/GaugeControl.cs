using System.ComponentModel;
using GUILibraryInterfaces.Common;

namespace GUILibrary.Controls.Monitoring
{
    /// <summary>
    /// Base of the gauges: a value shown between a minimum and a maximum, with a unit caption, each bound
    /// through its PS property.
    /// </summary>
    public abstract class GaugeControl : MonitoringControl
    {
        protected double value;
        protected double minValue;
        protected double maxValue = 100;

        protected GaugeControl()
            : base(_PSVALUE_PROPERTY_NAME, _PSMINVALUE_PROPERTY_NAME, _PSMAXVALUE_PROPERTY_NAME, _PSUNITCAPTION_PROPERTY_NAME)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSValue
        {
            get { return propertiesList[_PSVALUE_PROPERTY_NAME]; }
            set { propertiesList[_PSVALUE_PROPERTY_NAME] = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSMinValue
        {
            get { return propertiesList[_PSMINVALUE_PROPERTY_NAME]; }
            set { propertiesList[_PSMINVALUE_PROPERTY_NAME] = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSMaxValue
        {
            get { return propertiesList[_PSMAXVALUE_PROPERTY_NAME]; }
            set { propertiesList[_PSMAXVALUE_PROPERTY_NAME] = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyModel PSUnitCaption
        {
            get { return propertiesList[_PSUNITCAPTION_PROPERTY_NAME]; }
            set { propertiesList[_PSUNITCAPTION_PROPERTY_NAME] = value; }
        }

        public double Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public double MinValue
        {
            get { return minValue; }
            set { minValue = value; Invalidate(); }
        }

        public double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; Invalidate(); }
        }

        /// <summary>
        /// Where the gauge shows its unit.
        /// </summary>
        protected abstract string UnitCaption { get; set; }

        public override object GetPropertyValue(string propertyName)
        {
            switch (propertyName)
            {
                case _PSVALUE_PROPERTY_NAME: return value;
                case _PSMINVALUE_PROPERTY_NAME: return minValue;
                case _PSMAXVALUE_PROPERTY_NAME: return maxValue;
                case _PSUNITCAPTION_PROPERTY_NAME: return UnitCaption;
            }
            return null;
        }

        protected override void ApplyPropertyValue(string propertyName, object propertyValue)
        {
            switch (propertyName)
            {
                case _PSVALUE_PROPERTY_NAME: value = ToDouble(propertyValue); break;
                case _PSMINVALUE_PROPERTY_NAME: minValue = ToDouble(propertyValue); break;
                case _PSMAXVALUE_PROPERTY_NAME: maxValue = ToDouble(propertyValue); break;
                case _PSUNITCAPTION_PROPERTY_NAME: UnitCaption = propertyValue.ToString(); break;
            }
        }
    }
}
