namespace DragKnife
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CW = new System.Windows.Forms.RadioButton();
            this.CCW = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "Knife Tip Offset";
            // textBox1
            this.textBox1.Location = new System.Drawing.Point(130, 12);
            this.textBox1.Text = "0.25";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Text = "Cut Depth";
            // textBox2
            this.textBox2.Location = new System.Drawing.Point(130, 38);
            this.textBox2.Text = "0.00";
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Text = "Swivel Angle";
            // textBox3
            this.textBox3.Location = new System.Drawing.Point(130, 64);
            this.textBox3.Text = "20.00";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Text = "Dent Length";
            // textBox4
            this.textBox4.Location = new System.Drawing.Point(130, 90);
            this.textBox4.Text = "0.00";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 119);
            this.label5.Text = "Retract Angle";
            // textBox5
            this.textBox5.Location = new System.Drawing.Point(130, 116);
            this.textBox5.Text = "40.00";
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 145);
            this.label6.Text = "Retract Depth";
            // textBox6
            this.textBox6.Location = new System.Drawing.Point(130, 142);
            this.textBox6.Text = "0.05";
            // checkBox1
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 172);
            this.checkBox1.Text = "Retract Enable";
            // checkBox2
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(130, 172);
            this.checkBox2.Text = "Log Enable";
            // groupBox1
            this.groupBox1.Controls.Add(this.CW);
            this.groupBox1.Controls.Add(this.CCW);
            this.groupBox1.Location = new System.Drawing.Point(12, 198);
            this.groupBox1.Size = new System.Drawing.Size(218, 48);
            this.groupBox1.Text = "Arc Direction";
            // CW
            this.CW.AutoSize = true;
            this.CW.Location = new System.Drawing.Point(10, 20);
            this.CW.Name = "CW";
            this.CW.Text = "CW";
            // CCW
            this.CCW.AutoSize = true;
            this.CCW.Location = new System.Drawing.Point(118, 20);
            this.CCW.Name = "CCW";
            this.CCW.Text = "CCW";
            // button1
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(74, 256);
            this.button1.Text = "OK";
            // button2
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(155, 256);
            this.button2.Text = "Cancel";
            // Form1
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(242, 291);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Text = "Drag-Knife";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBox2;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox textBox3;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBox4;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBox5;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox textBox6;
        public System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.CheckBox checkBox2;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton CW;
        public System.Windows.Forms.RadioButton CCW;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button button2;
    }
}
