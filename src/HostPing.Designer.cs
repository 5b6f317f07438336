namespace HostPing
{
    partial class HostPing
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostPing));
            this.listView = new System.Windows.Forms.ListView();
            this.PingTimer = new System.Windows.Forms.Timer(this.components);
            this.PingBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_netzwerkAdpter = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Hosts = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_editHosts = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_useLocalHostList = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_editLocalHosts = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_reReadHosts = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_scanLocal = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_remoteCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.Data = new System.Windows.Forms.Panel();
            this.diagram = new System.Windows.Forms.Panel();
            this.Panel_PropertyDisplay = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.Indicator = new System.Windows.Forms.Label();
            this.RefreshTime = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Context_ToolStripMenuItem_setMACAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.Context_ToolStripMenuItem_SendMagic = new System.Windows.Forms.ToolStripMenuItem();
            this.Context_ToolStripMenuItem_shutdown = new System.Windows.Forms.ToolStripMenuItem();
            this.Context_ToolStripMenuItem_remoteCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.TrafficTimer = new System.Windows.Forms.Timer(this.components);
            this.mainMenu.SuspendLayout();
            this.Data.SuspendLayout();
            this.Panel_PropertyDisplay.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.Location = new System.Drawing.Point(3, 3);
            this.listView.Name = "listView1";
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(288, 258);
            this.listView.TabIndex = 8;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_DoubleClick);
            this.listView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.listView1_ColumnWidthChanged);
            this.listView.MouseHover += new System.EventHandler(this.listView1_HoverItem);
            // 
            // PingTimer
            // 
            this.PingTimer.Tick += new System.EventHandler(this.PingTimer_Tick);
            // 
            // PingBackgroundWorker
            // 
            this.PingBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PingBackgroundWorker_DoWork);
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_netzwerkAdpter,
            this.ToolStripMenuItem_Hosts,
            this.ToolStripMenuItem_remoteCommands,
            this.ToolStripMenuItem_About});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(317, 24);
            this.mainMenu.TabIndex = 13;
            this.mainMenu.Text = "Hosts";
            // 
            // ToolStripMenuItem_netzwerkAdpter
            // 
            this.ToolStripMenuItem_netzwerkAdpter.Name = "ToolStripMenuItem_netzwerkAdpter";
            this.ToolStripMenuItem_netzwerkAdpter.Size = new System.Drawing.Size(64, 20);
            this.ToolStripMenuItem_netzwerkAdpter.Text = "Interface";
            this.ToolStripMenuItem_netzwerkAdpter.Click += new System.EventHandler(this.ToolStripMenuItem_netzwerkAdpter_Click);
            // 
            // ToolStripMenuItem_Hosts
            // 
            this.ToolStripMenuItem_Hosts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_editHosts,
            this.ToolStripMenuItem_useLocalHostList,
            this.ToolStripMenuItem_reReadHosts,
            this.ToolStripMenuItem_scanLocal});
            this.ToolStripMenuItem_Hosts.Name = "Hosts";
            this.ToolStripMenuItem_Hosts.Size = new System.Drawing.Size(46, 20);
            this.ToolStripMenuItem_Hosts.Text = "Hosts";
            // 
            // ToolStripMenuItem_editHosts
            // 
            this.ToolStripMenuItem_editHosts.Name = "ToolStripMenuItem_editHosts";
            this.ToolStripMenuItem_editHosts.Size = new System.Drawing.Size(167, 22);
            this.ToolStripMenuItem_editHosts.Text = "Edit etc/Hosts";
            this.ToolStripMenuItem_editHosts.Click += new System.EventHandler(this.ToolStripMenuItem_editHosts_Click);
            // 
            // ToolStripMenuItem_useLocalHostList
            // 
            this.ToolStripMenuItem_useLocalHostList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_editLocalHosts});
            this.ToolStripMenuItem_useLocalHostList.Name = "ToolStripMenuItem_useLocalHostList";
            this.ToolStripMenuItem_useLocalHostList.Size = new System.Drawing.Size(167, 22);
            this.ToolStripMenuItem_useLocalHostList.Text = "Use local host list";
            this.ToolStripMenuItem_useLocalHostList.Click += new System.EventHandler(this.ToolStripMenuItem_useLocalHostList_Click);
            // 
            // ToolStripMenuItem_editLocalHosts
            // 
            this.ToolStripMenuItem_editLocalHosts.Name = "ToolStripMenuItem_editLocalHosts";
            this.ToolStripMenuItem_editLocalHosts.Size = new System.Drawing.Size(157, 22);
            this.ToolStripMenuItem_editLocalHosts.Text = "Edit local Hosts";
            this.ToolStripMenuItem_editLocalHosts.Click += new System.EventHandler(this.ToolStripMenuItem_editLocalHosts_Click);
            // 
            // ToolStripMenuItem_reReadHosts
            // 
            this.ToolStripMenuItem_reReadHosts.Name = "ToolStripMenuItem_reReadHosts";
            this.ToolStripMenuItem_reReadHosts.Size = new System.Drawing.Size(167, 22);
            this.ToolStripMenuItem_reReadHosts.Text = "ReRead Hosts";
            this.ToolStripMenuItem_reReadHosts.Click += new System.EventHandler(this.ToolStripMenuItem_reReadHosts_Click);
            // 
            // ToolStripMenuItem_scanLocal
            // 
            this.ToolStripMenuItem_scanLocal.Name = "ToolStripMenuItem_scanLocal";
            this.ToolStripMenuItem_scanLocal.Size = new System.Drawing.Size(167, 22);
            this.ToolStripMenuItem_scanLocal.Text = "Scan local";
            this.ToolStripMenuItem_scanLocal.Click += new System.EventHandler(this.ToolStripMenuItem_scanLocal_Click);
            // 
            // ToolStripMenuItem_remoteCommands
            // 
            this.ToolStripMenuItem_remoteCommands.Name = "ToolStripMenuItem_remoteCommands";
            this.ToolStripMenuItem_remoteCommands.Size = new System.Drawing.Size(111, 20);
            this.ToolStripMenuItem_remoteCommands.Text = "Remote Commands";
            this.ToolStripMenuItem_remoteCommands.Click += new System.EventHandler(this.ToolStripMenuItem_remoteCommands_Click);
            // 
            // ToolStripMenuItem_About
            // 
            this.ToolStripMenuItem_About.Name = "ToolStripMenuItem_About";
            this.ToolStripMenuItem_About.Size = new System.Drawing.Size(39, 20);
            this.ToolStripMenuItem_About.Text = "Info";
            this.ToolStripMenuItem_About.Click += new System.EventHandler(this.ToolStripMenuItem_About_Click);
            // 
            // Data
            // 
            this.Data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Data.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Data.Controls.Add(this.listView);
            this.Data.Location = new System.Drawing.Point(12, 118);
            this.Data.Name = "Data";
            this.Data.Size = new System.Drawing.Size(297, 261);
            this.Data.TabIndex = 14;
            // 
            // diagram
            // 
            this.diagram.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.diagram.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.diagram.Cursor = System.Windows.Forms.Cursors.Cross;
            this.diagram.Dock = System.Windows.Forms.DockStyle.Top;
            this.diagram.Location = new System.Drawing.Point(0, 24);
            this.diagram.Name = "diagram";
            this.diagram.Size = new System.Drawing.Size(317, 88);
            this.diagram.TabIndex = 15;
            this.diagram.Paint += new System.Windows.Forms.PaintEventHandler(this.Diagram_Paint);
            this.diagram.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Diagram_MouseMove);
            this.diagram.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Diagram_Click);
            this.diagram.Resize += new System.EventHandler(this.Diagram_Resize);
            // 
            // Panel_PropertyDisplay
            // 
            this.Panel_PropertyDisplay.Controls.Add(this.label2);
            this.Panel_PropertyDisplay.Controls.Add(this.Indicator);
            this.Panel_PropertyDisplay.Controls.Add(this.RefreshTime);
            this.Panel_PropertyDisplay.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Panel_PropertyDisplay.Location = new System.Drawing.Point(0, 383);
            this.Panel_PropertyDisplay.Name = "Panel_PropertyDisplay";
            this.Panel_PropertyDisplay.Size = new System.Drawing.Size(317, 37);
            this.Panel_PropertyDisplay.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Refresh Intervall";
            // 
            // Indicator
            // 
            this.Indicator.AutoSize = true;
            this.Indicator.Location = new System.Drawing.Point(120, 10);
            this.Indicator.Name = "Indicator";
            this.Indicator.Size = new System.Drawing.Size(29, 13);
            this.Indicator.TabIndex = 15;
            this.Indicator.Text = "Start";
            // 
            // RefreshTime
            // 
            this.RefreshTime.Location = new System.Drawing.Point(241, 7);
            this.RefreshTime.Name = "RefreshTime";
            this.RefreshTime.Size = new System.Drawing.Size(51, 20);
            this.RefreshTime.TabIndex = 14;
            this.RefreshTime.Text = "5";
            this.RefreshTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RefreshTime.TextChanged += new System.EventHandler(this.RefreshTime_TextChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Context_ToolStripMenuItem_setMACAddress,
            this.Context_ToolStripMenuItem_SendMagic,
            this.Context_ToolStripMenuItem_shutdown,
            this.Context_ToolStripMenuItem_remoteCommands});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(178, 92);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // Context_ToolStripMenuItem_setMACAddress
            // 
            this.Context_ToolStripMenuItem_setMACAddress.Name = "Context_ToolStripMenuItem_setMACAddress";
            this.Context_ToolStripMenuItem_setMACAddress.Size = new System.Drawing.Size(177, 22);
            this.Context_ToolStripMenuItem_setMACAddress.Text = "Set MAC Address";
            this.Context_ToolStripMenuItem_setMACAddress.Click += new System.EventHandler(this.ToolStripMenuItem_setMACAddress_Click);
            // 
            // Context_ToolStripMenuItem_SendMagic
            // 
            this.Context_ToolStripMenuItem_SendMagic.Name = "Context_ToolStripMenuItem_SendMagic";
            this.Context_ToolStripMenuItem_SendMagic.Size = new System.Drawing.Size(177, 22);
            this.Context_ToolStripMenuItem_SendMagic.Text = "Send Magic";
            this.Context_ToolStripMenuItem_SendMagic.Click += new System.EventHandler(this.ToolStripMenuItem_SendMagic_Click);
            // 
            // Context_ToolStripMenuItem_shutdown
            // 
            this.Context_ToolStripMenuItem_shutdown.Name = "Context_ToolStripMenuItem_shutdown";
            this.Context_ToolStripMenuItem_shutdown.Size = new System.Drawing.Size(177, 22);
            this.Context_ToolStripMenuItem_shutdown.Text = "Shutdown";
            this.Context_ToolStripMenuItem_shutdown.Click += new System.EventHandler(this.shutdownToolStripMenuItem_Click);
            // 
            // Context_ToolStripMenuItem_remoteCommands
            // 
            this.Context_ToolStripMenuItem_remoteCommands.Name = "Context_ToolStripMenuItem_remoteCommands";
            this.Context_ToolStripMenuItem_remoteCommands.Size = new System.Drawing.Size(177, 22);
            this.Context_ToolStripMenuItem_remoteCommands.Text = "Remote Commands";
            // 
            // TrafficTimer
            // 
            this.TrafficTimer.Tick += new System.EventHandler(this.TrafficTimer_Tick);
            // 
            // HostPing
            // 
            this.ClientSize = new System.Drawing.Size(317, 420);
            this.Controls.Add(this.Panel_PropertyDisplay);
            this.Controls.Add(this.diagram);
            this.Controls.Add(this.Data);
            this.Controls.Add(this.mainMenu);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.Name = "HostPing";
            this.Text = "Host Ping";
            this.Load += new System.EventHandler(this.HostPing_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HostPing_FormClosed);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.Data.ResumeLayout(false);
            this.Panel_PropertyDisplay.ResumeLayout(false);
            this.Panel_PropertyDisplay.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ListView listView;
        public System.Windows.Forms.Timer PingTimer;
        private System.ComponentModel.BackgroundWorker PingBackgroundWorker;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_About;
        private System.Windows.Forms.Panel Data;
        private System.Windows.Forms.Panel diagram;
        private System.Windows.Forms.Panel Panel_PropertyDisplay;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label Indicator;
        private System.Windows.Forms.TextBox RefreshTime;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem Context_ToolStripMenuItem_SendMagic;
        private System.Windows.Forms.ToolStripMenuItem Context_ToolStripMenuItem_setMACAddress;
        private System.Windows.Forms.ToolStripMenuItem Context_ToolStripMenuItem_shutdown;
        private System.Windows.Forms.ToolStripMenuItem Context_ToolStripMenuItem_remoteCommands;
        private System.Windows.Forms.Timer TrafficTimer;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_netzwerkAdpter;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Hosts;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_editHosts;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_useLocalHostList;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_editLocalHosts;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_reReadHosts;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_scanLocal;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_remoteCommands;
    }
}
