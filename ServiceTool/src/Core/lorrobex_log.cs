/*
 * Appends a hex dump of serial traffic to logfiles\1.log under Globals.ApplicationPath, only while
 * Globals.InfraRedDeveloperRight is set; any failure to create the folder or write the file is
 * swallowed and never reaches the caller.
 */
using System;
using System.IO;


namespace ServiceTool.Core
{
    class lorrobex_log
    {
	    public static void WriteDataToLog(byte[] _buffer, int _offset, int _count, bool _newline)
	    {
		    string LogPath = Globals.ApplicationPath + "\\logfiles";
	        if(Globals.InfraRedDeveloperRight)
	        {
			    try
			    {		
				    if (!Directory.Exists(LogPath))
					    Directory.CreateDirectory(LogPath);

				    StreamWriter colorfile = new StreamWriter(LogPath + "\\1.log", true);
                    string formatstring = String.Empty;
                    // Each byte becomes two uppercase hex digits and a space, e.g. 0xE0, 0x0F
                    // gives "E0 0F ". _newline appends a carriage return, otherwise " - ", and
                    // WriteLine ends every entry with a line break.
                    for (int i = 0; i < _count; i++)
                    {
                        formatstring += (String.Format("{0:X2}", _buffer[i])) + " ";
                    }
					if (_newline)
                        formatstring += "\r";
					else
                        formatstring += " - ";

					colorfile.WriteLine(formatstring);
					colorfile.Close();
			    }
			    catch
			    {}
		    }
	    }
    }
}
