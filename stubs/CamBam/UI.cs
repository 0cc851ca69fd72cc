// Stand-in for CamBam's plug-in API (CamBam.UI), not CamBam: a plain main window with a Plugins menu,
// a drawing view that prints the drawing's polylines on the console instead of drawing them, and an undo record.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CamBam.CAD;

namespace CamBam.UI
{
    public class CamBamUI : Form
    {
        public static CamBamUI MainUI;
        public MainMenus Menus = new MainMenus();
        public ICADView ActiveView = new CADView();
        public UndoBuffer UndoBuffer = new UndoBuffer();

        public CamBamUI()
        {
            MainUI = this;
            Text = "CamBam";
            MainMenuStrip = Menus;
            Controls.Add(Menus);
        }
    }

    public class MainMenus : MenuStrip
    {
        public ToolStripMenuItem mnuPlugins = new ToolStripMenuItem("Plugins");

        public MainMenus()
        {
            Items.Add(mnuPlugins);
        }
    }

    public interface ICADView
    {
        CADFile CADFile { get; }
        Entity[] SelectedEntities { get; }
        List<Entity> Selection { get; }
        void RefreshView();
    }

    public class CADView : ICADView
    {
        public CADFile CADFile { get; } = new CADFile();
        public List<Entity> Selection { get; } = new List<Entity>();
        public Entity[] SelectedEntities => Selection.ToArray();

        // stands in for the redraw
        public void RefreshView()
        {
            foreach (Polyline polyline in CADFile.ActiveLayer.Entities.OfType<Polyline>())
                Console.WriteLine("Polyline " + polyline.ID + ": " + string.Join(" ",
                    polyline.Points.Select(p => "(" + p.X + "," + p.Y + "," + p.Z + "," + p.Bulge + ")")));
        }
    }

    public class UndoBuffer
    {
        public string UndoPointName;
        public List<Entity> Entities;

        public void AddUndoPoint(string name) => UndoPointName = name;

        public void Add(List<Entity> entities) => Entities = new List<Entity>(entities);
    }
}
