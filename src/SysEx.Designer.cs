namespace MidiProcessor
{
    partial class SysEx
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label NameLbl;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label DescLbl;
        private System.Windows.Forms.TextBox DescBox;
        protected System.Windows.Forms.Label HexLbl;
        private System.Windows.Forms.TextBox HexBox;
        private System.Windows.Forms.Button HexLearnBtn;
        private System.Windows.Forms.CheckBox SendBPBox;
        private System.Windows.Forms.CheckBox CyclicBox;
        private System.Windows.Forms.NumericUpDown WaitUpDown;
        private System.Windows.Forms.Label ChannelLbl;
        private System.Windows.Forms.NumericUpDown ChannelUpDown;
        private System.Windows.Forms.Button ChannelLearnBtn;
        private System.Windows.Forms.CheckBox BankBox;
        private System.Windows.Forms.NumericUpDown MsbUpDown;
        private System.Windows.Forms.NumericUpDown LsbUpDown;
        private System.Windows.Forms.Button BankLearnBtn;
        private System.Windows.Forms.CheckBox ProgramBox;
        private System.Windows.Forms.NumericUpDown ProgramUpDown;
        private System.Windows.Forms.Button ProgramLearnBtn;
        private System.Windows.Forms.Button AllLearnBtn;
        private System.Windows.Forms.Label LearnLbl;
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
            this.HexLbl = new System.Windows.Forms.Label();
            this.HexBox = new System.Windows.Forms.TextBox();
            this.HexLearnBtn = new System.Windows.Forms.Button();
            this.SendBPBox = new System.Windows.Forms.CheckBox();
            this.CyclicBox = new System.Windows.Forms.CheckBox();
            this.WaitUpDown = new System.Windows.Forms.NumericUpDown();
            this.ChannelLbl = new System.Windows.Forms.Label();
            this.ChannelUpDown = new System.Windows.Forms.NumericUpDown();
            this.ChannelLearnBtn = new System.Windows.Forms.Button();
            this.BankBox = new System.Windows.Forms.CheckBox();
            this.MsbUpDown = new System.Windows.Forms.NumericUpDown();
            this.LsbUpDown = new System.Windows.Forms.NumericUpDown();
            this.BankLearnBtn = new System.Windows.Forms.Button();
            this.ProgramBox = new System.Windows.Forms.CheckBox();
            this.ProgramUpDown = new System.Windows.Forms.NumericUpDown();
            this.ProgramLearnBtn = new System.Windows.Forms.Button();
            this.AllLearnBtn = new System.Windows.Forms.Button();
            this.LearnLbl = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.WaitUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MsbUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LsbUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgramUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // NameLbl
            // 
            this.NameLbl.AutoSize = true;
            this.NameLbl.Location = new System.Drawing.Point(12, 15);
            this.NameLbl.Name = "NameLbl";
            this.NameLbl.TabIndex = 0;
            this.NameLbl.Text = "Name";
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(130, 12);
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(205, 20);
            this.NameBox.TabIndex = 1;
            // 
            // DescLbl
            // 
            this.DescLbl.AutoSize = true;
            this.DescLbl.Location = new System.Drawing.Point(12, 41);
            this.DescLbl.Name = "DescLbl";
            this.DescLbl.TabIndex = 2;
            this.DescLbl.Text = "Description";
            // 
            // DescBox
            // 
            this.DescBox.Location = new System.Drawing.Point(130, 38);
            this.DescBox.Name = "DescBox";
            this.DescBox.Size = new System.Drawing.Size(205, 20);
            this.DescBox.TabIndex = 3;
            // 
            // HexLbl
            // 
            this.HexLbl.AutoSize = true;
            this.HexLbl.Location = new System.Drawing.Point(12, 67);
            this.HexLbl.Name = "HexLbl";
            this.HexLbl.TabIndex = 4;
            this.HexLbl.Text = "System Exclusive Message (hex bytes)";
            // 
            // HexBox
            // 
            this.HexBox.Multiline = true;
            this.HexBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.HexBox.Location = new System.Drawing.Point(12, 84);
            this.HexBox.Name = "HexBox";
            this.HexBox.Size = new System.Drawing.Size(253, 60);
            this.HexBox.TabIndex = 5;
            // 
            // HexLearnBtn
            // 
            this.HexLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HexLearnBtn.Location = new System.Drawing.Point(270, 83);
            this.HexLearnBtn.Name = "HexLearnBtn";
            this.HexLearnBtn.Size = new System.Drawing.Size(60, 23);
            this.HexLearnBtn.Tag = "4";
            this.HexLearnBtn.TabIndex = 6;
            this.HexLearnBtn.Text = "Learn";
            this.HexLearnBtn.UseVisualStyleBackColor = true;
            this.HexLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // SendBPBox
            // 
            this.SendBPBox.AutoSize = true;
            this.SendBPBox.Location = new System.Drawing.Point(12, 152);
            this.SendBPBox.Name = "SendBPBox";
            this.SendBPBox.TabIndex = 7;
            this.SendBPBox.Text = "Send Bank/Program Change After The Message";
            this.SendBPBox.UseVisualStyleBackColor = true;
            // 
            // CyclicBox
            // 
            this.CyclicBox.AutoSize = true;
            this.CyclicBox.Location = new System.Drawing.Point(12, 178);
            this.CyclicBox.Name = "CyclicBox";
            this.CyclicBox.TabIndex = 8;
            this.CyclicBox.Text = "Wait Before Bnk/Prg Change (ms)";
            this.CyclicBox.UseVisualStyleBackColor = true;
            // 
            // WaitUpDown
            // 
            this.WaitUpDown.Location = new System.Drawing.Point(210, 176);
            this.WaitUpDown.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this.WaitUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.WaitUpDown.Name = "WaitUpDown";
            this.WaitUpDown.Size = new System.Drawing.Size(80, 20);
            this.WaitUpDown.TabIndex = 9;
            // 
            // ChannelLbl
            // 
            this.ChannelLbl.AutoSize = true;
            this.ChannelLbl.Location = new System.Drawing.Point(12, 205);
            this.ChannelLbl.Name = "ChannelLbl";
            this.ChannelLbl.TabIndex = 10;
            this.ChannelLbl.Text = "Channel";
            // 
            // ChannelUpDown
            // 
            this.ChannelUpDown.Location = new System.Drawing.Point(130, 202);
            this.ChannelUpDown.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.ChannelUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ChannelUpDown.Name = "ChannelUpDown";
            this.ChannelUpDown.Size = new System.Drawing.Size(60, 20);
            this.ChannelUpDown.TabIndex = 11;
            // 
            // ChannelLearnBtn
            // 
            this.ChannelLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ChannelLearnBtn.Location = new System.Drawing.Point(270, 201);
            this.ChannelLearnBtn.Name = "ChannelLearnBtn";
            this.ChannelLearnBtn.Size = new System.Drawing.Size(60, 23);
            this.ChannelLearnBtn.Tag = "0";
            this.ChannelLearnBtn.TabIndex = 12;
            this.ChannelLearnBtn.Text = "Learn";
            this.ChannelLearnBtn.UseVisualStyleBackColor = true;
            this.ChannelLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // BankBox
            // 
            this.BankBox.AutoSize = true;
            this.BankBox.Location = new System.Drawing.Point(12, 230);
            this.BankBox.Name = "BankBox";
            this.BankBox.TabIndex = 13;
            this.BankBox.Text = "Bank MSB / LSB";
            this.BankBox.UseVisualStyleBackColor = true;
            // 
            // MsbUpDown
            // 
            this.MsbUpDown.Location = new System.Drawing.Point(130, 228);
            this.MsbUpDown.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.MsbUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MsbUpDown.Name = "MsbUpDown";
            this.MsbUpDown.Size = new System.Drawing.Size(55, 20);
            this.MsbUpDown.TabIndex = 14;
            // 
            // LsbUpDown
            // 
            this.LsbUpDown.Location = new System.Drawing.Point(195, 228);
            this.LsbUpDown.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.LsbUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LsbUpDown.Name = "LsbUpDown";
            this.LsbUpDown.Size = new System.Drawing.Size(55, 20);
            this.LsbUpDown.TabIndex = 15;
            // 
            // BankLearnBtn
            // 
            this.BankLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BankLearnBtn.Location = new System.Drawing.Point(270, 227);
            this.BankLearnBtn.Name = "BankLearnBtn";
            this.BankLearnBtn.Size = new System.Drawing.Size(60, 23);
            this.BankLearnBtn.Tag = "1";
            this.BankLearnBtn.TabIndex = 16;
            this.BankLearnBtn.Text = "Learn";
            this.BankLearnBtn.UseVisualStyleBackColor = true;
            this.BankLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // ProgramBox
            // 
            this.ProgramBox.AutoSize = true;
            this.ProgramBox.Location = new System.Drawing.Point(12, 256);
            this.ProgramBox.Name = "ProgramBox";
            this.ProgramBox.TabIndex = 17;
            this.ProgramBox.Text = "Program";
            this.ProgramBox.UseVisualStyleBackColor = true;
            // 
            // ProgramUpDown
            // 
            this.ProgramUpDown.Location = new System.Drawing.Point(130, 254);
            this.ProgramUpDown.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.ProgramUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ProgramUpDown.Name = "ProgramUpDown";
            this.ProgramUpDown.Size = new System.Drawing.Size(60, 20);
            this.ProgramUpDown.TabIndex = 18;
            // 
            // ProgramLearnBtn
            // 
            this.ProgramLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ProgramLearnBtn.Location = new System.Drawing.Point(270, 253);
            this.ProgramLearnBtn.Name = "ProgramLearnBtn";
            this.ProgramLearnBtn.Size = new System.Drawing.Size(60, 23);
            this.ProgramLearnBtn.Tag = "2";
            this.ProgramLearnBtn.TabIndex = 19;
            this.ProgramLearnBtn.Text = "Learn";
            this.ProgramLearnBtn.UseVisualStyleBackColor = true;
            this.ProgramLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // AllLearnBtn
            // 
            this.AllLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AllLearnBtn.Location = new System.Drawing.Point(12, 282);
            this.AllLearnBtn.Name = "AllLearnBtn";
            this.AllLearnBtn.Size = new System.Drawing.Size(120, 23);
            this.AllLearnBtn.Tag = "3";
            this.AllLearnBtn.TabIndex = 20;
            this.AllLearnBtn.Text = "Learn Bank/Program";
            this.AllLearnBtn.UseVisualStyleBackColor = true;
            this.AllLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // LearnLbl
            // 
            this.LearnLbl.AutoSize = true;
            this.LearnLbl.Location = new System.Drawing.Point(140, 287);
            this.LearnLbl.Name = "LearnLbl";
            this.LearnLbl.TabIndex = 21;
            this.LearnLbl.Text = "";
            // 
            // OKBtn
            // 
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(180, 317);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 22;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(265, 317);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 23;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // SysEx
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(350, 352);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.LearnLbl);
            this.Controls.Add(this.AllLearnBtn);
            this.Controls.Add(this.ProgramLearnBtn);
            this.Controls.Add(this.ProgramUpDown);
            this.Controls.Add(this.ProgramBox);
            this.Controls.Add(this.BankLearnBtn);
            this.Controls.Add(this.LsbUpDown);
            this.Controls.Add(this.MsbUpDown);
            this.Controls.Add(this.BankBox);
            this.Controls.Add(this.ChannelLearnBtn);
            this.Controls.Add(this.ChannelUpDown);
            this.Controls.Add(this.ChannelLbl);
            this.Controls.Add(this.WaitUpDown);
            this.Controls.Add(this.CyclicBox);
            this.Controls.Add(this.SendBPBox);
            this.Controls.Add(this.HexLearnBtn);
            this.Controls.Add(this.HexBox);
            this.Controls.Add(this.HexLbl);
            this.Controls.Add(this.DescBox);
            this.Controls.Add(this.DescLbl);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.NameLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SysEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "System Exclusive Message";
            ((System.ComponentModel.ISupportInitialize)(this.WaitUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MsbUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LsbUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgramUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
