namespace MidiProcessor
{
    partial class BankProgramChange
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label NameLbl;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label DescLbl;
        private System.Windows.Forms.TextBox DescBox;
        private System.Windows.Forms.Label VariableLbl;
        private System.Windows.Forms.Label ChannelLbl;
        private System.Windows.Forms.NumericUpDown ChannelUpDown;
        private System.Windows.Forms.ComboBox ChannelVar;
        private System.Windows.Forms.Button LearnChannelBtn;
        private System.Windows.Forms.CheckBox BankCheck;
        private System.Windows.Forms.Button LearnBankBtn;
        private System.Windows.Forms.Label MsbLbl;
        private System.Windows.Forms.NumericUpDown MsbUpDown;
        private System.Windows.Forms.ComboBox MsbVar;
        private System.Windows.Forms.Label LsbLbl;
        private System.Windows.Forms.NumericUpDown LsbUpDown;
        private System.Windows.Forms.ComboBox LsbVar;
        private System.Windows.Forms.CheckBox ProgramCheck;
        private System.Windows.Forms.Button LearnProgramBtn;
        private System.Windows.Forms.Label ProgramLbl;
        private System.Windows.Forms.NumericUpDown ProgramUpDown;
        private System.Windows.Forms.ComboBox ProgramVar;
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
            this.ChannelLbl = new System.Windows.Forms.Label();
            this.ChannelUpDown = new System.Windows.Forms.NumericUpDown();
            this.ChannelVar = new System.Windows.Forms.ComboBox();
            this.LearnChannelBtn = new System.Windows.Forms.Button();
            this.BankCheck = new System.Windows.Forms.CheckBox();
            this.LearnBankBtn = new System.Windows.Forms.Button();
            this.MsbLbl = new System.Windows.Forms.Label();
            this.MsbUpDown = new System.Windows.Forms.NumericUpDown();
            this.MsbVar = new System.Windows.Forms.ComboBox();
            this.LsbLbl = new System.Windows.Forms.Label();
            this.LsbUpDown = new System.Windows.Forms.NumericUpDown();
            this.LsbVar = new System.Windows.Forms.ComboBox();
            this.ProgramCheck = new System.Windows.Forms.CheckBox();
            this.LearnProgramBtn = new System.Windows.Forms.Button();
            this.ProgramLbl = new System.Windows.Forms.Label();
            this.ProgramUpDown = new System.Windows.Forms.NumericUpDown();
            this.ProgramVar = new System.Windows.Forms.ComboBox();
            this.DestLbl = new System.Windows.Forms.Label();
            this.DestCombo = new System.Windows.Forms.ComboBox();
            this.LearnAllBtn = new System.Windows.Forms.Button();
            this.LearnLbl = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MsbUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LsbUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgramUpDown)).BeginInit();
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
            // ChannelLbl
            // 
            this.ChannelLbl.Location = new System.Drawing.Point(12, 89);
            this.ChannelLbl.Name = "ChannelLbl";
            this.ChannelLbl.Size = new System.Drawing.Size(85, 13);
            this.ChannelLbl.Text = "Channel:";
            // 
            // ChannelUpDown
            // 
            this.ChannelUpDown.Location = new System.Drawing.Point(100, 86);
            this.ChannelUpDown.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.ChannelUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ChannelUpDown.Name = "ChannelUpDown";
            this.ChannelUpDown.Size = new System.Drawing.Size(60, 20);
            this.ChannelUpDown.TabIndex = 2;
            this.ChannelUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ChannelVar
            // 
            this.ChannelVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChannelVar.Location = new System.Drawing.Point(245, 86);
            this.ChannelVar.Name = "ChannelVar";
            this.ChannelVar.Size = new System.Drawing.Size(110, 21);
            this.ChannelVar.TabIndex = 3;
            // 
            // LearnChannelBtn
            // 
            this.LearnChannelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnChannelBtn.Location = new System.Drawing.Point(360, 85);
            this.LearnChannelBtn.Name = "LearnChannelBtn";
            this.LearnChannelBtn.Size = new System.Drawing.Size(60, 23);
            this.LearnChannelBtn.TabIndex = 4;
            this.LearnChannelBtn.Tag = "5";
            this.LearnChannelBtn.Text = "Learn";
            this.LearnChannelBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // BankCheck
            // 
            this.BankCheck.Location = new System.Drawing.Point(12, 115);
            this.BankCheck.Name = "BankCheck";
            this.BankCheck.Size = new System.Drawing.Size(200, 17);
            this.BankCheck.TabIndex = 5;
            this.BankCheck.Text = "Send Bank Change";
            // 
            // LearnBankBtn
            // 
            this.LearnBankBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnBankBtn.Location = new System.Drawing.Point(360, 113);
            this.LearnBankBtn.Name = "LearnBankBtn";
            this.LearnBankBtn.Size = new System.Drawing.Size(60, 23);
            this.LearnBankBtn.TabIndex = 6;
            this.LearnBankBtn.Tag = "6";
            this.LearnBankBtn.Text = "Learn";
            this.LearnBankBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // MsbLbl
            // 
            this.MsbLbl.Location = new System.Drawing.Point(12, 145);
            this.MsbLbl.Name = "MsbLbl";
            this.MsbLbl.Size = new System.Drawing.Size(85, 13);
            this.MsbLbl.Text = "Bank MSB:";
            // 
            // MsbUpDown
            // 
            this.MsbUpDown.Location = new System.Drawing.Point(100, 142);
            this.MsbUpDown.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.MsbUpDown.Name = "MsbUpDown";
            this.MsbUpDown.Size = new System.Drawing.Size(60, 20);
            this.MsbUpDown.TabIndex = 7;
            // 
            // MsbVar
            // 
            this.MsbVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MsbVar.Location = new System.Drawing.Point(245, 142);
            this.MsbVar.Name = "MsbVar";
            this.MsbVar.Size = new System.Drawing.Size(110, 21);
            this.MsbVar.TabIndex = 8;
            // 
            // LsbLbl
            // 
            this.LsbLbl.Location = new System.Drawing.Point(12, 173);
            this.LsbLbl.Name = "LsbLbl";
            this.LsbLbl.Size = new System.Drawing.Size(85, 13);
            this.LsbLbl.Text = "Bank LSB:";
            // 
            // LsbUpDown
            // 
            this.LsbUpDown.Location = new System.Drawing.Point(100, 170);
            this.LsbUpDown.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.LsbUpDown.Name = "LsbUpDown";
            this.LsbUpDown.Size = new System.Drawing.Size(60, 20);
            this.LsbUpDown.TabIndex = 9;
            // 
            // LsbVar
            // 
            this.LsbVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LsbVar.Location = new System.Drawing.Point(245, 170);
            this.LsbVar.Name = "LsbVar";
            this.LsbVar.Size = new System.Drawing.Size(110, 21);
            this.LsbVar.TabIndex = 10;
            // 
            // ProgramCheck
            // 
            this.ProgramCheck.Location = new System.Drawing.Point(12, 199);
            this.ProgramCheck.Name = "ProgramCheck";
            this.ProgramCheck.Size = new System.Drawing.Size(200, 17);
            this.ProgramCheck.TabIndex = 11;
            this.ProgramCheck.Text = "Send Program Change";
            // 
            // LearnProgramBtn
            // 
            this.LearnProgramBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnProgramBtn.Location = new System.Drawing.Point(360, 197);
            this.LearnProgramBtn.Name = "LearnProgramBtn";
            this.LearnProgramBtn.Size = new System.Drawing.Size(60, 23);
            this.LearnProgramBtn.TabIndex = 12;
            this.LearnProgramBtn.Tag = "7";
            this.LearnProgramBtn.Text = "Learn";
            this.LearnProgramBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // ProgramLbl
            // 
            this.ProgramLbl.Location = new System.Drawing.Point(12, 229);
            this.ProgramLbl.Name = "ProgramLbl";
            this.ProgramLbl.Size = new System.Drawing.Size(85, 13);
            this.ProgramLbl.Text = "Program:";
            // 
            // ProgramUpDown
            // 
            this.ProgramUpDown.Location = new System.Drawing.Point(100, 226);
            this.ProgramUpDown.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.ProgramUpDown.Name = "ProgramUpDown";
            this.ProgramUpDown.Size = new System.Drawing.Size(60, 20);
            this.ProgramUpDown.TabIndex = 13;
            // 
            // ProgramVar
            // 
            this.ProgramVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProgramVar.Location = new System.Drawing.Point(245, 226);
            this.ProgramVar.Name = "ProgramVar";
            this.ProgramVar.Size = new System.Drawing.Size(110, 21);
            this.ProgramVar.TabIndex = 14;
            // 
            // DestLbl
            // 
            this.DestLbl.Location = new System.Drawing.Point(12, 257);
            this.DestLbl.Name = "DestLbl";
            this.DestLbl.Size = new System.Drawing.Size(85, 13);
            this.DestLbl.Text = "Output Type:";
            // 
            // DestCombo
            // 
            this.DestCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DestCombo.Location = new System.Drawing.Point(100, 254);
            this.DestCombo.Name = "DestCombo";
            this.DestCombo.Size = new System.Drawing.Size(255, 21);
            this.DestCombo.TabIndex = 15;
            // 
            // LearnAllBtn
            // 
            this.LearnAllBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnAllBtn.Location = new System.Drawing.Point(12, 291);
            this.LearnAllBtn.Name = "LearnAllBtn";
            this.LearnAllBtn.Size = new System.Drawing.Size(75, 23);
            this.LearnAllBtn.TabIndex = 16;
            this.LearnAllBtn.Tag = "8";
            this.LearnAllBtn.Text = "Learn All";
            this.LearnAllBtn.Click += new System.EventHandler(this.LearnBtn_Click);
            // 
            // LearnLbl
            // 
            this.LearnLbl.Location = new System.Drawing.Point(100, 296);
            this.LearnLbl.Name = "LearnLbl";
            this.LearnLbl.Size = new System.Drawing.Size(140, 13);
            // 
            // OKBtn
            // 
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(264, 291);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 17;
            this.OKBtn.Text = "OK";
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.CausesValidation = false;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(345, 291);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 18;
            this.CancelBtn.Text = "Cancel";
            // 
            // BankProgramChange
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(432, 326);
            this.Controls.Add(this.NameLbl);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.DescLbl);
            this.Controls.Add(this.DescBox);
            this.Controls.Add(this.VariableLbl);
            this.Controls.Add(this.ChannelLbl);
            this.Controls.Add(this.ChannelUpDown);
            this.Controls.Add(this.ChannelVar);
            this.Controls.Add(this.LearnChannelBtn);
            this.Controls.Add(this.BankCheck);
            this.Controls.Add(this.LearnBankBtn);
            this.Controls.Add(this.MsbLbl);
            this.Controls.Add(this.MsbUpDown);
            this.Controls.Add(this.MsbVar);
            this.Controls.Add(this.LsbLbl);
            this.Controls.Add(this.LsbUpDown);
            this.Controls.Add(this.LsbVar);
            this.Controls.Add(this.ProgramCheck);
            this.Controls.Add(this.LearnProgramBtn);
            this.Controls.Add(this.ProgramLbl);
            this.Controls.Add(this.ProgramUpDown);
            this.Controls.Add(this.ProgramVar);
            this.Controls.Add(this.DestLbl);
            this.Controls.Add(this.DestCombo);
            this.Controls.Add(this.LearnAllBtn);
            this.Controls.Add(this.LearnLbl);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BankProgramChange";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bank/Program Change Message";
            ((System.ComponentModel.ISupportInitialize)(this.ChannelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MsbUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LsbUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgramUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
