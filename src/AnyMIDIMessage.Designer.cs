namespace MidiProcessor
{
    partial class AnyMIDIMessage
    {
        private System.Windows.Forms.CheckBox SequentialBox;
        private System.Windows.Forms.Label DestLbl;
        private System.Windows.Forms.ComboBox DestCombo;

        /// <summary>
        /// What this editor adds to the SysEx editor's controls: a row for the mode and the
        /// destination under the bytes, which moves the rows below it down and after it in tab order.
        /// </summary>
        private void InitializeComponent()
        {
            this.SequentialBox = new System.Windows.Forms.CheckBox();
            this.DestLbl = new System.Windows.Forms.Label();
            this.DestCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // The SysEx part is already scaled to the font; what is added here is in its 6x13
            // design units and is scaled by the same factor.
            System.Drawing.SizeF scale = new System.Drawing.SizeF(this.CurrentAutoScaleDimensions.Width / 6F, this.CurrentAutoScaleDimensions.Height / 13F);
            int shift = (int)(26 * scale.Height);
            foreach (System.Windows.Forms.Control c in this.Controls)
                if (c.Top >= 149 * scale.Height)
                {
                    c.Top += shift;
                    c.TabIndex += 3;
                }
            // 
            // HexLbl
            // 
            this.HexLbl.Text = "MIDI Data (hex bytes)";
            // 
            // SequentialBox
            // 
            this.SequentialBox.AutoSize = true;
            this.SequentialBox.Location = new System.Drawing.Point(12, 152);
            this.SequentialBox.Name = "SequentialBox";
            this.SequentialBox.TabIndex = 7;
            this.SequentialBox.Text = "Sequential Mode";
            this.SequentialBox.UseVisualStyleBackColor = true;
            // 
            // DestLbl
            // 
            this.DestLbl.AutoSize = true;
            this.DestLbl.Location = new System.Drawing.Point(130, 155);
            this.DestLbl.Name = "DestLbl";
            this.DestLbl.TabIndex = 8;
            this.DestLbl.Text = "Output";
            // 
            // DestCombo
            // 
            this.DestCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DestCombo.FormattingEnabled = true;
            this.DestCombo.Location = new System.Drawing.Point(175, 149);
            this.DestCombo.Name = "DestCombo";
            this.DestCombo.Size = new System.Drawing.Size(160, 20);
            this.DestCombo.TabIndex = 9;
            // 
            // AnyMIDIMessage
            // 
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height + shift);
            this.Controls.Add(this.DestCombo);
            this.Controls.Add(this.DestLbl);
            this.Controls.Add(this.SequentialBox);
            this.DestCombo.Scale(scale);
            this.DestLbl.Scale(scale);
            this.SequentialBox.Scale(scale);
            this.Name = "AnyMIDIMessage";
            this.Text = "Generic MIDI Message";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
