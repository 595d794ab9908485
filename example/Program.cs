// Starts the level given as the first argument, then runs each line of standard input as a command.
Host host = new Host(int.Parse(args[0]));
System.Console.WriteLine(host.Start());
string line;
while ((line = System.Console.ReadLine()) != null)
	System.Console.WriteLine(host.Run(line));
