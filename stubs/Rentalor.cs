// Stand-in for the installed Rentalor.exe, which cannot be had here: a tiny assembly that only
// carries the installed version, which the updater and ServerConnect read.
// Build: mcs -out:bin/Rentalor.exe stubs/Rentalor.cs
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]

internal static class Rentalor
{
    private static void Main()
    {
    }
}
