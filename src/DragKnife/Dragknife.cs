/*
 * Turns each selected polyline into a drag-knife toolpath. After checking the selection and
 * reading cutting parameters from the shared dialog, MyMain orients a copy of each polyline, walks
 * its segments in path order and builds a new polyline whose points sit a knife-tip offset away
 * from the original vertices. Where the direction change between segments reaches the swivel angle
 * it inserts a swivel arc around the corner, optionally lifted to the retract depth, and each path
 * starts and ends with the knife facing +X. Results are added to the drawing beside the originals
 * after an undo point is recorded.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.Drawing;
using CamBam;
using CamBam.Geom;
using CamBam.UI;
using CamBam.CAD;
using CamBam.Util;

namespace DragKnife
{
    public class Dragknife
    {
        /// <summary>
        /// The caller keeps that field's default and carries on, so one run can show several of
        /// these messages.
        /// </summary>
        private void Error_Message()
        {
            MessageBox.Show(TextTranslation.Translate("Incorrect Number Format"));
        }

        /// <summary>
        /// Static, so shared by every Dragknife instance; MyMain overwrites them per segment, and
        /// after a run they hold the last segment's values.
        /// </summary>
        public static double P1Y;//Start Point X,Y
        public static double P1X;
        public static double P2X;//End Point X,Y
        public static double P2Y;
        public static double C1B;//Arc Bulge Factor For V1
        /// <summary>
        /// Returns early without adding anything for the current polyline when the selection is
        /// empty, holds a non-Polyline or a PolyRectangle, the dialog is cancelled, or a
        /// zero-length direction vector is met; by then earlier polylines may already be in the
        /// drawing.
        /// </summary>
        public void MyMain()
        {
            ICADView view = CamBamUI.MainUI.ActiveView;
            CADFile work = view.CADFile;
            // These defaults stay in force whenever the matching text box fails to parse; the two
            // angles are in degrees, as compared with C2Angle later.
            double knifeTipOffset = 0.25; // 1/4 Inch Tip Offset, Default
            double cutDepth = 0.00; // cut 0.00 Inches Deep, Default
            double swivelAngle = 20.00; // tangential turning point at >20 Degrees, Default
            double dentLength = 0.00; // Forced dragknife orientation for polylines shorter than 0.00, Default
            bool retractEnable = false; // if RetractEnable is false don't retract with Drag off
            double retractAngle = 40.00; // retract tool at > 40 degrees of inside polyline angle when RetractEnable is on, Default
            double retractDepth = 0.05; // retract distance between Drag on and Drag off
            double CFirstB = 0; // Arc Bulge Factor For First Turning Point
            Point2F C1 = new Point2F(0, 0);
            Vector2F V1 = new Vector2F(0, 0);
            Vector2F V1T = new Vector2F(0, 0);
            Vector2F V2 = new Vector2F(0, 0);
            Vector2F V2T = new Vector2F(0, 0);
            Vector2F VC1 = new Vector2F(0, 0);
            Point2F CFirst = new Point2F(0, 0);
            Point2F C2 = new Point2F(0, 0);
            Point2F CLast = new Point2F(0, 0);
            Vector3F CFirstXP = new Vector3F(0, 0, 0);
            Vector2F VN1 = new Vector2F(0, 0);
            bool logEnable = false;
            string ArcDirection = "";

            if (view.SelectedEntities.Length == 0)
            {
                MessageBox.Show(TextTranslation.Translate("Please select a Polyline Object First"));
                return;
            }
            foreach (Entity entity in view.SelectedEntities)
            {
                // One entity that is not a Polyline, or is a PolyRectangle, stops the whole
                // command before the dialog opens.
                if ((!(entity is Polyline) || entity is PolyRectangle))
                {
                    MessageBox.Show(TextTranslation.Translate("Polylines Only"));
                    return;
                }
            }
            // Setup Form and default input values
            CamBamInit.form1.ShowDialog();
            // Cancel ends the command with the drawing unchanged.
            if (CamBamInit.form1.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            // Get Input Parameters from Form
            double value;

            // Knife Tip Offset
            if (double.TryParse(CamBamInit.form1.textBox1.Text, out value))
                knifeTipOffset = value;
            else this.Error_Message();

            // Cut Depth
            if (double.TryParse(CamBamInit.form1.textBox2.Text, out value))
                cutDepth = value;
            else this.Error_Message();

            // Swivel Angle
            if (double.TryParse(CamBamInit.form1.textBox3.Text, out value))
                swivelAngle = value;
            else this.Error_Message();

            // Dent Length
            if (double.TryParse(CamBamInit.form1.textBox4.Text, out value))
                dentLength = value;
            else this.Error_Message();

            // Retraction Angle
            if (double.TryParse(CamBamInit.form1.textBox5.Text, out value))
                retractAngle = value;
            else this.Error_Message();

            // RetractionDepth
            if (double.TryParse(CamBamInit.form1.textBox6.Text, out value))
                retractDepth = value;
            else this.Error_Message();

            // RetractEnable
            retractEnable = CamBamInit.form1.checkBox1.Checked;
            // LogEnable
            logEnable = CamBamInit.form1.checkBox2.Checked;

            // ArcDirection
            foreach (RadioButton rb in CamBamInit.form1.groupBox1.Controls)
            {
                // The Name of the checked radio button picks the direction; only "CW" and "CCW"
                // are acted on below, any other name leaves each polyline's own direction.
                if (rb.Checked)
                {
                    ArcDirection = rb.Name;
                }
            }
            // Add Undo Point
            CamBamUI.MainUI.UndoBuffer.AddUndoPoint("Undo Here");
            // Recorded before any new polyline is added to the drawing.
            CamBamUI.MainUI.UndoBuffer.Add(work.ActiveLayer.Entities);
            // Print To Log File
            if (logEnable)
            {
                // The values logged are those in effect, so a field that failed to parse shows its
                // default.
                ThisApplication.AddLogMessage("KnifeTipOffset = " + knifeTipOffset.ToString());
                ThisApplication.AddLogMessage("CutDepth = " + cutDepth.ToString());
                ThisApplication.AddLogMessage("SwivelAngle = " + swivelAngle.ToString());
                ThisApplication.AddLogMessage("DentLength = " + dentLength.ToString());
                ThisApplication.AddLogMessage("RetractAngle = " + retractAngle.ToString());
                ThisApplication.AddLogMessage("RetractDepth = " + retractDepth.ToString());
                ThisApplication.AddLogMessage("RetractEnable = " + retractEnable.ToString());
            }
            // Process Entities
            {
                foreach (Entity entity in view.Selection)
                {
                    // Exact type-name match, so only entities whose runtime type is Polyline
                    // itself are processed.
                    if (entity.GetType().Name == "Polyline")
                    {
                        Polyline Selection = new Polyline();
                        // The reversals below act on this new Polyline filled by CloneFrom, not on
                        // the selected entity.
                        Selection.CloneFrom(entity);
                        //Set Polyline Direction
                        if ((Selection.Closed) && (Selection.Direction == RotationDirection.Unknown))
                        {
                            // A closed path of Unknown direction is reversed once first; the
                            // CW/CCW tests then read Direction again.
                            Selection.Reverse();
                        }
                        // With "CW" chosen a CCW path is reversed, and the reverse for "CCW";
                        // paths matching neither test keep their order.
                        if ((ArcDirection == "CW") && (Selection.Direction == RotationDirection.CCW))
                        {
                            Selection.Reverse();
                        }
                        if ((ArcDirection == "CCW") && (Selection.Direction == RotationDirection.CW))
                        {
                            Selection.Reverse();
                        }
                        // Wrapped so the loop can walk linked segments via FirstSegment,
                        // NextSegment and LastSegment.
                        XPolyline NewEntity = new XPolyline(Selection);
                        // Log file Current Working Polyline ID
                        if (logEnable)
                        {
                            ThisApplication.AddLogMessage("**********************************************************");
                            ThisApplication.AddLogMessage("************************Polyline**************************");
                            ThisApplication.AddLogMessage("**********************************************************");
                            ThisApplication.AddLogMessage("Polyline:      " + entity.ID);
                        }

                        // Set Segment One
                        XPolySegment PolySegSelect = NewEntity.FirstSegment;
                        // Add New Entity
                        Polyline NewSelection = new Polyline();
                        // Numbers segments from 1, for the log only.
                        int segCount = 1;
                        // Runs NumSegments times, advancing PolySegSelect through NextSegment at
                        // the end of each pass, so points are emitted in path order.
                        for (int i = 0; i < NewEntity.NumSegments; i++)
                        {
                            // The offset arithmetic below reads these static copies of the
                            // endpoints.
                            P1X = PolySegSelect.P1.X;
                            P1Y = PolySegSelect.P1.Y;
                            P2X = PolySegSelect.P2.X;
                            P2Y = PolySegSelect.P2.Y;

                            //Normal to Segment
                            V1T = PolySegSelect.VNormal1.Normal();
                            // V1 comes from the start normal through three Normal() calls in a row
                            // and is the direction the tip offset is applied in at the start (C1);
                            // V2 does the same at the end (C2).
                            V1T = V1T.Normal();
                            V1 = V1T.Normal();
                            //Normal to Segment
                            V2T = PolySegSelect.VNormal2.Normal();
                            V2T = V2T.Normal();
                            V2 = V2T.Normal();
                            // Normal to Segment
                            VN1 = new Vector2F(1, 0);
                            // Resetting VC1 to +X each pass means that on the last segment VN1
                            // becomes +X and the knife ends facing along X.
                            VC1 = new Vector2F(1, 0);

                            // The knife is taken to start facing +X, so CFirst is P1 moved by the
                            // offset along X and the first swivel turns from +X towards V1.
                            if (PolySegSelect == NewEntity.FirstSegment)
                            {
                                CFirst = new Point2F(P1X + knifeTipOffset, P1Y);
                                CFirstXP = Vector3F.CrossProduct((new Vector3F(1, 0, 0)), (new Vector3F(V1.X, V1.Y, 0)));
                                // The Z sign of the cross product gives the turn side; 0 (V1
                                // parallel or opposite to +X) becomes 1 so a 180 degree turn still
                                // has a side.
                                int CFir = Math.Sign(CFirstXP.Z);
                                if (CFir == 0) CFir = 1;

                                // VN1 is +X here, so only a zero V1 can trigger this.
                                if ((VN1.Length == 0) || (V1.Length == 0))
                                {
                                    MessageBox.Show(TextTranslation.Translate("Error, Please check the Polylines for Problems"));
                                    return;
                                }
                                // Rounding the cosine to 10 places keeps it inside [-1, 1]; a
                                // result such as 1.0000000000002 would make Acos return NaN.
                                double CFirstSweep = Math.Acos(Math.Round((Vector2F.DotProduct(VN1, V1) / (VN1.Length * V1.Length)), 10));
                                // Bulge is tan of a quarter of the swept angle: 90 degrees gives
                                // tan(22.5°) ≈ 0.414, 180 degrees gives 1, and the sign sets the
                                // turn side.
                                CFirstB = Math.Tan(CFirstSweep / 4) * CFir;
                                if (logEnable)
                                {
                                    ThisApplication.AddLogMessage("CFirst         " + CFirst.ToString());
                                    ThisApplication.AddLogMessage("CFirstSweep    " + CFirstSweep.ToString());
                                    ThisApplication.AddLogMessage("CFirstXP       " + CFirstXP.ToString());
                                    ThisApplication.AddLogMessage("CFirstDirection" + CFir.ToString());
                                    ThisApplication.AddLogMessage("CFirstB        " + CFirstB.ToString());
                                }
    
                            }
                            // Last segment turns towards the X axis
                            if (PolySegSelect == NewEntity.LastSegment)
                            {
                                // Last segment: the exit direction is +X, matching CLast.
                                VN1 = VC1;
                            }
                            else
                            {
                                // Otherwise the exit direction is the next segment's start normal,
                                // passed once through Normal() and inverted.
                                VN1 = PolySegSelect.NextSegment.VNormal1.Normal();
                                VN1.Invert();
                            }

                            // The offset path for this segment starts at P1 moved by
                            // knifeTipOffset along V1.
                            C1 = new Point2F((P1X + (V1.X * knifeTipOffset)), (P1Y + (V1.Y * knifeTipOffset)));
                            
                            // A segment of neither type name leaves C1B and C2 holding values from
                            // the previous pass.
                            if (PolySegSelect.GetType().Name == "XPolySegLine")
                            {
                                C1B = 0;
                                C2 = new Point2F((P2X + (V2.X * knifeTipOffset)), (P2Y + (V2.Y * knifeTipOffset)));
                            }
                            else 
                            {
                                if (PolySegSelect.GetType().Name == "XPolySegArc")
                                {
                                    // The offset arc reuses the original arc's bulge,
                                    // tan(Sweep/4), so C1 to C2 follows the same sweep.
                                    C1B = Math.Tan(((XPolySegArc)PolySegSelect).Sweep / 4);
                                    if (V2.X == 0)
                                    {
                                        // Keeps the divisions below finite; Math.Sign of 1E-17 is
                                        // 1, and the ratio simply becomes very large.
                                        V2.X = 1E-17; // prvent division by zero
                                    }
                                    // C2 is P2 plus knifeTipOffset times V2 scaled to unit length:
                                    // offset/sqrt(1+(y/x)^2)·sign(x) equals offset·x/|V2|. With V2
                                    // = (3, 4) and offset 0.25 this adds (0.15, 0.20); the line
                                    // case above uses V2 unscaled.
                                    double C2X = P2X + (knifeTipOffset / Math.Pow(1 + Math.Pow((V2.Y / V2.X), 2), 0.5) * Math.Sign(V2.X));
                                    double C2Y = P2Y + ((knifeTipOffset * V2.Y / V2.X) / Math.Pow(1 + Math.Pow((V2.Y / V2.X), 2), 0.5) * Math.Sign(V2.X));
                                    C2 = new Point2F(C2X, C2Y);
                                }
                            }

                            // Solve for Current Segment Turning Point
                            VC1 = new Vector2F(PolySegSelect.P2, C2); // points away from next segment
   
                            // The Z sign of VC1 × VN1 sets the swivel arc's side; parallel or
                            // opposite vectors give 0, treated as 1.
                            int C1D = Math.Sign(Vector3F.CrossProduct(new Vector3F(VC1.X, VC1.Y, 0), new Vector3F(VN1.X, VN1.Y, 0)).Z);
                            if (C1D == 0) C1D = 1;
                            if ((VC1.Length == 0) || (VN1.Length == 0))
                            {
                                MessageBox.Show(TextTranslation.Translate("Error, Please check the Polylines for Problems"));
                                return;
                            }
                            // Same rounding as for the first turn, to keep Acos away from NaN.
                            double C2Sweep = Math.Acos(Math.Round((Vector2F.DotProduct(VC1, VN1) / (VC1.Length * VN1.Length)),10 ));
                            double C2B = Math.Tan(C2Sweep / 4) * C1D;
                            // Degrees, compared with swivelAngle: with the default 20, a 15 degree
                            // corner is joined by a straight move and a 90 degree corner by a
                            // swivel arc of bulge ≈ 0.414.
                            double C2Angle = C2Sweep*180/Math.PI;
                            // Computed every pass but used only on the last segment, where VN1 is
                            // also +X.
                            CLast = new Point2F(PolySegSelect.P2.X + knifeTipOffset, PolySegSelect.P2.Y);

                            // Log
                            if (logEnable)
                            {
                                ThisApplication.AddLogMessage("******************Segment*******************");
                                ThisApplication.AddLogMessage("Segment        " + segCount.ToString());
                                ThisApplication.AddLogMessage("P1             " + PolySegSelect.P1.ToString());
                                ThisApplication.AddLogMessage("P2             " + PolySegSelect.P2.ToString());
                                ThisApplication.AddLogMessage("V1             " + V1.ToString());
                                ThisApplication.AddLogMessage("V2             " + V2.ToString());
                                ThisApplication.AddLogMessage("V2X SIGN       " + Math.Sign(V2.X));
                                ThisApplication.AddLogMessage("V2Y SIGN       " + Math.Sign(V2.Y));
                                ThisApplication.AddLogMessage("C1             " + C1.ToString());
                                ThisApplication.AddLogMessage("C2             " + C2.ToString());
                                ThisApplication.AddLogMessage("C1B            " + C1B.ToString());
                                ThisApplication.AddLogMessage("VN1            " + VN1.ToString());
                                ThisApplication.AddLogMessage("VN1.Length     " + VN1.Length.ToString());
                                ThisApplication.AddLogMessage("VC2            " + VC1.ToString());
                                ThisApplication.AddLogMessage("VC2.Length     " + VC1.Length.ToString());
                                ThisApplication.AddLogMessage("C2Sweep        " + C2Sweep.ToString());
                                ThisApplication.AddLogMessage("C2B            " + C2B.ToString());
                            }

                            // Line Generated From First Segment Turning Point To First Segment Endpoint
                            if (PolySegSelect == NewEntity.FirstSegment)
                            {
                                // With retraction on, the first swivel runs at -retractDepth; C1
                                // is then repeated at -cutDepth below (if the segment beats
                                // dentLength), plunging straight down.
                                if (retractEnable)
                                {
                                    NewSelection.Add(CFirst.X, CFirst.Y, -retractDepth, CFirstB);
                                    NewSelection.Add(C1.X, C1.Y, -retractDepth, 0); // straight move to knife turning point
                                }
                                else 
                                    {
                                    if (!retractEnable)
                                    {
                                        NewSelection.Add(CFirst.X, CFirst.Y, -cutDepth, CFirstB);
                                    }
                                }
                            }
                            // Segments no longer than dentLength skip C1, and at a corner of
                            // swivelAngle or more their end points too, so the path passes
                            // straight over them.
                            if (PolySegSelect.Length > dentLength)
                            {
                                NewSelection.Add(C1.X, C1.Y, -cutDepth, C1B);
                            }
                            // Draw Second Turning Point Dynamically
                            if (C2Angle >= swivelAngle)
                            {
                                if (PolySegSelect.Length > dentLength)
                                {
                                    if (retractEnable)
                                    {
                                        // Cut to C2, lift at C2, swivel at -retractDepth to the
                                        // next start point; the next segment's C1 plunges back to
                                        // -cutDepth.
                                        NewSelection.Add(C2.X, C2.Y, -cutDepth, 0);
                                        NewSelection.Add(C2.X, C2.Y, -retractDepth, C2B);
                                        NewSelection.Add(P2X + (knifeTipOffset * VN1.X), P2Y + (knifeTipOffset * VN1.Y), -retractDepth, 0);
                                    }
                                    else 
                                    { 
                                        if (!retractEnable)
                                        {
                                            // C2 carries bulge C2B, so the swivel arc runs at cut
                                            // depth to the next segment's C1.
                                            NewSelection.Add(C2.X, C2.Y, -cutDepth, C2B);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Below swivelAngle no arc is drawn: a single point, P2 offset
                                // along the next direction, reached straight at cut depth.
                                NewSelection.Add(P2X + (knifeTipOffset * VN1.X), P2Y + (knifeTipOffset * VN1.Y), -cutDepth, 0);
                            }
                            // The path ends at CLast so the knife finishes facing +X, lifted when
                            // retraction is on.
                            if (PolySegSelect == NewEntity.LastSegment)
                            {
                                if (retractEnable)
                                {
                                    NewSelection.Add(CLast.X, CLast.Y, -retractDepth, 0);
                                }
                                else 
                                { 
                                    if (!retractEnable)
                                    {
                                        NewSelection.Add(CLast.X, CLast.Y, -cutDepth, 0);
                                    }
                                }
                            }
                            if (logEnable)
                            {
                                ThisApplication.AddLogMessage("SwivelAngle    " + swivelAngle.ToString());
                                ThisApplication.AddLogMessage("C2Angle        " + C2Angle.ToString());
                            }
                            segCount++;
                            PolySegSelect = PolySegSelect.NextSegment;
                        }
                        // The new toolpath is added as a separate entity; the selected polyline is
                        // left in place.
                        work.Add(NewSelection);
                        view.RefreshView();
                    }
                }
            }
        }
    }
}
