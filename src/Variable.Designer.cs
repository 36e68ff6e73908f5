namespace MidiProcessor
{
    partial class Variable
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label NameLbl;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label DescLbl;
        private System.Windows.Forms.TextBox DescBox;
        private System.Windows.Forms.Label lblTargets;
        private System.Windows.Forms.CheckedListBox targetsList;
        private System.Windows.Forms.Label lblOp;
        private System.Windows.Forms.ComboBox opBox;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.ComboBox sourceBox;
        private System.Windows.Forms.NumericUpDown valueBox;
        private System.Windows.Forms.ComboBox fieldBox;
        private System.Windows.Forms.NumericUpDown lowBox;
        private System.Windows.Forms.NumericUpDown highBox;
        private System.Windows.Forms.Label errLabel;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.NameLbl = new System.Windows.Forms.Label();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.DescLbl = new System.Windows.Forms.Label();
            this.DescBox = new System.Windows.Forms.TextBox();
            this.lblTargets = new System.Windows.Forms.Label();
            this.targetsList = new System.Windows.Forms.CheckedListBox();
            this.lblOp = new System.Windows.Forms.Label();
            this.opBox = new System.Windows.Forms.ComboBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.sourceBox = new System.Windows.Forms.ComboBox();
            this.valueBox = new System.Windows.Forms.NumericUpDown();
            this.fieldBox = new System.Windows.Forms.ComboBox();
            this.lowBox = new System.Windows.Forms.NumericUpDown();
            this.highBox = new System.Windows.Forms.NumericUpDown();
            this.errLabel = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // NameLbl
            // 
            this.NameLbl.AutoSize = true;
            this.NameLbl.Location = new System.Drawing.Point(12, 12);
            this.NameLbl.Name = "NameLbl";
            this.NameLbl.Text = "Name:";
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(90, 9);
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(298, 20);
            this.NameBox.TabIndex = 0;
            // 
            // DescLbl
            // 
            this.DescLbl.AutoSize = true;
            this.DescLbl.Location = new System.Drawing.Point(12, 38);
            this.DescLbl.Name = "DescLbl";
            this.DescLbl.Text = "Description:";
            // 
            // DescBox
            // 
            this.DescBox.Location = new System.Drawing.Point(90, 35);
            this.DescBox.Name = "DescBox";
            this.DescBox.Size = new System.Drawing.Size(298, 20);
            this.DescBox.TabIndex = 1;
            // 
            // lblTargets
            // 
            this.lblTargets.AutoSize = true;
            this.lblTargets.Location = new System.Drawing.Point(12, 64);
            this.lblTargets.Name = "lblTargets";
            this.lblTargets.Text = "Variables:";
            // 
            // targetsList
            // 
            this.targetsList.CheckOnClick = true;
            this.targetsList.Location = new System.Drawing.Point(12, 80);
            this.targetsList.Name = "targetsList";
            this.targetsList.Size = new System.Drawing.Size(376, 124);
            this.targetsList.TabIndex = 2;
            // 
            // lblOp
            // 
            this.lblOp.AutoSize = true;
            this.lblOp.Location = new System.Drawing.Point(12, 216);
            this.lblOp.Name = "lblOp";
            this.lblOp.Text = "Operation:";
            // 
            // opBox
            // 
            this.opBox.Items.AddRange(new object[] {
            "Set",
            "Increment",
            "Decrement"});
            this.opBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.opBox.Location = new System.Drawing.Point(90, 213);
            this.opBox.Name = "opBox";
            this.opBox.Size = new System.Drawing.Size(150, 21);
            this.opBox.TabIndex = 3;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(12, 243);
            this.lblSource.Name = "lblSource";
            this.lblSource.Text = "Value:";
            // 
            // sourceBox
            // 
            this.sourceBox.Items.AddRange(new object[] {
            "Fixed Value",
            "From Trigger's",
            "Random Between"});
            this.sourceBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceBox.Location = new System.Drawing.Point(90, 240);
            this.sourceBox.Name = "sourceBox";
            this.sourceBox.Size = new System.Drawing.Size(150, 21);
            this.sourceBox.TabIndex = 4;
            this.sourceBox.SelectedIndexChanged += new System.EventHandler(this.sourceBox_SelectedIndexChanged);
            // 
            // valueBox
            // 
            this.valueBox.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.valueBox.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.valueBox.Location = new System.Drawing.Point(250, 240);
            this.valueBox.Name = "valueBox";
            this.valueBox.Size = new System.Drawing.Size(80, 20);
            this.valueBox.TabIndex = 5;
            // 
            // fieldBox
            // 
            this.fieldBox.Items.AddRange(new object[] {
            "Status",
            "Channel",
            "Data Byte 1",
            "Data Byte 2"});
            this.fieldBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fieldBox.Location = new System.Drawing.Point(250, 267);
            this.fieldBox.Name = "fieldBox";
            this.fieldBox.Size = new System.Drawing.Size(138, 21);
            this.fieldBox.TabIndex = 6;
            // 
            // lowBox
            // 
            this.lowBox.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.lowBox.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.lowBox.Location = new System.Drawing.Point(250, 294);
            this.lowBox.Name = "lowBox";
            this.lowBox.Size = new System.Drawing.Size(64, 20);
            this.lowBox.TabIndex = 7;
            // 
            // highBox
            // 
            this.highBox.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.highBox.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.highBox.Location = new System.Drawing.Point(324, 294);
            this.highBox.Name = "highBox";
            this.highBox.Size = new System.Drawing.Size(64, 20);
            this.highBox.TabIndex = 8;
            // 
            // errLabel
            // 
            this.errLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.errLabel.AutoSize = true;
            this.errLabel.Location = new System.Drawing.Point(12, 324);
            this.errLabel.Name = "errLabel";
            this.errLabel.Text = "";
            // 
            // OKBtn
            // 
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(232, 342);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 9;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(313, 342);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 10;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // Variable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(400, 374);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.errLabel);
            this.Controls.Add(this.highBox);
            this.Controls.Add(this.lowBox);
            this.Controls.Add(this.fieldBox);
            this.Controls.Add(this.valueBox);
            this.Controls.Add(this.sourceBox);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.opBox);
            this.Controls.Add(this.lblOp);
            this.Controls.Add(this.targetsList);
            this.Controls.Add(this.lblTargets);
            this.Controls.Add(this.DescBox);
            this.Controls.Add(this.DescLbl);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.NameLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Variable";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Variable Event";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
