namespace MidiProcessor
{
    partial class Type
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button ControllerBtn;
        private System.Windows.Forms.Button BankProgramChangeBtn;
        private System.Windows.Forms.Button WaitBtn;
        private System.Windows.Forms.Button ChangingControllerBtn;
        private System.Windows.Forms.Button SysExBtn;
        private System.Windows.Forms.Button GenericMidiMessageBtn;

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
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ControllerBtn = new System.Windows.Forms.Button();
            this.BankProgramChangeBtn = new System.Windows.Forms.Button();
            this.WaitBtn = new System.Windows.Forms.Button();
            this.ChangingControllerBtn = new System.Windows.Forms.Button();
            this.SysExBtn = new System.Windows.Forms.Button();
            this.GenericMidiMessageBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.CausesValidation = false;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(53, 212);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ControllerBtn
            // 
            this.ControllerBtn.CausesValidation = false;
            this.ControllerBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ControllerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ControllerBtn.Location = new System.Drawing.Point(27, 12);
            this.ControllerBtn.Name = "ControllerBtn";
            this.ControllerBtn.Size = new System.Drawing.Size(130, 23);
            this.ControllerBtn.TabIndex = 7;
            this.ControllerBtn.Text = "Controller";
            this.ControllerBtn.UseVisualStyleBackColor = true;
            this.ControllerBtn.Click += new System.EventHandler(this.ControllerBtn_Click);
            // 
            // BankProgramChangeBtn
            // 
            this.BankProgramChangeBtn.CausesValidation = false;
            this.BankProgramChangeBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BankProgramChangeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BankProgramChangeBtn.Location = new System.Drawing.Point(27, 41);
            this.BankProgramChangeBtn.Name = "BankProgramChangeBtn";
            this.BankProgramChangeBtn.Size = new System.Drawing.Size(130, 23);
            this.BankProgramChangeBtn.TabIndex = 8;
            this.BankProgramChangeBtn.Text = "Bank/Program Change";
            this.BankProgramChangeBtn.UseVisualStyleBackColor = true;
            this.BankProgramChangeBtn.Click += new System.EventHandler(this.BankProgramChangeBtn_Click);
            // 
            // WaitBtn
            // 
            this.WaitBtn.CausesValidation = false;
            this.WaitBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.WaitBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.WaitBtn.Location = new System.Drawing.Point(27, 70);
            this.WaitBtn.Name = "WaitBtn";
            this.WaitBtn.Size = new System.Drawing.Size(130, 23);
            this.WaitBtn.TabIndex = 9;
            this.WaitBtn.Text = "Wait";
            this.WaitBtn.UseVisualStyleBackColor = true;
            this.WaitBtn.Click += new System.EventHandler(this.WaitBtn_Click);
            // 
            // ChangingControllerBtn
            // 
            this.ChangingControllerBtn.CausesValidation = false;
            this.ChangingControllerBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ChangingControllerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ChangingControllerBtn.Location = new System.Drawing.Point(27, 99);
            this.ChangingControllerBtn.Name = "ChangingControllerBtn";
            this.ChangingControllerBtn.Size = new System.Drawing.Size(130, 23);
            this.ChangingControllerBtn.TabIndex = 10;
            this.ChangingControllerBtn.Text = "Changing Controller";
            this.ChangingControllerBtn.UseVisualStyleBackColor = true;
            this.ChangingControllerBtn.Click += new System.EventHandler(this.ChangingControllerBtn_Click);
            // 
            // SysExBtn
            // 
            this.SysExBtn.CausesValidation = false;
            this.SysExBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SysExBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SysExBtn.Location = new System.Drawing.Point(27, 128);
            this.SysExBtn.Name = "SysExBtn";
            this.SysExBtn.Size = new System.Drawing.Size(130, 23);
            this.SysExBtn.TabIndex = 11;
            this.SysExBtn.Text = "SysEx Message";
            this.SysExBtn.UseVisualStyleBackColor = true;
            this.SysExBtn.Click += new System.EventHandler(this.SysExBtn_Click);
            // 
            // GenericMidiMessageBtn
            // 
            this.GenericMidiMessageBtn.CausesValidation = false;
            this.GenericMidiMessageBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.GenericMidiMessageBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GenericMidiMessageBtn.Location = new System.Drawing.Point(27, 157);
            this.GenericMidiMessageBtn.Name = "GenericMidiMessageBtn";
            this.GenericMidiMessageBtn.Size = new System.Drawing.Size(130, 23);
            this.GenericMidiMessageBtn.TabIndex = 12;
            this.GenericMidiMessageBtn.Text = "Generic MIDI Message";
            this.GenericMidiMessageBtn.UseVisualStyleBackColor = true;
            this.GenericMidiMessageBtn.Click += new System.EventHandler(this.GenericMidiMessageBtn_Click);
            // 
            // Type
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(185, 247);
            this.Controls.Add(this.GenericMidiMessageBtn);
            this.Controls.Add(this.SysExBtn);
            this.Controls.Add(this.ChangingControllerBtn);
            this.Controls.Add(this.WaitBtn);
            this.Controls.Add(this.BankProgramChangeBtn);
            this.Controls.Add(this.ControllerBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Type";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose MIDI Message Type";
            this.ResumeLayout(false);

        }
    }
}
