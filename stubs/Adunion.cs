// Stand-in for the Adunion ad SDK: it shows no ad; it records and writes out each call made to it.
using System;
using System.Collections.Generic;

public class AdunionUnityIns
{
	public static readonly AdunionUnityIns Instance = new AdunionUnityIns();
	public readonly List<string> Calls = new List<string>();

	public void InitAdunionInsCs() => Record("InitAdunionInsCs");

	public void ShowFullScreenAdCs(string placement) => Record("ShowFullScreenAdCs " + placement);

	void Record(string call)
	{
		Calls.Add(call);
		Console.WriteLine("Adunion: " + call);
	}
}
