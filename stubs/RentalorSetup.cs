// Stand-in for Rentalor's installer, which cannot be had here: the server stand-in offers it as a
// release's download. It says that it ran, waits two seconds as an installer at work would (so
// the updater's Cancel can be tried), and exits. It installs nothing.
// Build: mcs -out:bin/RentalorSetup.exe stubs/RentalorSetup.cs
internal static class RentalorSetup
{
    private static void Main()
    {
        System.Console.WriteLine("Rentalor installer stand-in ran.");
        System.IO.File.AppendAllText("installer-ran.txt", System.DateTime.Now.ToString("s") + " Rentalor installer stand-in ran.\n");
        System.Threading.Thread.Sleep(2000);
    }
}
