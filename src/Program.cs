/*
 * Runs an interactive console menu whose entries print RAM, OS, kernel and MBR details, a debug
 * message or hex bytes, or save a report to the desktop. RAM sizes, OS and MBR versions are random
 * draws within fixed ranges, so each call gives fresh numbers. Kernel details are constant
 * strings. Each display and save method calls its own Get method, so the report written by the
 * save option does not match values shown earlier. The saved text passes through Encrypt before it
 * is written.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;

class Program
{
    static void Main()
    {
        // The loop runs at least once and repeats only if the answer trims and upper-cases to "Y".
        // End of input gives null, which also ends it. Choice 0 returns without this prompt.
        do
        {
            Console.WriteLine("Menu:");
            Console.WriteLine("1. RAM Capacity");
            Console.WriteLine("2. OS Information");
            Console.WriteLine("3. Kernel Information");
            Console.WriteLine("4. MBR Information");
            Console.WriteLine("5. Start System Debug");
            Console.WriteLine("6. System Binaries");
            Console.WriteLine("7. Save Information to File");
            Console.WriteLine("0. Exit");
            Console.Write("Enter your choice: ");

            string input = Console.ReadLine();
            int choice;

            if (int.TryParse(input, out choice))
            {
                switch (choice)
                {
                    case 1:
                        DisplayRAMInfo();
                        break;
                    case 2:
                        DisplayOSInfo();
                        break;
                    case 3:
                        DisplayKernelInfo();
                        break;
                    case 4:
                        DisplayMBRInfo();
                        break;
                    case 5:
                        StartSystemDebug();
                        break;
                    case 6:
                        SystemBinaries();
                        break;
                    case 7:
                        SaveToFile();
                        break;
                    case 0:
                        Console.WriteLine("Exiting...");
                        return;
                    default:
                        Console.WriteLine("Invalid choice. Please enter a valid option.");
                        break;
                }
            }
            else
            {
                Console.WriteLine("Invalid input. Please enter a valid option.");
            }

            Console.Write("Do you want to continue? (Y/N): ");
        } while (Console.ReadLine()?.Trim().ToUpper() == "Y");
    }

    struct RAMInfo
    {
        public double TotalCapacity;
        public double RemainingCapacity;
    }

    struct OSInfo
    {
        public string Name;
        public string Version;
    }

    struct MBRInfo
    {
        public string Version;
    }

    struct KernelInfo
    {
        public string Version;
        public string DriverInfo;
    }

    /// <summary>
    /// Remaining is drawn between 2 and the total. With a total of 16 and a draw of 0.5, remaining
    /// is 2 + 0.5 × 14 = 9.
    /// </summary>
    static RAMInfo GetRAMInfo()
    {
        // The struct local is only usable once every field is assigned, so a new field must also
        // be set here.
        RAMInfo ramInfo;
        ramInfo.TotalCapacity = GetRandomValue(8, 32);
        ramInfo.RemainingCapacity = GetRandomValue(2, ramInfo.TotalCapacity);
        return ramInfo;
    }

    static OSInfo GetOSInfo()
    {
        OSInfo osInfo;
        osInfo.Name = "Windows";
        // The version lies in [7, 10) and is rounded to one decimal. A draw of 0.5 gives 8.5, and
        // values near 10 round to "10.0".
        osInfo.Version = GetRandomValue(7, 10).ToString("F1");
        return osInfo;
    }

    static MBRInfo GetMBRInfo()
    {
        MBRInfo mbrInfo;
        mbrInfo.Version = GetRandomValue(1, 3).ToString("F1");
        return mbrInfo;
    }

    static double GetRandomValue(double minValue, double maxValue)
    {
        Random rand = new Random();
        // The result scales NextDouble's [0, 1) onto [minValue, maxValue). maxValue itself is
        // never returned.
        return rand.NextDouble() * (maxValue - minValue) + minValue;
    }

    static KernelInfo GetKernelInfo()
    {
        KernelInfo kernelInfo;
        kernelInfo.Version = "5.10";
        kernelInfo.DriverInfo = "Driver XYZ";
        return kernelInfo;
    }

    static void DisplayRAMInfo()
    {
        RAMInfo ramInfo = GetRAMInfo();
        // Doubles are printed unrounded, so many decimal digits can appear.
        Console.WriteLine($"Total RAM Capacity: {ramInfo.TotalCapacity} GB");
        Console.WriteLine($"Remaining RAM Capacity: {ramInfo.RemainingCapacity} GB");
    }

    static void SaveToFile()
    {
        Console.WriteLine("Saving information to file...");

        RAMInfo ramInfo = GetRAMInfo();
        OSInfo osInfo = GetOSInfo();
        KernelInfo kernelInfo = GetKernelInfo();
        MBRInfo mbrInfo = GetMBRInfo();

        string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        // File.WriteAllText replaces any existing Information.txt instead of appending.
        string filePath = Path.Combine(desktopPath, "Information.txt");

        // Obfuscate the data
        StringBuilder sb = new StringBuilder();
        sb.AppendLine($"Total RAM Capacity: {ramInfo.TotalCapacity} GB");
        sb.AppendLine($"Remaining RAM Capacity: {ramInfo.RemainingCapacity} GB");
        sb.AppendLine("Operating System: " + osInfo.Name);
        sb.AppendLine("OS Version: " + osInfo.Version);
        sb.AppendLine("Kernel Version: " + kernelInfo.Version);
        sb.AppendLine("Kernel Driver Info: " + kernelInfo.DriverInfo);
        sb.AppendLine("MBR Version: " + mbrInfo.Version);

        File.WriteAllText(filePath, Encrypt(sb.ToString()));
    }

    /// <summary>
    /// XOR with the same constant undoes itself, so running Encrypt again on the text read back
    /// restores the report. Line breaks are transformed too, so the file holds no readable lines.
    /// </summary>
    static string Encrypt(string input)
    {
        // Apply a simple obfuscation technique by XOR-ing each character with a constant value
        char[] charArray = new char[input.Length];

        for (int i = 0; i < input.Length; i++)
        {
            charArray[i] = (char)(input[i] ^ 0x7f);
        }

        return new string(charArray);
    }

    static void DisplayOSInfo()
    {
        OSInfo osInfo = GetOSInfo();
        Console.WriteLine("Operating System: " + osInfo.Name);
        Console.WriteLine("OS Version: " + osInfo.Version);
    }

    static void DisplayKernelInfo()
    {
        KernelInfo kernelInfo = GetKernelInfo();
        Console.WriteLine("Kernel Version: " + kernelInfo.Version);
        Console.WriteLine("Kernel Driver Info: " + kernelInfo.DriverInfo);
    }

    static void DisplayMBRInfo()
    {
        MBRInfo mbrInfo = GetMBRInfo();
        Console.WriteLine("MBR Version: " + mbrInfo.Version);
    }

    static void SystemBinaries()
    {
        Console.WriteLine("Warning: This function exposes sensitive binary data. Do not share this information with anyone.");

        Random rand = new Random();
        byte[] binaryData = new byte[64];

        // BitConverter.ToString prints each byte as two hex digits joined by hyphens. For 64 bytes
        // that gives 64 × 2 + 63 = 191 characters.
        rand.NextBytes(binaryData);

        Console.WriteLine("System binary information:");
        Console.WriteLine(BitConverter.ToString(binaryData));
    }

    static void StartSystemDebug()
    {
        Console.WriteLine("Starting System Debug...");
        DisplayLoadingAnimation(3);

        Random rand = new Random();
        string[] debugMessages =
        {
            "Error in Module A",
            "Event: System Startup",
            "Log: Application closed unexpectedly"
        };

        // Next with the array length returns 0 to 2, so every index is valid.
        int randomIndex = rand.Next(debugMessages.Length);
        Console.WriteLine("Generated random debug information: " + debugMessages[randomIndex]);
    }

    static void DisplayLoadingAnimation(int seconds)
    {
        Console.Write("Loading");

        // Two dots per second at 500 ms each, so 3 seconds prints six dots. A zero or negative
        // count prints none and does not wait.
        for (int i = 0; i < seconds * 2; i++)
        {
            Console.Write(".");
            Thread.Sleep(500);
        }

        Console.WriteLine();
    }
}
