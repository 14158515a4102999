/*
 * Command-line entry point: the first argument picks one of four operations, and the path values
 * are pulled from the remaining arguments and passed to ImportExp's Export or Import classes.
 * Named values are found by prefix wherever they appear, so their order is free. Each result code
 * goes to the trace listeners. More than three arguments prints usage instead.
 */
using System;
using System.Text;
using System.Diagnostics;
using ImportExp;

namespace impex
{
	class ImpEx
	{
		#region Functions

		/// <summary>
		/// Returns the text after the first argument that starts with paramName, ignoring case, or
		/// "" if none matches; e.g. "/SOURCEFOLDER=C:\in" with "/sourceFolder=" gives "C:\in".
		/// </summary>
		private static string ExtractParam(string paramName, string[] args)
		{
			foreach( string arg in args )
			{
				if( arg.ToLower().StartsWith( paramName.ToLower() ) )
				{
					return arg.Substring( paramName.Length );
				}
			}
			return "";
		}

		#endregion
		
		#region main

		[STAThread]
		static void Main(string[] args)
		{
			// "Main function"

			if( args.Length <= 3 )
			{
				try
				{
					int iRet;
					// A first argument matching no case leaves the switch with no output at all.
					switch( args[0].ToLower() )
					{
						case "/export":
							string sSourceFolder = ExtractParam( "/sourceFolder=", args );
							string sDstFile = ExtractParam( "/destinationFile=", args );

							Trace.WriteLine( "ExportData " + sSourceFolder + " " + sDstFile );
							ImportExp.Export exp = new ImportExp.Export();
							// The result code is only traced, not used as the process exit code.
							iRet = exp.ExportData( sSourceFolder, sDstFile );
							Trace.WriteLine( "Export done. Error Code: " + iRet.ToString() );
						break;
						case "/import":
							string sSrcFile = ExtractParam( "/sourceFile=", args );
							string sDstFolder = ExtractParam( "/destinationFolder=", args );

							Trace.WriteLine( "ImportData " + sSrcFile + " " + sDstFolder );
							ImportExp.Import imp = new ImportExp.Import();
							iRet = imp.ImportData( sSrcFile, sDstFolder );
							Trace.WriteLine( "Import done. Error Code: " + iRet.ToString() );
						break;
						case "/importtables":
							string sSrcFolder = ExtractParam( "/sourceFolder=", args );
							string sDestFolder = ExtractParam( "/destinationFolder=", args );

							Trace.WriteLine( "ImportTables " + sSrcFolder + " " + sDestFolder );
							ImportExp.Import imp2 = new ImportExp.Import();
							iRet = imp2.ImportTables( sSrcFolder, sDestFolder );
							Trace.WriteLine( "ImportTables done. Error Code: " + iRet.ToString() );
						break;
						case "/cleardatabase":
							string sDstFolder2 = ExtractParam( "/destinationFolder=", args );
							
							Trace.WriteLine( "Clear database " + sDstFolder2 );
							ImportExp.Import imp3 = new ImportExp.Import();
							iRet = imp3.ClearDatabase( sDstFolder2 );
							Trace.WriteLine( "Clear database done. Error Code: " + iRet.ToString() );
						break;
					}
				}
				catch(Exception caught)
				{
					// With no arguments, args[0] throws here, so the message goes to the console
					// rather than the trace.
					Console.WriteLine("An exception occurred: {0}",caught.Message);
				}
			}
			else
			{
				StringBuilder output = new StringBuilder();
				foreach( string s in args )
				{
					output.Append( s + "," );
				}
				
				// Arguments joined by commas with the trailing comma trimmed, e.g. "a,b,c,d".
				Trace.WriteLine( "\nInvalid parameters. (" + output.ToString().Trim(",".ToCharArray()) + ")\n" );
				Trace.WriteLine( "Usage:");
				Trace.WriteLine( "\timpex.exe /export /sourceFolder=<SourceFolder> /destinationFile=<DestinationFile>" );
				Trace.WriteLine( "\timpex.exe /import /sourceFile=<SourceFile> /destinationFolder=<DestinationFolder>" );
				Trace.WriteLine( "\timpex.exe /importTables /SourceFolder=<SourceFolder> /destinationFolder=<DestinationFolder>" );
			}
		}
		
		#endregion
	}
}
