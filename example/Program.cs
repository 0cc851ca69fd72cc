// Does CamBam's part for the plug-in, as CamBam would at start-up: the main window (the stand-in in stubs/CamBam),
// InitPlugin, and a drawing with two selected polylines. Pick Plugins > Drag-Knife and press OK.
using System;
using System.Windows.Forms;
using CamBam.CAD;
using CamBam.UI;
using DragKnife;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its windows and dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            CamBamUI ui = new CamBamUI();
            CamBamInit.InitPlugin(ui);

            // Listed counter-clockwise, so the square's Direction is CCW.
            Polyline square = new Polyline { Closed = true };
            square.Add(0, 0, 0, 0);
            square.Add(10, 0, 0, 0);
            square.Add(10, 10, 0, 0);
            square.Add(0, 10, 0, 0);
            Polyline path = new Polyline(); // a straight line, then a half circle (bulge 1)
            path.Add(0, 0, 0, 0);
            path.Add(10, 0, 0, 1);
            path.Add(10, 10, 0, 0);
            foreach (Polyline polyline in new[] { square, path })
            {
                ui.ActiveView.CADFile.Add(polyline);
                ui.ActiveView.Selection.Add(polyline);
            }
            // Blocks until the main window closes, and the plug-in is used from its menu in the
            // meantime.
            Application.Run(ui);
        }
    }
}
