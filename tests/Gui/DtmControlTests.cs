/*
 * Exercises the form controls and the dynamic panel of the GUI library, using small subclasses to
 * reach protected members. ParameterData holds a value and its datatype. The tests connect it to
 * controls, change it through SetControlString, and check the text, value state and icon the
 * controls then show. The panel test prepares a child with SetNextChildToDisplay, places it with a
 * simulated left click and removes it through the child's close button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUILibrary.Panels;
using JaldeMex.DtmGuiLibrary;
using Xunit;

namespace Tests.Gui
{
    public class ChildOnPanel : DynamicPanelChild
    {
        public void PressClose()
        {
            // InvokeOnClick is protected on Control, so this wrapper is how the test presses the
            // child's close button without a real mouse.
            InvokeOnClick(btnClose, EventArgs.Empty);
        }
    }

    public class PlacingPanel : DynamicPanel
    {
        /// <summary>
        /// Builds the child at once, captioned with the context, and caches it. The click sent by
        /// ClickAt is what places it, and the test expects the cache to be empty afterwards.
        /// </summary>
        public override void SetNextChildToDisplay(object context)
        {
            ChildOnPanel child = new ChildOnPanel();
            child.CaptionTitle = (string)context;
            CurrentCachedChild = child;
        }

        public void ClickAt(int x, int y)
        {
            // Calls the protected OnMouseClick with one left click at (x, y) and a zero wheel
            // delta, so the panel reacts as if clicked there.
            OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }
    }

    [Collection("Gui")]
    public class DtmControlTests
    {
        [Fact]
        public void TextControlShowsItsParameterDataAndItsIconFollowsTheValueState()
        {
            ParameterData speed = new ParameterData("SPD", "Speed", new DatatypeDescriptorSimple("INT"), "100");
            speed.Unit = "rpm";
            speed.Maximum = 300;
            using (dcTextBox control = new dcTextBox())
            {
                Assert.Null(control.ConnectParameterData(new DtmFormControl(), speed));
                dciSimple icon = (dciSimple)control.Controls.Find("dci1", true)[0];
                Assert.Equal("Speed", control.Label.Text);
                Assert.Equal("100", control.TextBox.Text);
                // A freshly connected value of 100 is expected to be shown as changed.
                Assert.Equal(ValueState.PV_VALUE_CHANGED, icon.ValueState);

                Assert.Null(speed.SetControlString("500"));
                control.UpdateValue();
                Assert.Equal("500", control.TextBox.Text);
                // 500 is above the Maximum of 300 set earlier, so the state turns to out of range
                // while HasNoError still holds.
                Assert.Equal(ValueState.PV_VALUE_OUT_OF_RANGE, icon.ValueState);
                Assert.True(icon.HasNoError);
            }
        }

        [Fact]
        public void ValueThatDoesNotFitTheDatatypeIsRefusedAndKeepsTheOldValue()
        {
            ParameterData speed = new ParameterData("SPD", "Speed", new DatatypeDescriptorSimple("UINT"), "100");
            Assert.NotNull(speed.SetControlString("-5"));
            Assert.Equal("100", speed.GetControlString());
            // UINT cannot hold -5, so SetControlString returns a non-null result and the value
            // stays 100. The state marks a syntax error, yet nothing counts as changed.
            Assert.Equal(ValueState.PV_VALUE_OR_SYNTAX_ERROR, speed.ValueState);
            Assert.False(speed.IsValueChanged());
        }

        [Fact]
        public void CheckBoxGroupOnABooleanArrayMakesOneCheckBoxPerElement()
        {
            ParameterData flags = new ParameterData("FLG", "Flags", new DatatypeDescriptorArray("BOOL", 3), null);
            using (dscCheckBoxGroup group = new dscCheckBoxGroup())
            {
                Assert.Null(group.ConnectParameterData(flags, null, null));
                // An array of 3 BOOL elements gives one check box per index, captioned with the
                // label and its index from 0 to 2.
                Assert.Equal(new[] { "Flags[0]", "Flags[1]", "Flags[2]" }, new[] { group.Controls[0].Text, group.Controls[1].Text, group.Controls[2].Text });
            }
        }

        [Fact]
        public void ClickPlacesThePreparedChildAndItsCloseButtonRemovesIt()
        {
            using (PlacingPanel panel = new PlacingPanel())
            {
                panel.SetNextChildToDisplay("Speed");
                panel.ClickAt(40, 50);
                ChildOnPanel child = Assert.IsType<ChildOnPanel>(panel.Controls[0]);
                Assert.Equal(new Point(40, 50), child.Location);
                Assert.Null(panel.CurrentCachedChild);

                child.PressClose();
                Assert.Empty(panel.Controls);
            }
        }
    }
}
