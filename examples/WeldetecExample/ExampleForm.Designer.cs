namespace WeldetecExample
{
    partial class ExampleForm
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectHighlightedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyHighlightedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openAndRunScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.positionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelFilter = new System.Windows.Forms.Label();
            this.comboBoxFilter = new System.Windows.Forms.ComboBox();
            this.searchTextBox = new Weldetec.Controls.SearchTextBox();
            this.dataGridViewRegisters = new System.Windows.Forms.DataGridView();
            this.dgvSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.menuStrip.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRegisters)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.scriptsToolStripMenuItem,
            this.stageToolStripMenuItem,
            this.reportToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(584, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.selectHighlightedToolStripMenuItem,
            this.zeroSelectedToolStripMenuItem,
            this.defaultSelectedToolStripMenuItem,
            this.clearSelectedToolStripMenuItem,
            this.copyHighlightedToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Text = "Select &all";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // selectHighlightedToolStripMenuItem
            // 
            this.selectHighlightedToolStripMenuItem.Name = "selectHighlightedToolStripMenuItem";
            this.selectHighlightedToolStripMenuItem.Text = "Select &highlighted";
            this.selectHighlightedToolStripMenuItem.Click += new System.EventHandler(this.selectHighlightedToolStripMenuItem_Click);
            // 
            // zeroSelectedToolStripMenuItem
            // 
            this.zeroSelectedToolStripMenuItem.Name = "zeroSelectedToolStripMenuItem";
            this.zeroSelectedToolStripMenuItem.Text = "&Zero selected";
            this.zeroSelectedToolStripMenuItem.Click += new System.EventHandler(this.zeroSelectedToolStripMenuItem_Click);
            // 
            // defaultSelectedToolStripMenuItem
            // 
            this.defaultSelectedToolStripMenuItem.Name = "defaultSelectedToolStripMenuItem";
            this.defaultSelectedToolStripMenuItem.Text = "&Default selected";
            this.defaultSelectedToolStripMenuItem.Click += new System.EventHandler(this.defaultSelectedToolStripMenuItem_Click);
            // 
            // clearSelectedToolStripMenuItem
            // 
            this.clearSelectedToolStripMenuItem.Name = "clearSelectedToolStripMenuItem";
            this.clearSelectedToolStripMenuItem.Text = "&Clear selected";
            this.clearSelectedToolStripMenuItem.Click += new System.EventHandler(this.clearSelectedToolStripMenuItem_Click);
            // 
            // copyHighlightedToolStripMenuItem
            // 
            this.copyHighlightedToolStripMenuItem.Name = "copyHighlightedToolStripMenuItem";
            this.copyHighlightedToolStripMenuItem.Text = "C&opy highlighted";
            this.copyHighlightedToolStripMenuItem.Click += new System.EventHandler(this.copyHighlightedToolStripMenuItem_Click);
            // 
            // scriptsToolStripMenuItem
            // 
            this.scriptsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openAndRunScriptToolStripMenuItem});
            this.scriptsToolStripMenuItem.Name = "scriptsToolStripMenuItem";
            this.scriptsToolStripMenuItem.Text = "&Scripts";
            // 
            // openAndRunScriptToolStripMenuItem
            // 
            this.openAndRunScriptToolStripMenuItem.Name = "openAndRunScriptToolStripMenuItem";
            this.openAndRunScriptToolStripMenuItem.Text = "&Open and run script...";
            this.openAndRunScriptToolStripMenuItem.Click += new System.EventHandler(this.openAndRunScriptToolStripMenuItem_Click);
            // 
            // stageToolStripMenuItem
            // 
            this.stageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.homeToolStripMenuItem,
            this.moveToolStripMenuItem,
            this.positionToolStripMenuItem});
            this.stageToolStripMenuItem.Name = "stageToolStripMenuItem";
            this.stageToolStripMenuItem.Text = "S&tage";
            // 
            // homeToolStripMenuItem
            // 
            this.homeToolStripMenuItem.Name = "homeToolStripMenuItem";
            this.homeToolStripMenuItem.Text = "&Home";
            this.homeToolStripMenuItem.Click += new System.EventHandler(this.homeToolStripMenuItem_Click);
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            this.moveToolStripMenuItem.Text = "&Move 1 mm";
            this.moveToolStripMenuItem.Click += new System.EventHandler(this.moveToolStripMenuItem_Click);
            // 
            // positionToolStripMenuItem
            // 
            this.positionToolStripMenuItem.Name = "positionToolStripMenuItem";
            this.positionToolStripMenuItem.Text = "&Position";
            this.positionToolStripMenuItem.Click += new System.EventHandler(this.positionToolStripMenuItem_Click);
            // 
            // reportToolStripMenuItem
            // 
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Text = "&Report";
            this.reportToolStripMenuItem.Click += new System.EventHandler(this.reportToolStripMenuItem_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelFilter);
            this.panelTop.Controls.Add(this.comboBoxFilter);
            this.panelTop.Controls.Add(this.searchTextBox);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 24);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(584, 34);
            this.panelTop.TabIndex = 1;
            // 
            // labelFilter
            // 
            this.labelFilter.AutoSize = true;
            this.labelFilter.Location = new System.Drawing.Point(12, 10);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(29, 13);
            this.labelFilter.TabIndex = 0;
            this.labelFilter.Text = "Filter";
            // 
            // comboBoxFilter
            // 
            this.comboBoxFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFilter.FormattingEnabled = true;
            this.comboBoxFilter.Location = new System.Drawing.Point(50, 7);
            this.comboBoxFilter.Name = "comboBoxFilter";
            this.comboBoxFilter.Size = new System.Drawing.Size(150, 21);
            this.comboBoxFilter.TabIndex = 1;
            this.comboBoxFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilter_SelectedIndexChanged);
            // 
            // searchTextBox
            // 
            this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTextBox.Cue = "Search";
            this.searchTextBox.Location = new System.Drawing.Point(372, 7);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(200, 20);
            this.searchTextBox.TabIndex = 2;
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
            // 
            // dataGridViewRegisters
            // 
            this.dataGridViewRegisters.AllowUserToAddRows = false;
            this.dataGridViewRegisters.AllowUserToDeleteRows = false;
            this.dataGridViewRegisters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRegisters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvSelect,
            this.dgvAddress,
            this.dgvName,
            this.dgvCode,
            this.dgvValue,
            this.dgvUnits});
            this.dataGridViewRegisters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewRegisters.Location = new System.Drawing.Point(0, 58);
            this.dataGridViewRegisters.Name = "dataGridViewRegisters";
            this.dataGridViewRegisters.RowHeadersVisible = false;
            this.dataGridViewRegisters.Size = new System.Drawing.Size(584, 263);
            this.dataGridViewRegisters.TabIndex = 2;
            this.dataGridViewRegisters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRegisters_CellEndEdit);
            this.dataGridViewRegisters.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewRegisters_CellMouseUp);
            this.dataGridViewRegisters.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewRegisters_CellValidating);
            this.dataGridViewRegisters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRegisters_CellValueChanged);
            this.dataGridViewRegisters.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewRegisters_EditingControlShowing);
            this.dataGridViewRegisters.SelectionChanged += new System.EventHandler(this.dataGridViewRegisters_SelectionChanged);
            // 
            // dgvSelect
            // 
            this.dgvSelect.HeaderText = "Select";
            this.dgvSelect.Name = "dgvSelect";
            this.dgvSelect.Width = 50;
            // 
            // dgvAddress
            // 
            this.dgvAddress.HeaderText = "Address";
            this.dgvAddress.Name = "dgvAddress";
            this.dgvAddress.ReadOnly = true;
            // 
            // dgvName
            // 
            this.dgvName.HeaderText = "Name";
            this.dgvName.Name = "dgvName";
            this.dgvName.ReadOnly = true;
            // 
            // dgvCode
            // 
            this.dgvCode.HeaderText = "Code";
            this.dgvCode.Name = "dgvCode";
            // 
            // dgvValue
            // 
            this.dgvValue.HeaderText = "Value";
            this.dgvValue.Name = "dgvValue";
            // 
            // dgvUnits
            // 
            this.dgvUnits.HeaderText = "Units";
            this.dgvUnits.Name = "dgvUnits";
            this.dgvUnits.ReadOnly = true;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxDescription.Location = new System.Drawing.Point(0, 321);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Size = new System.Drawing.Size(584, 60);
            this.textBoxDescription.TabIndex = 3;
            // 
            // ExampleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 381);
            this.Controls.Add(this.dataGridViewRegisters);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "ExampleForm";
            this.Text = "Weldetec Library Example";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRegisters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectHighlightedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zeroSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyHighlightedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scriptsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openAndRunScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem homeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem positionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.ComboBox comboBoxFilter;
        private Weldetec.Controls.SearchTextBox searchTextBox;
        private System.Windows.Forms.DataGridView dataGridViewRegisters;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvUnits;
        private System.Windows.Forms.TextBox textBoxDescription;
    }
}
