namespace NetLaunch
{
    partial class Agent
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
            this.components = new System.ComponentModel.Container();
            this.appList = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.pathColumn = new System.Windows.Forms.ColumnHeader();
            this.argsColumn = new System.Windows.Forms.ColumnHeader();
            this.whenUpColumn = new System.Windows.Forms.ColumnHeader();
            this.whenDownColumn = new System.Windows.Forms.ColumnHeader();
            this.nameLabel = new System.Windows.Forms.Label();
            this.pathLabel = new System.Windows.Forms.Label();
            this.argsLabel = new System.Windows.Forms.Label();
            this.whenUpLabel = new System.Windows.Forms.Label();
            this.whenDownLabel = new System.Windows.Forms.Label();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.pathBox = new System.Windows.Forms.TextBox();
            this.argsBox = new System.Windows.Forms.TextBox();
            this.whenUpBox = new System.Windows.Forms.ComboBox();
            this.whenDownBox = new System.Windows.Forms.ComboBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.watchTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // appList
            // 
            this.appList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.pathColumn,
            this.argsColumn,
            this.whenUpColumn,
            this.whenDownColumn});
            this.appList.FullRowSelect = true;
            this.appList.HideSelection = false;
            this.appList.Location = new System.Drawing.Point(12, 12);
            this.appList.MultiSelect = false;
            this.appList.Name = "appList";
            this.appList.Size = new System.Drawing.Size(600, 200);
            this.appList.TabIndex = 0;
            this.appList.UseCompatibleStateImageBehavior = false;
            this.appList.View = System.Windows.Forms.View.Details;
            this.appList.SelectedIndexChanged += new System.EventHandler(this.appList_SelectedIndexChanged);
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "Name";
            this.nameColumn.Width = 100;
            // 
            // pathColumn
            // 
            this.pathColumn.Text = "Path";
            this.pathColumn.Width = 200;
            // 
            // argsColumn
            // 
            this.argsColumn.Text = "Arguments";
            this.argsColumn.Width = 120;
            // 
            // whenUpColumn
            // 
            this.whenUpColumn.Text = "When Up";
            this.whenUpColumn.Width = 80;
            // 
            // whenDownColumn
            // 
            this.whenDownColumn.Text = "When Down";
            this.whenDownColumn.Width = 80;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 222);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Name";
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(140, 222);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Text = "Path";
            // 
            // argsLabel
            // 
            this.argsLabel.AutoSize = true;
            this.argsLabel.Location = new System.Drawing.Point(268, 222);
            this.argsLabel.Name = "argsLabel";
            this.argsLabel.Text = "Arguments";
            // 
            // whenUpLabel
            // 
            this.whenUpLabel.AutoSize = true;
            this.whenUpLabel.Location = new System.Drawing.Point(396, 222);
            this.whenUpLabel.Name = "whenUpLabel";
            this.whenUpLabel.Text = "When up";
            // 
            // whenDownLabel
            // 
            this.whenDownLabel.AutoSize = true;
            this.whenDownLabel.Location = new System.Drawing.Point(504, 222);
            this.whenDownLabel.Name = "whenDownLabel";
            this.whenDownLabel.Text = "When down";
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(12, 240);
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(120, 20);
            this.nameBox.TabIndex = 1;
            // 
            // pathBox
            // 
            this.pathBox.Location = new System.Drawing.Point(140, 240);
            this.pathBox.Name = "pathBox";
            this.pathBox.Size = new System.Drawing.Size(120, 20);
            this.pathBox.TabIndex = 2;
            // 
            // argsBox
            // 
            this.argsBox.Location = new System.Drawing.Point(268, 240);
            this.argsBox.Name = "argsBox";
            this.argsBox.Size = new System.Drawing.Size(120, 20);
            this.argsBox.TabIndex = 3;
            // 
            // whenUpBox
            // 
            this.whenUpBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.whenUpBox.Items.AddRange(new object[] {
            "Launch",
            "Kill",
            "Quit",
            "Do Nothing"});
            this.whenUpBox.Location = new System.Drawing.Point(396, 240);
            this.whenUpBox.Name = "whenUpBox";
            this.whenUpBox.Size = new System.Drawing.Size(100, 21);
            this.whenUpBox.TabIndex = 4;
            // 
            // whenDownBox
            // 
            this.whenDownBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.whenDownBox.Items.AddRange(new object[] {
            "Launch",
            "Kill",
            "Quit",
            "Do Nothing"});
            this.whenDownBox.Location = new System.Drawing.Point(504, 240);
            this.whenDownBox.Name = "whenDownBox";
            this.whenDownBox.Size = new System.Drawing.Size(100, 21);
            this.whenDownBox.TabIndex = 5;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(456, 272);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(537, 272);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 7;
            this.removeButton.Text = "Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // watchTimer
            // 
            this.watchTimer.Enabled = true;
            this.watchTimer.Interval = 5000;
            this.watchTimer.Tick += new System.EventHandler(this.watchTimer_Tick);
            // 
            // Agent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 307);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.whenDownBox);
            this.Controls.Add(this.whenUpBox);
            this.Controls.Add(this.argsBox);
            this.Controls.Add(this.pathBox);
            this.Controls.Add(this.nameBox);
            this.Controls.Add(this.whenDownLabel);
            this.Controls.Add(this.whenUpLabel);
            this.Controls.Add(this.argsLabel);
            this.Controls.Add(this.pathLabel);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.appList);
            this.Name = "Agent";
            this.Text = "NetLaunch";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ListView appList;
        private System.Windows.Forms.ColumnHeader nameColumn;
        private System.Windows.Forms.ColumnHeader pathColumn;
        private System.Windows.Forms.ColumnHeader argsColumn;
        private System.Windows.Forms.ColumnHeader whenUpColumn;
        private System.Windows.Forms.ColumnHeader whenDownColumn;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.Label argsLabel;
        private System.Windows.Forms.Label whenUpLabel;
        private System.Windows.Forms.Label whenDownLabel;
        internal System.Windows.Forms.TextBox nameBox;
        internal System.Windows.Forms.TextBox pathBox;
        internal System.Windows.Forms.TextBox argsBox;
        internal System.Windows.Forms.ComboBox whenUpBox;
        internal System.Windows.Forms.ComboBox whenDownBox;
        internal System.Windows.Forms.Button saveButton;
        internal System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Timer watchTimer;
    }
}
