/*
 * Lists modal results in a table, one row per mode with a positive frequency. The caller passes
 * the vectors in the constructor. On load, the first vector is read as frequencies and the second
 * as damping ratios, shown times 100 as a percent. Each further vector becomes a residue column
 * added at run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CenterSpace.NMath.Core;

namespace PRITEVEL;

public class frmModes : Form
{
	private GroupBox groupBox1;

	private Button cmdDone;

	private ListView lstModes;

	private ColumnHeader clmModeNum;

	private ColumnHeader clmFreq;

	private ColumnHeader clmRatio;

	public List<DoubleVector> Current_Modes = new List<DoubleVector>();

	private IContainer components;

	public frmModes(List<DoubleVector> Modes)
	{
		InitializeComponent();
		Current_Modes = Modes;
	}

	private void frmModes_Load(object sender, EventArgs e)
	{
		// Fewer than three vectors means there is no residue data, so nothing is listed.
		if (Current_Modes.Count < 3)
		{
			MessageBox.Show("No selection");
			return;
		}
		int count = 0;
		int residue = 0;
		while (residue < Current_Modes.Count - 2)
		{
			lstModes.Columns.Add("Residue " + (residue + 1));
			count++;
			residue++;
		}
		int rowNumber = 0;
		for (int mode = 0; mode < Current_Modes[0].Length; mode++)
		{
			// Modes with zero or negative frequency are skipped, and row numbers count only the
			// shown modes: frequencies 0, 2.5, 3.1 give rows 1 and 2.
			if (!(Current_Modes[0][mode] <= 0.0))
			{
				rowNumber++;
				ListViewItem listViewItem = new ListViewItem();
				listViewItem.Text = rowNumber.ToString();
				listViewItem.SubItems.Add(Current_Modes[0][mode].ToString("#.####"));
				// A ratio of 0.05 is shown as "5".
				listViewItem.SubItems.Add((Current_Modes[1][mode] * 100.0).ToString("#.####"));
				for (int i = 0; i < count; i++)
				{
					// The "#.####" format prints zero as an empty string, so zero residues are
					// written out as "0".
					if (Current_Modes[i + 2][mode] == 0.0)
					{
						listViewItem.SubItems.Add("0");
					}
					else
					{
						listViewItem.SubItems.Add(Current_Modes[i + 2][mode].ToString("#.####"));
					}
				}
				lstModes.Items.Add(listViewItem);
				lstModes.Refresh();
				lstModes.EnsureVisible(lstModes.Items.Count - 1);
			}
		}
	}

	private void cmdDone_Click(object sender, EventArgs e)
	{
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.lstModes = new System.Windows.Forms.ListView();
		this.clmModeNum = new System.Windows.Forms.ColumnHeader();
		this.clmFreq = new System.Windows.Forms.ColumnHeader();
		this.clmRatio = new System.Windows.Forms.ColumnHeader();
		this.cmdDone = new System.Windows.Forms.Button();
		this.groupBox1.SuspendLayout();
		base.SuspendLayout();
		this.groupBox1.Controls.Add(this.lstModes);
		this.groupBox1.Location = new System.Drawing.Point(13, 13);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(580, 347);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Modal Centent";
		this.lstModes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[3] { this.clmModeNum, this.clmFreq, this.clmRatio });
		this.lstModes.FullRowSelect = true;
		this.lstModes.Location = new System.Drawing.Point(6, 19);
		this.lstModes.Name = "lstModes";
		this.lstModes.Size = new System.Drawing.Size(568, 322);
		this.lstModes.TabIndex = 1;
		this.lstModes.UseCompatibleStateImageBehavior = false;
		this.lstModes.View = System.Windows.Forms.View.Details;
		this.clmModeNum.Text = "Mode";
		this.clmModeNum.Width = 50;
		this.clmFreq.Text = "Frequency (Hz)";
		this.clmFreq.Width = 85;
		this.clmRatio.Text = "Damping (%)";
		this.clmRatio.Width = 71;
		this.cmdDone.Location = new System.Drawing.Point(518, 369);
		this.cmdDone.Name = "cmdDone";
		this.cmdDone.Size = new System.Drawing.Size(75, 23);
		this.cmdDone.TabIndex = 1;
		this.cmdDone.Text = "Done";
		this.cmdDone.UseVisualStyleBackColor = true;
		this.cmdDone.Click += new System.EventHandler(cmdDone_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(605, 404);
		base.Controls.Add(this.cmdDone);
		base.Controls.Add(this.groupBox1);
		base.Name = "frmModes";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Modal Analysis";
		base.Load += new System.EventHandler(frmModes_Load);
		this.groupBox1.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}
