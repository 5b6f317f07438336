namespace HostPing
{
    partial class Dialog_NetworkAdapter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_NetworkAdapter));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.MultiCastEnabled = new System.Windows.Forms.CheckBox();
            this.ReceiveOnlyEnabled = new System.Windows.Forms.CheckBox();
            this.DNSEnabled = new System.Windows.Forms.CheckBox();
            this.InterfaceEnabled = new System.Windows.Forms.CheckBox();
            this.DynDNSEnabled = new System.Windows.Forms.CheckBox();
            this.Type = new System.Windows.Forms.TextBox();
            this.Mac = new System.Windows.Forms.TextBox();
            this.Version = new System.Windows.Forms.TextBox();
            this.DNSSuffix = new System.Windows.Forms.TextBox();
            this.MTU = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.IPAddress = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.InterfaceSpeed = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.Description = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-1, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Description";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-1, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Type";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-1, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Mac";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(-1, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "TCPIP Version";
            // 
            // MultiCastEnabled
            // 
            this.MultiCastEnabled.AutoCheck = false;
            this.MultiCastEnabled.AutoSize = true;
            this.MultiCastEnabled.Location = new System.Drawing.Point(80, 242);
            this.MultiCastEnabled.Name = "MultiCastEnabled";
            this.MultiCastEnabled.Size = new System.Drawing.Size(68, 17);
            this.MultiCastEnabled.TabIndex = 10;
            this.MultiCastEnabled.Text = "Multicast";
            this.MultiCastEnabled.UseVisualStyleBackColor = true;
            // 
            // ReceiveOnlyEnabled
            // 
            this.ReceiveOnlyEnabled.AutoCheck = false;
            this.ReceiveOnlyEnabled.AutoSize = true;
            this.ReceiveOnlyEnabled.Location = new System.Drawing.Point(80, 225);
            this.ReceiveOnlyEnabled.Name = "ReceiveOnlyEnabled";
            this.ReceiveOnlyEnabled.Size = new System.Drawing.Size(88, 17);
            this.ReceiveOnlyEnabled.TabIndex = 11;
            this.ReceiveOnlyEnabled.Text = "Receive only";
            this.ReceiveOnlyEnabled.UseVisualStyleBackColor = true;
            // 
            // DNSEnabled
            // 
            this.DNSEnabled.AutoCheck = false;
            this.DNSEnabled.AutoSize = true;
            this.DNSEnabled.Location = new System.Drawing.Point(80, 192);
            this.DNSEnabled.Name = "DNSEnabled";
            this.DNSEnabled.Size = new System.Drawing.Size(91, 17);
            this.DNSEnabled.TabIndex = 12;
            this.DNSEnabled.Text = "DNS Enabled";
            this.DNSEnabled.UseVisualStyleBackColor = true;
            // 
            // InterfaceEnabled
            // 
            this.InterfaceEnabled.AutoCheck = false;
            this.InterfaceEnabled.AutoSize = true;
            this.InterfaceEnabled.Location = new System.Drawing.Point(80, 177);
            this.InterfaceEnabled.Name = "InterfaceEnabled";
            this.InterfaceEnabled.Size = new System.Drawing.Size(80, 17);
            this.InterfaceEnabled.TabIndex = 13;
            this.InterfaceEnabled.Text = "Operational";
            this.InterfaceEnabled.UseVisualStyleBackColor = true;
            // 
            // DynDNSEnabled
            // 
            this.DynDNSEnabled.AutoCheck = false;
            this.DynDNSEnabled.AutoSize = true;
            this.DynDNSEnabled.Location = new System.Drawing.Point(80, 209);
            this.DynDNSEnabled.Name = "DynDNSEnabled";
            this.DynDNSEnabled.Size = new System.Drawing.Size(113, 17);
            this.DynDNSEnabled.TabIndex = 14;
            this.DynDNSEnabled.Text = "Dyn DNS Enabled";
            this.DynDNSEnabled.UseVisualStyleBackColor = true;
            // 
            // Type
            // 
            this.Type.HideSelection = false;
            this.Type.Location = new System.Drawing.Point(79, 32);
            this.Type.Name = "Type";
            this.Type.Size = new System.Drawing.Size(100, 20);
            this.Type.TabIndex = 16;
            this.Type.TextChanged += new System.EventHandler(this.Type_TextChanged);
            // 
            // Mac
            // 
            this.Mac.Location = new System.Drawing.Point(79, 51);
            this.Mac.Name = "Mac";
            this.Mac.Size = new System.Drawing.Size(100, 20);
            this.Mac.TabIndex = 17;
            this.Mac.TextChanged += new System.EventHandler(this.Mac_TextChanged);
            // 
            // Version
            // 
            this.Version.Location = new System.Drawing.Point(79, 90);
            this.Version.Name = "Version";
            this.Version.Size = new System.Drawing.Size(100, 20);
            this.Version.TabIndex = 18;
            this.Version.TextChanged += new System.EventHandler(this.Version_TextChanged);
            // 
            // DNSSuffix
            // 
            this.DNSSuffix.Location = new System.Drawing.Point(79, 130);
            this.DNSSuffix.Name = "DNSSuffix";
            this.DNSSuffix.Size = new System.Drawing.Size(100, 20);
            this.DNSSuffix.TabIndex = 19;
            this.DNSSuffix.TextChanged += new System.EventHandler(this.DNSSuffix_TextChanged);
            // 
            // MTU
            // 
            this.MTU.Location = new System.Drawing.Point(79, 150);
            this.MTU.Name = "MTU";
            this.MTU.Size = new System.Drawing.Size(100, 20);
            this.MTU.TabIndex = 20;
            this.MTU.TextChanged += new System.EventHandler(this.MTU_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "DNS Suffix";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(-1, 150);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 22;
            this.label6.Text = "MTU";
            // 
            // IPAddress
            // 
            this.IPAddress.Location = new System.Drawing.Point(79, 110);
            this.IPAddress.Name = "IPAddress";
            this.IPAddress.Size = new System.Drawing.Size(100, 20);
            this.IPAddress.TabIndex = 24;
            this.IPAddress.TextChanged += new System.EventHandler(this.IPAddress_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(-1, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "IP Address";
            // 
            // InterfaceSpeed
            // 
            this.InterfaceSpeed.Location = new System.Drawing.Point(79, 70);
            this.InterfaceSpeed.Name = "InterfaceSpeed";
            this.InterfaceSpeed.Size = new System.Drawing.Size(100, 20);
            this.InterfaceSpeed.TabIndex = 26;
            this.InterfaceSpeed.TextChanged += new System.EventHandler(this.InterfaceSpeed_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "Speed";
            // 
            // Description
            // 
            this.Description.FormattingEnabled = true;
            this.Description.Location = new System.Drawing.Point(79, 6);
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(253, 21);
            this.Description.TabIndex = 28;
            this.Description.SelectedIndexChanged += new System.EventHandler(this.Description_SelectedIndexChanged);
            // 
            // Dialog_NetworkAdapter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 260);
            this.Controls.Add(this.Description);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.InterfaceSpeed);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.IPAddress);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.MTU);
            this.Controls.Add(this.DNSSuffix);
            this.Controls.Add(this.Version);
            this.Controls.Add(this.Mac);
            this.Controls.Add(this.Type);
            this.Controls.Add(this.DynDNSEnabled);
            this.Controls.Add(this.InterfaceEnabled);
            this.Controls.Add(this.DNSEnabled);
            this.Controls.Add(this.ReceiveOnlyEnabled);
            this.Controls.Add(this.MultiCastEnabled);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NetworkAdapter";
            this.Text = "NetworkAdapter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox MultiCastEnabled;
        private System.Windows.Forms.CheckBox ReceiveOnlyEnabled;
        private System.Windows.Forms.CheckBox DNSEnabled;
        private System.Windows.Forms.CheckBox InterfaceEnabled;
        private System.Windows.Forms.CheckBox DynDNSEnabled;
        private System.Windows.Forms.TextBox Type;
        private System.Windows.Forms.TextBox Mac;
        private System.Windows.Forms.TextBox Version;
        private System.Windows.Forms.TextBox DNSSuffix;
        private System.Windows.Forms.TextBox MTU;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox IPAddress;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox InterfaceSpeed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox Description;
    }
}
