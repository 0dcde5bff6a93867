// Stand-in for the alert manager COM server (MBKAlertLib.AlertMgrClass) that the client shows its
// upsell and no-backup alerts through: the one member the client calls, written from its callers,
// as a small Windows Forms alert.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MBKAlertLib
{
	/// <summary>
	/// Shows an alert window with a title, a detail text and up to four action buttons, and answers
	/// which button was pressed.
	/// </summary>
	public class AlertMgrClass
	{
		/// <summary>
		/// Shows the alert and waits until it is answered.
		/// </summary>
		/// <param name="alertTypeID">Identifier of the alert type.</param>
		/// <param name="alertTypeName">Name of the alert type.</param>
		/// <param name="alertGroupID">Identifier of the alert group.</param>
		/// <param name="alertGroupName">Name of the alert group, shown as the window's caption.</param>
		/// <param name="title">Heading of the alert.</param>
		/// <param name="detail">Text of the alert.</param>
		/// <param name="priority">Priority of the alert.</param>
		/// <param name="topMost">Whether the alert stays above other windows.</param>
		/// <param name="action1">Text of the first button, or null for none.</param>
		/// <param name="action2">Text of the second button, or null for none.</param>
		/// <param name="action3">Text of the third button, or null for none.</param>
		/// <param name="action4">Text of the fourth button, or null for none.</param>
		/// <param name="width">Width of the alert.</param>
		/// <param name="height">Height of the alert.</param>
		/// <param name="locale">Locale of the texts.</param>
		/// <returns>The 1-based position of the pressed button, or null when the alert was closed.</returns>
		/// <remarks>Called from any thread, as a COM server is; the alert is shown on the thread of the
		/// program's user interface (the thread of its first form).</remarks>
		public object ShowAlert(string alertTypeID, string alertTypeName, string alertGroupID, string alertGroupName,
			string title, string detail, int priority, bool topMost, string action1, string action2, string action3,
			string action4, int width, int height, string locale)
		{
			Form uiForm = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
			if (uiForm != null && uiForm.InvokeRequired)
				return uiForm.Invoke(new Func<object>(delegate { return ShowAlert(alertTypeID, alertTypeName, alertGroupID,
					alertGroupName, title, detail, priority, topMost, action1, action2, action3, action4, width, height, locale); }));
			object result = null;
			using (Form frmAlert = new Form())
			{
				frmAlert.Text = alertGroupName;
				frmAlert.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				frmAlert.StartPosition = FormStartPosition.Manual;
				frmAlert.TopMost = topMost;
				frmAlert.ShowInTaskbar = false;
				frmAlert.ClientSize = new Size(Math.Max(width, 200), Math.Max(height, 100) + 30);
				Rectangle area = Screen.PrimaryScreen.WorkingArea;
				frmAlert.Location = new Point(area.Right - frmAlert.Width, area.Bottom - frmAlert.Height);

				Label lblTitle = new Label();
				lblTitle.Text = title;
				lblTitle.Font = new Font(frmAlert.Font, FontStyle.Bold);
				lblTitle.Dock = DockStyle.Top;
				Label lblDetail = new Label();
				lblDetail.Text = detail;
				lblDetail.Dock = DockStyle.Fill;
				FlowLayoutPanel pnlActions = new FlowLayoutPanel();
				pnlActions.Dock = DockStyle.Bottom;
				pnlActions.Height = 30;

				string[] actions = new string[] { action1, action2, action3, action4 };
				for (int i = 0; i < actions.Length; i++)
				{
					if (actions[i] == null)
						continue;
					Button btnAction = new Button();
					btnAction.Text = actions[i];
					btnAction.AutoSize = true;
					int position = i + 1;
					btnAction.Name = "btnAction" + position;
					btnAction.Click += delegate { result = position; frmAlert.Close(); };
					pnlActions.Controls.Add(btnAction);
				}
				frmAlert.Controls.Add(lblDetail);
				frmAlert.Controls.Add(lblTitle);
				frmAlert.Controls.Add(pnlActions);
				frmAlert.ShowDialog();
			}
			return result;
		}
	}
}
