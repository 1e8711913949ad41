namespace ArcadeFrontend.Forms
{
    partial class ControlsForm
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
            this.keysLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // keysLabel
            // 
            this.keysLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.keysLabel.Location = new System.Drawing.Point(12, 12);
            this.keysLabel.Name = "keysLabel";
            this.keysLabel.Size = new System.Drawing.Size(476, 190);
            this.keysLabel.TabIndex = 0;
            this.keysLabel.Text = "Up, NumPad8, T / Down, NumPad2, G: move through the list,\n"
                + "    and through the systems in system select\n"
                + "Left, NumPad4, F: previous game in the big view\n"
                + "Right, NumPad6, H: next game in the big view\n"
                + "D: list view or big view\n"
                + "C: system select on or off\n"
                + "Escape: the menu\n"
                + "Any other key: run the game (from system select: back to the list)\n"
                + "1 + 2 + A held together: end the running game";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(398, 210);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(90, 26);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ControlsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 246);
            this.Controls.Add(this.keysLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ControlsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Controls";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label keysLabel;
        private System.Windows.Forms.Button closeButton;
    }
}
