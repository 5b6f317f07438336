namespace HostPing
{
	partial class Dialog_HostEntryProperties
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.hostLabel = new System.Windows.Forms.Label();
			this.hostTextBox = new System.Windows.Forms.TextBox();
			this.ipAddressLabel = new System.Windows.Forms.Label();
			this.ipAddressTextBox = new System.Windows.Forms.TextBox();
			this.macLabel = new System.Windows.Forms.Label();
			this.macTextBox = new System.Windows.Forms.TextBox();
			this.macIILabel = new System.Windows.Forms.Label();
			this.macIITextBox = new System.Windows.Forms.TextBox();
			this.OK_Button = new System.Windows.Forms.Button();
			this.Cancel_Button = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// hostLabel
			// 
			this.hostLabel.AutoSize = true;
			this.hostLabel.Location = new System.Drawing.Point(12, 17);
			this.hostLabel.Name = "hostLabel";
			this.hostLabel.TabIndex = 11;
			this.hostLabel.Text = "Host";
			// 
			// hostTextBox
			// 
			this.hostTextBox.Location = new System.Drawing.Point(80, 14);
			this.hostTextBox.Name = "hostTextBox";
			this.hostTextBox.Size = new System.Drawing.Size(160, 20);
			this.hostTextBox.TabIndex = 1;
			// 
			// ipAddressLabel
			// 
			this.ipAddressLabel.AutoSize = true;
			this.ipAddressLabel.Location = new System.Drawing.Point(12, 43);
			this.ipAddressLabel.Name = "ipAddressLabel";
			this.ipAddressLabel.TabIndex = 12;
			this.ipAddressLabel.Text = "IP Address";
			// 
			// ipAddressTextBox
			// 
			this.ipAddressTextBox.Location = new System.Drawing.Point(80, 40);
			this.ipAddressTextBox.Name = "ipAddressTextBox";
			this.ipAddressTextBox.Size = new System.Drawing.Size(160, 20);
			this.ipAddressTextBox.TabIndex = 2;
			// 
			// macLabel
			// 
			this.macLabel.AutoSize = true;
			this.macLabel.Location = new System.Drawing.Point(12, 69);
			this.macLabel.Name = "macLabel";
			this.macLabel.TabIndex = 13;
			this.macLabel.Text = "MAC";
			// 
			// macTextBox
			// 
			this.macTextBox.Location = new System.Drawing.Point(80, 66);
			this.macTextBox.Name = "macTextBox";
			this.macTextBox.Size = new System.Drawing.Size(160, 20);
			this.macTextBox.TabIndex = 3;
			// 
			// macIILabel
			// 
			this.macIILabel.AutoSize = true;
			this.macIILabel.Location = new System.Drawing.Point(12, 95);
			this.macIILabel.Name = "macIILabel";
			this.macIILabel.TabIndex = 14;
			this.macIILabel.Text = "MAC II";
			// 
			// macIITextBox
			// 
			this.macIITextBox.Location = new System.Drawing.Point(80, 92);
			this.macIITextBox.Name = "macIITextBox";
			this.macIITextBox.Size = new System.Drawing.Size(160, 20);
			this.macIITextBox.TabIndex = 4;
			// 
			// OK_Button
			// 
			this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK_Button.Location = new System.Drawing.Point(259, 12);
			this.OK_Button.Name = "OK_Button";
			this.OK_Button.Size = new System.Drawing.Size(75, 23);
			this.OK_Button.TabIndex = 5;
			this.OK_Button.Text = "OK";
			this.OK_Button.UseVisualStyleBackColor = true;
			this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
			// 
			// Cancel_Button
			// 
			this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel_Button.Location = new System.Drawing.Point(259, 38);
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.Size = new System.Drawing.Size(75, 23);
			this.Cancel_Button.TabIndex = 6;
			this.Cancel_Button.Text = "Cancel";
			this.Cancel_Button.UseVisualStyleBackColor = true;
			this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
			// 
			// Dialog_HostEntryProperties
			// 
			this.AcceptButton = this.OK_Button;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(354, 120);
			this.Controls.Add(this.hostLabel);
			this.Controls.Add(this.hostTextBox);
			this.Controls.Add(this.ipAddressLabel);
			this.Controls.Add(this.ipAddressTextBox);
			this.Controls.Add(this.macLabel);
			this.Controls.Add(this.macTextBox);
			this.Controls.Add(this.macIILabel);
			this.Controls.Add(this.macIITextBox);
			this.Controls.Add(this.OK_Button);
			this.Controls.Add(this.Cancel_Button);
			this.Name = "Dialog_HostEntryProperties";
			this.Text = "Host Entry";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label hostLabel;
		private System.Windows.Forms.TextBox hostTextBox;
		private System.Windows.Forms.Label ipAddressLabel;
		private System.Windows.Forms.TextBox ipAddressTextBox;
		private System.Windows.Forms.Label macLabel;
		private System.Windows.Forms.TextBox macTextBox;
		private System.Windows.Forms.Label macIILabel;
		private System.Windows.Forms.TextBox macIITextBox;
		private System.Windows.Forms.Button OK_Button;
		private System.Windows.Forms.Button Cancel_Button;
	}
}
