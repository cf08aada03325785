/*
 * The start: runs the word-processor window, TX_Text_Control_Words.FormMain.
 */
using System;
using System.Windows.Forms;

static class Program
{
	[STAThread]
	static void Main()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.Run(new TX_Text_Control_Words.FormMain());
	}
}
