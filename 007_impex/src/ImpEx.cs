/*
 * Routes one command-line run to an export, import, table import or database clear from ImportExp.
 * Main checks the argument count and picks the operation from the first argument, ignoring case.
 * It reads named values from the arguments through ExtractParam and hands them to a new Export or
 * Import object. The returned integer code goes to trace output, and any exception is caught and
 * its message printed to the console.
 */
using System;
using System.Diagnostics;
using System.Text;
using ImportExp;

namespace impex
{
    internal class ImpEx
    {
        // Extracts the relevant parameter value from the 
        // supplied set of arguments. 
        private static string ExtractParam(string paramName, string[] args)
        {
            // Scans arguments in order and returns the text after the first one starting with
            // paramName, ignoring case. For example, "/SOURCEFOLDER=C:\data" with "/sourceFolder="
            // gives "C:\data"; if nothing matches, an empty string is passed on.
            foreach (string elem in args)
            {
                if (elem.ToLower().StartsWith(paramName.ToLower()))
                {
                    // Case does not change the prefix length, so cutting paramName.Length
                    // characters removes exactly the matched prefix.
                    return elem.Substring(paramName.Length);
                }
            }
            return "";
        }

        [STAThread]
        private static void Main(string[] args)
        {
            int nErrorCode = 0;

            if (args.Length > 3) // At most 3 parameters expected.
            {
                StringBuilder sb = new StringBuilder();

                foreach (string param in args)
                {
                    sb.Append(param + ",");
                }

                // Trim strips the comma appended after the last argument, so a,b,c,d is shown as
                // "a,b,c,d".
                Trace.WriteLine("\nInvalid parameters. (" + sb.ToString().Trim(",".ToCharArray()) + ")\n");
                Trace.WriteLine("Usage:");
                Trace.WriteLine("\timpex.exe /export /sourceFolder=<SourceFolder> /destinationFile=<DestinationFile>");
                Trace.WriteLine("\timpex.exe /import /sourceFile=<SourceFile> /destinationFolder=<DestinationFolder>");
                Trace.WriteLine("\timpex.exe /importTables /SourceFolder=<SourceFolder> /destinationFolder=<DestinationFolder>");
                Trace.WriteLine("\timpex.exe /clearDatabase /destinationFolder=<DestinationFolder>");

                return;
            }

            try
            {
                // Parse command line
                switch (args[0].ToLower())
                {
                    // The command is lowered first, so /Export or /EXPORT land here; an unknown
                    // command matches no case and the run ends silently.
                    case "/export":
                        string sSourceFolder = ExtractParam("/sourceFolder=", args);
                        string sDestination = ExtractParam("/destinationFile=", args);

                        Trace.WriteLine("ExportData " + sSourceFolder + " " + sDestination);
                        Export viexp = new Export();
                        nErrorCode = viexp.ExportData(sSourceFolder, sDestination);
                        Trace.WriteLine("Export done. Error Code: " + nErrorCode.ToString());

                        break;
                    case "/import":
                        string sSourceFile = ExtractParam("/sourceFile=", args);
                        string sDestinationFolder = ExtractParam("/destinationFolder=", args);

                        Trace.WriteLine("ImportData " + sSourceFile + " " + sDestinationFolder);
                        Import vimp = new Import();
                        nErrorCode = vimp.ImportData(sSourceFile, sDestinationFolder);
                        Trace.WriteLine("Import done. Error Code: " + nErrorCode.ToString());

                        break;
                    case "/importtables":
                        string sSourceFolder2 = ExtractParam("/sourceFolder=", args);
                        string sDestinationFolder2 = ExtractParam("/destinationFolder=", args);

                        Trace.WriteLine("ImportTables " + sSourceFolder2 + " " + sDestinationFolder2);
                        Import vimp2 = new Import();
                        nErrorCode = vimp2.ImportTables(sSourceFolder2, sDestinationFolder2);
                        Trace.WriteLine("ImportTables done. Error Code: " + nErrorCode.ToString());
                        break;
                    // Only the destination folder is read for this command.
                    case "/cleardatabase":
                        string sDestinationFolder3 = ExtractParam("/destinationFolder=", args);

                        Trace.WriteLine("Clear database " + sDestinationFolder3);
                        Import vimp3 = new Import();
                        nErrorCode = vimp3.ClearDatabase(sDestinationFolder3);
                        Trace.WriteLine("Clear database done. Error Code: " + nErrorCode.ToString());
                        break;
                }

            }
            catch (Exception e)
            {
                // Exceptions end here, including the one from args[0] when no argument is given;
                // this message goes to the console rather than trace.
                Console.WriteLine("An exception occurred: {0}", e.Message);
            }
        }
    }
}
