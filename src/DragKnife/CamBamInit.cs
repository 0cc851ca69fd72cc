/*
 * Adds a Drag-Knife entry to the host's Plugins menu; each click builds a new Dragknife and runs
 * MyMain, which reads the shared form1.
 */
using System;
using CamBam.UI;
using CamBam.CAD;
using CamBam.Util;
using System.Windows.Forms;

using CamBam.Geom;

namespace DragKnife
{
    public class CamBamInit
    {
        public static CamBamUI _ui;
        /// <summary>
        /// Created once and reused by every run, so the dialog reopens with the values entered last
        /// time.
        /// </summary>
        public static Form1 form1 = new Form1();

        public static void InitPlugin(CamBamUI ui)
        {
            _ui = ui;

            // Add menu command to Plugin's Menu
            ToolStripMenuItem DragKnife = new ToolStripMenuItem();
            DragKnife.Text = "Drag-Knife";
            DragKnife.Click += new EventHandler(plugin_clicked);
            ui.Menus.mnuPlugins.DropDownItems.Add(DragKnife);
        }

        public static void plugin_clicked(object sender, EventArgs e)
        {
            Dragknife Dragknife = new Dragknife();
            Dragknife.MyMain();
        }
    }
}
