// The start: does Unity's part for one level, then follows the commands typed on standard input.
using System;

if (args.Length == 0) {
	Console.WriteLine ("usage: dotnet run --project example -- mission|door|password [INDEX]");
	return 1;
}
Levels.Build (args[0], args.Length > 1 ? int.Parse (args[1]) : 1);
Console.WriteLine (args[0] + " level built; commands: call, set, get, pref, key, wait, move, destroy, enter, exit, show");
Commands.Run (Console.In);
return 0;
