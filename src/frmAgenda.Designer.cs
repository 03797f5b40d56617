namespace Plnnr
{
    partial class frmAgenda
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Calendar.DrawTool drawTool1 = new Calendar.DrawTool();
            this.dayView1 = new Calendar.DayView();
            this.gbAppuntamento = new System.Windows.Forms.GroupBox();
            this.tpAppA = new System.Windows.Forms.DateTimePicker();
            this.tpAppDa = new System.Windows.Forms.DateTimePicker();
            this.lvPersonale = new System.Windows.Forms.ListView();
            this.cmsPersonale = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nuovoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modificaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancellaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coloreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bCancellaAppuntamento = new System.Windows.Forms.Button();
            this.bSalvaAppuntamento = new System.Windows.Forms.Button();
            this.lblCliente = new System.Windows.Forms.Label();
            this.tbTrattamento = new System.Windows.Forms.TextBox();
            this.bNuovoAppuntamento = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lvClienti = new System.Windows.Forms.ListView();
            this.label17 = new System.Windows.Forms.Label();
            this.dtAppuntamento = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbVisGio7 = new System.Windows.Forms.RadioButton();
            this.rbVisGio5 = new System.Windows.Forms.RadioButton();
            this.rbVisGio3 = new System.Windows.Forms.RadioButton();
            this.rbVisGio1 = new System.Windows.Forms.RadioButton();
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.button1 = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.gbAppuntamento.SuspendLayout();
            this.cmsPersonale.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dayView1
            // 
            drawTool1.DayView = this.dayView1;
            this.dayView1.ActiveTool = drawTool1;
            this.dayView1.AllowInplaceEditing = false;
            this.dayView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dayView1.DaysToShow = 7;
            this.dayView1.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dayView1.Location = new System.Drawing.Point(0, 176);
            this.dayView1.Name = "dayView1";
            this.dayView1.SelectionEnd = new System.DateTime(((long)(0)));
            this.dayView1.SelectionStart = new System.DateTime(((long)(0)));
            this.dayView1.Size = new System.Drawing.Size(742, 347);
            this.dayView1.StartDate = new System.DateTime(((long)(0)));
            this.dayView1.TabIndex = 9;
            this.dayView1.Text = "dayView1";
            // 
            // gbAppuntamento
            // 
            this.gbAppuntamento.Controls.Add(this.tpAppA);
            this.gbAppuntamento.Controls.Add(this.tpAppDa);
            this.gbAppuntamento.Controls.Add(this.lvPersonale);
            this.gbAppuntamento.Controls.Add(this.bCancellaAppuntamento);
            this.gbAppuntamento.Controls.Add(this.bSalvaAppuntamento);
            this.gbAppuntamento.Controls.Add(this.lblCliente);
            this.gbAppuntamento.Controls.Add(this.tbTrattamento);
            this.gbAppuntamento.Controls.Add(this.bNuovoAppuntamento);
            this.gbAppuntamento.Controls.Add(this.label20);
            this.gbAppuntamento.Controls.Add(this.label19);
            this.gbAppuntamento.Controls.Add(this.label15);
            this.gbAppuntamento.Controls.Add(this.label18);
            this.gbAppuntamento.Controls.Add(this.lvClienti);
            this.gbAppuntamento.Controls.Add(this.label17);
            this.gbAppuntamento.Controls.Add(this.dtAppuntamento);
            this.gbAppuntamento.Location = new System.Drawing.Point(275, 4);
            this.gbAppuntamento.Name = "gbAppuntamento";
            this.gbAppuntamento.Size = new System.Drawing.Size(361, 169);
            this.gbAppuntamento.TabIndex = 25;
            this.gbAppuntamento.TabStop = false;
            this.gbAppuntamento.Text = "Appuntamento";
            // 
            // tpAppA
            // 
            this.tpAppA.CustomFormat = "HH:mm";
            this.tpAppA.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tpAppA.Location = new System.Drawing.Point(302, 83);
            this.tpAppA.Name = "tpAppA";
            this.tpAppA.ShowUpDown = true;
            this.tpAppA.Size = new System.Drawing.Size(51, 20);
            this.tpAppA.TabIndex = 4;
            this.tpAppA.Value = new System.DateTime(2016, 11, 13, 0, 0, 0, 0);
            this.tpAppA.ValueChanged += new System.EventHandler(this.tpAppA_ValueChanged);
            // 
            // tpAppDa
            // 
            this.tpAppDa.CustomFormat = "HH:mm";
            this.tpAppDa.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tpAppDa.Location = new System.Drawing.Point(302, 57);
            this.tpAppDa.Name = "tpAppDa";
            this.tpAppDa.ShowUpDown = true;
            this.tpAppDa.Size = new System.Drawing.Size(51, 20);
            this.tpAppDa.TabIndex = 3;
            this.tpAppDa.Value = new System.DateTime(2016, 11, 13, 0, 0, 0, 0);
            this.tpAppDa.ValueChanged += new System.EventHandler(this.tpAppDa_ValueChanged);
            // 
            // lvPersonale
            // 
            this.lvPersonale.ContextMenuStrip = this.cmsPersonale;
            this.lvPersonale.Location = new System.Drawing.Point(161, 32);
            this.lvPersonale.MultiSelect = false;
            this.lvPersonale.Name = "lvPersonale";
            this.lvPersonale.Size = new System.Drawing.Size(108, 68);
            this.lvPersonale.TabIndex = 1;
            this.lvPersonale.UseCompatibleStateImageBehavior = false;
            this.lvPersonale.SelectedIndexChanged += new System.EventHandler(this.lvClienti_SelectedIndexChanged);
            // 
            // cmsPersonale
            // 
            this.cmsPersonale.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuovoToolStripMenuItem,
            this.modificaToolStripMenuItem,
            this.cancellaToolStripMenuItem,
            this.coloreToolStripMenuItem});
            this.cmsPersonale.Name = "cmsPersonale";
            this.cmsPersonale.Size = new System.Drawing.Size(122, 92);
            this.cmsPersonale.Opening += new System.ComponentModel.CancelEventHandler(this.cmsPersonale_Opening);
            // 
            // nuovoToolStripMenuItem
            // 
            this.nuovoToolStripMenuItem.Name = "nuovoToolStripMenuItem";
            this.nuovoToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.nuovoToolStripMenuItem.Text = "Nuovo";
            this.nuovoToolStripMenuItem.Click += new System.EventHandler(this.nuovoToolStripMenuItem_Click);
            // 
            // modificaToolStripMenuItem
            // 
            this.modificaToolStripMenuItem.Name = "modificaToolStripMenuItem";
            this.modificaToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.modificaToolStripMenuItem.Text = "Modifica";
            this.modificaToolStripMenuItem.Click += new System.EventHandler(this.modificaToolStripMenuItem_Click);
            // 
            // cancellaToolStripMenuItem
            // 
            this.cancellaToolStripMenuItem.Name = "cancellaToolStripMenuItem";
            this.cancellaToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.cancellaToolStripMenuItem.Text = "Cancella";
            this.cancellaToolStripMenuItem.Click += new System.EventHandler(this.cancellaToolStripMenuItem_Click);
            // 
            // coloreToolStripMenuItem
            // 
            this.coloreToolStripMenuItem.Name = "coloreToolStripMenuItem";
            this.coloreToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.coloreToolStripMenuItem.Text = "Colore";
            this.coloreToolStripMenuItem.Click += new System.EventHandler(this.coloreToolStripMenuItem_Click);
            // 
            // bCancellaAppuntamento
            // 
            this.bCancellaAppuntamento.Enabled = false;
            this.bCancellaAppuntamento.Location = new System.Drawing.Point(100, 138);
            this.bCancellaAppuntamento.Name = "bCancellaAppuntamento";
            this.bCancellaAppuntamento.Size = new System.Drawing.Size(57, 24);
            this.bCancellaAppuntamento.TabIndex = 8;
            this.bCancellaAppuntamento.Text = "&Cancella";
            this.bCancellaAppuntamento.UseVisualStyleBackColor = true;
            this.bCancellaAppuntamento.Click += new System.EventHandler(this.bCancellaAppuntamento_Click);
            // 
            // bSalvaAppuntamento
            // 
            this.bSalvaAppuntamento.Enabled = false;
            this.bSalvaAppuntamento.Location = new System.Drawing.Point(56, 138);
            this.bSalvaAppuntamento.Name = "bSalvaAppuntamento";
            this.bSalvaAppuntamento.Size = new System.Drawing.Size(42, 24);
            this.bSalvaAppuntamento.TabIndex = 7;
            this.bSalvaAppuntamento.Text = "&Salva";
            this.bSalvaAppuntamento.UseVisualStyleBackColor = true;
            this.bSalvaAppuntamento.Click += new System.EventHandler(this.bSalvaAppuntamento_Click);
            // 
            // lblCliente
            // 
            this.lblCliente.AutoSize = true;
            this.lblCliente.Location = new System.Drawing.Point(6, 16);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(39, 13);
            this.lblCliente.TabIndex = 9;
            this.lblCliente.Text = "Cliente";
            // 
            // tbTrattamento
            // 
            this.tbTrattamento.Location = new System.Drawing.Point(161, 120);
            this.tbTrattamento.Multiline = true;
            this.tbTrattamento.Name = "tbTrattamento";
            this.tbTrattamento.Size = new System.Drawing.Size(192, 42);
            this.tbTrattamento.TabIndex = 5;
            this.tbTrattamento.TextChanged += new System.EventHandler(this.tbTrattamento_TextChanged);
            // 
            // bNuovoAppuntamento
            // 
            this.bNuovoAppuntamento.Location = new System.Drawing.Point(6, 138);
            this.bNuovoAppuntamento.Name = "bNuovoAppuntamento";
            this.bNuovoAppuntamento.Size = new System.Drawing.Size(48, 24);
            this.bNuovoAppuntamento.TabIndex = 6;
            this.bNuovoAppuntamento.Text = "&Nuovo";
            this.bNuovoAppuntamento.UseVisualStyleBackColor = true;
            this.bNuovoAppuntamento.Click += new System.EventHandler(this.bNuovoAppuntamento_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(158, 104);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(64, 13);
            this.label20.TabIndex = 19;
            this.label20.Text = "Trattamento";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(272, 87);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(24, 13);
            this.label19.TabIndex = 18;
            this.label19.Text = "Alle";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(158, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(54, 13);
            this.label15.TabIndex = 7;
            this.label15.Text = "Personale";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(272, 61);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(31, 13);
            this.label18.TabIndex = 17;
            this.label18.Text = "Dalle";
            // 
            // lvClienti
            // 
            this.lvClienti.Location = new System.Drawing.Point(6, 32);
            this.lvClienti.MultiSelect = false;
            this.lvClienti.Name = "lvClienti";
            this.lvClienti.Size = new System.Drawing.Size(149, 100);
            this.lvClienti.TabIndex = 0;
            this.lvClienti.UseCompatibleStateImageBehavior = false;
            this.lvClienti.SelectedIndexChanged += new System.EventHandler(this.lvClienti_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(272, 16);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(30, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "Data";
            // 
            // dtAppuntamento
            // 
            this.dtAppuntamento.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtAppuntamento.Location = new System.Drawing.Point(275, 32);
            this.dtAppuntamento.Name = "dtAppuntamento";
            this.dtAppuntamento.Size = new System.Drawing.Size(78, 20);
            this.dtAppuntamento.TabIndex = 2;
            this.dtAppuntamento.ValueChanged += new System.EventHandler(this.dtAppuntamento_ValueChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.trackBar1);
            this.groupBox2.Location = new System.Drawing.Point(4, 84);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(39, 89);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ore";
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.Location = new System.Drawing.Point(0, 14);
            this.trackBar1.Maximum = 80;
            this.trackBar1.Minimum = 5;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar1.Size = new System.Drawing.Size(36, 75);
            this.trackBar1.TabIndex = 6;
            this.trackBar1.Value = 15;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbVisGio7);
            this.groupBox1.Controls.Add(this.rbVisGio5);
            this.groupBox1.Controls.Add(this.rbVisGio3);
            this.groupBox1.Controls.Add(this.rbVisGio1);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(39, 78);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "gg";
            // 
            // rbVisGio7
            // 
            this.rbVisGio7.Checked = true;
            this.rbVisGio7.Location = new System.Drawing.Point(6, 59);
            this.rbVisGio7.Name = "rbVisGio7";
            this.rbVisGio7.Size = new System.Drawing.Size(31, 15);
            this.rbVisGio7.TabIndex = 3;
            this.rbVisGio7.TabStop = true;
            this.rbVisGio7.Text = "7";
            this.rbVisGio7.UseVisualStyleBackColor = true;
            this.rbVisGio7.Click += new System.EventHandler(this.rbVisGio_Click);
            // 
            // rbVisGio5
            // 
            this.rbVisGio5.Location = new System.Drawing.Point(6, 44);
            this.rbVisGio5.Name = "rbVisGio5";
            this.rbVisGio5.Size = new System.Drawing.Size(31, 15);
            this.rbVisGio5.TabIndex = 2;
            this.rbVisGio5.Text = "5";
            this.rbVisGio5.UseVisualStyleBackColor = true;
            this.rbVisGio5.Click += new System.EventHandler(this.rbVisGio_Click);
            // 
            // rbVisGio3
            // 
            this.rbVisGio3.Location = new System.Drawing.Point(6, 29);
            this.rbVisGio3.Name = "rbVisGio3";
            this.rbVisGio3.Size = new System.Drawing.Size(31, 15);
            this.rbVisGio3.TabIndex = 1;
            this.rbVisGio3.Text = "3";
            this.rbVisGio3.UseVisualStyleBackColor = true;
            this.rbVisGio3.Click += new System.EventHandler(this.rbVisGio_Click);
            // 
            // rbVisGio1
            // 
            this.rbVisGio1.Location = new System.Drawing.Point(6, 14);
            this.rbVisGio1.Name = "rbVisGio1";
            this.rbVisGio1.Size = new System.Drawing.Size(31, 15);
            this.rbVisGio1.TabIndex = 0;
            this.rbVisGio1.Text = "1";
            this.rbVisGio1.UseVisualStyleBackColor = true;
            this.rbVisGio1.Click += new System.EventHandler(this.rbVisGio_Click);
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(46, 10);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 10;
            this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(667, 529);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 11;
            this.button1.Text = "&Chiudi";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmAgenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 558);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dayView1);
            this.Controls.Add(this.gbAppuntamento);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.monthCalendar1);
            this.Name = "frmAgenda";
            this.Text = "Agenda";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAgenda_FormClosing);
            this.Load += new System.EventHandler(this.frmAgenda_Load);
            this.gbAppuntamento.ResumeLayout(false);
            this.gbAppuntamento.PerformLayout();
            this.cmsPersonale.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbAppuntamento;
        private System.Windows.Forms.ListView lvPersonale;
        private System.Windows.Forms.Button bCancellaAppuntamento;
        private System.Windows.Forms.Button bSalvaAppuntamento;
        private System.Windows.Forms.Label lblCliente;
        private System.Windows.Forms.TextBox tbTrattamento;
        private System.Windows.Forms.Button bNuovoAppuntamento;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ListView lvClienti;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DateTimePicker dtAppuntamento;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbVisGio7;
        private System.Windows.Forms.RadioButton rbVisGio5;
        private System.Windows.Forms.RadioButton rbVisGio3;
        private System.Windows.Forms.RadioButton rbVisGio1;
        private System.Windows.Forms.MonthCalendar monthCalendar1;
        private Calendar.DayView dayView1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ContextMenuStrip cmsPersonale;
        private System.Windows.Forms.ToolStripMenuItem nuovoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modificaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancellaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem coloreToolStripMenuItem;
        private System.Windows.Forms.DateTimePicker tpAppDa;
        private System.Windows.Forms.DateTimePicker tpAppA;
    }
}
