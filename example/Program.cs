// Starts the game on a scene (SplashScreen, its first, when none is named) and takes one command a line until the input ends.
Host host = new Host();
host.Load(args.Length > 0 ? args[0] : "SplashScreen");
string line;
while ((line = System.Console.ReadLine()) != null)
{
	host.Run(line);
}
