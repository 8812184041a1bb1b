/*
 * Reads a file on a background thread while showing its progress, and turns its bytes into text
 * made of decimal values each followed by a colon. Showing the form starts the worker, which
 * updates the bar through Invoke once per byte. When done, the worker raises the loading-finished
 * handlers on the UI thread. The form registers its own handler first, which sets DialogResult to
 * OK and closes it, so the caller reads OutputString after ShowDialog returns OK. Cancel stops the
 * worker and closes with Cancel, while a failure during reading only logs to the console and
 * resets the cursor, leaving the form open.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.ComponentModel;


using Mitanor.MelnoRen.Ressources;

namespace Mitanor.MelnoRen.CALLENIAScenarioDesigner.Forms
{
	public class frmProgress : System.Windows.Forms.Form
	{

		#region Private members

        /// <summary>Global variable for the disposition tools</summary>
		private System.ComponentModel.IContainer components;

        /// <summary>Progress bar UIV2 </summary>
        private Janus.Windows.EditControls.UIProgressBar pbInsertFile;

        /// <summary>Label used to show the file name </summary>
        private Label lblInfoFile;

        /// <summary>Button Annuler </summary>
		protected Janus.Windows.EditControls.UIButton btnCancel;

        /// <summary>Delegate form this special form </summary>
        public delegate void LoadingFinishedEventHandler(Object sender, EventArgs e);

        /// <summary>Handler </summary>
        private LoadingFinishedEventHandler h = null;

        /// <summary>Input file path</summary>
        private string inputFilePath;

        /// <summary>string output</summary>
        private string outputString;

        /// <summary>Global variable for ressources</summary>
        private PaseoRessourcesManager resMgr;

        /// <summary>Process thread</summary>
        private Thread processThread;
    
        #endregion

		#region Windows Form Designer generated code

        /// <summary>
        /// Dispose the form
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
		{
            if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose( disposing );
		}

        /// <summary>
        /// Display the form
        /// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgress));
            this.pbInsertFile = new Janus.Windows.EditControls.UIProgressBar();
            this.lblInfoFile = new System.Windows.Forms.Label();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // pbInsertFile
            // 
            this.pbInsertFile.BackgroundFormatStyle.BackColor = System.Drawing.Color.White;
            this.pbInsertFile.BorderStyle = Janus.Windows.UI.BorderStyle.Solid;
            this.pbInsertFile.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.pbInsertFile.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pbInsertFile.Location = new System.Drawing.Point(4, 31);
            this.pbInsertFile.Name = "pbInsertFile";
            this.pbInsertFile.Padding = new System.Windows.Forms.Padding(2);
            this.pbInsertFile.ProgressFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(52)))));
            this.pbInsertFile.ProgressFormatStyle.BackColorGradient = System.Drawing.Color.Honeydew;
            this.pbInsertFile.ProgressFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.pbInsertFile.ProgressFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.pbInsertFile.Size = new System.Drawing.Size(434, 32);
            this.pbInsertFile.TabIndex = 0;
            this.pbInsertFile.ShowPercentage = true;
            this.pbInsertFile.UseThemes = false;
            // 
            // lblInfoFile
            // 
            this.lblInfoFile.AutoSize = true;
            this.lblInfoFile.Location = new System.Drawing.Point(4, 13);
            this.lblInfoFile.Name = "lblInfoFile";
            this.lblInfoFile.Size = new System.Drawing.Size(345, 13);
            this.lblInfoFile.TabIndex = 1;
            this.lblInfoFile.Text = "<Le fichier {0} est en cours d\'insertion, veuillez patienter>";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ImageIndex = 0;
            this.btnCancel.Location = new System.Drawing.Point(339, 69);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 28);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "<&Annuler>";
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmProgress
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(441, 101);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblInfoFile);
            this.Controls.Add(this.pbInsertFile);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmProgress";
            this.Opacity = 0.9;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.frmProgress_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
		}


		#endregion

		#region Properties
        /// <summary>
        /// Fire the event when insertion is over
        /// </summary>
        public event LoadingFinishedEventHandler OnLoadingFinished
        {
            // Synchronized locks on the form instance, so adds and removes from different threads
            // do not overwrite each other's combined delegate.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { h += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { h -= value; }
        }
        /// <summary>
        /// Return the output string
        /// </summary>
        public string OutputString
        {
            get { return outputString; }
            set { outputString = value; }
        }
		#endregion

		#region Constructor

        /// <summary>
        /// Constructor with file name
        /// </summary>
        /// <param name="fileName"></param>
		public frmProgress(string fileName)
		{
			InitializeComponent();
            // Register the handler
            h += new LoadingFinishedEventHandler(frmProgress_OnLoadingFinished);

            this.inputFilePath = fileName;
            this.resMgr = new PaseoRessourcesManager();
            // The resource text is a format string whose {0} receives the path exactly as passed
            // in.
            this.lblInfoFile.Text = string.Format(resMgr.GetRessource("ScenarioDesigner.ProgressForm.FileNameLabel"), fileName);
            this.btnCancel.Text = resMgr.GetRessource("ScenarioDesigner.Buttons.Cancel");
            
            
		}

		#endregion

		#region Methods

        /// <summary>
        /// Compute file conversion using a thread
        /// </summary>
        private void ComputeFileConversion()
        {
            try
            {
                // Every control access goes through Invoke because this method runs on the worker
                // thread started in frmProgress_Shown.
                this.Invoke((MethodInvoker)delegate
                {
                    this.Cursor = Cursors.WaitCursor;
                });
                // open data file
                // --------------
                System.IO.FileStream fs = new System.IO.FileStream(this.inputFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

                // length of file
                // --------------
                int iLength = System.Convert.ToInt32(fs.Length);

                // Maximum is the byte count, so Value runs from 0 to one below it. A file longer
                // than int.MaxValue bytes makes the ToInt32 conversion above throw, which lands in
                // the catch.
                this.Invoke((MethodInvoker)delegate
                {
                    this.pbInsertFile.Maximum = iLength;
                });

                // create a buffer to hold the file
                // --------------------------------
                byte[] fileData = new byte[iLength];

                // read file into a buffer
                // -----------------------
                fs.Read(fileData, 0, iLength);

                // create the output string builder
                // --------------------------------
                System.Text.StringBuilder builder = new System.Text.StringBuilder(iLength);

                // for each character in the buffer, add it
                // to the string builder
                // -------------------------
                for (int i = 0; i < fileData.Length; i++)
                {
                    // Each byte becomes its decimal value and a colon: bytes 72 and 10 give
                    // "72:10:". The initial capacity is only a starting size, since each byte
                    // takes two to four characters.
                    builder.Append(fileData[i].ToString() + ":");
                    // Update progress bar
                    this.Invoke((MethodInvoker)delegate
                    {
                        // Invoke blocks until the UI thread has run this delegate, so reading the
                        // shared loop variable here sees the current iteration.
                        this.pbInsertFile.Value = i;
                        this.pbInsertFile.Invalidate();
                        // Uses integer halving: for a 10-byte file the text turns white from i = 6
                        // onward, over the dark fill color set in InitializeComponent.
                        if (i > fileData.Length / 2) // More than 50%
                        {
                            this.pbInsertFile.ProgressFormatStyle.ForeColor = Color.White;
                        }
                    });
                    Application.DoEvents();
                }

                // close input file
                // ----------------
                fs.Close();

                // return string
                // -------------
                this.outputString = builder.ToString();

                // File is loaded -> fire event
                this.Invoke((MethodInvoker)delegate
                {
                    // Runs on the UI thread, where the constructor's handler sets OK and closes
                    // first, and any subscribers added later run after it.
                    this.Cursor = Cursors.Default;
                    if (this.h != null)
                        this.h(this, new EventArgs());
                });
            }
            catch (Exception ex)
            {
                // No handler is raised on this path, so the form stays open until the user cancels
                // it.
                Console.WriteLine(ex.Message);
                try
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        this.Cursor = Cursors.Default;
                    });
                }
                catch (InvalidOperationException)
                {
                    // The form may already be closed.
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Thread finished -> close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmProgress_OnLoadingFinished(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// When Shown, launch the thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmProgress_Shown(object sender, EventArgs e)
        {
            // Start converting the file
            this.processThread = new Thread(new ThreadStart(this.ComputeFileConversion));
            // Starting from Shown rather than the constructor means the window handle exists,
            // which Invoke in the worker needs. As a background thread it does not keep the
            // process alive if the application exits mid-read.
            this.processThread.IsBackground = true;
            this.processThread.Start();
            Application.DoEvents();
            
        }

        /// <summary>
        /// When cancel button click, close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Also reached by Escape, since this button is the form's CancelButton. An aborted run
            // never assigns OutputString.
            this.processThread.Abort();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
