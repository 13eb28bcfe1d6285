using System;
using System.Drawing;
using System.Windows.Forms;

namespace ATV71OperatePanel
{
    /// <summary>
    /// Tile of a monitored parameter: code, long label, value and a button that takes the tile off its panel.
    /// </summary>
    public class parameterControl : UserControl
    {
        private readonly Label codeLabel = new Label { Location = new Point(3, 5), Size = new Size(60, 17) };
        private readonly Label longLabel = new Label { Location = new Point(63, 5), Size = new Size(160, 17) };
        private readonly Label valueLabel = new Label { Location = new Point(225, 5), Size = new Size(85, 17), BorderStyle = BorderStyle.FixedSingle };
        public Button removeControl = new Button { Location = new Point(315, 3), Size = new Size(20, 20), Text = "x" };

        public parameterControl()
        {
            Size = new Size(340, 27);
            Controls.AddRange(new Control[] { codeLabel, longLabel, valueLabel, removeControl });
            removeControl.Click += delegate { if (Parent != null) Parent.Controls.Remove(this); };
        }

        public string ParamCodeText { get { return codeLabel.Text; } set { codeLabel.Text = value; } }
        public string ParamLongLabelText { get { return longLabel.Text; } set { longLabel.Text = value; } }
        public string ParamValueText { get { return valueLabel.Text; } set { valueLabel.Text = value; } }
    }

    /// <summary>
    /// Tile of a setting parameter: code, long label, a pen shown while an entry is not validated and a
    /// remove button; the panel adds the value editor (combo box or spin edit) at (225, 5).
    /// </summary>
    public class SettingParameterControl : UserControl
    {
        public Label SettingCodeLabel = new Label { Location = new Point(3, 5), Size = new Size(60, 17) };
        private readonly Label longLabel = new Label { Location = new Point(63, 5), Size = new Size(145, 17) };
        private readonly Label penIcon = new Label { Location = new Point(208, 5), Size = new Size(15, 17), Text = "\u270E", Visible = false };
        public Button RemoveButton = new Button { Location = new Point(315, 3), Size = new Size(20, 20), Text = "x" };

        public SettingParameterControl()
        {
            Size = new Size(340, 27);
            Controls.AddRange(new Control[] { SettingCodeLabel, longLabel, penIcon, RemoveButton });
            RemoveButton.Click += delegate { if (Parent != null) Parent.Controls.Remove(this); };
        }

        public string ParamCodeText { get { return SettingCodeLabel.Text; } set { SettingCodeLabel.Text = value; } }
        public string ParamLongLabelText { get { return longLabel.Text; } set { longLabel.Text = value; } }
        public bool PenIconVisible { get { return penIcon.Visible; } set { penIcon.Visible = value; } }
    }

    /// <summary>
    /// Tile of a logic input terminal: code, long label, the function assigned to it and its state, with a lamp.
    /// </summary>
    public class LITerminalParameterControl : UserControl
    {
        private readonly Label codeLabel = new Label { Location = new Point(3, 5), Size = new Size(50, 17) };
        private readonly Label longLabel = new Label { Location = new Point(53, 5), Size = new Size(110, 17) };
        private readonly Label assignmentLabel = new Label { Location = new Point(163, 5), Size = new Size(90, 17) };
        private readonly Label activationLabel = new Label { Location = new Point(253, 5), Size = new Size(60, 17) };
        public Panel LIActiveStatus = new Panel { Location = new Point(315, 5), Size = new Size(15, 15), BackColor = Color.Gray };

        public LITerminalParameterControl()
        {
            Size = new Size(340, 27);
            Controls.AddRange(new Control[] { codeLabel, longLabel, assignmentLabel, activationLabel, LIActiveStatus });
        }

        public string ParamCodeText { get { return codeLabel.Text; } set { codeLabel.Text = value; } }
        public string ParamLongLabelText { get { return longLabel.Text; } set { longLabel.Text = value; } }
        public string ParamAssignmentText { get { return assignmentLabel.Text; } set { assignmentLabel.Text = value; } }
        public string ParamActivationLabelText { get { return activationLabel.Text; } set { activationLabel.Text = value; } }
    }
}
