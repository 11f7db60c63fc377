namespace MelmeDor
{
    partial class PCBCalculatorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxGeometry = new System.Windows.Forms.GroupBox();
            this.labelNotchWidth = new System.Windows.Forms.Label();
            this.numericUpDownNotchWidth = new System.Windows.Forms.NumericUpDown();
            this.labelNotchLength = new System.Windows.Forms.Label();
            this.numericUpDownNotchLength = new System.Windows.Forms.NumericUpDown();
            this.labelTraceWidth = new System.Windows.Forms.Label();
            this.numericUpDownTraceWidth = new System.Windows.Forms.NumericUpDown();
            this.labelNotchAngle = new System.Windows.Forms.Label();
            this.comboBoxNotchAngle = new System.Windows.Forms.ComboBox();
            this.labelCopperWeight = new System.Windows.Forms.Label();
            this.comboBoxCopperWeight = new System.Windows.Forms.ComboBox();
            this.pictureBoxTrace = new System.Windows.Forms.PictureBox();
            this.groupBoxDevice = new System.Windows.Forms.GroupBox();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.labelSensitivity = new System.Windows.Forms.Label();
            this.textBoxSensitivity = new System.Windows.Forms.TextBox();
            this.labelSupplyVoltage = new System.Windows.Forms.Label();
            this.textBoxSupplyVoltage = new System.Windows.Forms.TextBox();
            this.labelOutputDirectionality = new System.Windows.Forms.Label();
            this.textBoxOutputDirectionality = new System.Windows.Forms.TextBox();
            this.labelInputRange = new System.Windows.Forms.Label();
            this.textBoxInputRange = new System.Windows.Forms.TextBox();
            this.labelOutputRange = new System.Windows.Forms.Label();
            this.textBoxOutputRange = new System.Windows.Forms.TextBox();
            this.labelQuiescentVoltage = new System.Windows.Forms.Label();
            this.textBoxQuiescentVoltage = new System.Windows.Forms.TextBox();
            this.groupBoxTolerances = new System.Windows.Forms.GroupBox();
            this.labelPcbTolerance = new System.Windows.Forms.Label();
            this.numericUpDownPcbTolerance = new System.Windows.Forms.NumericUpDown();
            this.labelPackageTolerance = new System.Windows.Forms.Label();
            this.numericUpDownPackageTolerance = new System.Windows.Forms.NumericUpDown();
            this.groupBoxStackup = new System.Windows.Forms.GroupBox();
            this.labelLayers = new System.Windows.Forms.Label();
            this.numericUpDownLayers = new System.Windows.Forms.NumericUpDown();
            this.buttonOpenStackup = new System.Windows.Forms.Button();
            this.buttonSaveStackup = new System.Windows.Forms.Button();
            this.dataGridViewStackup = new System.Windows.Forms.DataGridView();
            this.pictureBoxStackup = new System.Windows.Forms.PictureBox();
            this.groupBoxResults = new System.Windows.Forms.GroupBox();
            this.labelMin = new System.Windows.Forms.Label();
            this.labelTyp = new System.Windows.Forms.Label();
            this.labelMax = new System.Windows.Forms.Label();
            this.labelCf = new System.Windows.Forms.Label();
            this.textBoxCfMin = new System.Windows.Forms.TextBox();
            this.textBoxCfTyp = new System.Windows.Forms.TextBox();
            this.textBoxCfMax = new System.Windows.Forms.TextBox();
            this.labelImax = new System.Windows.Forms.Label();
            this.textBoxImaxMin = new System.Windows.Forms.TextBox();
            this.textBoxImaxTyp = new System.Windows.Forms.TextBox();
            this.textBoxImaxMax = new System.Windows.Forms.TextBox();
            this.labelSens = new System.Windows.Forms.Label();
            this.textBoxSensMin = new System.Windows.Forms.TextBox();
            this.textBoxSensTyp = new System.Windows.Forms.TextBox();
            this.textBoxSensMax = new System.Windows.Forms.TextBox();
            this.buttonCalculate = new System.Windows.Forms.Button();
            this.buttonExportPdf = new System.Windows.Forms.Button();
            this.pictureBoxPart = new System.Windows.Forms.PictureBox();
            this.pictureBoxPart1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxDevicePolarity = new System.Windows.Forms.PictureBox();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnThickness = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUsed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBoxGeometry.SuspendLayout();
            this.groupBoxDevice.SuspendLayout();
            this.groupBoxTolerances.SuspendLayout();
            this.groupBoxStackup.SuspendLayout();
            this.groupBoxResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNotchWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNotchLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTraceWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPcbTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackageTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevicePolarity)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxGeometry
            // 
            this.groupBoxGeometry.Controls.Add(this.labelNotchWidth);
            this.groupBoxGeometry.Controls.Add(this.numericUpDownNotchWidth);
            this.groupBoxGeometry.Controls.Add(this.labelNotchLength);
            this.groupBoxGeometry.Controls.Add(this.numericUpDownNotchLength);
            this.groupBoxGeometry.Controls.Add(this.labelTraceWidth);
            this.groupBoxGeometry.Controls.Add(this.numericUpDownTraceWidth);
            this.groupBoxGeometry.Controls.Add(this.labelNotchAngle);
            this.groupBoxGeometry.Controls.Add(this.comboBoxNotchAngle);
            this.groupBoxGeometry.Controls.Add(this.labelCopperWeight);
            this.groupBoxGeometry.Controls.Add(this.comboBoxCopperWeight);
            this.groupBoxGeometry.Controls.Add(this.pictureBoxTrace);
            this.groupBoxGeometry.Location = new System.Drawing.Point(12, 12);
            this.groupBoxGeometry.Name = "groupBoxGeometry";
            this.groupBoxGeometry.Size = new System.Drawing.Size(300, 250);
            this.groupBoxGeometry.TabIndex = 0;
            this.groupBoxGeometry.Text = "PCB geometry";
            // 
            // labelNotchWidth
            // 
            this.labelNotchWidth.AutoSize = true;
            this.labelNotchWidth.Location = new System.Drawing.Point(10, 25);
            this.labelNotchWidth.Name = "labelNotchWidth";
            this.labelNotchWidth.Size = new System.Drawing.Size(96, 13);
            this.labelNotchWidth.TabIndex = 1;
            this.labelNotchWidth.Text = "Notch width (mm)";
            // 
            // numericUpDownNotchWidth
            // 
            this.numericUpDownNotchWidth.DecimalPlaces = 2;
            this.numericUpDownNotchWidth.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownNotchWidth.Location = new System.Drawing.Point(180, 22);
            this.numericUpDownNotchWidth.Name = "numericUpDownNotchWidth";
            this.numericUpDownNotchWidth.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownNotchWidth.TabIndex = 2;
            // 
            // labelNotchLength
            // 
            this.labelNotchLength.AutoSize = true;
            this.labelNotchLength.Location = new System.Drawing.Point(10, 51);
            this.labelNotchLength.Name = "labelNotchLength";
            this.labelNotchLength.Size = new System.Drawing.Size(102, 13);
            this.labelNotchLength.TabIndex = 3;
            this.labelNotchLength.Text = "Notch length (mm)";
            // 
            // numericUpDownNotchLength
            // 
            this.numericUpDownNotchLength.DecimalPlaces = 2;
            this.numericUpDownNotchLength.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownNotchLength.Location = new System.Drawing.Point(180, 48);
            this.numericUpDownNotchLength.Name = "numericUpDownNotchLength";
            this.numericUpDownNotchLength.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownNotchLength.TabIndex = 4;
            // 
            // labelTraceWidth
            // 
            this.labelTraceWidth.AutoSize = true;
            this.labelTraceWidth.Location = new System.Drawing.Point(10, 77);
            this.labelTraceWidth.Name = "labelTraceWidth";
            this.labelTraceWidth.Size = new System.Drawing.Size(96, 13);
            this.labelTraceWidth.TabIndex = 5;
            this.labelTraceWidth.Text = "Trace width (mm)";
            // 
            // numericUpDownTraceWidth
            // 
            this.numericUpDownTraceWidth.Location = new System.Drawing.Point(180, 74);
            this.numericUpDownTraceWidth.Name = "numericUpDownTraceWidth";
            this.numericUpDownTraceWidth.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownTraceWidth.TabIndex = 6;
            // 
            // labelNotchAngle
            // 
            this.labelNotchAngle.AutoSize = true;
            this.labelNotchAngle.Location = new System.Drawing.Point(10, 103);
            this.labelNotchAngle.Name = "labelNotchAngle";
            this.labelNotchAngle.Size = new System.Drawing.Size(90, 13);
            this.labelNotchAngle.TabIndex = 7;
            this.labelNotchAngle.Text = "Notch angle (°)";
            // 
            // comboBoxNotchAngle
            // 
            this.comboBoxNotchAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNotchAngle.FormattingEnabled = true;
            this.comboBoxNotchAngle.Items.AddRange(new object[] { "45", "90" });
            this.comboBoxNotchAngle.Location = new System.Drawing.Point(180, 100);
            this.comboBoxNotchAngle.Name = "comboBoxNotchAngle";
            this.comboBoxNotchAngle.Size = new System.Drawing.Size(100, 21);
            this.comboBoxNotchAngle.TabIndex = 8;
            this.comboBoxNotchAngle.SelectedIndexChanged += new System.EventHandler(this.comboBoxNotchAngle_SelectedIndexChanged);
            // 
            // labelCopperWeight
            // 
            this.labelCopperWeight.AutoSize = true;
            this.labelCopperWeight.Location = new System.Drawing.Point(10, 129);
            this.labelCopperWeight.Name = "labelCopperWeight";
            this.labelCopperWeight.Size = new System.Drawing.Size(192, 13);
            this.labelCopperWeight.TabIndex = 9;
            this.labelCopperWeight.Text = "Copper weight of new layers (oz)";
            // 
            // comboBoxCopperWeight
            // 
            this.comboBoxCopperWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCopperWeight.FormattingEnabled = true;
            this.comboBoxCopperWeight.Location = new System.Drawing.Point(180, 126);
            this.comboBoxCopperWeight.Name = "comboBoxCopperWeight";
            this.comboBoxCopperWeight.Size = new System.Drawing.Size(100, 21);
            this.comboBoxCopperWeight.TabIndex = 10;
            // 
            // pictureBoxTrace
            // 
            this.pictureBoxTrace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxTrace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxTrace.Location = new System.Drawing.Point(10, 155);
            this.pictureBoxTrace.Name = "pictureBoxTrace";
            this.pictureBoxTrace.Size = new System.Drawing.Size(270, 85);
            this.pictureBoxTrace.TabIndex = 11;
            // 
            // groupBoxDevice
            // 
            this.groupBoxDevice.Controls.Add(this.comboBoxDevice);
            this.groupBoxDevice.Controls.Add(this.labelSensitivity);
            this.groupBoxDevice.Controls.Add(this.textBoxSensitivity);
            this.groupBoxDevice.Controls.Add(this.labelSupplyVoltage);
            this.groupBoxDevice.Controls.Add(this.textBoxSupplyVoltage);
            this.groupBoxDevice.Controls.Add(this.labelOutputDirectionality);
            this.groupBoxDevice.Controls.Add(this.textBoxOutputDirectionality);
            this.groupBoxDevice.Controls.Add(this.labelInputRange);
            this.groupBoxDevice.Controls.Add(this.textBoxInputRange);
            this.groupBoxDevice.Controls.Add(this.labelOutputRange);
            this.groupBoxDevice.Controls.Add(this.textBoxOutputRange);
            this.groupBoxDevice.Controls.Add(this.labelQuiescentVoltage);
            this.groupBoxDevice.Controls.Add(this.textBoxQuiescentVoltage);
            this.groupBoxDevice.Location = new System.Drawing.Point(12, 268);
            this.groupBoxDevice.Name = "groupBoxDevice";
            this.groupBoxDevice.Size = new System.Drawing.Size(300, 215);
            this.groupBoxDevice.TabIndex = 12;
            this.groupBoxDevice.Text = "Device";
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevice.FormattingEnabled = true;
            this.comboBoxDevice.Location = new System.Drawing.Point(10, 22);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.Size = new System.Drawing.Size(270, 21);
            this.comboBoxDevice.TabIndex = 13;
            this.comboBoxDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // labelSensitivity
            // 
            this.labelSensitivity.AutoSize = true;
            this.labelSensitivity.Location = new System.Drawing.Point(10, 55);
            this.labelSensitivity.Name = "labelSensitivity";
            this.labelSensitivity.Size = new System.Drawing.Size(108, 13);
            this.labelSensitivity.TabIndex = 14;
            this.labelSensitivity.Text = "Sensitivity (mV/G)";
            // 
            // textBoxSensitivity
            // 
            this.textBoxSensitivity.ReadOnly = true;
            this.textBoxSensitivity.Location = new System.Drawing.Point(150, 52);
            this.textBoxSensitivity.Name = "textBoxSensitivity";
            this.textBoxSensitivity.Size = new System.Drawing.Size(130, 20);
            this.textBoxSensitivity.TabIndex = 15;
            // 
            // labelSupplyVoltage
            // 
            this.labelSupplyVoltage.AutoSize = true;
            this.labelSupplyVoltage.Location = new System.Drawing.Point(10, 81);
            this.labelSupplyVoltage.Name = "labelSupplyVoltage";
            this.labelSupplyVoltage.Size = new System.Drawing.Size(84, 13);
            this.labelSupplyVoltage.TabIndex = 16;
            this.labelSupplyVoltage.Text = "Supply voltage";
            // 
            // textBoxSupplyVoltage
            // 
            this.textBoxSupplyVoltage.ReadOnly = true;
            this.textBoxSupplyVoltage.Location = new System.Drawing.Point(150, 78);
            this.textBoxSupplyVoltage.Name = "textBoxSupplyVoltage";
            this.textBoxSupplyVoltage.Size = new System.Drawing.Size(130, 20);
            this.textBoxSupplyVoltage.TabIndex = 17;
            // 
            // labelOutputDirectionality
            // 
            this.labelOutputDirectionality.AutoSize = true;
            this.labelOutputDirectionality.Location = new System.Drawing.Point(10, 107);
            this.labelOutputDirectionality.Name = "labelOutputDirectionality";
            this.labelOutputDirectionality.Size = new System.Drawing.Size(126, 13);
            this.labelOutputDirectionality.TabIndex = 18;
            this.labelOutputDirectionality.Text = "Output directionality";
            // 
            // textBoxOutputDirectionality
            // 
            this.textBoxOutputDirectionality.ReadOnly = true;
            this.textBoxOutputDirectionality.Location = new System.Drawing.Point(150, 104);
            this.textBoxOutputDirectionality.Name = "textBoxOutputDirectionality";
            this.textBoxOutputDirectionality.Size = new System.Drawing.Size(130, 20);
            this.textBoxOutputDirectionality.TabIndex = 19;
            // 
            // labelInputRange
            // 
            this.labelInputRange.AutoSize = true;
            this.labelInputRange.Location = new System.Drawing.Point(10, 133);
            this.labelInputRange.Name = "labelInputRange";
            this.labelInputRange.Size = new System.Drawing.Size(132, 13);
            this.labelInputRange.TabIndex = 20;
            this.labelInputRange.Text = "Diff. mag. input range";
            // 
            // textBoxInputRange
            // 
            this.textBoxInputRange.ReadOnly = true;
            this.textBoxInputRange.Location = new System.Drawing.Point(150, 130);
            this.textBoxInputRange.Name = "textBoxInputRange";
            this.textBoxInputRange.Size = new System.Drawing.Size(130, 20);
            this.textBoxInputRange.TabIndex = 21;
            // 
            // labelOutputRange
            // 
            this.labelOutputRange.AutoSize = true;
            this.labelOutputRange.Location = new System.Drawing.Point(10, 159);
            this.labelOutputRange.Name = "labelOutputRange";
            this.labelOutputRange.Size = new System.Drawing.Size(120, 13);
            this.labelOutputRange.TabIndex = 22;
            this.labelOutputRange.Text = "Output voltage range";
            // 
            // textBoxOutputRange
            // 
            this.textBoxOutputRange.ReadOnly = true;
            this.textBoxOutputRange.Location = new System.Drawing.Point(150, 156);
            this.textBoxOutputRange.Name = "textBoxOutputRange";
            this.textBoxOutputRange.Size = new System.Drawing.Size(130, 20);
            this.textBoxOutputRange.TabIndex = 23;
            // 
            // labelQuiescentVoltage
            // 
            this.labelQuiescentVoltage.AutoSize = true;
            this.labelQuiescentVoltage.Location = new System.Drawing.Point(10, 185);
            this.labelQuiescentVoltage.Name = "labelQuiescentVoltage";
            this.labelQuiescentVoltage.Size = new System.Drawing.Size(144, 13);
            this.labelQuiescentVoltage.TabIndex = 24;
            this.labelQuiescentVoltage.Text = "Quiescent output voltage";
            // 
            // textBoxQuiescentVoltage
            // 
            this.textBoxQuiescentVoltage.ReadOnly = true;
            this.textBoxQuiescentVoltage.Location = new System.Drawing.Point(150, 182);
            this.textBoxQuiescentVoltage.Name = "textBoxQuiescentVoltage";
            this.textBoxQuiescentVoltage.Size = new System.Drawing.Size(130, 20);
            this.textBoxQuiescentVoltage.TabIndex = 25;
            // 
            // groupBoxTolerances
            // 
            this.groupBoxTolerances.Controls.Add(this.labelPcbTolerance);
            this.groupBoxTolerances.Controls.Add(this.numericUpDownPcbTolerance);
            this.groupBoxTolerances.Controls.Add(this.labelPackageTolerance);
            this.groupBoxTolerances.Controls.Add(this.numericUpDownPackageTolerance);
            this.groupBoxTolerances.Location = new System.Drawing.Point(12, 489);
            this.groupBoxTolerances.Name = "groupBoxTolerances";
            this.groupBoxTolerances.Size = new System.Drawing.Size(300, 80);
            this.groupBoxTolerances.TabIndex = 26;
            this.groupBoxTolerances.Text = "Tolerances";
            // 
            // labelPcbTolerance
            // 
            this.labelPcbTolerance.AutoSize = true;
            this.labelPcbTolerance.Location = new System.Drawing.Point(10, 25);
            this.labelPcbTolerance.Name = "labelPcbTolerance";
            this.labelPcbTolerance.Size = new System.Drawing.Size(168, 13);
            this.labelPcbTolerance.TabIndex = 27;
            this.labelPcbTolerance.Text = "PCB thickness tolerance (±%)";
            // 
            // numericUpDownPcbTolerance
            // 
            this.numericUpDownPcbTolerance.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDownPcbTolerance.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownPcbTolerance.Location = new System.Drawing.Point(200, 22);
            this.numericUpDownPcbTolerance.Name = "numericUpDownPcbTolerance";
            this.numericUpDownPcbTolerance.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownPcbTolerance.TabIndex = 28;
            // 
            // labelPackageTolerance
            // 
            this.labelPackageTolerance.AutoSize = true;
            this.labelPackageTolerance.Location = new System.Drawing.Point(10, 51);
            this.labelPackageTolerance.Name = "labelPackageTolerance";
            this.labelPackageTolerance.Size = new System.Drawing.Size(192, 13);
            this.labelPackageTolerance.TabIndex = 29;
            this.labelPackageTolerance.Text = "Package vertical tolerance (±µm)";
            // 
            // numericUpDownPackageTolerance
            // 
            this.numericUpDownPackageTolerance.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownPackageTolerance.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDownPackageTolerance.Location = new System.Drawing.Point(200, 48);
            this.numericUpDownPackageTolerance.Name = "numericUpDownPackageTolerance";
            this.numericUpDownPackageTolerance.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownPackageTolerance.TabIndex = 30;
            // 
            // groupBoxStackup
            // 
            this.groupBoxStackup.Controls.Add(this.labelLayers);
            this.groupBoxStackup.Controls.Add(this.numericUpDownLayers);
            this.groupBoxStackup.Controls.Add(this.buttonOpenStackup);
            this.groupBoxStackup.Controls.Add(this.buttonSaveStackup);
            this.groupBoxStackup.Controls.Add(this.dataGridViewStackup);
            this.groupBoxStackup.Controls.Add(this.pictureBoxStackup);
            this.groupBoxStackup.Location = new System.Drawing.Point(318, 12);
            this.groupBoxStackup.Name = "groupBoxStackup";
            this.groupBoxStackup.Size = new System.Drawing.Size(420, 557);
            this.groupBoxStackup.TabIndex = 31;
            this.groupBoxStackup.Text = "Stack-up";
            // 
            // labelLayers
            // 
            this.labelLayers.AutoSize = true;
            this.labelLayers.Location = new System.Drawing.Point(10, 25);
            this.labelLayers.Name = "labelLayers";
            this.labelLayers.Size = new System.Drawing.Size(78, 13);
            this.labelLayers.TabIndex = 32;
            this.labelLayers.Text = "Copper layers";
            // 
            // numericUpDownLayers
            // 
            this.numericUpDownLayers.Increment = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownLayers.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numericUpDownLayers.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownLayers.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownLayers.Location = new System.Drawing.Point(100, 22);
            this.numericUpDownLayers.Name = "numericUpDownLayers";
            this.numericUpDownLayers.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownLayers.TabIndex = 33;
            this.numericUpDownLayers.ValueChanged += new System.EventHandler(this.numericUpDownLayers_ValueChanged);
            // 
            // buttonOpenStackup
            // 
            this.buttonOpenStackup.UseVisualStyleBackColor = true;
            this.buttonOpenStackup.Location = new System.Drawing.Point(180, 20);
            this.buttonOpenStackup.Name = "buttonOpenStackup";
            this.buttonOpenStackup.Size = new System.Drawing.Size(110, 23);
            this.buttonOpenStackup.TabIndex = 34;
            this.buttonOpenStackup.Text = "Open stack-up...";
            this.buttonOpenStackup.Click += new System.EventHandler(this.buttonOpenStackup_Click);
            // 
            // buttonSaveStackup
            // 
            this.buttonSaveStackup.UseVisualStyleBackColor = true;
            this.buttonSaveStackup.Location = new System.Drawing.Point(300, 20);
            this.buttonSaveStackup.Name = "buttonSaveStackup";
            this.buttonSaveStackup.Size = new System.Drawing.Size(110, 23);
            this.buttonSaveStackup.TabIndex = 35;
            this.buttonSaveStackup.Text = "Save stack-up...";
            this.buttonSaveStackup.Click += new System.EventHandler(this.buttonSaveStackup_Click);
            // 
            // dataGridViewStackup
            // 
            this.dataGridViewStackup.AllowUserToAddRows = false;
            this.dataGridViewStackup.AllowUserToDeleteRows = false;
            this.dataGridViewStackup.AllowUserToResizeRows = false;
            this.dataGridViewStackup.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStackup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStackup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnType,
            this.ColumnName,
            this.ColumnWeight,
            this.ColumnThickness,
            this.ColumnUsed});
            this.dataGridViewStackup.RowHeadersVisible = false;
            this.dataGridViewStackup.Location = new System.Drawing.Point(10, 50);
            this.dataGridViewStackup.Name = "dataGridViewStackup";
            this.dataGridViewStackup.Size = new System.Drawing.Size(400, 330);
            this.dataGridViewStackup.TabIndex = 36;
            this.dataGridViewStackup.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewStackup_CellValueChanged);
            this.dataGridViewStackup.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewStackup_CurrentCellDirtyStateChanged);
            // 
            // ColumnType
            // 
            this.ColumnType.HeaderText = "Type";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            this.ColumnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnWeight
            // 
            this.ColumnWeight.HeaderText = "Weight (oz)";
            this.ColumnWeight.Name = "ColumnWeight";
            this.ColumnWeight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnThickness
            // 
            this.ColumnThickness.HeaderText = "Thickness (µm)";
            this.ColumnThickness.Name = "ColumnThickness";
            this.ColumnThickness.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnUsed
            // 
            this.ColumnUsed.HeaderText = "Used";
            this.ColumnUsed.Name = "ColumnUsed";
            this.ColumnUsed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pictureBoxStackup
            // 
            this.pictureBoxStackup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxStackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxStackup.Location = new System.Drawing.Point(10, 386);
            this.pictureBoxStackup.Name = "pictureBoxStackup";
            this.pictureBoxStackup.Size = new System.Drawing.Size(400, 160);
            this.pictureBoxStackup.TabIndex = 37;
            // 
            // groupBoxResults
            // 
            this.groupBoxResults.Controls.Add(this.labelMin);
            this.groupBoxResults.Controls.Add(this.labelTyp);
            this.groupBoxResults.Controls.Add(this.labelMax);
            this.groupBoxResults.Controls.Add(this.labelCf);
            this.groupBoxResults.Controls.Add(this.textBoxCfMin);
            this.groupBoxResults.Controls.Add(this.textBoxCfTyp);
            this.groupBoxResults.Controls.Add(this.textBoxCfMax);
            this.groupBoxResults.Controls.Add(this.labelImax);
            this.groupBoxResults.Controls.Add(this.textBoxImaxMin);
            this.groupBoxResults.Controls.Add(this.textBoxImaxTyp);
            this.groupBoxResults.Controls.Add(this.textBoxImaxMax);
            this.groupBoxResults.Controls.Add(this.labelSens);
            this.groupBoxResults.Controls.Add(this.textBoxSensMin);
            this.groupBoxResults.Controls.Add(this.textBoxSensTyp);
            this.groupBoxResults.Controls.Add(this.textBoxSensMax);
            this.groupBoxResults.Controls.Add(this.buttonCalculate);
            this.groupBoxResults.Controls.Add(this.buttonExportPdf);
            this.groupBoxResults.Location = new System.Drawing.Point(744, 12);
            this.groupBoxResults.Name = "groupBoxResults";
            this.groupBoxResults.Size = new System.Drawing.Size(308, 160);
            this.groupBoxResults.TabIndex = 38;
            this.groupBoxResults.Text = "Results";
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(100, 22);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(18, 13);
            this.labelMin.TabIndex = 39;
            this.labelMin.Text = "min";
            // 
            // labelTyp
            // 
            this.labelTyp.AutoSize = true;
            this.labelTyp.Location = new System.Drawing.Point(175, 22);
            this.labelTyp.Name = "labelTyp";
            this.labelTyp.Size = new System.Drawing.Size(18, 13);
            this.labelTyp.TabIndex = 40;
            this.labelTyp.Text = "typ";
            // 
            // labelMax
            // 
            this.labelMax.AutoSize = true;
            this.labelMax.Location = new System.Drawing.Point(250, 22);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(18, 13);
            this.labelMax.TabIndex = 41;
            this.labelMax.Text = "max";
            // 
            // labelCf
            // 
            this.labelCf.AutoSize = true;
            this.labelCf.Location = new System.Drawing.Point(6, 45);
            this.labelCf.Name = "labelCf";
            this.labelCf.Size = new System.Drawing.Size(54, 13);
            this.labelCf.TabIndex = 42;
            this.labelCf.Text = "Cf (mG/A)";
            // 
            // textBoxCfMin
            // 
            this.textBoxCfMin.ReadOnly = true;
            this.textBoxCfMin.Location = new System.Drawing.Point(80, 42);
            this.textBoxCfMin.Name = "textBoxCfMin";
            this.textBoxCfMin.Size = new System.Drawing.Size(70, 20);
            this.textBoxCfMin.TabIndex = 43;
            // 
            // textBoxCfTyp
            // 
            this.textBoxCfTyp.ReadOnly = true;
            this.textBoxCfTyp.Location = new System.Drawing.Point(155, 42);
            this.textBoxCfTyp.Name = "textBoxCfTyp";
            this.textBoxCfTyp.Size = new System.Drawing.Size(70, 20);
            this.textBoxCfTyp.TabIndex = 44;
            // 
            // textBoxCfMax
            // 
            this.textBoxCfMax.ReadOnly = true;
            this.textBoxCfMax.Location = new System.Drawing.Point(230, 42);
            this.textBoxCfMax.Name = "textBoxCfMax";
            this.textBoxCfMax.Size = new System.Drawing.Size(70, 20);
            this.textBoxCfMax.TabIndex = 45;
            // 
            // labelImax
            // 
            this.labelImax.AutoSize = true;
            this.labelImax.Location = new System.Drawing.Point(6, 71);
            this.labelImax.Name = "labelImax";
            this.labelImax.Size = new System.Drawing.Size(48, 13);
            this.labelImax.TabIndex = 46;
            this.labelImax.Text = "Imax (A)";
            // 
            // textBoxImaxMin
            // 
            this.textBoxImaxMin.ReadOnly = true;
            this.textBoxImaxMin.Location = new System.Drawing.Point(80, 68);
            this.textBoxImaxMin.Name = "textBoxImaxMin";
            this.textBoxImaxMin.Size = new System.Drawing.Size(70, 20);
            this.textBoxImaxMin.TabIndex = 47;
            // 
            // textBoxImaxTyp
            // 
            this.textBoxImaxTyp.ReadOnly = true;
            this.textBoxImaxTyp.Location = new System.Drawing.Point(155, 68);
            this.textBoxImaxTyp.Name = "textBoxImaxTyp";
            this.textBoxImaxTyp.Size = new System.Drawing.Size(70, 20);
            this.textBoxImaxTyp.TabIndex = 48;
            // 
            // textBoxImaxMax
            // 
            this.textBoxImaxMax.ReadOnly = true;
            this.textBoxImaxMax.Location = new System.Drawing.Point(230, 68);
            this.textBoxImaxMax.Name = "textBoxImaxMax";
            this.textBoxImaxMax.Size = new System.Drawing.Size(70, 20);
            this.textBoxImaxMax.TabIndex = 49;
            // 
            // labelSens
            // 
            this.labelSens.AutoSize = true;
            this.labelSens.Location = new System.Drawing.Point(6, 97);
            this.labelSens.Name = "labelSens";
            this.labelSens.Size = new System.Drawing.Size(72, 13);
            this.labelSens.TabIndex = 50;
            this.labelSens.Text = "Sens. (mV/A)";
            // 
            // textBoxSensMin
            // 
            this.textBoxSensMin.ReadOnly = true;
            this.textBoxSensMin.Location = new System.Drawing.Point(80, 94);
            this.textBoxSensMin.Name = "textBoxSensMin";
            this.textBoxSensMin.Size = new System.Drawing.Size(70, 20);
            this.textBoxSensMin.TabIndex = 51;
            // 
            // textBoxSensTyp
            // 
            this.textBoxSensTyp.ReadOnly = true;
            this.textBoxSensTyp.Location = new System.Drawing.Point(155, 94);
            this.textBoxSensTyp.Name = "textBoxSensTyp";
            this.textBoxSensTyp.Size = new System.Drawing.Size(70, 20);
            this.textBoxSensTyp.TabIndex = 52;
            // 
            // textBoxSensMax
            // 
            this.textBoxSensMax.ReadOnly = true;
            this.textBoxSensMax.Location = new System.Drawing.Point(230, 94);
            this.textBoxSensMax.Name = "textBoxSensMax";
            this.textBoxSensMax.Size = new System.Drawing.Size(70, 20);
            this.textBoxSensMax.TabIndex = 53;
            // 
            // buttonCalculate
            // 
            this.buttonCalculate.UseVisualStyleBackColor = true;
            this.buttonCalculate.Location = new System.Drawing.Point(80, 124);
            this.buttonCalculate.Name = "buttonCalculate";
            this.buttonCalculate.Size = new System.Drawing.Size(100, 23);
            this.buttonCalculate.TabIndex = 54;
            this.buttonCalculate.Text = "Calculate";
            this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
            // 
            // buttonExportPdf
            // 
            this.buttonExportPdf.UseVisualStyleBackColor = true;
            this.buttonExportPdf.Location = new System.Drawing.Point(195, 124);
            this.buttonExportPdf.Name = "buttonExportPdf";
            this.buttonExportPdf.Size = new System.Drawing.Size(100, 23);
            this.buttonExportPdf.TabIndex = 55;
            this.buttonExportPdf.Text = "Export PDF...";
            this.buttonExportPdf.Click += new System.EventHandler(this.buttonExportPdf_Click);
            // 
            // pictureBoxPart
            // 
            this.pictureBoxPart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPart.Image = global::MelmeDor.Properties.Resources.pcb_part;
            this.pictureBoxPart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPart.Location = new System.Drawing.Point(744, 178);
            this.pictureBoxPart.Name = "pictureBoxPart";
            this.pictureBoxPart.Size = new System.Drawing.Size(308, 120);
            this.pictureBoxPart.TabIndex = 56;
            // 
            // pictureBoxPart1
            // 
            this.pictureBoxPart1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPart1.Image = global::MelmeDor.Properties.Resources.pcb_part1;
            this.pictureBoxPart1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPart1.Location = new System.Drawing.Point(744, 304);
            this.pictureBoxPart1.Name = "pictureBoxPart1";
            this.pictureBoxPart1.Size = new System.Drawing.Size(308, 120);
            this.pictureBoxPart1.TabIndex = 57;
            // 
            // pictureBoxDevicePolarity
            // 
            this.pictureBoxDevicePolarity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDevicePolarity.Image = global::MelmeDor.Properties.Resources.pcb_device_polarity;
            this.pictureBoxDevicePolarity.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDevicePolarity.Location = new System.Drawing.Point(744, 430);
            this.pictureBoxDevicePolarity.Name = "pictureBoxDevicePolarity";
            this.pictureBoxDevicePolarity.Size = new System.Drawing.Size(308, 139);
            this.pictureBoxDevicePolarity.TabIndex = 58;
            // 
            // PCBCalculatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1064, 581);
            this.Controls.Add(this.groupBoxGeometry);
            this.Controls.Add(this.groupBoxDevice);
            this.Controls.Add(this.groupBoxTolerances);
            this.Controls.Add(this.groupBoxStackup);
            this.Controls.Add(this.groupBoxResults);
            this.Controls.Add(this.pictureBoxPart);
            this.Controls.Add(this.pictureBoxPart1);
            this.Controls.Add(this.pictureBoxDevicePolarity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PCBCalculatorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PCB Calculator";
            this.groupBoxGeometry.ResumeLayout(false);
            this.groupBoxGeometry.PerformLayout();
            this.groupBoxDevice.ResumeLayout(false);
            this.groupBoxDevice.PerformLayout();
            this.groupBoxTolerances.ResumeLayout(false);
            this.groupBoxTolerances.PerformLayout();
            this.groupBoxStackup.ResumeLayout(false);
            this.groupBoxStackup.PerformLayout();
            this.groupBoxResults.ResumeLayout(false);
            this.groupBoxResults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNotchWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNotchLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTraceWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPcbTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackageTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevicePolarity)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxGeometry;
        private System.Windows.Forms.Label labelNotchWidth;
        private System.Windows.Forms.NumericUpDown numericUpDownNotchWidth;
        private System.Windows.Forms.Label labelNotchLength;
        private System.Windows.Forms.NumericUpDown numericUpDownNotchLength;
        private System.Windows.Forms.Label labelTraceWidth;
        private System.Windows.Forms.NumericUpDown numericUpDownTraceWidth;
        private System.Windows.Forms.Label labelNotchAngle;
        private System.Windows.Forms.ComboBox comboBoxNotchAngle;
        private System.Windows.Forms.Label labelCopperWeight;
        private System.Windows.Forms.ComboBox comboBoxCopperWeight;
        private System.Windows.Forms.PictureBox pictureBoxTrace;
        private System.Windows.Forms.GroupBox groupBoxDevice;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private System.Windows.Forms.Label labelSensitivity;
        private System.Windows.Forms.TextBox textBoxSensitivity;
        private System.Windows.Forms.Label labelSupplyVoltage;
        private System.Windows.Forms.TextBox textBoxSupplyVoltage;
        private System.Windows.Forms.Label labelOutputDirectionality;
        private System.Windows.Forms.TextBox textBoxOutputDirectionality;
        private System.Windows.Forms.Label labelInputRange;
        private System.Windows.Forms.TextBox textBoxInputRange;
        private System.Windows.Forms.Label labelOutputRange;
        private System.Windows.Forms.TextBox textBoxOutputRange;
        private System.Windows.Forms.Label labelQuiescentVoltage;
        private System.Windows.Forms.TextBox textBoxQuiescentVoltage;
        private System.Windows.Forms.GroupBox groupBoxTolerances;
        private System.Windows.Forms.Label labelPcbTolerance;
        private System.Windows.Forms.NumericUpDown numericUpDownPcbTolerance;
        private System.Windows.Forms.Label labelPackageTolerance;
        private System.Windows.Forms.NumericUpDown numericUpDownPackageTolerance;
        private System.Windows.Forms.GroupBox groupBoxStackup;
        private System.Windows.Forms.Label labelLayers;
        private System.Windows.Forms.NumericUpDown numericUpDownLayers;
        private System.Windows.Forms.Button buttonOpenStackup;
        private System.Windows.Forms.Button buttonSaveStackup;
        private System.Windows.Forms.DataGridView dataGridViewStackup;
        private System.Windows.Forms.PictureBox pictureBoxStackup;
        private System.Windows.Forms.GroupBox groupBoxResults;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Label labelTyp;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.Label labelCf;
        private System.Windows.Forms.TextBox textBoxCfMin;
        private System.Windows.Forms.TextBox textBoxCfTyp;
        private System.Windows.Forms.TextBox textBoxCfMax;
        private System.Windows.Forms.Label labelImax;
        private System.Windows.Forms.TextBox textBoxImaxMin;
        private System.Windows.Forms.TextBox textBoxImaxTyp;
        private System.Windows.Forms.TextBox textBoxImaxMax;
        private System.Windows.Forms.Label labelSens;
        private System.Windows.Forms.TextBox textBoxSensMin;
        private System.Windows.Forms.TextBox textBoxSensTyp;
        private System.Windows.Forms.TextBox textBoxSensMax;
        private System.Windows.Forms.Button buttonCalculate;
        private System.Windows.Forms.Button buttonExportPdf;
        private System.Windows.Forms.PictureBox pictureBoxPart;
        private System.Windows.Forms.PictureBox pictureBoxPart1;
        private System.Windows.Forms.PictureBox pictureBoxDevicePolarity;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnThickness;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnUsed;
    }
}
