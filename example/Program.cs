// The start: loads Menu, then takes the host commands that the README lists from standard input,
// one a line, and prints the log as it goes.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		int printed = 0;
		Host.Start();
		for (string line = string.Empty; line != null; line = Console.ReadLine())
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, 4);
			string reply = null;
			try
			{
				switch (words[0])
				{
					case "": break;
					case "tap": Host.Tap(words[1]); break;
					case "wait": Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
					case "load": Host.Load(words[1]); break;
					case "set": Host.Set(words[1], words[2], words[3]); break;
					case "send": Host.Send(words[1], words[2]); break;
					case "alert": Host.Alert(words[1]); break;
					case "show": reply = Host.Show(words[1]); break;
					default: reply = "Unknown command: " + line; break;
				}
			}
			catch (Exception e)
			{
				reply = "Command failed: " + line + ": " + e.Message;
			}
			for (; printed < Engine.log.Count; printed++)
			{
				Console.WriteLine(Engine.log[printed]);
			}
			if (reply != null)
			{
				Console.WriteLine(reply);
			}
		}
	}
}
