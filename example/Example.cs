/*
 * Prints the processor, board and disk identifiers, then the first command-line argument encrypted
 * with hashing on.
 */
#:project ../src/Securities.csproj
using Dormevio;

Console.WriteLine("Processor ID: " + Securities.GetProcessorID());
Console.WriteLine("Board serial: " + Securities.GetMainID());
Console.WriteLine("Disk serial: " + Securities.GetHardDiskID());
Console.WriteLine("Encrypted: " + Securities.EncryptText(args[0], true));
