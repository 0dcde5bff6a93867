/*
 * A Windows Forms tool for editing and trying out an ApplicationStateMatrix. Clicking Load builds
 * a fresh matrix and lays out an n-by-n grid of toggle-style checkboxes, one per cell of
 * _ActionMatrix, where n is the number of PAEApplicationState names. Toggling a checkbox writes
 * straight into its cell's Value, and Save writes the whole matrix to a fixed file name. The state
 * buttons on the right carry a PAEApplicationState in their Tag and call Enter or Exit on the
 * matrix. The matrix's state-change event then re-enables each state button according to
 * CanChangeState.
 */
using System;
using System.Windows.Forms;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Resources;
using Lorneno.Client.Base;
using System.Threading;
using Lorneno.Client.PersonalArchivalEngine;
using Lorneno.Client.PersonalArchivalEngine.PersonalArchivalEngine_Base;

namespace Lorneno.Client.PersonalArchivalEngine.WinUI
{
    /// <summary>
    /// A Exceptionclass that is raised when Application state is missing
    /// </summary>
    [Serializable]
    public sealed class ApplicationStateMissingException : ApplicationException
    {
        /// <summary>
        /// Constructs a new instance of an application state missing exception
        /// </summary>
        public ApplicationStateMissingException():base() { }

        /// <summary>
        /// Constructs a new instance of an application state missing exception
        /// with a user defined Message
        /// </summary>
        /// <param name="Message">User supplied message</param>
        public ApplicationStateMissingException(string Message)
            : base(Message) { }

        /// <summary>
        /// Constructs a new instance of an application state missing exception
        /// with a user defined Message and Inner Exception
        /// </summary>
        /// <param name="Message">User supplied message</param>
        /// <param name="ex">Inner Exception occured</param>
        public ApplicationStateMissingException(string Message, Exception ex)
            : base(Message, ex) { }

    }

    /// <summary>
    /// Form whose checkbox grid is rebuilt from a new ApplicationStateMatrix on each Load click and
    /// whose state buttons drive that same matrix.
    /// </summary>
    public class StatematrixDesigner : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSnooze;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnLorneno;
        private System.Windows.Forms.Button btnRetrieve;
        private System.Windows.Forms.Button btnSync;
        private System.Windows.Forms.Button btnCourier;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnCustomize;
        private System.Windows.Forms.Button btnEndCustomize;
        private System.Windows.Forms.Button btnEndScan;
        private System.Windows.Forms.Button btnEndCourier;
        private System.Windows.Forms.Button btnEndSync;
        private System.Windows.Forms.Button btnEndRetrieve;
        private System.Windows.Forms.Button btnEndLorneno;
        private System.Windows.Forms.Button btnEndLoad;
        private System.Windows.Forms.Button btnEndSnooze;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Matrix being edited and driven. It is null until the first Load click and is replaced on
        /// every later click, so edits that were not saved are dropped.
        /// </summary>
        private ApplicationStateMatrix objASM;
        /// <summary>
        /// Two-dimensional CheckBox array indexed [i, j] in the same way as _ActionMatrix. It is
        /// kept so the next Load can remove and dispose the previous grid.
        /// </summary>
        private Array arrChk;
        public StatematrixDesigner()
        {
            InitializeComponent();		
            // EnterState, ExitState and objASM_OnApplicationStateChange read the state back from
            // Tag. The Courier and Customize buttons get no Tag and are never passed to those
            // methods.
            btnSnooze.Tag = PAEApplicationState.Snoozing;
            btnLoad.Tag = PAEApplicationState.Loading;
            btnLorneno.Tag = PAEApplicationState.Archiving;
            btnRetrieve.Tag = PAEApplicationState.RestoringArchivedFiles;
            btnSync.Tag = PAEApplicationState.RetrievingArchivedList;
            btnScan.Tag = PAEApplicationState.Scanning;
        }

        /// <summary>
        /// Standard form disposal: the designer container is disposed only on an explicit Dispose,
        /// and the grid checkboxes are disposed through panel1's own controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing );
        }

        /// <summary>
        /// Builds the fixed layout only. The grid checkboxes are added to panel1 later by
        /// button1_Click, next to the state buttons at x 768 and 848.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnEndCustomize = new System.Windows.Forms.Button();
            this.btnEndScan = new System.Windows.Forms.Button();
            this.btnEndCourier = new System.Windows.Forms.Button();
            this.btnEndSync = new System.Windows.Forms.Button();
            this.btnEndRetrieve = new System.Windows.Forms.Button();
            this.btnEndLorneno = new System.Windows.Forms.Button();
            this.btnEndLoad = new System.Windows.Forms.Button();
            this.btnEndSnooze = new System.Windows.Forms.Button();
            this.btnCustomize = new System.Windows.Forms.Button();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnCourier = new System.Windows.Forms.Button();
            this.btnSync = new System.Windows.Forms.Button();
            this.btnRetrieve = new System.Windows.Forms.Button();
            this.btnLorneno = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSnooze = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel2.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(696, 16);
            this.button1.Name = "button1";
            this.button1.TabIndex = 0;
            this.button1.Text = "Load";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(600, 16);
            this.button2.Name = "button2";
            this.button2.TabIndex = 2;
            this.button2.Text = "Save";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 690);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1028, 56);
            this.panel2.TabIndex = 3;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(784, 16);
            this.button3.Name = "button3";
            this.button3.TabIndex = 3;
            this.button3.Text = "Close";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.DockPadding.All = 50;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1028, 690);
            this.pnlMain.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnEndCustomize);
            this.panel1.Controls.Add(this.btnEndScan);
            this.panel1.Controls.Add(this.btnEndCourier);
            this.panel1.Controls.Add(this.btnEndSync);
            this.panel1.Controls.Add(this.btnEndRetrieve);
            this.panel1.Controls.Add(this.btnEndLorneno);
            this.panel1.Controls.Add(this.btnEndLoad);
            this.panel1.Controls.Add(this.btnEndSnooze);
            this.panel1.Controls.Add(this.btnCustomize);
            this.panel1.Controls.Add(this.btnScan);
            this.panel1.Controls.Add(this.btnCourier);
            this.panel1.Controls.Add(this.btnSync);
            this.panel1.Controls.Add(this.btnRetrieve);
            this.panel1.Controls.Add(this.btnLorneno);
            this.panel1.Controls.Add(this.btnLoad);
            this.panel1.Controls.Add(this.btnSnooze);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(50, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(928, 590);
            this.panel1.TabIndex = 6;
            // 
            // btnEndCustomize
            // 
            this.btnEndCustomize.Location = new System.Drawing.Point(768, 240);
            this.btnEndCustomize.Name = "btnEndCustomize";
            this.btnEndCustomize.Size = new System.Drawing.Size(72, 23);
            this.btnEndCustomize.TabIndex = 18;
            this.btnEndCustomize.Text = "End";
            this.btnEndCustomize.Click += new System.EventHandler(this.btnEndCustomize_Click);
            // 
            // btnEndScan
            // 
            this.btnEndScan.Location = new System.Drawing.Point(768, 208);
            this.btnEndScan.Name = "btnEndScan";
            this.btnEndScan.Size = new System.Drawing.Size(72, 23);
            this.btnEndScan.TabIndex = 17;
            this.btnEndScan.Text = "End";
            this.btnEndScan.Click += new System.EventHandler(this.btnEndScan_Click);
            // 
            // btnEndCourier
            // 
            this.btnEndCourier.Location = new System.Drawing.Point(768, 176);
            this.btnEndCourier.Name = "btnEndCourier";
            this.btnEndCourier.Size = new System.Drawing.Size(72, 23);
            this.btnEndCourier.TabIndex = 16;
            this.btnEndCourier.Text = "End";
            this.btnEndCourier.Click += new System.EventHandler(this.btnEndCourier_Click);
            // 
            // btnEndSync
            // 
            this.btnEndSync.Location = new System.Drawing.Point(768, 144);
            this.btnEndSync.Name = "btnEndSync";
            this.btnEndSync.Size = new System.Drawing.Size(72, 23);
            this.btnEndSync.TabIndex = 15;
            this.btnEndSync.Text = "End";
            this.btnEndSync.Click += new System.EventHandler(this.btnEndSync_Click);
            // 
            // btnEndRetrieve
            // 
            this.btnEndRetrieve.Location = new System.Drawing.Point(768, 112);
            this.btnEndRetrieve.Name = "btnEndRetrieve";
            this.btnEndRetrieve.Size = new System.Drawing.Size(72, 23);
            this.btnEndRetrieve.TabIndex = 14;
            this.btnEndRetrieve.Text = "End";
            this.btnEndRetrieve.Click += new System.EventHandler(this.btnEndRetrieve_Click);
            // 
            // btnEndLorneno
            // 
            this.btnEndLorneno.Location = new System.Drawing.Point(768, 80);
            this.btnEndLorneno.Name = "btnEndLorneno";
            this.btnEndLorneno.Size = new System.Drawing.Size(72, 23);
            this.btnEndLorneno.TabIndex = 13;
            this.btnEndLorneno.Text = "End";
            this.btnEndLorneno.Click += new System.EventHandler(this.btnEndLorneno_Click);
            // 
            // btnEndLoad
            // 
            this.btnEndLoad.Location = new System.Drawing.Point(768, 48);
            this.btnEndLoad.Name = "btnEndLoad";
            this.btnEndLoad.Size = new System.Drawing.Size(72, 23);
            this.btnEndLoad.TabIndex = 12;
            this.btnEndLoad.Text = "End";
            this.btnEndLoad.Click += new System.EventHandler(this.btnEndLoad_Click);
            // 
            // btnEndSnooze
            // 
            this.btnEndSnooze.Location = new System.Drawing.Point(768, 16);
            this.btnEndSnooze.Name = "btnEndSnooze";
            this.btnEndSnooze.Size = new System.Drawing.Size(72, 23);
            this.btnEndSnooze.TabIndex = 11;
            this.btnEndSnooze.Text = "End";
            this.btnEndSnooze.Click += new System.EventHandler(this.btnEndSnooze_Click);
            // 
            // btnCustomize
            // 
            this.btnCustomize.Location = new System.Drawing.Point(848, 240);
            this.btnCustomize.Name = "btnCustomize";
            this.btnCustomize.Size = new System.Drawing.Size(72, 23);
            this.btnCustomize.TabIndex = 10;
            this.btnCustomize.Text = "Customize";
            this.btnCustomize.Click += new System.EventHandler(this.btnCustomize_Click);
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(848, 208);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(72, 23);
            this.btnScan.TabIndex = 9;
            this.btnScan.Text = "Scan";
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnCourier
            // 
            this.btnCourier.Location = new System.Drawing.Point(848, 176);
            this.btnCourier.Name = "btnCourier";
            this.btnCourier.Size = new System.Drawing.Size(72, 23);
            this.btnCourier.TabIndex = 8;
            this.btnCourier.Text = "Courier";
            this.btnCourier.Click += new System.EventHandler(this.btnCourier_Click);
            // 
            // btnSync
            // 
            this.btnSync.Location = new System.Drawing.Point(848, 144);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(72, 23);
            this.btnSync.TabIndex = 7;
            this.btnSync.Text = "Sync";
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // btnRetrieve
            // 
            this.btnRetrieve.Location = new System.Drawing.Point(848, 112);
            this.btnRetrieve.Name = "btnRetrieve";
            this.btnRetrieve.Size = new System.Drawing.Size(72, 23);
            this.btnRetrieve.TabIndex = 6;
            this.btnRetrieve.Text = "Retrieve";
            this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
            // 
            // btnLorneno
            // 
            this.btnLorneno.Location = new System.Drawing.Point(848, 80);
            this.btnLorneno.Name = "btnLorneno";
            this.btnLorneno.Size = new System.Drawing.Size(72, 23);
            this.btnLorneno.TabIndex = 5;
            this.btnLorneno.Text = "Lorneno";
            this.btnLorneno.Click += new System.EventHandler(this.btnLorneno_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(848, 48);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(72, 23);
            this.btnLoad.TabIndex = 4;
            this.btnLoad.Text = "Load";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSnooze
            // 
            this.btnSnooze.Location = new System.Drawing.Point(848, 16);
            this.btnSnooze.Name = "btnSnooze";
            this.btnSnooze.Size = new System.Drawing.Size(72, 23);
            this.btnSnooze.TabIndex = 3;
            this.btnSnooze.Text = "Snooze";
            this.btnSnooze.Click += new System.EventHandler(this.btnSnooze_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(1028, 746);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel2.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        [STAThread]
        static void Main()
        {
            // Runs the form on an STA thread, as Windows Forms requires.
            Application.Run(new StatematrixDesigner());
        }

        /// <summary>
        /// Load handler: throws away any previous grid, creates a new matrix, subscribes to its
        /// state-change event and builds one checkbox per matrix cell.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Removing and disposing the old checkboxes first keeps repeated Load clicks from
            // stacking grids on top of each other.
            if (arrChk != null)
            {
                foreach (CheckBox oldChk in arrChk)
                {
                    panel1.Controls.Remove(oldChk);
                    oldChk.Dispose();
                }
            }
            objASM = new ApplicationStateMatrix();
            objASM.OnApplicationStateChange += new ApplicationStateChangHandler(objASM_OnApplicationStateChange);


            // The grid size comes from the enum's name count. For example, six names give n = 6
            // and 36 checkboxes, and _ActionMatrix is indexed on that basis as n by n.
            string[] enumNames = System.Enum.GetNames(typeof(PAEApplicationState));
            int n = enumNames.Length;
            arrChk = Array.CreateInstance(typeof(CheckBox), n, n);
            int i, j;
            CheckBox chk;
            for (i = 0; i < n; i++)
            {
                for (j = 0; j < n; j++)
                {
                    chk = new CheckBox();
                    // Column i sits at x = i*50 and row j at y = j*35, so cell [2][3] lands at
                    // (100, 105). The pass below relies on these exact multiples.
                    chk.Location = new System.Drawing.Point(i * 50,
                        j * 35);
                    chk.Width = 50;
                    chk.Height = 35;
                    chk.Font = new System.Drawing.Font("Tahoma", (float)6);
                    chk.Appearance = Appearance.Button;
                    // Tag holds the cell object itself, so chk_CheckedChanged can write to the
                    // matrix without looking up indices.
                    chk.Tag = objASM._ActionMatrix[i][j];
                    panel1.Controls.Add(chk);
                    chk.Name = i.ToString() + "|" + j.ToString();
                    // The initial state is set before CheckedChanged is subscribed, so this
                    // assignment does not write back into the cell.
                    if (objASM._ActionMatrix[i][j].Value == true)
                        chk.CheckState = CheckState.Checked;
                    else
                        chk.CheckState = CheckState.Unchecked;
                    
                    chk.CheckedChanged += new System.EventHandler(chk_CheckedChanged);
                    chk.Show();
                    StateMatrixCell objASMC = objASM._ActionMatrix[i][j];
                    // Caption is "X-Y" built from the cell's two states.
                    chk.Text = objASMC.AppStateX.ToString() + "-" + objASMC.AppStateY.ToString();
                    arrChk.SetValue(chk, i, j);
                }
            }
            // Second pass that colours each cell: green when Value is true, red when false. It
            // recovers the matrix indices from the checkbox position, so (100, 105) gives
            // [100/50][105/35] = [2][3]. Only the grid controls in panel1 are CheckBoxes, so the
            // buttons are skipped.
            foreach (Control ctrl in panel1.Controls)
            {
                chk = ctrl as CheckBox;
                if (chk != null)
                {
                    StateMatrixCell objASMC = objASM._ActionMatrix[chk.Location.X / 50][chk.Location.Y / 35];
                    if (objASMC.Value == true)
                    {
                        chk.CheckState = CheckState.Checked;
                        chk.BackColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        chk.CheckState = CheckState.Unchecked;
                        chk.BackColor = System.Drawing.Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes which of the six tagged state buttons may be pressed, asking the matrix once
        /// per button.
        /// </summary>
        private void objASM_OnApplicationStateChange()
        {
            btnSnooze.Enabled = objASM.CanChangeState((PAEApplicationState)btnSnooze.Tag);
            btnLoad.Enabled = objASM.CanChangeState((PAEApplicationState)btnLoad.Tag);
            btnLorneno.Enabled = objASM.CanChangeState((PAEApplicationState)btnLorneno.Tag);
            btnRetrieve.Enabled = objASM.CanChangeState((PAEApplicationState)btnRetrieve.Tag);
            btnSync.Enabled = objASM.CanChangeState((PAEApplicationState)btnSync.Tag);
            btnScan.Enabled = objASM.CanChangeState((PAEApplicationState)btnScan.Tag);
        }

        /// <summary>
        /// Keeps the cell and its colour in step with the toggle. The change goes into the matrix
        /// immediately, but it reaches disk only when Save is clicked.
        /// </summary>
        private void chk_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            StateMatrixCell objASMC = (StateMatrixCell)chk.Tag;
            if (chk.CheckState == CheckState.Checked)
            {
                objASMC.Value = true;
                chk.BackColor = System.Drawing.Color.Green;
            }
            else
            {
                objASMC.Value = false;
                chk.BackColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Does nothing before the first Load. The relative file name is resolved against the
        /// process's current directory.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            if (objASM == null)
                return;
            objASM.Save("PAEApplicationState.DataSheet");
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Enters Loading only if the matrix allows the change, and otherwise shows a message box
        /// instead of entering.
        /// </summary>
        private void btnEnterLoad_Click(object sender, EventArgs e)
        {
            if (objASM.CanChangeState(PAEApplicationState.Loading))
            {
                objASM.Enter(PAEApplicationState.Loading);
            }
            else
                MessageBox.Show("Cannot Load");
        }

        /// <summary>
        /// Leaves Loading without first asking CanChangeState.
        /// </summary>
        private void btnExitLoad_Click(object sender, EventArgs e)
        {
            objASM.Exit(PAEApplicationState.Loading);
        }

        /// <summary>
        /// Same pattern as btnEnterLoad_Click, for Scanning.
        /// </summary>
        private void btnEnterScan_Click(object sender, EventArgs e)
        {
            if (objASM.CanChangeState(PAEApplicationState.Scanning))
            {
                objASM.Enter(PAEApplicationState.Scanning);
            }
            else
                MessageBox.Show("Cannot Scan");
        }

        private void btnExitScan_Click(object sender, EventArgs e)
        {
            objASM.Exit(PAEApplicationState.Scanning);
        }

        private void btnSnooze_Click(object sender, EventArgs e)
        {
            EnterState((Button)sender);
        }
        /// <summary>
        /// Shared by the six tagged start buttons. It does nothing before Load, and otherwise
        /// enters the state stored in the button's Tag without first calling CanChangeState.
        /// </summary>
        private void EnterState(Button btn)
        {
            if (objASM == null)
                return;
            objASM.Enter((PAEApplicationState)btn.Tag);
        }
        /// <summary>
        /// Counterpart to EnterState. It does nothing before Load, and otherwise exits the state
        /// taken from the given button's Tag.
        /// </summary>
        private void ExitState(Button btn)
        {
            if (objASM == null)
                return;
            objASM.Exit((PAEApplicationState)btn.Tag);
        }
        private void btnLoad_Click(object sender, EventArgs e)
        {
            EnterState((Button)sender);
        }

        private void btnLorneno_Click(object sender, EventArgs e)
        {
            EnterState((Button)sender);
        }

        private void btnRetrieve_Click(object sender, EventArgs e)
        {
            EnterState((Button)sender);
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            EnterState((Button)sender);
        }

        /// <summary>
        /// Empty handler; the Courier button has no Tag, so it cannot be routed through EnterState.
        /// </summary>
        private void btnCourier_Click(object sender, EventArgs e)
        {

        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            EnterState((Button)sender);
        }

        private void btnCustomize_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each End button passes its matching start button rather than itself, because only the
        /// start buttons carry a state in Tag.
        /// </summary>
        private void btnEndSnooze_Click(object sender, EventArgs e)
        {
            ExitState(btnSnooze);
        }

        private void btnEndLoad_Click(object sender, EventArgs e)
        {
            ExitState(btnLoad);
        }

        private void btnEndLorneno_Click(object sender, EventArgs e)
        {
            ExitState(btnLorneno);
        }

        private void btnEndRetrieve_Click(object sender, EventArgs e)
        {
            ExitState(btnRetrieve);
        }

        private void btnEndSync_Click(object sender, EventArgs e)
        {
            ExitState(btnSync);
        }

        /// <summary>
        /// Empty, matching btnCourier_Click.
        /// </summary>
        private void btnEndCourier_Click(object sender, EventArgs e)
        {

        }

        private void btnEndScan_Click(object sender, EventArgs e)
        {
            ExitState(btnScan);
        }

        private void btnEndCustomize_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tick handler for the 5000 ms timer; it performs no work.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
        }

    }
}
