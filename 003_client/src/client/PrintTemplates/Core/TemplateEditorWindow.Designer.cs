namespace Brarovo.UI.PrintTemplates.Core
{
    partial class TemplateEditorWindow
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateEditorWindow));
			this.stiRibbonDesignerControl = new Stimulsoft.Report.Design.StiRibbonDesignerControl();
			this.SuspendLayout();
			// 
			// stiRibbonDesignerControl
			// 
			this.stiRibbonDesignerControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
			resources.ApplyResources(this.stiRibbonDesignerControl, "stiRibbonDesignerControl");
			this.stiRibbonDesignerControl.Name = "stiRibbonDesignerControl";
			this.stiRibbonDesignerControl.ShowCaption = false;
			this.stiRibbonDesignerControl.ShowHelp = false;
			// 
			// TemplateEditorWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stiRibbonDesignerControl);
			this.Name = "TemplateEditorWindow";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

	    }

		#endregion

	    private Stimulsoft.Report.Design.StiRibbonDesignerControl stiRibbonDesignerControl;


	}
}
