namespace paraCraft2.Util_classes
{
    partial class aboutForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aboutForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.license_label = new System.Windows.Forms.Label();
            this.loadLicense_button = new System.Windows.Forms.Button();
            this.key_input = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(4, 25);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 39);
            this.label1.TabIndex = 0;
            this.label1.Text = "PARACRAFT";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.label2.ForeColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(8, 63);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(465, 24);
            this.label2.TabIndex = 1;
            this.label2.Text = "Parametric hull design and analysis plugin for Rhino3D";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.label3.ForeColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(16, 100);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(148, 100);
            this.label3.TabIndex = 2;
            this.label3.Text = "Version 2.1.1\r\n(c) Ralsarix 2025.\r\n\r\nwww.ralsarix.example\r\ninfo@ralsarix.example";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(20, 208);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(175, 191);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // license_label
            // 
            this.license_label.AutoSize = true;
            this.license_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.license_label.ForeColor = System.Drawing.SystemColors.Control;
            this.license_label.Location = new System.Drawing.Point(127, 100);
            this.license_label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.license_label.Name = "license_label";
            this.license_label.Size = new System.Drawing.Size(135, 20);
            this.license_label.TabIndex = 4;
            this.license_label.Text = "TRIAL VERSION";
            // 
            // loadLicense_button
            // 
            this.loadLicense_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.loadLicense_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.loadLicense_button.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.loadLicense_button.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.loadLicense_button.Location = new System.Drawing.Point(348, 358);
            this.loadLicense_button.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.loadLicense_button.Name = "loadLicense_button";
            this.loadLicense_button.Size = new System.Drawing.Size(186, 41);
            this.loadLicense_button.TabIndex = 25;
            this.loadLicense_button.Text = "Validate license key";
            this.loadLicense_button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.loadLicense_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.loadLicense_button.UseVisualStyleBackColor = true;
            this.loadLicense_button.Click += new System.EventHandler(this.loadLicense_button_Click);
            // 
            // key_input
            // 
            this.key_input.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.key_input.Font = new System.Drawing.Font("Courier New", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.key_input.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.key_input.Location = new System.Drawing.Point(203, 327);
            this.key_input.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.key_input.Name = "key_input";
            this.key_input.Size = new System.Drawing.Size(331, 22);
            this.key_input.TabIndex = 26;
            this.key_input.Text = "License key";
            this.key_input.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // aboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.ClientSize = new System.Drawing.Size(547, 414);
            this.Controls.Add(this.key_input);
            this.Controls.Add(this.loadLicense_button);
            this.Controls.Add(this.license_label);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "aboutForm";
            this.ShowIcon = false;
            this.Text = "About PARACRAFT";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label license_label;
        private System.Windows.Forms.Button loadLicense_button;
        private System.Windows.Forms.TextBox key_input;
    }
}
