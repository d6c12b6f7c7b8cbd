using System.Drawing;
using System.Windows.Forms;

namespace ConnectClientServiceController.Forms
{
    partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            downloadsPathButton = new Button();
            downloadsPathTextBox = new TextBox();
            cancelButton = new Button();
            okButton = new Button();
            imagePrintPathButton = new Button();
            imagePrintPathTextBox = new TextBox();
            startupCheckBox = new CheckBox();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            folderBrowserDialog1 = new FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(downloadsPathButton);
            layoutControl1.Controls.Add(downloadsPathTextBox);
            layoutControl1.Controls.Add(cancelButton);
            layoutControl1.Controls.Add(okButton);
            layoutControl1.Controls.Add(imagePrintPathButton);
            layoutControl1.Controls.Add(imagePrintPathTextBox);
            layoutControl1.Controls.Add(startupCheckBox);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(335, 192);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // downloadsPathButton
            // 
            downloadsPathButton.Location = new Point(269, 174);
            downloadsPathButton.Name = "downloadsPathButton";
            downloadsPathButton.Size = new Size(25, 20);
            downloadsPathButton.TabIndex = 10;
            downloadsPathButton.Text = "...";
            downloadsPathButton.UseVisualStyleBackColor = true;
            downloadsPathButton.Click += downloadsPathButton_Click;
            // 
            // downloadsPathTextBox
            // 
            downloadsPathTextBox.Location = new Point(24, 174);
            downloadsPathTextBox.Name = "downloadsPathTextBox";
            downloadsPathTextBox.Size = new Size(241, 20);
            downloadsPathTextBox.TabIndex = 9;
            // 
            // cancelButton
            // 
            cancelButton.Location = new Point(210, 210);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(96, 20);
            cancelButton.TabIndex = 8;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += cancelButton_Click;
            // 
            // okButton
            // 
            okButton.Location = new Point(128, 210);
            okButton.Name = "okButton";
            okButton.Size = new Size(78, 20);
            okButton.TabIndex = 7;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // 
            // imagePrintPathButton
            // 
            imagePrintPathButton.Location = new Point(269, 108);
            imagePrintPathButton.Name = "imagePrintPathButton";
            imagePrintPathButton.Size = new Size(25, 20);
            imagePrintPathButton.TabIndex = 6;
            imagePrintPathButton.Text = "...";
            imagePrintPathButton.UseVisualStyleBackColor = true;
            imagePrintPathButton.Click += imagePrintPathButton_Click;
            // 
            // imagePrintPathTextBox
            // 
            imagePrintPathTextBox.Location = new Point(24, 108);
            imagePrintPathTextBox.Name = "imagePrintPathTextBox";
            imagePrintPathTextBox.Size = new Size(241, 20);
            imagePrintPathTextBox.TabIndex = 5;
            // 
            // startupCheckBox
            // 
            startupCheckBox.Location = new Point(24, 42);
            startupCheckBox.Name = "startupCheckBox";
            startupCheckBox.Size = new Size(270, 20);
            startupCheckBox.TabIndex = 4;
            startupCheckBox.UseVisualStyleBackColor = true;
            startupCheckBox.CheckedChanged += startupCheckBox_CheckedChanged;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { emptySpaceItem1, layoutControlGroup2, layoutControlGroup3, layoutControlItem4, layoutControlItem5, emptySpaceItem2, layoutControlGroup4 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(318, 252);
            layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 228);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(315, 12);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem3, layoutControlItem2 });
            layoutControlGroup2.Location = new Point(0, 66);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new Size(298, 66);
            layoutControlGroup2.Text = "Image Print Path (Click button to Add path)";
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = imagePrintPathButton;
            layoutControlItem3.Location = new Point(245, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(29, 24);
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextVisible = false;
            layoutControlItem3.Click += imagePrintPathButton_Click;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = imagePrintPathTextBox;
            layoutControlItem2.Location = new Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(245, 24);
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            layoutControlGroup3.Location = new Point(0, 0);
            layoutControlGroup3.Name = "layoutControlGroup3";
            layoutControlGroup3.Size = new Size(298, 66);
            layoutControlGroup3.Text = "Start when Computer Starts";
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = startupCheckBox;
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(274, 24);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = okButton;
            layoutControlItem4.Location = new Point(116, 198);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new Size(82, 24);
            layoutControlItem4.TextSize = new Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = cancelButton;
            layoutControlItem5.Location = new Point(198, 198);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new Size(100, 24);
            layoutControlItem5.TextSize = new Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new Point(0, 198);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(123, 30);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // layoutControlGroup4
            // 
            layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem6, layoutControlItem7 });
            layoutControlGroup4.Location = new Point(0, 132);
            layoutControlGroup4.Name = "layoutControlGroup4";
            layoutControlGroup4.Size = new Size(298, 66);
            layoutControlGroup4.Text = "Downloads Path (Click button to Add path)";
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = downloadsPathTextBox;
            layoutControlItem6.Location = new Point(0, 0);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new Size(245, 24);
            layoutControlItem6.TextSize = new Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = downloadsPathButton;
            layoutControlItem7.Location = new Point(245, 0);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new Size(29, 24);
            layoutControlItem7.TextSize = new Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // SettingsForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(335, 192);
            Controls.Add(layoutControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Connect Client Settings";
            FormClosed += SettingsForm_FormClosed;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private CheckBox startupCheckBox;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button imagePrintPathButton;
        private TextBox imagePrintPathTextBox;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private Button cancelButton;
        private Button okButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private Button downloadsPathButton;
        private TextBox downloadsPathTextBox;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
    }
}
