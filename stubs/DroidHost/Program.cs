// Stand-in host that plays Android's part: the console start. Boots the app as a phone would and reads one command a line
// from standard input (typed or piped); `help` lists the commands.
using System;

using var host = new DralaVio.Host.DroidHost();
Console.Write(host.Start());
bool echo = Console.IsInputRedirected;
while (!host.Ended)
{
    if (!echo) Console.Write("> ");
    string line = Console.ReadLine();
    if (line == null) break;
    line = line.Trim();
    if (line.Length == 0 || line.StartsWith("#")) continue;
    if (echo) Console.WriteLine("> " + line);
    Console.Write(host.Execute(line));
}
if (!host.Ended) Console.Write(host.Execute("quit"));
