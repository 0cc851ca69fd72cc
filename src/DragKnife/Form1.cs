/*
 * Shows the Drag-Knife settings dialog, whose controls InitializeComponent creates and places.
 */
using System.Windows.Forms;

namespace DragKnife
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
