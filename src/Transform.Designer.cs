namespace MidiProcessor
{
    partial class Transform
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label NameLbl;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label DescLbl;
        private System.Windows.Forms.TextBox DescBox;
        private System.Windows.Forms.GroupBox grpSource;
        private System.Windows.Forms.Label lblSrcKinds;
        private System.Windows.Forms.CheckedListBox srcKinds;
        private System.Windows.Forms.Label lblSrcChannels;
        private System.Windows.Forms.CheckedListBox srcChannels;
        private System.Windows.Forms.Button learnSrcKind;
        private System.Windows.Forms.Label lblSrcCtrl;
        private System.Windows.Forms.ComboBox srcCtrlType;
        private System.Windows.Forms.NumericUpDown srcCtrlV1;
        private System.Windows.Forms.NumericUpDown srcCtrlV2;
        private System.Windows.Forms.Button learnSrcCtrl;
        private System.Windows.Forms.Label lblSrcVal;
        private System.Windows.Forms.ComboBox srcValType;
        private System.Windows.Forms.NumericUpDown srcValV1;
        private System.Windows.Forms.NumericUpDown srcValV2;
        private System.Windows.Forms.Button learnSrcVal;
        private System.Windows.Forms.CheckBox filterBox;
        private System.Windows.Forms.Button learnSrc;
        private System.Windows.Forms.GroupBox grpTarget;
        private System.Windows.Forms.Label lblDstKind;
        private System.Windows.Forms.ComboBox dstKind;
        private System.Windows.Forms.Label lblDstChannel;
        private System.Windows.Forms.ComboBox dstChannel;
        private System.Windows.Forms.Button learnDstKind;
        private System.Windows.Forms.Label lblDstCtrl;
        private System.Windows.Forms.ComboBox dstCtrlType;
        private System.Windows.Forms.NumericUpDown dstCtrlV1;
        private System.Windows.Forms.NumericUpDown dstCtrlV2;
        private System.Windows.Forms.Button learnDstCtrl;
        private System.Windows.Forms.Label lblDstVal;
        private System.Windows.Forms.ComboBox dstValType;
        private System.Windows.Forms.NumericUpDown dstValV1;
        private System.Windows.Forms.NumericUpDown dstValV2;
        private System.Windows.Forms.Button learnDstVal;
        private System.Windows.Forms.Button learnDst;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.Panel prePanel;
        private System.Windows.Forms.RadioButton preRadio;
        private System.Windows.Forms.RadioButton postRadio;
        private System.Windows.Forms.CheckBox nextFilterBox;
        private System.Windows.Forms.CheckBox internalBox;
        private System.Windows.Forms.CheckBox delayBox;
        private System.Windows.Forms.Panel unitPanel;
        private System.Windows.Forms.RadioButton msRadio;
        private System.Windows.Forms.RadioButton beatRadio;
        private System.Windows.Forms.NumericUpDown waitTime;
        private System.Windows.Forms.NumericUpDown beatNum;
        private System.Windows.Forms.Label lblSlash;
        private System.Windows.Forms.NumericUpDown beatDen;
        private System.Windows.Forms.Label lblWaitVar;
        private System.Windows.Forms.ComboBox waitVar;
        private System.Windows.Forms.Label lblMultiplier;
        private System.Windows.Forms.NumericUpDown multiplier;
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
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.lblSrcKinds = new System.Windows.Forms.Label();
            this.srcKinds = new System.Windows.Forms.CheckedListBox();
            this.lblSrcChannels = new System.Windows.Forms.Label();
            this.srcChannels = new System.Windows.Forms.CheckedListBox();
            this.learnSrcKind = new System.Windows.Forms.Button();
            this.lblSrcCtrl = new System.Windows.Forms.Label();
            this.srcCtrlType = new System.Windows.Forms.ComboBox();
            this.srcCtrlV1 = new System.Windows.Forms.NumericUpDown();
            this.srcCtrlV2 = new System.Windows.Forms.NumericUpDown();
            this.learnSrcCtrl = new System.Windows.Forms.Button();
            this.lblSrcVal = new System.Windows.Forms.Label();
            this.srcValType = new System.Windows.Forms.ComboBox();
            this.srcValV1 = new System.Windows.Forms.NumericUpDown();
            this.srcValV2 = new System.Windows.Forms.NumericUpDown();
            this.learnSrcVal = new System.Windows.Forms.Button();
            this.filterBox = new System.Windows.Forms.CheckBox();
            this.learnSrc = new System.Windows.Forms.Button();
            this.grpTarget = new System.Windows.Forms.GroupBox();
            this.lblDstKind = new System.Windows.Forms.Label();
            this.dstKind = new System.Windows.Forms.ComboBox();
            this.lblDstChannel = new System.Windows.Forms.Label();
            this.dstChannel = new System.Windows.Forms.ComboBox();
            this.learnDstKind = new System.Windows.Forms.Button();
            this.lblDstCtrl = new System.Windows.Forms.Label();
            this.dstCtrlType = new System.Windows.Forms.ComboBox();
            this.dstCtrlV1 = new System.Windows.Forms.NumericUpDown();
            this.dstCtrlV2 = new System.Windows.Forms.NumericUpDown();
            this.learnDstCtrl = new System.Windows.Forms.Button();
            this.lblDstVal = new System.Windows.Forms.Label();
            this.dstValType = new System.Windows.Forms.ComboBox();
            this.dstValV1 = new System.Windows.Forms.NumericUpDown();
            this.dstValV2 = new System.Windows.Forms.NumericUpDown();
            this.learnDstVal = new System.Windows.Forms.Button();
            this.learnDst = new System.Windows.Forms.Button();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.prePanel = new System.Windows.Forms.Panel();
            this.preRadio = new System.Windows.Forms.RadioButton();
            this.postRadio = new System.Windows.Forms.RadioButton();
            this.nextFilterBox = new System.Windows.Forms.CheckBox();
            this.internalBox = new System.Windows.Forms.CheckBox();
            this.delayBox = new System.Windows.Forms.CheckBox();
            this.unitPanel = new System.Windows.Forms.Panel();
            this.msRadio = new System.Windows.Forms.RadioButton();
            this.beatRadio = new System.Windows.Forms.RadioButton();
            this.waitTime = new System.Windows.Forms.NumericUpDown();
            this.beatNum = new System.Windows.Forms.NumericUpDown();
            this.lblSlash = new System.Windows.Forms.Label();
            this.beatDen = new System.Windows.Forms.NumericUpDown();
            this.lblWaitVar = new System.Windows.Forms.Label();
            this.waitVar = new System.Windows.Forms.ComboBox();
            this.lblMultiplier = new System.Windows.Forms.Label();
            this.multiplier = new System.Windows.Forms.NumericUpDown();
            this.errLabel = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.grpSource.SuspendLayout();
            this.grpTarget.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.prePanel.SuspendLayout();
            this.unitPanel.SuspendLayout();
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
            this.NameBox.Size = new System.Drawing.Size(560, 20);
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
            this.DescBox.Size = new System.Drawing.Size(560, 20);
            this.DescBox.TabIndex = 1;
            // 
            // grpSource
            // 
            this.grpSource.Controls.Add(this.lblSrcKinds);
            this.grpSource.Controls.Add(this.srcKinds);
            this.grpSource.Controls.Add(this.lblSrcChannels);
            this.grpSource.Controls.Add(this.srcChannels);
            this.grpSource.Controls.Add(this.learnSrcKind);
            this.grpSource.Controls.Add(this.lblSrcCtrl);
            this.grpSource.Controls.Add(this.srcCtrlType);
            this.grpSource.Controls.Add(this.srcCtrlV1);
            this.grpSource.Controls.Add(this.srcCtrlV2);
            this.grpSource.Controls.Add(this.learnSrcCtrl);
            this.grpSource.Controls.Add(this.lblSrcVal);
            this.grpSource.Controls.Add(this.srcValType);
            this.grpSource.Controls.Add(this.srcValV1);
            this.grpSource.Controls.Add(this.srcValV2);
            this.grpSource.Controls.Add(this.learnSrcVal);
            this.grpSource.Controls.Add(this.filterBox);
            this.grpSource.Controls.Add(this.learnSrc);
            this.grpSource.Location = new System.Drawing.Point(12, 64);
            this.grpSource.Name = "grpSource";
            this.grpSource.Size = new System.Drawing.Size(310, 376);
            this.grpSource.TabIndex = 2;
            this.grpSource.Text = "Source";
            // 
            // lblSrcKinds
            // 
            this.lblSrcKinds.AutoSize = true;
            this.lblSrcKinds.Location = new System.Drawing.Point(8, 20);
            this.lblSrcKinds.Name = "lblSrcKinds";
            this.lblSrcKinds.Text = "Types";
            // 
            // srcKinds
            // 
            this.srcKinds.Items.AddRange(new object[] {
            "Note Off",
            "Note On",
            "Poly-Aftertouch",
            "Control Change",
            "Program Change",
            "Aftertouch",
            "Pitch Wheel Change"});
            this.srcKinds.CheckOnClick = true;
            this.srcKinds.Location = new System.Drawing.Point(8, 36);
            this.srcKinds.Name = "srcKinds";
            this.srcKinds.Size = new System.Drawing.Size(150, 109);
            this.srcKinds.TabIndex = 3;
            // 
            // lblSrcChannels
            // 
            this.lblSrcChannels.AutoSize = true;
            this.lblSrcChannels.Location = new System.Drawing.Point(165, 20);
            this.lblSrcChannels.Name = "lblSrcChannels";
            this.lblSrcChannels.Text = "Channels";
            // 
            // srcChannels
            // 
            this.srcChannels.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.srcChannels.CheckOnClick = true;
            this.srcChannels.Location = new System.Drawing.Point(165, 36);
            this.srcChannels.Name = "srcChannels";
            this.srcChannels.Size = new System.Drawing.Size(135, 109);
            this.srcChannels.TabIndex = 4;
            // 
            // learnSrcKind
            // 
            this.learnSrcKind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.learnSrcKind.Location = new System.Drawing.Point(8, 150);
            this.learnSrcKind.Name = "learnSrcKind";
            this.learnSrcKind.Size = new System.Drawing.Size(292, 23);
            this.learnSrcKind.TabIndex = 5;
            this.learnSrcKind.Text = "Learn Type And Channel";
            this.learnSrcKind.UseVisualStyleBackColor = true;
            this.learnSrcKind.Click += new System.EventHandler(this.learnSrcKind_Click);
            // 
            // lblSrcCtrl
            // 
            this.lblSrcCtrl.AutoSize = true;
            this.lblSrcCtrl.Location = new System.Drawing.Point(8, 182);
            this.lblSrcCtrl.Name = "lblSrcCtrl";
            this.lblSrcCtrl.Text = "Data Byte 1 (V1, V2)";
            // 
            // srcCtrlType
            // 
            this.srcCtrlType.Items.AddRange(new object[] {
            "Any",
            "Equal To",
            "Between",
            "Less Then Or Equal To",
            "Greater Then Or Equal To",
            "Not Equal To",
            "Not Between"});
            this.srcCtrlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.srcCtrlType.Location = new System.Drawing.Point(8, 198);
            this.srcCtrlType.Name = "srcCtrlType";
            this.srcCtrlType.Size = new System.Drawing.Size(150, 21);
            this.srcCtrlType.TabIndex = 6;
            // 
            // srcCtrlV1
            // 
            this.srcCtrlV1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.srcCtrlV1.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.srcCtrlV1.Location = new System.Drawing.Point(165, 198);
            this.srcCtrlV1.Name = "srcCtrlV1";
            this.srcCtrlV1.Size = new System.Drawing.Size(55, 20);
            this.srcCtrlV1.TabIndex = 7;
            // 
            // srcCtrlV2
            // 
            this.srcCtrlV2.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.srcCtrlV2.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.srcCtrlV2.Location = new System.Drawing.Point(235, 198);
            this.srcCtrlV2.Name = "srcCtrlV2";
            this.srcCtrlV2.Size = new System.Drawing.Size(55, 20);
            this.srcCtrlV2.TabIndex = 8;
            // 
            // learnSrcCtrl
            // 
            this.learnSrcCtrl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.learnSrcCtrl.Location = new System.Drawing.Point(8, 224);
            this.learnSrcCtrl.Name = "learnSrcCtrl";
            this.learnSrcCtrl.Size = new System.Drawing.Size(292, 23);
            this.learnSrcCtrl.TabIndex = 9;
            this.learnSrcCtrl.Text = "Learn Data Byte 1";
            this.learnSrcCtrl.UseVisualStyleBackColor = true;
            this.learnSrcCtrl.Click += new System.EventHandler(this.learnSrcCtrl_Click);
            // 
            // lblSrcVal
            // 
            this.lblSrcVal.AutoSize = true;
            this.lblSrcVal.Location = new System.Drawing.Point(8, 254);
            this.lblSrcVal.Name = "lblSrcVal";
            this.lblSrcVal.Text = "Data Byte 2 (V1, V2)";
            // 
            // srcValType
            // 
            this.srcValType.Items.AddRange(new object[] {
            "Any",
            "Equal To",
            "Between",
            "Less Then Or Equal To",
            "Greater Then Or Equal To",
            "Not Equal To",
            "Not Between"});
            this.srcValType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.srcValType.Location = new System.Drawing.Point(8, 270);
            this.srcValType.Name = "srcValType";
            this.srcValType.Size = new System.Drawing.Size(150, 21);
            this.srcValType.TabIndex = 10;
            // 
            // srcValV1
            // 
            this.srcValV1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.srcValV1.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.srcValV1.Location = new System.Drawing.Point(165, 270);
            this.srcValV1.Name = "srcValV1";
            this.srcValV1.Size = new System.Drawing.Size(55, 20);
            this.srcValV1.TabIndex = 11;
            // 
            // srcValV2
            // 
            this.srcValV2.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.srcValV2.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.srcValV2.Location = new System.Drawing.Point(235, 270);
            this.srcValV2.Name = "srcValV2";
            this.srcValV2.Size = new System.Drawing.Size(55, 20);
            this.srcValV2.TabIndex = 12;
            // 
            // learnSrcVal
            // 
            this.learnSrcVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.learnSrcVal.Location = new System.Drawing.Point(8, 296);
            this.learnSrcVal.Name = "learnSrcVal";
            this.learnSrcVal.Size = new System.Drawing.Size(292, 23);
            this.learnSrcVal.TabIndex = 13;
            this.learnSrcVal.Text = "Learn Data Byte 2";
            this.learnSrcVal.UseVisualStyleBackColor = true;
            this.learnSrcVal.Click += new System.EventHandler(this.learnSrcVal_Click);
            // 
            // filterBox
            // 
            this.filterBox.AutoSize = true;
            this.filterBox.Location = new System.Drawing.Point(8, 326);
            this.filterBox.Name = "filterBox";
            this.filterBox.TabIndex = 14;
            this.filterBox.Text = "Filter (drop the matching message)";
            // 
            // learnSrc
            // 
            this.learnSrc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.learnSrc.Location = new System.Drawing.Point(8, 346);
            this.learnSrc.Name = "learnSrc";
            this.learnSrc.Size = new System.Drawing.Size(292, 23);
            this.learnSrc.TabIndex = 15;
            this.learnSrc.Text = "Learn All";
            this.learnSrc.UseVisualStyleBackColor = true;
            this.learnSrc.Click += new System.EventHandler(this.learnSrc_Click);
            // 
            // grpTarget
            // 
            this.grpTarget.Controls.Add(this.lblDstKind);
            this.grpTarget.Controls.Add(this.dstKind);
            this.grpTarget.Controls.Add(this.lblDstChannel);
            this.grpTarget.Controls.Add(this.dstChannel);
            this.grpTarget.Controls.Add(this.learnDstKind);
            this.grpTarget.Controls.Add(this.lblDstCtrl);
            this.grpTarget.Controls.Add(this.dstCtrlType);
            this.grpTarget.Controls.Add(this.dstCtrlV1);
            this.grpTarget.Controls.Add(this.dstCtrlV2);
            this.grpTarget.Controls.Add(this.learnDstCtrl);
            this.grpTarget.Controls.Add(this.lblDstVal);
            this.grpTarget.Controls.Add(this.dstValType);
            this.grpTarget.Controls.Add(this.dstValV1);
            this.grpTarget.Controls.Add(this.dstValV2);
            this.grpTarget.Controls.Add(this.learnDstVal);
            this.grpTarget.Controls.Add(this.learnDst);
            this.grpTarget.Location = new System.Drawing.Point(330, 64);
            this.grpTarget.Name = "grpTarget";
            this.grpTarget.Size = new System.Drawing.Size(320, 376);
            this.grpTarget.TabIndex = 16;
            this.grpTarget.Text = "Destination";
            // 
            // lblDstKind
            // 
            this.lblDstKind.AutoSize = true;
            this.lblDstKind.Location = new System.Drawing.Point(8, 20);
            this.lblDstKind.Name = "lblDstKind";
            this.lblDstKind.Text = "Type";
            // 
            // dstKind
            // 
            this.dstKind.Items.AddRange(new object[] {
            "<None>",
            "Note Off",
            "Note On",
            "Poly-Aftertouch",
            "Control Change",
            "Program Change",
            "Aftertouch",
            "Pitch Wheel Change",
            "<Equal To Source>"});
            this.dstKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dstKind.Location = new System.Drawing.Point(8, 36);
            this.dstKind.Name = "dstKind";
            this.dstKind.Size = new System.Drawing.Size(150, 21);
            this.dstKind.TabIndex = 17;
            // 
            // lblDstChannel
            // 
            this.lblDstChannel.AutoSize = true;
            this.lblDstChannel.Location = new System.Drawing.Point(165, 20);
            this.lblDstChannel.Name = "lblDstChannel";
            this.lblDstChannel.Text = "Channel";
            // 
            // dstChannel
            // 
            this.dstChannel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "<Equal To Source>"});
            this.dstChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dstChannel.Location = new System.Drawing.Point(165, 36);
            this.dstChannel.Name = "dstChannel";
            this.dstChannel.Size = new System.Drawing.Size(145, 21);
            this.dstChannel.TabIndex = 18;
            // 
            // learnDstKind
            // 
            this.learnDstKind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.learnDstKind.Location = new System.Drawing.Point(8, 62);
            this.learnDstKind.Name = "learnDstKind";
            this.learnDstKind.Size = new System.Drawing.Size(302, 23);
            this.learnDstKind.TabIndex = 19;
            this.learnDstKind.Text = "Learn Type And Channel";
            this.learnDstKind.UseVisualStyleBackColor = true;
            this.learnDstKind.Click += new System.EventHandler(this.learnDstKind_Click);
            // 
            // lblDstCtrl
            // 
            this.lblDstCtrl.AutoSize = true;
            this.lblDstCtrl.Location = new System.Drawing.Point(8, 94);
            this.lblDstCtrl.Name = "lblDstCtrl";
            this.lblDstCtrl.Text = "Data Byte 1 (V1, V2)";
            // 
            // dstCtrlType
            // 
            this.dstCtrlType.Items.AddRange(new object[] {
            "Keep",
            "Set To",
            "Scale Into V1..V2",
            "Scale Into V1..127",
            "Scale Into 0..V1",
            "Add",
            "Subtract",
            "Multiply By",
            "Divide By"});
            this.dstCtrlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dstCtrlType.Location = new System.Drawing.Point(8, 110);
            this.dstCtrlType.Name = "dstCtrlType";
            this.dstCtrlType.Size = new System.Drawing.Size(150, 21);
            this.dstCtrlType.TabIndex = 20;
            // 
            // dstCtrlV1
            // 
            this.dstCtrlV1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.dstCtrlV1.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.dstCtrlV1.Location = new System.Drawing.Point(165, 110);
            this.dstCtrlV1.Name = "dstCtrlV1";
            this.dstCtrlV1.Size = new System.Drawing.Size(55, 20);
            this.dstCtrlV1.TabIndex = 21;
            // 
            // dstCtrlV2
            // 
            this.dstCtrlV2.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.dstCtrlV2.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.dstCtrlV2.Location = new System.Drawing.Point(235, 110);
            this.dstCtrlV2.Name = "dstCtrlV2";
            this.dstCtrlV2.Size = new System.Drawing.Size(55, 20);
            this.dstCtrlV2.TabIndex = 22;
            // 
            // learnDstCtrl
            // 
            this.learnDstCtrl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.learnDstCtrl.Location = new System.Drawing.Point(8, 136);
            this.learnDstCtrl.Name = "learnDstCtrl";
            this.learnDstCtrl.Size = new System.Drawing.Size(302, 23);
            this.learnDstCtrl.TabIndex = 23;
            this.learnDstCtrl.Text = "Learn Data Byte 1";
            this.learnDstCtrl.UseVisualStyleBackColor = true;
            this.learnDstCtrl.Click += new System.EventHandler(this.learnDstCtrl_Click);
            // 
            // lblDstVal
            // 
            this.lblDstVal.AutoSize = true;
            this.lblDstVal.Location = new System.Drawing.Point(8, 166);
            this.lblDstVal.Name = "lblDstVal";
            this.lblDstVal.Text = "Data Byte 2 (V1, V2)";
            // 
            // dstValType
            // 
            this.dstValType.Items.AddRange(new object[] {
            "Keep",
            "Set To",
            "Scale Into V1..V2",
            "Scale Into V1..127",
            "Scale Into 0..V1",
            "Add",
            "Subtract",
            "Multiply By",
            "Divide By"});
            this.dstValType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dstValType.Location = new System.Drawing.Point(8, 182);
            this.dstValType.Name = "dstValType";
            this.dstValType.Size = new System.Drawing.Size(150, 21);
            this.dstValType.TabIndex = 24;
            // 
            // dstValV1
            // 
            this.dstValV1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.dstValV1.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.dstValV1.Location = new System.Drawing.Point(165, 182);
            this.dstValV1.Name = "dstValV1";
            this.dstValV1.Size = new System.Drawing.Size(55, 20);
            this.dstValV1.TabIndex = 25;
            // 
            // dstValV2
            // 
            this.dstValV2.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.dstValV2.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.dstValV2.Location = new System.Drawing.Point(235, 182);
            this.dstValV2.Name = "dstValV2";
            this.dstValV2.Size = new System.Drawing.Size(55, 20);
            this.dstValV2.TabIndex = 26;
            // 
            // learnDstVal
            // 
            this.learnDstVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.learnDstVal.Location = new System.Drawing.Point(8, 208);
            this.learnDstVal.Name = "learnDstVal";
            this.learnDstVal.Size = new System.Drawing.Size(302, 23);
            this.learnDstVal.TabIndex = 27;
            this.learnDstVal.Text = "Learn Data Byte 2";
            this.learnDstVal.UseVisualStyleBackColor = true;
            this.learnDstVal.Click += new System.EventHandler(this.learnDstVal_Click);
            // 
            // learnDst
            // 
            this.learnDst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.learnDst.Location = new System.Drawing.Point(8, 240);
            this.learnDst.Name = "learnDst";
            this.learnDst.Size = new System.Drawing.Size(302, 23);
            this.learnDst.TabIndex = 28;
            this.learnDst.Text = "Learn All";
            this.learnDst.UseVisualStyleBackColor = true;
            this.learnDst.Click += new System.EventHandler(this.learnDst_Click);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.prePanel);
            this.grpOptions.Controls.Add(this.nextFilterBox);
            this.grpOptions.Controls.Add(this.internalBox);
            this.grpOptions.Controls.Add(this.delayBox);
            this.grpOptions.Controls.Add(this.unitPanel);
            this.grpOptions.Controls.Add(this.waitTime);
            this.grpOptions.Controls.Add(this.beatNum);
            this.grpOptions.Controls.Add(this.lblSlash);
            this.grpOptions.Controls.Add(this.beatDen);
            this.grpOptions.Controls.Add(this.lblWaitVar);
            this.grpOptions.Controls.Add(this.waitVar);
            this.grpOptions.Controls.Add(this.lblMultiplier);
            this.grpOptions.Controls.Add(this.multiplier);
            this.grpOptions.Location = new System.Drawing.Point(12, 446);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(638, 110);
            this.grpOptions.TabIndex = 29;
            this.grpOptions.Text = "Options";
            // 
            // prePanel
            // 
            this.prePanel.Controls.Add(this.preRadio);
            this.prePanel.Controls.Add(this.postRadio);
            this.prePanel.Location = new System.Drawing.Point(8, 16);
            this.prePanel.Name = "prePanel";
            this.prePanel.Size = new System.Drawing.Size(120, 24);
            this.prePanel.TabIndex = 30;
            // 
            // preRadio
            // 
            this.preRadio.Location = new System.Drawing.Point(0, 2);
            this.preRadio.Name = "preRadio";
            this.preRadio.Size = new System.Drawing.Size(55, 20);
            this.preRadio.TabIndex = 31;
            this.preRadio.Text = "Pre";
            // 
            // postRadio
            // 
            this.postRadio.Location = new System.Drawing.Point(60, 2);
            this.postRadio.Name = "postRadio";
            this.postRadio.Size = new System.Drawing.Size(55, 20);
            this.postRadio.TabIndex = 32;
            this.postRadio.Text = "Post";
            // 
            // nextFilterBox
            // 
            this.nextFilterBox.AutoSize = true;
            this.nextFilterBox.Location = new System.Drawing.Point(140, 19);
            this.nextFilterBox.Name = "nextFilterBox";
            this.nextFilterBox.TabIndex = 33;
            this.nextFilterBox.Text = "Output To The Next Filter Message";
            // 
            // internalBox
            // 
            this.internalBox.AutoSize = true;
            this.internalBox.Location = new System.Drawing.Point(380, 19);
            this.internalBox.Name = "internalBox";
            this.internalBox.TabIndex = 34;
            this.internalBox.Text = "Receive Internal Messages";
            // 
            // delayBox
            // 
            this.delayBox.AutoSize = true;
            this.delayBox.Location = new System.Drawing.Point(8, 50);
            this.delayBox.Name = "delayBox";
            this.delayBox.TabIndex = 35;
            this.delayBox.Text = "Delay Active";
            // 
            // unitPanel
            // 
            this.unitPanel.Controls.Add(this.msRadio);
            this.unitPanel.Controls.Add(this.beatRadio);
            this.unitPanel.Location = new System.Drawing.Point(110, 46);
            this.unitPanel.Name = "unitPanel";
            this.unitPanel.Size = new System.Drawing.Size(120, 24);
            this.unitPanel.TabIndex = 36;
            // 
            // msRadio
            // 
            this.msRadio.Location = new System.Drawing.Point(0, 3);
            this.msRadio.Name = "msRadio";
            this.msRadio.Size = new System.Drawing.Size(45, 20);
            this.msRadio.TabIndex = 37;
            this.msRadio.Text = "ms";
            // 
            // beatRadio
            // 
            this.beatRadio.Location = new System.Drawing.Point(50, 3);
            this.beatRadio.Name = "beatRadio";
            this.beatRadio.Size = new System.Drawing.Size(55, 20);
            this.beatRadio.TabIndex = 38;
            this.beatRadio.Text = "beat";
            // 
            // waitTime
            // 
            this.waitTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.waitTime.Maximum = new decimal(new int[] { 600000, 0, 0, 0 });
            this.waitTime.Location = new System.Drawing.Point(240, 48);
            this.waitTime.Name = "waitTime";
            this.waitTime.Size = new System.Drawing.Size(70, 20);
            this.waitTime.TabIndex = 39;
            // 
            // beatNum
            // 
            this.beatNum.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.beatNum.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.beatNum.Location = new System.Drawing.Point(330, 48);
            this.beatNum.Name = "beatNum";
            this.beatNum.Size = new System.Drawing.Size(50, 20);
            this.beatNum.TabIndex = 40;
            // 
            // lblSlash
            // 
            this.lblSlash.AutoSize = true;
            this.lblSlash.Location = new System.Drawing.Point(382, 50);
            this.lblSlash.Name = "lblSlash";
            this.lblSlash.Text = "/";
            // 
            // beatDen
            // 
            this.beatDen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.beatDen.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.beatDen.Location = new System.Drawing.Point(395, 48);
            this.beatDen.Name = "beatDen";
            this.beatDen.Size = new System.Drawing.Size(50, 20);
            this.beatDen.TabIndex = 41;
            // 
            // lblWaitVar
            // 
            this.lblWaitVar.AutoSize = true;
            this.lblWaitVar.Location = new System.Drawing.Point(8, 82);
            this.lblWaitVar.Name = "lblWaitVar";
            this.lblWaitVar.Text = "Variable:";
            // 
            // waitVar
            // 
            this.waitVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.waitVar.Location = new System.Drawing.Point(70, 79);
            this.waitVar.Name = "waitVar";
            this.waitVar.Size = new System.Drawing.Size(150, 21);
            this.waitVar.TabIndex = 42;
            // 
            // lblMultiplier
            // 
            this.lblMultiplier.AutoSize = true;
            this.lblMultiplier.Location = new System.Drawing.Point(235, 82);
            this.lblMultiplier.Name = "lblMultiplier";
            this.lblMultiplier.Text = "Multiplier (ms):";
            // 
            // multiplier
            // 
            this.multiplier.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.multiplier.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.multiplier.DecimalPlaces = 2;
            this.multiplier.Location = new System.Drawing.Point(330, 80);
            this.multiplier.Name = "multiplier";
            this.multiplier.Size = new System.Drawing.Size(80, 20);
            this.multiplier.TabIndex = 43;
            // 
            // errLabel
            // 
            this.errLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.errLabel.AutoSize = true;
            this.errLabel.Location = new System.Drawing.Point(12, 562);
            this.errLabel.Name = "errLabel";
            this.errLabel.Text = "";
            // 
            // OKBtn
            // 
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(494, 580);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 44;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(575, 580);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 45;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // Transform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(662, 612);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.errLabel);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.grpTarget);
            this.Controls.Add(this.grpSource);
            this.Controls.Add(this.DescBox);
            this.Controls.Add(this.DescLbl);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.NameLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Transform";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MIDI Filter/Transform Message";
            this.grpSource.ResumeLayout(false);
            this.grpSource.PerformLayout();
            this.grpTarget.ResumeLayout(false);
            this.grpTarget.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.prePanel.ResumeLayout(false);
            this.prePanel.PerformLayout();
            this.unitPanel.ResumeLayout(false);
            this.unitPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
