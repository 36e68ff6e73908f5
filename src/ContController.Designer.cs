namespace MidiProcessor
{
    partial class ContController
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label NameLbl;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label DescLbl;
        private System.Windows.Forms.TextBox DescBox;
        private System.Windows.Forms.Label KindLbl;
        private System.Windows.Forms.ComboBox KindCombo;
        private System.Windows.Forms.Button KindLearnBtn;
        private System.Windows.Forms.Label ChannelLbl;
        private System.Windows.Forms.NumericUpDown ChannelUpDown;
        private System.Windows.Forms.Button ChannelLearnBtn;
        private System.Windows.Forms.Label Data1Lbl;
        private System.Windows.Forms.NumericUpDown Data1UpDown;
        private System.Windows.Forms.Button Data1LearnBtn;
        private System.Windows.Forms.Label StartLbl;
        private System.Windows.Forms.NumericUpDown StartUpDown;
        private System.Windows.Forms.Button StartLearnBtn;
        private System.Windows.Forms.Label EndLbl;
        private System.Windows.Forms.NumericUpDown EndUpDown;
        private System.Windows.Forms.Button EndLearnBtn;
        private System.Windows.Forms.Label TimeLbl;
        private System.Windows.Forms.NumericUpDown TimeUpDown;
        private System.Windows.Forms.CheckBox CyclicBox;
        private System.Windows.Forms.CheckBox TwoWayBox;
        private System.Windows.Forms.CheckBox WaitEachBox;
        private System.Windows.Forms.CheckBox WaitCycleBox;
        private System.Windows.Forms.Label WaitAfterLbl;
        private System.Windows.Forms.NumericUpDown WaitAfterUpDown;
        private System.Windows.Forms.Label DestLbl;
        private System.Windows.Forms.ComboBox DestCombo;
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
            this.KindLbl = new System.Windows.Forms.Label();
            this.KindCombo = new System.Windows.Forms.ComboBox();
            this.KindLearnBtn = new System.Windows.Forms.Button();
            this.ChannelLbl = new System.Windows.Forms.Label();
            this.ChannelUpDown = new System.Windows.Forms.NumericUpDown();
            this.ChannelLearnBtn = new System.Windows.Forms.Button();
            this.Data1Lbl = new System.Windows.Forms.Label();
            this.Data1UpDown = new System.Windows.Forms.NumericUpDown();
            this.Data1LearnBtn = new System.Windows.Forms.Button();
            this.StartLbl = new System.Windows.Forms.Label();
            this.StartUpDown = new System.Windows.Forms.NumericUpDown();
            this.StartLearnBtn = new System.Windows.Forms.Button();
            this.EndLbl = new System.Windows.Forms.Label();
            this.EndUpDown = new System.Windows.Forms.NumericUpDown();
            this.EndLearnBtn = new System.Windows.Forms.Button();
            this.TimeLbl = new System.Windows.Forms.Label();
            this.TimeUpDown = new System.Windows.Forms.NumericUpDown();
            this.CyclicBox = new System.Windows.Forms.CheckBox();
            this.TwoWayBox = new System.Windows.Forms.CheckBox();
            this.WaitEachBox = new System.Windows.Forms.CheckBox();
            this.WaitCycleBox = new System.Windows.Forms.CheckBox();
            this.WaitAfterLbl = new System.Windows.Forms.Label();
            this.WaitAfterUpDown = new System.Windows.Forms.NumericUpDown();
            this.DestLbl = new System.Windows.Forms.Label();
            this.DestCombo = new System.Windows.Forms.ComboBox();
            this.AllLearnBtn = new System.Windows.Forms.Button();
            this.LearnLbl = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Data1UpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitAfterUpDown)).BeginInit();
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
            // KindLbl
            // 
            this.KindLbl.AutoSize = true;
            this.KindLbl.Location = new System.Drawing.Point(12, 67);
            this.KindLbl.Name = "KindLbl";
            this.KindLbl.TabIndex = 4;
            this.KindLbl.Text = "Message Type";
            // 
            // KindCombo
            // 
            this.KindCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KindCombo.FormattingEnabled = true;
            this.KindCombo.Items.AddRange(new object[] {
            "Note Off",
            "Note On",
            "Poly-Aftertouch",
            "Control Change",
            "Program Change",
            "Aftertouch",
            "Pitch Wheel Change"});
            this.KindCombo.Location = new System.Drawing.Point(130, 64);
            this.KindCombo.Name = "KindCombo";
            this.KindCombo.Size = new System.Drawing.Size(130, 20);
            this.KindCombo.TabIndex = 5;
            // 
            // KindLearnBtn
            // 
            this.KindLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.KindLearnBtn.Location = new System.Drawing.Point(270, 63);
            this.KindLearnBtn.Name = "KindLearnBtn";
            this.KindLearnBtn.Size = new System.Drawing.Size(60, 23);
            this.KindLearnBtn.Tag = "102";
            this.KindLearnBtn.TabIndex = 6;
            this.KindLearnBtn.Text = "Learn";
            this.KindLearnBtn.UseVisualStyleBackColor = true;
            this.KindLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // ChannelLbl
            // 
            this.ChannelLbl.AutoSize = true;
            this.ChannelLbl.Location = new System.Drawing.Point(12, 93);
            this.ChannelLbl.Name = "ChannelLbl";
            this.ChannelLbl.TabIndex = 7;
            this.ChannelLbl.Text = "Channel";
            // 
            // ChannelUpDown
            // 
            this.ChannelUpDown.Location = new System.Drawing.Point(130, 90);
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
            this.ChannelUpDown.TabIndex = 8;
            // 
            // ChannelLearnBtn
            // 
            this.ChannelLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ChannelLearnBtn.Location = new System.Drawing.Point(270, 89);
            this.ChannelLearnBtn.Name = "ChannelLearnBtn";
            this.ChannelLearnBtn.Size = new System.Drawing.Size(60, 23);
            this.ChannelLearnBtn.Tag = "9";
            this.ChannelLearnBtn.TabIndex = 9;
            this.ChannelLearnBtn.Text = "Learn";
            this.ChannelLearnBtn.UseVisualStyleBackColor = true;
            this.ChannelLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // Data1Lbl
            // 
            this.Data1Lbl.AutoSize = true;
            this.Data1Lbl.Location = new System.Drawing.Point(12, 119);
            this.Data1Lbl.Name = "Data1Lbl";
            this.Data1Lbl.TabIndex = 10;
            this.Data1Lbl.Text = "Controller Number";
            // 
            // Data1UpDown
            // 
            this.Data1UpDown.Location = new System.Drawing.Point(130, 116);
            this.Data1UpDown.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.Data1UpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.Data1UpDown.Name = "Data1UpDown";
            this.Data1UpDown.Size = new System.Drawing.Size(60, 20);
            this.Data1UpDown.TabIndex = 11;
            // 
            // Data1LearnBtn
            // 
            this.Data1LearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Data1LearnBtn.Location = new System.Drawing.Point(270, 115);
            this.Data1LearnBtn.Name = "Data1LearnBtn";
            this.Data1LearnBtn.Size = new System.Drawing.Size(60, 23);
            this.Data1LearnBtn.Tag = "10";
            this.Data1LearnBtn.TabIndex = 12;
            this.Data1LearnBtn.Text = "Learn";
            this.Data1LearnBtn.UseVisualStyleBackColor = true;
            this.Data1LearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // StartLbl
            // 
            this.StartLbl.AutoSize = true;
            this.StartLbl.Location = new System.Drawing.Point(12, 145);
            this.StartLbl.Name = "StartLbl";
            this.StartLbl.TabIndex = 13;
            this.StartLbl.Text = "Start Value";
            // 
            // StartUpDown
            // 
            this.StartUpDown.Location = new System.Drawing.Point(130, 142);
            this.StartUpDown.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.StartUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.StartUpDown.Name = "StartUpDown";
            this.StartUpDown.Size = new System.Drawing.Size(60, 20);
            this.StartUpDown.TabIndex = 14;
            // 
            // StartLearnBtn
            // 
            this.StartLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartLearnBtn.Location = new System.Drawing.Point(270, 141);
            this.StartLearnBtn.Name = "StartLearnBtn";
            this.StartLearnBtn.Size = new System.Drawing.Size(60, 23);
            this.StartLearnBtn.Tag = "11";
            this.StartLearnBtn.TabIndex = 15;
            this.StartLearnBtn.Text = "Learn";
            this.StartLearnBtn.UseVisualStyleBackColor = true;
            this.StartLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // EndLbl
            // 
            this.EndLbl.AutoSize = true;
            this.EndLbl.Location = new System.Drawing.Point(12, 171);
            this.EndLbl.Name = "EndLbl";
            this.EndLbl.TabIndex = 16;
            this.EndLbl.Text = "Destiny Value";
            // 
            // EndUpDown
            // 
            this.EndUpDown.Location = new System.Drawing.Point(130, 168);
            this.EndUpDown.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.EndUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.EndUpDown.Name = "EndUpDown";
            this.EndUpDown.Size = new System.Drawing.Size(60, 20);
            this.EndUpDown.TabIndex = 17;
            // 
            // EndLearnBtn
            // 
            this.EndLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EndLearnBtn.Location = new System.Drawing.Point(270, 167);
            this.EndLearnBtn.Name = "EndLearnBtn";
            this.EndLearnBtn.Size = new System.Drawing.Size(60, 23);
            this.EndLearnBtn.Tag = "12";
            this.EndLearnBtn.TabIndex = 18;
            this.EndLearnBtn.Text = "Learn";
            this.EndLearnBtn.UseVisualStyleBackColor = true;
            this.EndLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // TimeLbl
            // 
            this.TimeLbl.AutoSize = true;
            this.TimeLbl.Location = new System.Drawing.Point(12, 197);
            this.TimeLbl.Name = "TimeLbl";
            this.TimeLbl.TabIndex = 19;
            this.TimeLbl.Text = "Change Time (ms)";
            // 
            // TimeUpDown
            // 
            this.TimeUpDown.Location = new System.Drawing.Point(130, 194);
            this.TimeUpDown.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this.TimeUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TimeUpDown.Name = "TimeUpDown";
            this.TimeUpDown.Size = new System.Drawing.Size(80, 20);
            this.TimeUpDown.TabIndex = 20;
            // 
            // CyclicBox
            // 
            this.CyclicBox.AutoSize = true;
            this.CyclicBox.Location = new System.Drawing.Point(12, 222);
            this.CyclicBox.Name = "CyclicBox";
            this.CyclicBox.TabIndex = 21;
            this.CyclicBox.Text = "Cyclic";
            this.CyclicBox.UseVisualStyleBackColor = true;
            // 
            // TwoWayBox
            // 
            this.TwoWayBox.AutoSize = true;
            this.TwoWayBox.Location = new System.Drawing.Point(130, 222);
            this.TwoWayBox.Name = "TwoWayBox";
            this.TwoWayBox.TabIndex = 22;
            this.TwoWayBox.Text = "Two-way Cycle";
            this.TwoWayBox.UseVisualStyleBackColor = true;
            // 
            // WaitEachBox
            // 
            this.WaitEachBox.AutoSize = true;
            this.WaitEachBox.Location = new System.Drawing.Point(12, 246);
            this.WaitEachBox.Name = "WaitEachBox";
            this.WaitEachBox.TabIndex = 23;
            this.WaitEachBox.Text = "Wait After Each Way";
            this.WaitEachBox.UseVisualStyleBackColor = true;
            // 
            // WaitCycleBox
            // 
            this.WaitCycleBox.AutoSize = true;
            this.WaitCycleBox.Location = new System.Drawing.Point(160, 246);
            this.WaitCycleBox.Name = "WaitCycleBox";
            this.WaitCycleBox.TabIndex = 24;
            this.WaitCycleBox.Text = "Wait After Whole Cycle";
            this.WaitCycleBox.UseVisualStyleBackColor = true;
            // 
            // WaitAfterLbl
            // 
            this.WaitAfterLbl.AutoSize = true;
            this.WaitAfterLbl.Location = new System.Drawing.Point(12, 273);
            this.WaitAfterLbl.Name = "WaitAfterLbl";
            this.WaitAfterLbl.TabIndex = 25;
            this.WaitAfterLbl.Text = "Wait Time (ms)";
            // 
            // WaitAfterUpDown
            // 
            this.WaitAfterUpDown.Location = new System.Drawing.Point(130, 270);
            this.WaitAfterUpDown.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this.WaitAfterUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.WaitAfterUpDown.Name = "WaitAfterUpDown";
            this.WaitAfterUpDown.Size = new System.Drawing.Size(80, 20);
            this.WaitAfterUpDown.TabIndex = 26;
            // 
            // DestLbl
            // 
            this.DestLbl.AutoSize = true;
            this.DestLbl.Location = new System.Drawing.Point(12, 299);
            this.DestLbl.Name = "DestLbl";
            this.DestLbl.TabIndex = 27;
            this.DestLbl.Text = "Output Type";
            // 
            // DestCombo
            // 
            this.DestCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DestCombo.FormattingEnabled = true;
            this.DestCombo.Location = new System.Drawing.Point(130, 296);
            this.DestCombo.Name = "DestCombo";
            this.DestCombo.Size = new System.Drawing.Size(205, 20);
            this.DestCombo.TabIndex = 28;
            // 
            // AllLearnBtn
            // 
            this.AllLearnBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AllLearnBtn.Location = new System.Drawing.Point(12, 325);
            this.AllLearnBtn.Name = "AllLearnBtn";
            this.AllLearnBtn.Size = new System.Drawing.Size(75, 23);
            this.AllLearnBtn.Tag = "13";
            this.AllLearnBtn.TabIndex = 29;
            this.AllLearnBtn.Text = "Learn All";
            this.AllLearnBtn.UseVisualStyleBackColor = true;
            this.AllLearnBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // LearnLbl
            // 
            this.LearnLbl.AutoSize = true;
            this.LearnLbl.Location = new System.Drawing.Point(100, 330);
            this.LearnLbl.Name = "LearnLbl";
            this.LearnLbl.TabIndex = 30;
            this.LearnLbl.Text = "";
            // 
            // OKBtn
            // 
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(180, 360);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 31;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(265, 360);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 32;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ContController
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(350, 395);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.LearnLbl);
            this.Controls.Add(this.AllLearnBtn);
            this.Controls.Add(this.DestCombo);
            this.Controls.Add(this.DestLbl);
            this.Controls.Add(this.WaitAfterUpDown);
            this.Controls.Add(this.WaitAfterLbl);
            this.Controls.Add(this.WaitCycleBox);
            this.Controls.Add(this.WaitEachBox);
            this.Controls.Add(this.TwoWayBox);
            this.Controls.Add(this.CyclicBox);
            this.Controls.Add(this.TimeUpDown);
            this.Controls.Add(this.TimeLbl);
            this.Controls.Add(this.EndLearnBtn);
            this.Controls.Add(this.EndUpDown);
            this.Controls.Add(this.EndLbl);
            this.Controls.Add(this.StartLearnBtn);
            this.Controls.Add(this.StartUpDown);
            this.Controls.Add(this.StartLbl);
            this.Controls.Add(this.Data1LearnBtn);
            this.Controls.Add(this.Data1UpDown);
            this.Controls.Add(this.Data1Lbl);
            this.Controls.Add(this.ChannelLearnBtn);
            this.Controls.Add(this.ChannelUpDown);
            this.Controls.Add(this.ChannelLbl);
            this.Controls.Add(this.KindLearnBtn);
            this.Controls.Add(this.KindCombo);
            this.Controls.Add(this.KindLbl);
            this.Controls.Add(this.DescBox);
            this.Controls.Add(this.DescLbl);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.NameLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContController";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Changing Controller";
            ((System.ComponentModel.ISupportInitialize)(this.ChannelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Data1UpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitAfterUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
