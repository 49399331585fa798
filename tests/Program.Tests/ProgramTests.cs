/*
 * Runs the console program's entry point through reflection, feeding each test a scripted menu
 * session on standard input and checking the captured standard output with substring and
 * regular-expression assertions. Run swaps the process-wide Console streams, so all tests share
 * that global state, and Number pulls one numeric field out of the captured text. Every script
 * ends with N at the continue prompt, which the tests rely on to stop the menu loop.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// Loaded once by name; its EntryPoint is the program's Main.
    /// </summary>
    static readonly Assembly ProgramAssembly = Assembly.Load("Program");

    static string Run(string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        // Passing null arguments only works if the entry point takes no parameters; the redirected
        // streams are left in place afterwards.
        ProgramAssembly.EntryPoint.Invoke(null, null);
        return output.ToString();
    }

    /// <summary>
    /// Reads capture group 1; if the pattern does not match, the empty group makes double.Parse
    /// throw and the test fails.
    /// </summary>
    static double Number(string output, string pattern) =>
        double.Parse(Regex.Match(output, pattern).Groups[1].Value);

    [Fact]
    public void RamCapacityShowsTotalAndLowerRemaining()
    {
        string output = Run("1\nN\n");
        double total = Number(output, @"Total RAM Capacity: (\S+) GB");
        double remaining = Number(output, @"Remaining RAM Capacity: (\S+) GB");
        // The values are not fixed, so only bounds are checked: total must be at least 8 and below
        // 32, and remaining strictly below total.
        Assert.True(total >= 8 && total < 32);
        Assert.True(remaining < total);
    }

    [Fact]
    public void OsInformationShowsWindowsAndVersion()
    {
        string output = Run("2\nN\n");
        Assert.Contains("Operating System: Windows", output);
        Assert.InRange(Number(output, @"OS Version: (\S+)"), 7.0, 10.0);
    }

    [Fact]
    public void KernelInformationShowsVersionAndDriver()
    {
        string output = Run("3\nN\n");
        Assert.Contains("Kernel Version: 5.10", output);
        Assert.Contains("Kernel Driver Info: Driver XYZ", output);
    }

    [Fact]
    public void MbrInformationShowsVersion()
    {
        Assert.InRange(Number(Run("4\nN\n"), @"MBR Version: (\S+)"), 1.0, 3.0);
    }

    [Fact]
    public void SystemDebugLoadsThenShowsAMessage()
    {
        string output = Run("5\nN\n");
        Assert.Matches(@"Loading\.{6}\r?\nGenerated random debug information: (Error in Module A|Event: System Startup|Log: Application closed unexpectedly)", output);
    }

    [Fact]
    public void SystemBinariesShowsWarningAnd64HexBytes()
    {
        string output = Run("6\nN\n");
        Assert.Contains("Warning: This function exposes sensitive binary data.", output);
        // One hex pair plus 63 hyphen-prefixed pairs makes 64 bytes, 191 characters in all.
        Assert.Matches(@"System binary information:\r?\n[0-9A-F]{2}(-[0-9A-F]{2}){63}\r?\n", output);
    }

    [Fact]
    public void SaveWritesObfuscatedInformationToDesktop()
    {
        // Points HOME at a fresh temp directory with a Desktop folder, so the test expects the
        // save to land there.
        string home = Directory.CreateTempSubdirectory().FullName;
        string oldHome = Environment.GetEnvironmentVariable("HOME");
        Directory.CreateDirectory(Path.Combine(home, "Desktop"));
        Environment.SetEnvironmentVariable("HOME", home);
        try
        {
            Assert.Contains("Saving information to file...", Run("7\nN\n"));
        }
        finally
        {
            // Restored even if Run throws, so later tests see the original HOME.
            Environment.SetEnvironmentVariable("HOME", oldHome);
        }
        string saved = File.ReadAllText(Path.Combine(home, "Desktop", "Information.txt"));
        MethodInfo encrypt = ProgramAssembly.GetType("Program").GetMethod("Encrypt", BindingFlags.NonPublic | BindingFlags.Static);
        // Passes only if applying the private Encrypt to the saved text yields the readable report
        // again.
        string text = (string)encrypt.Invoke(null, new object[] { saved });
        Assert.DoesNotContain("Operating System", saved);
        Assert.Matches(@"^Total RAM Capacity: \S+ GB\r?\nRemaining RAM Capacity: \S+ GB\r?\nOperating System: Windows\r?\nOS Version: \S+\r?\n"
            + @"Kernel Version: 5\.10\r?\nKernel Driver Info: Driver XYZ\r?\nMBR Version: \S+\r?\n$", text);
    }

    [Fact]
    public void ExitPrintsExitingAndEnds()
    {
        string output = Run("0\nN\n");
        Assert.Contains("Exiting...", output);
        // One "Menu:" means choice 0 ended the program without showing the menu again.
        Assert.Single(Regex.Matches(output, "Menu:"));
    }

    [Fact]
    public void InvalidChoiceThenYShowsMenuAgain()
    {
        string output = Run("9\nY\n3\nN\n");
        // After Y the menu is printed right after the prompt, with no line break between them.
        Assert.Matches(@"Invalid choice\. Please enter a valid option\.\r?\nDo you want to continue\? \(Y/N\): Menu:", output);
        Assert.Contains("Kernel Version: 5.10", output);
    }

    [Fact]
    public void NonNumericInputAsksToContinue()
    {
        string output = Run("abc\nY\n3\nN\n");
        Assert.Matches(@"Invalid input\. Please enter a valid option\.\r?\nDo you want to continue\? \(Y/N\): Menu:", output);
        Assert.Contains("Kernel Version: 5.10", output);
    }
}
