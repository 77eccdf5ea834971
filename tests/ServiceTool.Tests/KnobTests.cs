/*
 * Turns an LBKnob with synthetic mouse events and checks the values and button states it reports.
 * The test records every KnobChangeValue and KnobButtonChangeState event and compares the lists
 * after one press, two drags and a release.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LORROBEX.IndustrialCtrls.Knobs;
using Xunit;

namespace ServiceTool.Tests
{
    public class KnobTests
    {
        /// <summary>A knob driven by mouse events, as the user turns it.</summary>
        private class TurnedKnob : LBKnob
        {
            /// <summary>
            /// OnMouseDown, OnMouseMove and OnMouseUp are protected, so this subclass exposes them
            /// to feed points in the knob's client coordinates.
            /// </summary>
            public void Press(Point p) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
            public void Drag(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, p.X, p.Y, 0)); }
            public void Release(Point p) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
        }

        [Fact]
        public void TurningStepsTheValueKeepsItAboveTheLowestPossibleAndReportsPressAndRelease()
        {
            // The scale runs from 0 to 20, but values below 1 are not allowed, and values move in
            // steps of 0.5, starting from 10.
            var knob = new TurnedKnob { Size = new Size(100, 100), MinValue = 0, MaxValue = 20, MinPossibleValue = 1, StepValue = 0.5f, Value = 10 };
            var values = new List<float>();
            var states = new List<LBKnob.KnobButtonState>();
            knob.KnobChangeValue += (s, e) => values.Add(e.Value);
            knob.KnobButtonChangeState += (s, e) => states.Add(e.State);

            knob.Press(new Point(50, 0));      // top of the scale: the middle value
            knob.Drag(new Point(0, 100));      // lower left: the scale's start, below MinPossibleValue
            knob.Drag(new Point(100, 100));    // lower right: the scale's end
            knob.Release(new Point(100, 100));

            Assert.Equal(new[] { LBKnob.KnobButtonState.Pressed, LBKnob.KnobButtonState.Normal }, states.ToArray());
            // Pressing at the top gives 10, the current value, so no change is reported. The drag
            // to the scale's start is raised to 1, and the drag to the end gives 20.
            Assert.Equal(new[] { 1f, 20f }, values.ToArray());
            Assert.Equal(20f, knob.Value);
            Assert.All(values, v => Assert.Equal(0, v % 0.5f));
        }
    }
}
