/*
 * Runs the Drag-Knife menu command end to end against the stub CamBam window, then checks the
 * polylines it adds and any message box it shows. Click builds a fresh window and dialog, puts the
 * polylines in the drawing and selection, scripts the dialog from its Shown event, and closes
 * message boxes from a timer. Expected vertices are traced for the default fields or one changed
 * field.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CamBam.CAD;
using CamBam.UI;
using Xunit;

// the tests share the plug-in's static forms
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DragKnife.Tests
{
    public class DragKnifeTests
    {
        static Polyline Poly(bool closed, params double[] xyb)
        {
            Polyline polyline = new Polyline { Closed = closed };
            for (int i = 0; i < xyb.Length; i += 3) polyline.Add(xyb[i], xyb[i + 1], 0, xyb[i + 2]);
            return polyline;
        }

        /// <summary>
        /// Runs counter-clockwise from the origin, so its signed area is +100 and the stub gives
        /// Direction CCW.
        /// </summary>
        static Polyline SquareCCW() => Poly(true, 0, 0, 0, 10, 0, 0, 10, 10, 0, 0, 10, 0);

        // Starts the plug-in in a new main window as CamBam does, selects the polylines and clicks Drag-Knife;
        // when the dialog is shown, dialog sets its fields and presses a button. Returns the vertices
        // (x,y,z,bulge) of each polyline that the click added, and the text of the message box shown, if any.
        static (string[] added, string message) Click(Action<Form1> dialog, params Polyline[] polylines)
        {
            CamBamUI ui = new CamBamUI();
            CamBamInit.form1 = new Form1(); // the dialog with its defaults
            CamBamInit.InitPlugin(ui);
            foreach (Polyline polyline in polylines)
            {
                ui.ActiveView.CADFile.Add(polyline);
                ui.ActiveView.Selection.Add(polyline);
            }
            // The script runs once the dialog is on screen; OK and Cancel close it through their
            // DialogResult.
            CamBamInit.form1.Shown += (s, e) => dialog(CamBamInit.form1);
            string message = null;
            // A Windows Forms timer ticks through the UI thread's message loop, so a message box
            // that would block the click gets closed.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => // Mono's message box is a form of that name that keeps its text in a field
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // The first non-empty string among the box's private fields is taken as its
                    // text; it stays null when there is none.
                    message = box.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Select(f => f.GetValue(box)).OfType<string>().FirstOrDefault(t => t.Length > 0);
                    box.Close();
                }
            };
            timer.Start();
            ToolStripItem item = ui.Menus.mnuPlugins.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Drag-Knife");
            // The results below are read once this returns, so the click's work must be done by
            // then.
            item.PerformClick();
            timer.Dispose();
            ui.Dispose();
            // The selected polylines were added first, so every later entity came from the click
            // and is cast to Polyline.
            string[] added = ui.ActiveView.CADFile.ActiveLayer.Entities.Skip(polylines.Length).Cast<Polyline>()
                .Select(p => string.Join(" ", p.Points.Select(v => $"({R(v.X)},{R(v.Y)},{R(v.Z)},{R(v.Bulge)})"))).ToArray();
            return (added, message);
        }

        /// <summary>
        /// Rounding to four places makes tan(22.5°) = 0.41421356 compare as 0.4142.
        /// </summary>
        static double R(double value) => Math.Round(value, 4) + 0.0; // + 0.0 turns -0 into 0

        static void OK(Form1 form) => form.button1.PerformClick();

        [Fact]
        public void ClickTurnsClosedSquareIntoPivotPath()
        {
            // Each corner becomes a cut run 0.25 past it, then a 90° swivel arc of bulge
            // tan(90°/4) = 0.4142 around it, e.g. (10.25,0) to (10,0.25).
            var result = Click(OK, SquareCCW());
            Assert.Equal(new[] { "(0.25,0,0,0) (0.25,0,0,0) (10.25,0,0,0.4142) (10,0.25,0,0) (10,10.25,0,0.4142) " +
                "(9.75,10,0,0) (-0.25,10,0,0.4142) (0,9.75,0,0) (0,-0.25,0,0.4142) (0.25,0,0,0)" }, result.added);
            Assert.Null(result.message);
        }

        /// <summary>
        /// The half circle's start tangent (1,0) matches the line's, a turn under the 20° Swivel
        /// Angle, so no swivel arc is added.
        /// </summary>
        [Fact]
        public void ArcKeepsBulgeShortTurnIsStraightAndDentsAreSkipped()
        {
            // the open path (0,0) (10,0) with bulge 1 to (10,10)
            Assert.Equal(new[] { "(0.25,0,0,0) (0.25,0,0,0) (10.25,0,0,0) (10.25,0,0,1) (9.75,10,0,1) (10.25,10,0,0)" },
                Click(OK, Poly(false, 0, 0, 0, 10, 0, 1, 10, 10, 0)).added);
            // every side of the square is no longer than the Dent Length
            Assert.Equal(new[] { "(0.25,0,0,0) (0.25,0,0,0)" },
                Click(form => { form.textBox4.Text = "10"; OK(form); }, SquareCCW()).added);
        }

        /// <summary>
        /// With Cut Depth 0 and Retract Depth 0.05, each swivel arc and the moves into and out of
        /// it run at Z -0.05, while the straight cuts stay at Z 0.
        /// </summary>
        [Fact]
        public void RetractEnableLiftsToRetractDepthAroundEachSwivel()
        {
            var result = Click(form => { form.checkBox1.Checked = true; OK(form); }, SquareCCW());
            Assert.Equal(new[] { "(0.25,0,-0.05,0) (0.25,0,-0.05,0) (0.25,0,0,0) (10.25,0,0,0) (10.25,0,-0.05,0.4142) " +
                "(10,0.25,-0.05,0) (10,0.25,0,0) (10,10.25,0,0) (10,10.25,-0.05,0.4142) (9.75,10,-0.05,0) (9.75,10,0,0) " +
                "(-0.25,10,0,0) (-0.25,10,-0.05,0.4142) (0,9.75,-0.05,0) (0,9.75,0,0) (0,-0.25,0,0) (0,-0.25,-0.05,0.4142) " +
                "(0.25,0,-0.05,0) (0.25,0,-0.05,0)" }, result.added);
        }

        /// <summary>
        /// The reversed square starts on the edge from (0,10) to (10,10), and every swivel bulge
        /// flips to -0.4142.
        /// </summary>
        [Fact]
        public void CWReversesCounterClockwiseSquareFirst()
        {
            var result = Click(form => { form.CW.Checked = true; OK(form); }, SquareCCW());
            Assert.Equal(new[] { "(0.25,10,0,0) (0.25,10,0,0) (10.25,10,0,-0.4142) (10,9.75,0,0) (10,-0.25,0,-0.4142) " +
                "(9.75,0,0,0) (-0.25,0,0,-0.4142) (0,0.25,0,0) (0,10.25,0,-0.4142) (0.25,10,0,0)" }, result.added);
        }

        /// <summary>
        /// The cases are no selection, a PolyRectangle, Cancel, and an open polyline whose segment
        /// from (10,0) to (10,0) has zero length; a null message means no box was shown.
        /// </summary>
        [Fact]
        public void RefusalsAddNothing()
        {
            foreach (var (message, result) in new[] {
                ("Please select a Polyline Object First", Click(OK)),
                ("Polylines Only", Click(OK, new PolyRectangle())),
                (null, Click(form => form.button2.PerformClick(), SquareCCW())),
                ("Error, Please check the Polylines for Problems", Click(OK, Poly(false, 0, 0, 0, 10, 0, 0, 10, 0, 0))) })
            {
                Assert.Empty(result.added);
                Assert.Equal(message, result.message);
            }
        }

        [Fact]
        public void FieldThatIsNoNumberKeepsItsDefault()
        {
            var result = Click(form => { form.textBox1.Text = "a quarter"; OK(form); }, SquareCCW());
            Assert.Equal("Incorrect Number Format", result.message);
            Assert.Equal(Click(OK, SquareCCW()).added, result.added);
        }
    }
}
