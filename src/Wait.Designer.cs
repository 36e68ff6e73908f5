namespace MidiProcessor
{
    partial class Wait
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label NameLbl;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label DescLbl;
        private System.Windows.Forms.TextBox DescBox;
        private System.Windows.Forms.RadioButton MsRadio;
        private System.Windows.Forms.NumericUpDown WaitUpDown;
        private System.Windows.Forms.Label MsLbl;
        private System.Windows.Forms.Label WaitVarLbl;
        private System.Windows.Forms.ComboBox WaitVar;
        private System.Windows.Forms.Label MemoryLbl;
        private System.Windows.Forms.NumericUpDown MemoryUpDown;
        private System.Windows.Forms.Label MemoryUnitLbl;
        private System.Windows.Forms.RadioButton BeatRadio;
        private System.Windows.Forms.NumericUpDown NumUpDown;
        private System.Windows.Forms.Label SlashLbl;
        private System.Windows.Forms.NumericUpDown DenUpDown;
        private System.Windows.Forms.Label BeatLbl;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;

        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.NameLbl = new System.Windows.Forms.Label();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.DescLbl = new System.Windows.Forms.Label();
            this.DescBox = new System.Windows.Forms.TextBox();
            this.MsRadio = new System.Windows.Forms.RadioButton();
            this.WaitUpDown = new System.Windows.Forms.NumericUpDown();
            this.MsLbl = new System.Windows.Forms.Label();
            this.WaitVarLbl = new System.Windows.Forms.Label();
            this.WaitVar = new System.Windows.Forms.ComboBox();
            this.MemoryLbl = new System.Windows.Forms.Label();
            this.MemoryUpDown = new System.Windows.Forms.NumericUpDown();
            this.MemoryUnitLbl = new System.Windows.Forms.Label();
            this.BeatRadio = new System.Windows.Forms.RadioButton();
            this.NumUpDown = new System.Windows.Forms.NumericUpDown();
            this.SlashLbl = new System.Windows.Forms.Label();
            this.DenUpDown = new System.Windows.Forms.NumericUpDown();
            this.BeatLbl = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.WaitUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoryUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DenUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // NameLbl
            // 
            this.NameLbl.Location = new System.Drawing.Point(12, 15);
            this.NameLbl.Name = "NameLbl";
            this.NameLbl.Size = new System.Drawing.Size(85, 13);
            this.NameLbl.Text = "Name:";
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(100, 12);
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(320, 20);
            this.NameBox.TabIndex = 0;
            // 
            // DescLbl
            // 
            this.DescLbl.Location = new System.Drawing.Point(12, 41);
            this.DescLbl.Name = "DescLbl";
            this.DescLbl.Size = new System.Drawing.Size(85, 13);
            this.DescLbl.Text = "Description:";
            // 
            // DescBox
            // 
            this.DescBox.Location = new System.Drawing.Point(100, 38);
            this.DescBox.Name = "DescBox";
            this.DescBox.Size = new System.Drawing.Size(320, 20);
            this.DescBox.TabIndex = 1;
            // 
            // MsRadio
            // 
            this.MsRadio.Location = new System.Drawing.Point(12, 71);
            this.MsRadio.Name = "MsRadio";
            this.MsRadio.Size = new System.Drawing.Size(85, 17);
            this.MsRadio.TabIndex = 2;
            this.MsRadio.Text = "Milliseconds:";
            this.MsRadio.CheckedChanged += new System.EventHandler(this.UnitRadio_CheckedChanged);
            // 
            // WaitUpDown
            // 
            this.WaitUpDown.Location = new System.Drawing.Point(100, 70);
            this.WaitUpDown.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.WaitUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.WaitUpDown.Name = "WaitUpDown";
            this.WaitUpDown.Size = new System.Drawing.Size(80, 20);
            this.WaitUpDown.TabIndex = 3;
            this.WaitUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // MsLbl
            // 
            this.MsLbl.Location = new System.Drawing.Point(185, 73);
            this.MsLbl.Name = "MsLbl";
            this.MsLbl.Size = new System.Drawing.Size(40, 13);
            this.MsLbl.Text = "ms";
            // 
            // WaitVarLbl
            // 
            this.WaitVarLbl.Location = new System.Drawing.Point(30, 101);
            this.WaitVarLbl.Name = "WaitVarLbl";
            this.WaitVarLbl.Size = new System.Drawing.Size(70, 13);
            this.WaitVarLbl.Text = "Variable:";
            // 
            // WaitVar
            // 
            this.WaitVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WaitVar.Location = new System.Drawing.Point(100, 98);
            this.WaitVar.Name = "WaitVar";
            this.WaitVar.Size = new System.Drawing.Size(140, 21);
            this.WaitVar.TabIndex = 4;
            // 
            // MemoryLbl
            // 
            this.MemoryLbl.Location = new System.Drawing.Point(30, 129);
            this.MemoryLbl.Name = "MemoryLbl";
            this.MemoryLbl.Size = new System.Drawing.Size(70, 13);
            this.MemoryLbl.Text = "Multiplier:";
            // 
            // MemoryUpDown
            // 
            this.MemoryUpDown.Location = new System.Drawing.Point(100, 126);
            this.MemoryUpDown.DecimalPlaces = 2;
            this.MemoryUpDown.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.MemoryUpDown.Name = "MemoryUpDown";
            this.MemoryUpDown.Size = new System.Drawing.Size(80, 20);
            this.MemoryUpDown.TabIndex = 5;
            // 
            // MemoryUnitLbl
            // 
            this.MemoryUnitLbl.Location = new System.Drawing.Point(185, 129);
            this.MemoryUnitLbl.Name = "MemoryUnitLbl";
            this.MemoryUnitLbl.Size = new System.Drawing.Size(80, 13);
            this.MemoryUnitLbl.Text = "ms per unit";
            // 
            // BeatRadio
            // 
            this.BeatRadio.Location = new System.Drawing.Point(12, 161);
            this.BeatRadio.Name = "BeatRadio";
            this.BeatRadio.Size = new System.Drawing.Size(85, 17);
            this.BeatRadio.TabIndex = 6;
            this.BeatRadio.Text = "Beats:";
            this.BeatRadio.CheckedChanged += new System.EventHandler(this.UnitRadio_CheckedChanged);
            // 
            // NumUpDown
            // 
            this.NumUpDown.Location = new System.Drawing.Point(100, 160);
            this.NumUpDown.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.NumUpDown.Name = "NumUpDown";
            this.NumUpDown.Size = new System.Drawing.Size(50, 20);
            this.NumUpDown.TabIndex = 7;
            this.NumUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // SlashLbl
            // 
            this.SlashLbl.Location = new System.Drawing.Point(153, 163);
            this.SlashLbl.Name = "SlashLbl";
            this.SlashLbl.Size = new System.Drawing.Size(10, 13);
            this.SlashLbl.Text = "/";
            // 
            // DenUpDown
            // 
            this.DenUpDown.Location = new System.Drawing.Point(165, 160);
            this.DenUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.DenUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.DenUpDown.Name = "DenUpDown";
            this.DenUpDown.Size = new System.Drawing.Size(50, 20);
            this.DenUpDown.TabIndex = 8;
            this.DenUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // BeatLbl
            // 
            this.BeatLbl.Location = new System.Drawing.Point(220, 163);
            this.BeatLbl.Name = "BeatLbl";
            this.BeatLbl.Size = new System.Drawing.Size(40, 13);
            this.BeatLbl.Text = "beat";
            // 
            // OKBtn
            // 
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(264, 195);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 9;
            this.OKBtn.Text = "OK";
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.CausesValidation = false;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(345, 195);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 10;
            this.CancelBtn.Text = "Cancel";
            // 
            // Wait
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(432, 230);
            this.Controls.Add(this.NameLbl);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.DescLbl);
            this.Controls.Add(this.DescBox);
            this.Controls.Add(this.MsRadio);
            this.Controls.Add(this.WaitUpDown);
            this.Controls.Add(this.MsLbl);
            this.Controls.Add(this.WaitVarLbl);
            this.Controls.Add(this.WaitVar);
            this.Controls.Add(this.MemoryLbl);
            this.Controls.Add(this.MemoryUpDown);
            this.Controls.Add(this.MemoryUnitLbl);
            this.Controls.Add(this.BeatRadio);
            this.Controls.Add(this.NumUpDown);
            this.Controls.Add(this.SlashLbl);
            this.Controls.Add(this.DenUpDown);
            this.Controls.Add(this.BeatLbl);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Wait";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wait Event";
            ((System.ComponentModel.ISupportInitialize)(this.WaitUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoryUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DenUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
