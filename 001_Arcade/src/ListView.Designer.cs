namespace Arcade
{
    partial class ListView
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
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.gameListBox = new System.Windows.Forms.ListBox();
            this.imageBox = new System.Windows.Forms.PictureBox();
            this.systemLabel = new System.Windows.Forms.Label();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageBox)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.gameListBox);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.imageBox);
            this.splitContainerMain.Size = new System.Drawing.Size(400, 250);
            this.splitContainerMain.SplitterDistance = 160;
            this.splitContainerMain.SplitterWidth = 1;
            this.splitContainerMain.TabIndex = 1;
            // 
            // gameListBox
            // 
            this.gameListBox.BackColor = System.Drawing.Color.Black;
            this.gameListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gameListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gameListBox.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gameListBox.ForeColor = System.Drawing.Color.White;
            this.gameListBox.IntegralHeight = false;
            this.gameListBox.Name = "gameListBox";
            this.gameListBox.TabIndex = 0;
            // 
            // imageBox
            // 
            this.imageBox.BackColor = System.Drawing.Color.Transparent;
            this.imageBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageBox.Name = "imageBox";
            this.imageBox.Padding = new System.Windows.Forms.Padding(5);
            this.imageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imageBox.TabIndex = 2;
            this.imageBox.TabStop = false;
            // 
            // systemLabel
            // 
            this.systemLabel.BackColor = System.Drawing.Color.Transparent;
            this.systemLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.systemLabel.Font = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.systemLabel.ForeColor = System.Drawing.Color.White;
            this.systemLabel.Name = "systemLabel";
            this.systemLabel.Size = new System.Drawing.Size(400, 50);
            this.systemLabel.TabIndex = 0;
            this.systemLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.systemLabel);
            this.Name = "ListView";
            this.Size = new System.Drawing.Size(400, 300);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.ListBox gameListBox;
        private System.Windows.Forms.PictureBox imageBox;
        private System.Windows.Forms.Label systemLabel;
    }
}
