/*
 * Starts the program: opens the keypad service window in the language named by the first
 * command-line argument ("ITA" or "ENG"), in Italian when none is given.
 */
using System;
using System.Windows.Forms;

namespace Alien_apps
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			// The constructor receives the language before it builds the controls.
			string lingua = (args.Length > 0) ? args[0] : "ITA";
			Application.EnableVisualStyles();
			Application.Run(new Living_Alien(lingua));
		}
	}
}
