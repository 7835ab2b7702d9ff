/*
 * Avvio del programma: apre la finestra di servizio della tastiera nella lingua indicata dal primo
 * argomento della riga di comando ("ITA" o "ENG"), in italiano quando non ne viene dato nessuno.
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
			// Il costruttore riceve la lingua prima di costruire i controlli.
			string lingua = (args.Length > 0) ? args[0] : "ITA";
			Application.EnableVisualStyles();
			Application.Run(new Living_Alien(lingua));
		}
	}
}
