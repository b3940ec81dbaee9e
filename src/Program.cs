/*
 * Finds the zero-length files directly inside one directory and, depending on command-line
 * switches, lists them in an export file, moves them to another directory or deletes them, and
 * records each step in a log file. Main runs in a fixed order. It first checks license acceptance
 * through RegistryTools and the frmEULA dialog. It then validates the first two arguments by
 * position and collects switch flags and their positions. Per-switch checks follow, and these open
 * the export and log writers. Last come the scan, the footers and the closing of the writers. The
 * two StreamWriters are shared by all later steps, and the scan's error paths close them before
 * exiting so their buffered text reaches disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ZeroByteHandler
{
    class Program
    {
        /// <summary>
        /// Exits with code -1 on every error, on a declined license and after printing help. A
        /// normal run returns from Main, which gives exit code 0.
        /// </summary>
        static void Main(string[] args)
        {
            // Stays empty only during the argument checks; every path that continues sets it
            // either to "." or to args[0].
            string SourceDirectory = "";

            Console.WriteLine();
            Console.WriteLine("ZeroByteHandler v1.0 - Handles zero-byte files");
            Console.WriteLine("Copyright (C) 2014 Sam Sample");
            Console.WriteLine("Sample Utilities - www.sampleutilities.example/tools");

            // If EULA has not been accepted, display EULA
            string strVal;

            // GetRegistryKey opens or creates the app's subkey under HKCU\Software and returns the
            // default "False" when the value is missing, so a first run always shows the dialog.
            // ToString turns the stored object back into text for the comparison below.
            strVal = RegistryTools.GetRegistryKey("Sample Utilities\\Zero Byte Handler", "EULAAccepted", "False").ToString();

            // The comparison is exact and case-sensitive, so any stored text other than "True"
            // brings the dialog back.
            if (strVal != "True")
            {
                frmEULA frmEULA = new frmEULA();
                // ShowDialog blocks until the form closes. The Decline button never returns here,
                // because its handler ends the process itself.
                frmEULA.ShowDialog();

                // boolUserAccepted is a static field, read through the type even though a local
                // shares its name; Accept sets it before closing. The else branch is reached when
                // the window closes some other way, such as its close box.
                if (frmEULA.boolUserAccepted == true)
                {
                    // Stored as the string "True" so it matches the text comparison above on later
                    // runs.
                    RegistryTools.SaveRegistryKey("Sample Utilities\\Zero Byte Handler", "EULAAccepted", "True");
                }
                else
                {
                    Console.WriteLine();
                    Console.WriteLine("EULA declined.");
                    Environment.Exit(-1);
                }
            }

            // Check for command-line arguments
            if (args.Length == 0)
            {
                Console.WriteLine();
                Console.WriteLine("Warning: Source directory not specified. Using local directory by default:" + Environment.NewLine + Environment.CurrentDirectory);
                // DirectoryInfo later resolves "." against the current directory, and the export
                // header prints the full current directory in this case.
                SourceDirectory = ".";
            }
            else
            {
                // Help is recognised only as the first argument. As the second argument "/?" is
                // rejected as an invalid switch, and as a switch value it is rejected as a missing
                // value.
                if (args[0].Equals("/?"))
                {
                    Console.WriteLine();
                    Console.WriteLine("ZeroByteHandler allows the user to handle zero-byte files either by deleting them, or moving them, or just storing them into a text file.");
                    Console.WriteLine();
                    Console.WriteLine("Usage: ZeroByteHandler [SourceDir] [/D] [/Q] [/E [FullPathFileName]] [/M [DestinationDir]] [/L [LogFileName]]");
                    Console.WriteLine("/D Deletes the zero-byte files.");
                    Console.WriteLine("/Q Quiet mode, does not ask if ok to delete or overwrite files.");
                    Console.WriteLine("/E Exports zero-byte files list into specified file.");
                    Console.WriteLine("/M Moves zero-byte files into destination directory.");
                    Console.WriteLine("/L Logs all actions into specified file.");
                    Console.WriteLine();
                    Console.WriteLine();
                    Console.WriteLine("Examples:");
                    Console.WriteLine();
                    Console.WriteLine("Move zero-byte files to a folder:");
                    Console.WriteLine("ZeroByteHandler c:\\TestFolder /M c:\\EmptyFiles");
                    Console.WriteLine();
                    Console.WriteLine("Delete all zero-byte files in the specified directory:");
                    Console.WriteLine("ZeroByteHandler c:\\TestFolder /D");
                    Console.WriteLine();
                    Console.WriteLine("Export zero-byte files list in file:");
                    Console.WriteLine("ZeroByteHandler c:\\TestFolder /E FilesList.txt");
                    Environment.Exit(-1);
                }

                string userEnteredValue;

                // No switch is being used, therefore initial value
                // should be source directory
                userEnteredValue = args[0];

                // Switch matching here and below is exact and case-sensitive, so "/d" is not a
                // switch and would be taken as a directory path.
                if ((userEnteredValue.Equals("/D")) ||
                    (userEnteredValue.Equals("/Q")) ||
                    (userEnteredValue.Equals("/E")) ||
                    (userEnteredValue.Equals("/M")) ||
                    (userEnteredValue.Equals("/L")))
                {
                    Console.WriteLine();
                    Console.WriteLine("Error: You need to specify the source directory prior to using any switches.");
                    Console.WriteLine();
                    Console.WriteLine("Run \"ZeroByteHandler /?\" for more info on the supported syntax.");
                    Environment.Exit(-1);
                }
                else
                {
                    SourceDirectory = args[0];

                    // If specified source directory does not exist, exit
                    if (!Directory.Exists(SourceDirectory))
                    {
                        Console.WriteLine();
                        Console.WriteLine("Error: The specified directory does not exist.");
                        Environment.Exit(-1);
                    }

                    // If there are more parameters, check for validity
                    // Parameter can only be /D or /Q or /E or /M or /L otherwise throw error
                    if (args.Length > 1)
                    {
                        // Only the second argument is checked here. Later arguments are not
                        // validated, so an extra word after a switch, as in "C:\T /D extra",
                        // matches nothing in the loop below and is ignored.
                        userEnteredValue = args[1];

                        if ((!userEnteredValue.Equals("/D")) &&
                            (!userEnteredValue.Equals("/Q")) &&
                            (!userEnteredValue.Equals("/E")) &&
                            (!userEnteredValue.Equals("/M")) &&
                            (!userEnteredValue.Equals("/L")))
                        {
                            Console.WriteLine();
                            Console.WriteLine("Error: Invalid switch specified.");
                            Console.WriteLine();
                            Console.WriteLine("Run \"ZeroByteHandler /?\" for more info on the supported syntax.");
                            Environment.Exit(-1);
                        }
                    }
                }
            }

            Console.WriteLine();
            // Each switch sets a flag. /E, /M and /L also remember their index so their value can
            // be read from the following argument.
            Boolean boolDelete = false;
            Boolean boolQuiet = false;
            Boolean boolExportFile = false;
            // 0 is only a default: args[0] is always the source directory by this point, so a
            // recorded switch position is at least 1.
            int iExportFileSwitchPos = 0;
            Boolean boolMoveFile = false;
            int iMoveFileSwitchPos = 0;
            Boolean boolLogFile = false;
            int iLogFileSwitchPos = 0;

            // Get user's desired preferences
            for (int loopcounter = 0; loopcounter < args.Length; loopcounter++)
            {
                // Arguments that are not switch strings, such as the source directory and switch
                // values, match no case and fall through. If a switch is repeated, its last index
                // is kept.
                switch (args[loopcounter])
                {
                    case "/D":
                        {
                            boolDelete = true;
                            break;
                        }

                    case "/Q":
                        {
                            boolQuiet = true;
                            break;
                        }

                    case "/E":
                        {
                            boolExportFile = true;
                            iExportFileSwitchPos = loopcounter;
                            break;
                        }

                    case "/M":
                        {
                            boolMoveFile = true;
                            iMoveFileSwitchPos = loopcounter;
                            break;
                        }

                    case "/L":
                        {
                            boolLogFile = true;
                            iLogFileSwitchPos = loopcounter;
                            break;
                        }
                }
            }

            // General Checks - START
            string szUserEnteredValue;
            // szDirectory and szFile keep their values after the checks: the scan uses szDirectory
            // as the move target, and the final message prints szFile.
            string szDirectory = "";
            string szFile = "";
            string szLogFile = "";
            // Set only for zero-length files that are neither the run's export file nor its log
            // file; it decides whether the final "none found" message appears.
            Boolean boolZeroBytesFilesExist = false;

            // If /M is used, check if destination
            // directory has been specified
            if (boolMoveFile == true)
            {
                // Make sure /D is not used
                if (boolDelete == true)
                {
                    Console.WriteLine("Cannot use /D and /M switches simultaneously.");
                    Console.WriteLine();
                    Console.WriteLine("Run \"ZeroByteHandler /?\" for more info on the supported syntax.");
                    Environment.Exit(-1);
                }

                try
                {
                    // The value is the argument right after /M. If /M is last, reading args throws
                    // IndexOutOfRangeException, which is caught below. For example, "C:\T /M" has
                    // two arguments and asks for index 2.
                    szDirectory = args[iMoveFileSwitchPos + 1];

                    // A switch in the value position means the directory was left out, as in "C:\T
                    // /M /Q".
                    if ((szDirectory.Equals("/D")) ||
                        (szDirectory.Equals("/Q")) ||
                        (szDirectory.Equals("/E")) ||
                        (szDirectory.Equals("/M")) ||
                        (szDirectory.Equals("/L")) ||
                        (szDirectory.Equals("/?")))
                    {
                        Console.WriteLine("Error: Directory not specified for switch /M");
                        Console.WriteLine();
                        Console.WriteLine("Run \"ZeroByteHandler /?\" for more info on the supported syntax.");
                        Environment.Exit(-1);
                    }

                    // The destination must already exist; nothing in this program creates it.
                    if (!Directory.Exists(szDirectory))
                    {
                        Console.WriteLine("Error: The specified directory does not exist.");
                        Environment.Exit(-1);
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine("Syntax error. You need to specify a directory after the /M switch.");
                    Environment.Exit(-1);
                }
            }

            // Make sure /D and /M are not used together
            if (boolDelete == true)
            {
                if (boolMoveFile == true)
                {
                    Console.WriteLine("Cannot use /D and /M switches simultaneously.");
                    Console.WriteLine();
                    Console.WriteLine("Run \"ZeroByteHandler /?\" for more info on the supported syntax.");
                    Environment.Exit(-1);
                }
            }

            // If /E is used, check that full file name has been specified
            StreamWriter oFile = null;
            string szStrToExcludeFromExportFile = "";
            if (boolExportFile == true)
            {
                try
                {
                    // Same positional rule as /M: the value is the next argument, and a missing
                    // one throws into the catch below.
                    szFile = args[iExportFileSwitchPos + 1];

                    if ((szFile.Equals("/D")) ||
                        (szFile.Equals("/Q")) ||
                        (szFile.Equals("/E")) ||
                        (szFile.Equals("/M")) ||
                        (szFile.Equals("/L")) ||
                        (szFile.Equals("/?")))
                    {
                        Console.WriteLine("Error: Full file name not specified for switch /E.");
                        Console.WriteLine();
                        Console.WriteLine("Run \"ZeroByteHandler /?\" for more info on the supported syntax.");
                        Environment.Exit(-1);
                    }

                    //otherwise
                    oFile = new System.IO.StreamWriter(szFile);

                    // Make a note that the exported file's name should 
                    // be excluded from being moved/deleted/logged
                    // when it's in the source directory
                    // so we don't show it as a zero-byte file found
                    szStrToExcludeFromExportFile = Path.GetFullPath(szFile);


                    // Write header to exported file
                    oFile.WriteLine("ZeroByteHandler v1.0");
                    oFile.WriteLine("---------------------");

                    // The "." default is replaced by the absolute current directory. A given path
                    // is written as typed, whether relative or not.
                    if (SourceDirectory.Equals("."))
                    {
                        oFile.WriteLine("Source directory is: " + Directory.GetCurrentDirectory());
                    }
                    else
                    {
                        oFile.WriteLine("Source directory is: " + SourceDirectory);
                    }

                    oFile.WriteLine();
                }
                catch (Exception)
                {
                    // Any exception in the try lands here with the same message, including a
                    // missing argument and a StreamWriter that cannot create or open the file.
                    Console.WriteLine("Error: Full file name not specified for switch /E.");
                    Console.WriteLine();
                    Console.WriteLine("Run \"ZeroByteHandler /?\" for more info on the supported syntax.");
                    Environment.Exit(-1);
                }
            }

            // If /L is used, check that full file name has been specified
            System.IO.StreamWriter oLogFile = null;
            // Absolute log path, compared with each FileInfo.FullName during the scan in the same
            // way as the export path.
            string szLogFileName = "";
            if (boolLogFile == true)
            {
                try
                {
                    // Read positionally like the /M and /E values; if /L is the last argument,
                    // indexing throws into the catch below.
                    szLogFile = args[iLogFileSwitchPos + 1];

                    if ((szLogFile.Equals("/D")) ||
                        (szLogFile.Equals("/Q")) ||
                        (szLogFile.Equals("/E")) ||
                        (szLogFile.Equals("/M")) ||
                        (szLogFile.Equals("/L")) ||
                        (szLogFile.Equals("/?")))
                    {
                        Console.WriteLine("Error: Log file not specified for switch /L.");
                        Console.WriteLine();
                        Console.WriteLine("Run \"ZeroByteHandler /?\" for more info on the supported syntax.");
                        Environment.Exit(-1);
                    }

                    //otherwise
                    oLogFile = new System.IO.StreamWriter(szLogFile);

                    // Make a note that the log file's name should 
                    // be excluded from being moved/deleted/logged
                    // when it's in the source directory
                    // so we don't show it as a zero-byte file found
                    szLogFileName = Path.GetFullPath(szLogFile);

                    // Write header to log file
                    oLogFile.WriteLine("ZeroByteHandler v1.0 - Handles zero-byte files");
                    oLogFile.WriteLine("Copyright (C) 2014 Sam Sample");
                    oLogFile.WriteLine("Sample Utilities - www.sampleutilities.example/tools");
                    oLogFile.WriteLine();
                    oLogFile.WriteLine("User command:");
                    // Records the raw command line so the log shows exactly which switches and
                    // values were used.
                    oLogFile.WriteLine(Environment.CommandLine);
                    oLogFile.WriteLine();
                    oLogFile.WriteLine("--");
                    // The start and end markers bracket the run; DateTime.Now.ToString formats the
                    // time in the current culture.
                    oLogFile.WriteLine("--Start time: " + DateTime.Now.ToString());
                    oLogFile.WriteLine("--");
                    oLogFile.WriteLine();

                }
                catch (Exception)
                {
                    Console.WriteLine("Error: Log file not specified for switch /L.");
                    // Also reached when the log file cannot be created, because every exception in
                    // the try comes here.
                    Environment.Exit(-1);
                }
            }

            // General Checks - END
            DirectoryInfo dinfo = new DirectoryInfo(SourceDirectory);
            // Works as the "heading written" flag for the export list. It is false until the first
            // name is exported, and at the end it chooses between the export footer and the "none
            // found" note.
            Boolean OkToExportFiles = false;

            // Read all files in directory, checking for zero byte files
            foreach (FileInfo f in dinfo.GetFiles())
            {
                // The export and log writers buffer their output until Close, so either file can
                // still show length 0 on disk during the scan if it sits in the source directory.
                // The exclusion below matches the full path, so only the export or log file itself
                // is skipped.
                if (f.Length == 0)
                {
                    // We should not include exported file or logged file
                    // if the files are in the source directory
                    if ((!f.FullName.Equals(szLogFileName)) && (!f.FullName.Equals(szStrToExcludeFromExportFile)))
                    {
                        // Set this to true so we know that we found zero byte files
                        // and can return appropriate messages to the user
                        boolZeroBytesFilesExist = true;

                        // GetFiles lists only files directly in the source directory, not in
                        // subdirectories. Each found file then goes through export, then move,
                        // then delete. Since /D and /M cannot both be set, at most one of the last
                        // two acts.
                        Console.WriteLine("Zero-byte file found: {0}", f.Name);
                        if (boolLogFile == true)
                        {
                            oLogFile.WriteLine("Zero-byte file found: {0}", f.Name);
                        }

                        // File needs to be exported - Start
                        if (boolExportFile == true)
                        {
                            if (OkToExportFiles == false)
                            {
                                // The list heading is written once, just before the first exported
                                // name.
                                oFile.WriteLine("Zero-byte files found:");
                            }

                            Console.WriteLine("-->Exporting zero-byte file name: {0}", f.Name);
                            if (boolLogFile == true)
                            {
                                oLogFile.WriteLine("-->Exporting zero-byte file name: {0}", f.Name);
                            }

                            // Only the bare file name is exported, not its directory. It is
                            // written before any move or delete, so a file the user then declines
                            // to move is still listed.
                            oFile.WriteLine(f.Name);

                            // Indicate that we're able to export files
                            OkToExportFiles = true;
                        }
                        // File needs to be exported - End

                        // Move the zero-byte files - Start
                        // Move the file - Start
                        if (boolMoveFile == true)
                        {
                            // Keeps the source file name, so a.txt goes to the destination
                            // directory as a.txt.
                            string szDestinationFileName = System.IO.Path.Combine(szDirectory, f.Name);

                            // File already exists. Need to delete it.
                            if (System.IO.File.Exists(szDestinationFileName))
                            {
                                // The two-argument File.Move throws if the target exists, so the
                                // existing file is deleted first: at once under /Q, or after a Y
                                // answer.
                                if (boolQuiet == true)
                                {
                                    Console.WriteLine("-->File {0} already exists. Quiet Mode (/Q) is enabled: overwriting file.", szDestinationFileName);
                                    if (boolLogFile == true)
                                    {
                                        oLogFile.WriteLine("-->File {0} already exists. Quiet Mode (/Q) is enabled: overwriting file.", szDestinationFileName);
                                    }

                                    // Deleting already-existing file
                                    try
                                    {
                                        System.IO.File.Delete(szDestinationFileName);
                                    }
                                    catch (Exception)
                                    {
                                        Console.WriteLine("Error overwriting existing file.");
                                        if (boolLogFile == true)
                                        {
                                            oLogFile.WriteLine("Error overwriting existing file.");
                                            // Writers are closed before Environment.Exit so
                                            // buffered log and export text is flushed to disk; the
                                            // other failure exits below do the same.
                                            oLogFile.Close();
                                        }
                                        if (boolExportFile == true)
                                        {
                                            oFile.Close();
                                        }
                                        Environment.Exit(-1);
                                    }
                                }
                                else
                                {
                                    Console.Write("-->File {0} already exists. Overwrite file (Y/N)? ", szDestinationFileName);
                                    if (boolLogFile == true)
                                    {
                                        oLogFile.WriteLine("-->File {0} already exists. Overwrite file (Y/N)? ", szDestinationFileName);
                                    }
                                    // ReadLine returns null at end of input; that becomes an empty
                                    // string and counts as No.
                                    szUserEnteredValue = Console.ReadLine() ?? "";

                                    // ToUpper lets "y" count as Yes. Any other answer, including
                                    // an empty line, skips the file.
                                    if (szUserEnteredValue.ToUpper().Equals("Y"))
                                    {
                                        // Deleting already-existing file
                                        try
                                        {
                                            System.IO.File.Delete(szDestinationFileName);
                                        }
                                        catch (Exception)
                                        {
                                            Console.WriteLine("Error overwriting existing file.");
                                            if (boolLogFile == true)
                                            {
                                                oLogFile.WriteLine("Error overwriting existing file.");
                                                oLogFile.Close();
                                            }
                                            if (boolExportFile == true)
                                            {
                                                oFile.Close();
                                            }
                                            Environment.Exit(-1);
                                        }
                                        if (boolLogFile == true)
                                        {
                                            oLogFile.WriteLine("-->User input: Y");
                                        }
                                    }
                                    else
                                    {
                                        Console.WriteLine();
                                        if (boolLogFile == true)
                                        {
                                            oLogFile.WriteLine("-->User input: N");
                                            oLogFile.WriteLine();
                                        }
                                        // Goes straight to the next file and leaves this one in
                                        // place; the rest of the loop body does not run for it.
                                        continue;
                                    }
                                }
                            }


                            try
                            {
                                // f.FullName is the absolute source path captured by the scan. A
                                // failure here, such as a locked file, ends the whole run rather
                                // than skipping the file.
                                System.IO.File.Move(f.FullName, szDestinationFileName);
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Cannot move file {0}", f.Name);
                                if (boolLogFile == true)
                                {
                                    oLogFile.WriteLine("Cannot move file {0}", f.Name);
                                    oLogFile.Close();
                                }
                                if (boolExportFile == true)
                                {
                                    oFile.Close();
                                }
                                Environment.Exit(-1);
                            }
                            // Printed only after the move has succeeded.
                            Console.WriteLine("-->Moving zero-byte file {0} to {1}", f.Name, szDirectory);

                            if (boolLogFile == true)
                            {
                                oLogFile.WriteLine("-->Moving zero-byte file {0} to {1}", f.Name, szDirectory);
                                oLogFile.WriteLine();
                            }

                            Console.WriteLine();
                        }
                        // Move the file - End

                        // Delete the file - Start
                        if (boolDelete == true)
                        {
                            // /Q only removes prompts; without /D or /M it has no effect.
                            if (boolQuiet == true)
                            {
                                // The message and log line come before the delete is tried; if it
                                // fails, a "Cannot delete" line follows them.
                                Console.WriteLine("-->Deleting zero-byte file {0} - Quiet Mode (/Q) is enabled.", f.Name);
                                if (boolLogFile == true)
                                {
                                    oLogFile.WriteLine("-->Deleting zero-byte file {0} - Quiet Mode (/Q) is enabled.", f.Name);
                                    oLogFile.WriteLine();
                                }
                                Console.WriteLine();

                                try
                                {
                                    // As with moves, any failure stops the run instead of
                                    // continuing with the next file.
                                    f.Delete();
                                }
                                catch (Exception)
                                {
                                    Console.WriteLine("Cannot delete file {0}", f.Name);
                                    if (boolLogFile == true)
                                    {
                                        oLogFile.WriteLine("Cannot delete file {0}", f.Name);
                                        oLogFile.Close();
                                    }
                                    if (boolExportFile == true)
                                    {
                                        oFile.Close();
                                    }
                                    Environment.Exit(-1);
                                }
                            }
                            else
                            {
                                Console.Write("-->Delete file {0} (Y/N)? ", f.Name);
                                if (boolLogFile == true)
                                {
                                    oLogFile.WriteLine("-->Delete file {0} (Y/N)? ", f.Name);
                                }
                                szUserEnteredValue = Console.ReadLine() ?? "";

                                // Same Y/y rule as the overwrite prompt; any other answer keeps
                                // the file.
                                if (szUserEnteredValue.ToUpper().Equals("Y"))
                                {
                                    if (boolLogFile == true)
                                    {
                                        oLogFile.WriteLine("-->User input: Y");
                                    }

                                    Console.WriteLine("-->Deleting zero-byte file {0}", f.Name);
                                    if (boolLogFile == true)
                                    {
                                        oLogFile.WriteLine("-->Deleting zero-byte file {0}", f.Name);
                                        oLogFile.WriteLine();
                                    }
                                    Console.WriteLine();
                                    try
                                    {
                                        f.Delete();
                                    }
                                    catch (Exception)
                                    {
                                        Console.WriteLine("Cannot delete file {0}", f.Name);
                                        if (boolLogFile == true)
                                        {
                                            oLogFile.WriteLine("Cannot delete file {0}", f.Name);
                                            oLogFile.Close();
                                        }
                                        if (boolExportFile == true)
                                        {
                                            oFile.Close();
                                        }
                                        Environment.Exit(-1);
                                    }
                                }
                                else
                                {
                                    if (boolLogFile == true)
                                    {
                                        oLogFile.WriteLine("-->User input: N");
                                        oLogFile.WriteLine();
                                    }
                                    Console.WriteLine();
                                }
                            }
                        }
                        // Delete the file - End
                        // Move the zero-byte files - End
                    }
                }
            }


            // Finish up and close file(s )- Start
            if (OkToExportFiles == true)
            {
                // OkToExportFiles is true only when /E was given and at least one name was
                // written, so oFile is open here.
                Console.WriteLine("List of files exported into: {0}", szFile);

                oFile.WriteLine();
                oFile.WriteLine("Date of export: {0}", DateTime.Now.ToString());

                if (boolLogFile == true)
                {
                    oLogFile.WriteLine("List of files exported into: {0}", szFile);
                    oLogFile.WriteLine();
                    oLogFile.WriteLine("Date of export: {0}", DateTime.Now.ToString());
                }
            }
            else
            {
                // An export file is still produced when nothing qualified; it holds the header and
                // this note.
                if (boolExportFile == true)
                {
                    oFile.WriteLine("No zero-byte files were found.");
                    oFile.WriteLine();
                    oFile.WriteLine("Date of run: {0}", DateTime.Now.ToString());
                }
            }

            if (boolExportFile == true)
            {
                // On a normal run this is the only place the export writer is closed, which
                // flushes its contents.
                oFile.Close();
            }

            // Files skipped by the export/log rule do not count. A run whose only empty file
            // is its own output file therefore reports none found.
            if (!boolZeroBytesFilesExist)
            {
                Console.WriteLine("No zero-byte files found in the specified directory.");

                if (boolLogFile == true)
                {
                    oLogFile.WriteLine("No zero-byte files found in the specified directory.");
                }
            }

            // The log stays open until here so the summary lines above are included; Close flushes
            // every line written during the run.
            if (boolLogFile == true)
            {
                oLogFile.WriteLine();
                oLogFile.WriteLine("--");
                oLogFile.WriteLine("--End time: " + DateTime.Now.ToString());
                oLogFile.WriteLine("--");
                oLogFile.Close();
            }
            // Finish up and close file(s) - End
        }
    }
}
