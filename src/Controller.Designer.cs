namespace MidiProcessor
{
    partial class Controller
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label NameLbl;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label DescLbl;
        private System.Windows.Forms.TextBox DescBox;
        private System.Windows.Forms.Label VariableLbl;
        private System.Windows.Forms.Label KindLbl;
        private System.Windows.Forms.ComboBox KindCombo;
        private System.Windows.Forms.Button LearnKindBtn;
        private System.Windows.Forms.Label ChannelLbl;
        private System.Windows.Forms.NumericUpDown ChannelUpDown;
        private System.Windows.Forms.ComboBox ChannelVar;
        private System.Windows.Forms.Button LearnChannelBtn;
        private System.Windows.Forms.Label Data1Lbl;
        private System.Windows.Forms.NumericUpDown Data1UpDown;
        private System.Windows.Forms.ComboBox Data1Var;
        private System.Windows.Forms.Button LearnData1Btn;
        private System.Windows.Forms.Label Data2Lbl;
        private System.Windows.Forms.NumericUpDown Data2UpDown;
        private System.Windows.Forms.ComboBox Data2Var;
        private System.Windows.Forms.Button LearnData2Btn;
        private System.Windows.Forms.Label DestLbl;
        private System.Windows.Forms.ComboBox DestCombo;
        private System.Windows.Forms.Button LearnAllBtn;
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
            this.VariableLbl = new System.Windows.Forms.Label();
            this.KindLbl = new System.Windows.Forms.Label();
            this.KindCombo = new System.Windows.Forms.ComboBox();
            this.LearnKindBtn = new System.Windows.Forms.Button();
            this.ChannelLbl = new System.Windows.Forms.Label();
            this.ChannelUpDown = new System.Windows.Forms.NumericUpDown();
            this.ChannelVar = new System.Windows.Forms.ComboBox();
            this.LearnChannelBtn = new System.Windows.Forms.Button();
            this.Data1Lbl = new System.Windows.Forms.Label();
            this.Data1UpDown = new System.Windows.Forms.NumericUpDown();
            this.Data1Var = new System.Windows.Forms.ComboBox();
            this.LearnData1Btn = new System.Windows.Forms.Button();
            this.Data2Lbl = new System.Windows.Forms.Label();
            this.Data2UpDown = new System.Windows.Forms.NumericUpDown();
            this.Data2Var = new System.Windows.Forms.ComboBox();
            this.LearnData2Btn = new System.Windows.Forms.Button();
            this.DestLbl = new System.Windows.Forms.Label();
            this.DestCombo = new System.Windows.Forms.ComboBox();
            this.LearnAllBtn = new System.Windows.Forms.Button();
            this.LearnLbl = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Data1UpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Data2UpDown)).BeginInit();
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
            // VariableLbl
            // 
            this.VariableLbl.Location = new System.Drawing.Point(245, 68);
            this.VariableLbl.Name = "VariableLbl";
            this.VariableLbl.Size = new System.Drawing.Size(110, 13);
            this.VariableLbl.Text = "Variable:";
            // 
            // KindLbl
            // 
            this.KindLbl.Location = new System.Drawing.Point(12, 89);
            this.KindLbl.Name = "KindLbl";
            this.KindLbl.Size = new System.Drawing.Size(85, 13);
            this.KindLbl.Text = "Message Type:";
            // 
            // KindCombo
            // 
            this.KindCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KindCombo.Items.AddRange(new object[] {
            "Note Off",
            "Note On",
            "Poly-Aftertouch",
            "Control Change",
            "Program Change",
            "Aftertouch",
            "Pitch Wheel Change"});
            this.KindCombo.Location = new System.Drawing.Point(100, 86);
            this.KindCombo.Name = "KindCombo";
            this.KindCombo.Size = new System.Drawing.Size(140, 21);
            this.KindCombo.TabIndex = 2;
            // 
            // LearnKindBtn
            // 
            this.LearnKindBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnKindBtn.Location = new System.Drawing.Point(360, 85);
            this.LearnKindBtn.Name = "LearnKindBtn";
            this.LearnKindBtn.Size = new System.Drawing.Size(60, 23);
            this.LearnKindBtn.TabIndex = 3;
            this.LearnKindBtn.Tag = "101";
            this.LearnKindBtn.Text = "Learn";
            this.LearnKindBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // ChannelLbl
            // 
            this.ChannelLbl.Location = new System.Drawing.Point(12, 117);
            this.ChannelLbl.Name = "ChannelLbl";
            this.ChannelLbl.Size = new System.Drawing.Size(85, 13);
            this.ChannelLbl.Text = "Channel:";
            // 
            // ChannelUpDown
            // 
            this.ChannelUpDown.Location = new System.Drawing.Point(100, 114);
            this.ChannelUpDown.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.ChannelUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ChannelUpDown.Name = "ChannelUpDown";
            this.ChannelUpDown.Size = new System.Drawing.Size(60, 20);
            this.ChannelUpDown.TabIndex = 4;
            this.ChannelUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ChannelVar
            // 
            this.ChannelVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChannelVar.Location = new System.Drawing.Point(245, 114);
            this.ChannelVar.Name = "ChannelVar";
            this.ChannelVar.Size = new System.Drawing.Size(110, 21);
            this.ChannelVar.TabIndex = 5;
            // 
            // LearnChannelBtn
            // 
            this.LearnChannelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnChannelBtn.Location = new System.Drawing.Point(360, 113);
            this.LearnChannelBtn.Name = "LearnChannelBtn";
            this.LearnChannelBtn.Size = new System.Drawing.Size(60, 23);
            this.LearnChannelBtn.TabIndex = 6;
            this.LearnChannelBtn.Tag = "1";
            this.LearnChannelBtn.Text = "Learn";
            this.LearnChannelBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // Data1Lbl
            // 
            this.Data1Lbl.Location = new System.Drawing.Point(12, 145);
            this.Data1Lbl.Name = "Data1Lbl";
            this.Data1Lbl.Size = new System.Drawing.Size(85, 13);
            this.Data1Lbl.Text = "Number:";
            // 
            // Data1UpDown
            // 
            this.Data1UpDown.Location = new System.Drawing.Point(100, 142);
            this.Data1UpDown.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.Data1UpDown.Name = "Data1UpDown";
            this.Data1UpDown.Size = new System.Drawing.Size(60, 20);
            this.Data1UpDown.TabIndex = 7;
            // 
            // Data1Var
            // 
            this.Data1Var.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Data1Var.Location = new System.Drawing.Point(245, 142);
            this.Data1Var.Name = "Data1Var";
            this.Data1Var.Size = new System.Drawing.Size(110, 21);
            this.Data1Var.TabIndex = 8;
            // 
            // LearnData1Btn
            // 
            this.LearnData1Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnData1Btn.Location = new System.Drawing.Point(360, 141);
            this.LearnData1Btn.Name = "LearnData1Btn";
            this.LearnData1Btn.Size = new System.Drawing.Size(60, 23);
            this.LearnData1Btn.TabIndex = 9;
            this.LearnData1Btn.Tag = "2";
            this.LearnData1Btn.Text = "Learn";
            this.LearnData1Btn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // Data2Lbl
            // 
            this.Data2Lbl.Location = new System.Drawing.Point(12, 173);
            this.Data2Lbl.Name = "Data2Lbl";
            this.Data2Lbl.Size = new System.Drawing.Size(85, 13);
            this.Data2Lbl.Text = "Value:";
            // 
            // Data2UpDown
            // 
            this.Data2UpDown.Location = new System.Drawing.Point(100, 170);
            this.Data2UpDown.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.Data2UpDown.Name = "Data2UpDown";
            this.Data2UpDown.Size = new System.Drawing.Size(60, 20);
            this.Data2UpDown.TabIndex = 10;
            // 
            // Data2Var
            // 
            this.Data2Var.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Data2Var.Location = new System.Drawing.Point(245, 170);
            this.Data2Var.Name = "Data2Var";
            this.Data2Var.Size = new System.Drawing.Size(110, 21);
            this.Data2Var.TabIndex = 11;
            // 
            // LearnData2Btn
            // 
            this.LearnData2Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnData2Btn.Location = new System.Drawing.Point(360, 169);
            this.LearnData2Btn.Name = "LearnData2Btn";
            this.LearnData2Btn.Size = new System.Drawing.Size(60, 23);
            this.LearnData2Btn.TabIndex = 12;
            this.LearnData2Btn.Tag = "3";
            this.LearnData2Btn.Text = "Learn";
            this.LearnData2Btn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // DestLbl
            // 
            this.DestLbl.Location = new System.Drawing.Point(12, 201);
            this.DestLbl.Name = "DestLbl";
            this.DestLbl.Size = new System.Drawing.Size(85, 13);
            this.DestLbl.Text = "Output Type:";
            // 
            // DestCombo
            // 
            this.DestCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DestCombo.Location = new System.Drawing.Point(100, 198);
            this.DestCombo.Name = "DestCombo";
            this.DestCombo.Size = new System.Drawing.Size(255, 21);
            this.DestCombo.TabIndex = 13;
            // 
            // LearnAllBtn
            // 
            this.LearnAllBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnAllBtn.Location = new System.Drawing.Point(12, 235);
            this.LearnAllBtn.Name = "LearnAllBtn";
            this.LearnAllBtn.Size = new System.Drawing.Size(75, 23);
            this.LearnAllBtn.TabIndex = 14;
            this.LearnAllBtn.Tag = "4";
            this.LearnAllBtn.Text = "Learn All";
            this.LearnAllBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // LearnLbl
            // 
            this.LearnLbl.Location = new System.Drawing.Point(100, 240);
            this.LearnLbl.Name = "LearnLbl";
            this.LearnLbl.Size = new System.Drawing.Size(140, 13);
            // 
            // OKBtn
            // 
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(264, 235);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 15;
            this.OKBtn.Text = "OK";
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.CausesValidation = false;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(345, 235);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 16;
            this.CancelBtn.Text = "Cancel";
            // 
            // Controller
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(432, 270);
            this.Controls.Add(this.NameLbl);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.DescLbl);
            this.Controls.Add(this.DescBox);
            this.Controls.Add(this.VariableLbl);
            this.Controls.Add(this.KindLbl);
            this.Controls.Add(this.KindCombo);
            this.Controls.Add(this.LearnKindBtn);
            this.Controls.Add(this.ChannelLbl);
            this.Controls.Add(this.ChannelUpDown);
            this.Controls.Add(this.ChannelVar);
            this.Controls.Add(this.LearnChannelBtn);
            this.Controls.Add(this.Data1Lbl);
            this.Controls.Add(this.Data1UpDown);
            this.Controls.Add(this.Data1Var);
            this.Controls.Add(this.LearnData1Btn);
            this.Controls.Add(this.Data2Lbl);
            this.Controls.Add(this.Data2UpDown);
            this.Controls.Add(this.Data2Var);
            this.Controls.Add(this.LearnData2Btn);
            this.Controls.Add(this.DestLbl);
            this.Controls.Add(this.DestCombo);
            this.Controls.Add(this.LearnAllBtn);
            this.Controls.Add(this.LearnLbl);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Controller";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Controller Message";
            ((System.ComponentModel.ISupportInitialize)(this.ChannelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Data1UpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Data2UpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
