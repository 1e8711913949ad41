namespace Arcade
{
    partial class Main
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gameListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fadeTimer = new System.Windows.Forms.Timer(this.components);
            this.grabFocusTimer = new System.Windows.Forms.Timer(this.components);
            this.grabFocusWorker = new System.ComponentModel.BackgroundWorker();
            this.loadGamesWorker = new System.ComponentModel.BackgroundWorker();
            this.systemView = new Arcade.SystemView();
            this.bigView = new Arcade.BigView();
            this.listView = new Arcade.ListView();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(800, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menu";
            this.menuStrip.Visible = false;
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gameListToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.optionsToolStripMenuItem.Text = "&Options";
            // 
            // gameListToolStripMenuItem
            // 
            this.gameListToolStripMenuItem.Name = "gameListToolStripMenuItem";
            this.gameListToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.gameListToolStripMenuItem.Text = "Game List...";
            this.gameListToolStripMenuItem.Click += new System.EventHandler(this.gameListToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.settingsToolStripMenuItem.Text = "Settings...";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click_1);
            // 
            // grabFocusTimer
            // 
            this.grabFocusTimer.Interval = 10000;
            this.grabFocusTimer.Tick += new System.EventHandler(this.grabFocusTimer_Tick);
            // 
            // loadGamesWorker
            // 
            this.loadGamesWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loadGamesWorker_DoWork);
            this.loadGamesWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loadGamesWorker_RunWorkerCompleted);
            // 
            // systemView
            // 
            this.systemView.BackColor = System.Drawing.Color.Transparent;
            this.systemView.FontColor = System.Drawing.Color.White;
            this.systemView.Location = new System.Drawing.Point(167, 244);
            this.systemView.Name = "systemView";
            this.systemView.Size = new System.Drawing.Size(287, 235);
            this.systemView.TabIndex = 4;
            this.systemView.Visible = false;
            // 
            // bigView
            // 
            this.bigView.BackColor = System.Drawing.Color.Transparent;
            this.bigView.FontColor = System.Drawing.Color.White;
            this.bigView.Image = null;
            this.bigView.Location = new System.Drawing.Point(12, 12);
            this.bigView.Name = "bigView";
            this.bigView.Size = new System.Drawing.Size(278, 226);
            this.bigView.TabIndex = 3;
            this.bigView.Visible = false;
            // 
            // listView
            // 
            this.listView.BackColor = System.Drawing.Color.Transparent;
            this.listView.FontColor = System.Drawing.Color.White;
            this.listView.Image = null;
            this.listView.Location = new System.Drawing.Point(296, 12);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(307, 226);
            this.listView.TabIndex = 2;
            this.listView.Visible = false;
            this.listView.GameListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox_KeyDown);
            this.listView.GameListBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBox_KeyPress);
            this.systemView.ListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.systemListBox_KeyDown);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(672, 520);
            this.Controls.Add(this.systemView);
            this.Controls.Add(this.bigView);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Arcade .NET Frontend";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gameListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Timer fadeTimer;
        private System.Windows.Forms.Timer grabFocusTimer;
        private System.ComponentModel.BackgroundWorker grabFocusWorker;
        private System.ComponentModel.BackgroundWorker loadGamesWorker;
        private Arcade.ListView listView;
        private Arcade.BigView bigView;
        private Arcade.SystemView systemView;
    }
}
