namespace Nester.UI
{
    partial class MutationSelectionSubDlg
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
            this.lblTransformations = new System.Windows.Forms.Label();
            this.clbTransformations = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTransformations
            // 
            this.lblTransformations.AutoSize = true;
            this.lblTransformations.Location = new System.Drawing.Point(12, 9);
            this.lblTransformations.Name = "lblTransformations";
            this.lblTransformations.Size = new System.Drawing.Size(150, 13);
            this.lblTransformations.TabIndex = 0;
            this.lblTransformations.Text = "&Mutations applied to the code:";
            // 
            // clbTransformations
            // 
            this.clbTransformations.CheckOnClick = true;
            this.clbTransformations.Location = new System.Drawing.Point(12, 28);
            this.clbTransformations.Name = "clbTransformations";
            this.clbTransformations.Size = new System.Drawing.Size(260, 184);
            this.clbTransformations.TabIndex = 1;
            this.clbTransformations.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbTransformations_ItemCheck);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(197, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // MutationSelectionSubDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(284, 255);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.clbTransformations);
            this.Controls.Add(this.lblTransformations);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MutationSelectionSubDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mutations";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTransformations;
        private System.Windows.Forms.CheckedListBox clbTransformations;
        private System.Windows.Forms.Button btnOK;
    }
}
