/*
 * Wraps MessageBox.Show in static helpers that each show a modal dialog owned by the given form,
 * differing only in icon and buttons, and return the button the user chose.
 */
using System.Windows.Forms;
using Lorneno.Client.BusinessObjects;
namespace Lorneno.Client.WinUI
{
	public class Notifier
	{
		public static DialogResult ShowErrorMessage(Form frm, string Message, string CaptionMessage)
		{
            return MessageBox.Show(frm, Message, CaptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error );
		}
		
		public static DialogResult ShowWarningMessage(Form frm, string Message, string CaptionMessage)
		{
            return MessageBox.Show(frm, Message, CaptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		
		public static DialogResult ShowInfoMessage(Form frm, string Message, string CaptionMessage)
		{
            return MessageBox.Show(frm, Message, CaptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		public static DialogResult ShowQuestionMessage(Form frm, string Message, string CaptionMessage)
		{
           	// Only helper offering Yes and No buttons, so callers compare the result with
           	// DialogResult.Yes or DialogResult.No.
           	return MessageBox.Show(frm, Message, CaptionMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
		
		public static DialogResult ShowExclamationMessage(Form frm, string Message, string CaptionMessage)
		{
	        // Passes the same arguments as ShowWarningMessage, so both dialogs look identical.
	        return MessageBox.Show(frm, Message, CaptionMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
	
}
