/*
 * Shows a small settings form for averaging: two text boxes and four check boxes that are written
 * into static settings on DisplayMain. The controls start from the values set in
 * InitializeComponent, not from DisplayMain's current values. Default writes fixed values to both
 * DisplayMain and the controls at once, and OK copies whatever the controls hold and then closes
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Display
{
    public class Display_adv : Form
    {
        private Label AverageIndex;
        private Label AverageExponent;
        private CheckBox chkAveFilter;
        private CheckBox chkRecFilter;
        private CheckBox chkFSFilter;
        private CheckBox chkWMAveFilter;
        private TextBox txtAveIndex;
        private TextBox txtAveExp;
        private Button cmd_Default;
        private Button cmd_OK;
        private IContainer components = null;

        public Display_adv()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies to DisplayMain immediately, without waiting for OK, and then mirrors the same
        /// values into the controls.
        /// </summary>
        private void cmd_Default_Click(object sender, EventArgs e)
        {

            DisplayMain.AverageIndex = 3;
            DisplayMain.AverageExponent = 0.0D;
            DisplayMain.AveragingFilter = true;
            DisplayMain.RecursiveFilter = true;
            DisplayMain.FastStartFilter = false;
            DisplayMain.WeightedMovingAverageFilter = false;
            txtAveIndex.Text = "3";
            txtAveExp.Text = "0";
            chkAveFilter.Checked = true;
            chkRecFilter.Checked = true;
            chkFSFilter.Checked = false;
            chkWMAveFilter.Checked = false;
        }

        /// <summary>
        /// The index is parsed into a local before anything is assigned. A FormatException from
        /// either parse therefore leaves all of DisplayMain unchanged and keeps the form open.
        /// </summary>
        private void cmd_OK_Click(object sender, EventArgs e)
        {
            int index = int.Parse(txtAveIndex.Text);
            DisplayMain.AverageExponent = double.Parse(txtAveExp.Text);
            DisplayMain.AverageIndex = index;
            DisplayMain.AveragingFilter = chkAveFilter.Checked;
            DisplayMain.RecursiveFilter = chkRecFilter.Checked;
            DisplayMain.FastStartFilter = chkFSFilter.Checked;
            DisplayMain.WeightedMovingAverageFilter = chkWMAveFilter.Checked;
            Close();
        }
        /// <summary>
        /// These starting values match those set by Default, except that the exponent box shows
        /// "0.0" rather than "0".
        /// </summary>
        private void InitializeComponent()
        {
            AverageIndex = new Label();
            AverageExponent = new Label();
            chkAveFilter = new CheckBox();
            chkRecFilter = new CheckBox();
            chkFSFilter = new CheckBox();
            chkWMAveFilter = new CheckBox();
            txtAveIndex = new TextBox();
            txtAveExp = new TextBox();
            cmd_Default = new Button();
            cmd_OK = new Button();
            SuspendLayout();

            // AverageIndex
            AverageIndex.AutoSize = true;
            AverageIndex.Location = new Point(57, 36);
            AverageIndex.Name = "AverageIndex";
            AverageIndex.Size = new Size(79, 13);
            AverageIndex.TabIndex = 0;
            AverageIndex.Text = "Average Index:";

            // AverageExponent
            AverageExponent.AutoSize = true;
            AverageExponent.Location = new Point(57, 77);
            AverageExponent.Name = "AverageExponent";
            AverageExponent.Size = new Size(98, 13);
            AverageExponent.TabIndex = 1;
            AverageExponent.Text = "Average Exponent:";

            // chkAveFilter
            chkAveFilter.AutoSize = true;
            chkAveFilter.Checked = true;
            chkAveFilter.CheckState = CheckState.Checked;
            chkAveFilter.Location = new Point(60, 122);
            chkAveFilter.Name = "chkAveFilter";
            chkAveFilter.Size = new Size(96, 17);
            chkAveFilter.TabIndex = 2;
            chkAveFilter.Text = "AveragingFilter";
            chkAveFilter.UseVisualStyleBackColor = true;

            // chkRecFilter
            chkRecFilter.AutoSize = true;
            chkRecFilter.Checked = true;
            chkRecFilter.CheckState = CheckState.Checked;
            chkRecFilter.Location = new Point(60, 159);
            chkRecFilter.Name = "chkRecFilter";
            chkRecFilter.Size = new Size(99, 17);
            chkRecFilter.TabIndex = 3;
            chkRecFilter.Text = "Recursive Filter";
            chkRecFilter.UseVisualStyleBackColor = true;

            // chkFSFilter
            chkFSFilter.AutoSize = true;
            chkFSFilter.Location = new Point(60, 197);
            chkFSFilter.Name = "chkFSFilter";
            chkFSFilter.Size = new Size(96, 17);
            chkFSFilter.TabIndex = 4;
            chkFSFilter.Text = "Fast-Start Filter";
            chkFSFilter.UseVisualStyleBackColor = true;

            // chkWMAveFilter
            chkWMAveFilter.AutoSize = true;
            chkWMAveFilter.Location = new Point(60, 233);
            chkWMAveFilter.Name = "chkWMAveFilter";
            chkWMAveFilter.Size = new Size(178, 17);
            chkWMAveFilter.TabIndex = 5;
            chkWMAveFilter.Text = "Weighted Moving Average Filter";
            chkWMAveFilter.UseVisualStyleBackColor = true;

            // txtAveIndex
            txtAveIndex.Location = new Point(167, 33);
            txtAveIndex.Name = "txtAveIndex";
            txtAveIndex.Size = new Size(50, 20);
            txtAveIndex.TabIndex = 6;
            txtAveIndex.Text = "3";
            txtAveIndex.TextAlign = HorizontalAlignment.Right;

            // txtAveExp
            txtAveExp.Location = new Point(167, 74);
            txtAveExp.Name = "txtAveExp";
            txtAveExp.Size = new Size(50, 20);
            txtAveExp.TabIndex = 7;
            txtAveExp.Text = "0.0";
            txtAveExp.TextAlign = HorizontalAlignment.Right;

            // cmd_Default
            cmd_Default.Location = new Point(55, 281);
            cmd_Default.Name = "cmd_Default";
            cmd_Default.Size = new Size(75, 29);
            cmd_Default.TabIndex = 8;
            cmd_Default.Text = "Default";
            cmd_Default.UseVisualStyleBackColor = true;
            cmd_Default.Click += new EventHandler(cmd_Default_Click);

            // cmd_OK
            cmd_OK.Location = new Point(167, 281);
            cmd_OK.Name = "cmd_OK";
            cmd_OK.Size = new Size(75, 29);
            cmd_OK.TabIndex = 9;
            cmd_OK.Text = "OK";
            cmd_OK.UseVisualStyleBackColor = true;
            cmd_OK.Click += new EventHandler(cmd_OK_Click);

            // Display_adv
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(301, 345);
            Controls.Add(cmd_OK);
            Controls.Add(cmd_Default);
            Controls.Add(txtAveExp);
            Controls.Add(txtAveIndex);
            Controls.Add(chkWMAveFilter);
            Controls.Add(chkFSFilter);
            Controls.Add(chkRecFilter);
            Controls.Add(chkAveFilter);
            Controls.Add(AverageExponent);
            Controls.Add(AverageIndex);
            Name = "Display_adv";
            Text = " Advance";
            ResumeLayout(false);
            PerformLayout();
        }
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
    }
}
