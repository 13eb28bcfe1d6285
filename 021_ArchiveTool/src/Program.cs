/*
 * Command-line entry that either packs a directory into an archive file (-a) or extracts an
 * archive file into a directory (-u), hands the work to ArchiveManager, and turns the outcome into
 * an exit code of 0 or -1.
 */
using System;
using System.IO;
using CommonTools.IO;

namespace ArchiveTool
{
    class Program
    {
        static int Main(string[] args)
        {
            string op = null;
            int statusValue = 0;

            // Exactly three arguments are required; any other count sets the operation to "?",
            // which matches neither branch and falls through to the usage text.
            if (args.Length != 3)
            {
                op = "?";
            } 
            else
            {
                op = args[0];
            }
            
            if (op == "-a")
            {
                if (Directory.Exists(args[1]))
                {   
                    try
                    {
                        ArchiveManager.Archive(args[1], args[2]);
                        statusValue = 0;
                    }
                    catch (Exception)
                    {
                        // Any exception from Archive is caught silently, so the failure shows only
                        // in the exit code.
                        statusValue = -1;
                    }
                }
                else
                {
                    System.Console.WriteLine("Directory " + args[1] + " does not exists (or is not a directory)");
                    statusValue = -1;
                }
            }
            else if (op == "-u")
            {
                if (File.Exists(args[1]))
                {
                    try
                    {
                        ArchiveManager.Unarchive(args[1], args[2]);
                        statusValue = 0;
                    }
                    catch (SystemException)
                    {
                        // Only SystemException is caught here, so other exception types from
                        // Unarchive propagate out of Main.
                        statusValue = -1;
                    }
                }
                else
                {
                    Console.WriteLine("File " + args[1] + " does not exists (or is not a file)");
                    statusValue = -1;
                }
            }
            else
            {
                Console.WriteLine(
                    "ArchiveTool\n"+
                    "  Usage: ArchiveTool operation\n" +
                    "Operation Options: (only one permitted)\n" +
                    "  -u archivefile targetdir : Extract files from Archive\n" +
                    "  -a sourcedir archivefile : Create Archive file\n");

                    // Printing usage also counts as failure.
                    statusValue = -1;
            }

            return (int) statusValue;
        }
    }
}
