/*
 * Reads Windows performance counter data through System.Diagnostics. GetCategories fills a cached
 * category array, and both counter-listing methods search that array by exact name, so
 * GetCategories must run first on the same instance or they return -1. GetPerformanceValue needs
 * no earlier call: it takes two samples a second apart and keeps its failure message in a separate
 * field. The listing methods report failure as negative codes and store the message for GetError.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;

using GarreNo;

namespace NativePerfCntrsOP
{
	/// <summary>
	/// The fixed GUID gives COM clients a stable interface identity; only these two members are on
	/// it, so the listing methods are reached through the class itself.
	/// </summary>
	[ GuidAttribute( "39CBA777-1058-46f5-BB20-75DC365FA815" ) ]
	public interface INativePerfCntrsOP
	{
		double GetPerformanceValue( string sMachine , string sCategory , string sCounter , string sInstance );
		string GetValueError();
	}

	[ GuidAttribute( "C00B9C66-C230-44ab-8DC9-F2EB857D1390" ) ]
	public class NativePerfCntrsOP : INativePerfCntrsOP
	{
		private String m_sLastError;
		private int m_iErrorCode;
		private String m_sValueError;

		/// <summary>
		/// pccArray is filled by GetCategories and searched by both listing methods; perfCounter is
		/// kept between value calls and disposed at the start of the next one.
		/// </summary>
		PerformanceCounterCategory[] pccArray = null;
		PerformanceCounter perfCounter = null;

		//
		// custom logging code...
		//
		private bool m_bCustomDebugMode = false;
		/// <summary>
		/// The path is rooted at the current drive and is only opened, for appending, when debug
		/// mode is set in the constructor.
		/// </summary>
		private string m_sCustomLogFile = "\\DebugLogs\\NtvPerfCntrs.log";
		private System.IO.StreamWriter m_LogStream;

		public NativePerfCntrsOP()
		{
			if ( m_bCustomDebugMode == true )
			{
				m_LogStream = new System.IO.StreamWriter( m_sCustomLogFile , true );
			}
		}

		/// <summary>
		/// m_sLastError is cleared at the start of each listing call but m_iErrorCode is not, so
		/// after a success the code can still hold an earlier failure's value.
		/// </summary>
		public String GetError( ref int iErrorCode )
		{
			iErrorCode = m_iErrorCode;

			return m_sLastError;
		}

		public String GetValueError()
		{
			return m_sValueError;
		}

		private void CustomLogEntry( String sMessage )
		{
			// Locking on the instance keeps concurrent log lines from interleaving.
			lock ( this )
			{
				m_LogStream.WriteLine( "{0},{1}" , DateTime.Now.ToString() , sMessage );
			}
		}

		public int GetCategories( String sMachineName , ref Object[] objCategories , ref string[] saCategoriesHelp )
		{
			m_sLastError = "";

			try
			{
				if ( sMachineName == null )
				{
					sMachineName = ".";
				}

				// Null, blank or "localhost" all become ".", the local machine; the comparison is
				// case-sensitive, so "LOCALHOST" is passed through unchanged.
				if ( sMachineName.Trim().Length == 0 || sMachineName.Equals( "localhost" ) )
				{
					sMachineName = ".";
				}

				pccArray = PerformanceCounterCategory.GetCategories( sMachineName );

				objCategories = new Object[pccArray.Length];
				saCategoriesHelp = new String[pccArray.Length];

				int i = 0;

				foreach ( PerformanceCounterCategory pcc in pccArray )
				{
					//
					// some perf counter categories throw exceptions because they don't properly implement
					// the instance category so we encapsulate in a try..catch block for both
					//
					try
					{
						// If reading the name throws, this slot stays null while its help entry
						// becomes an empty string, keeping both arrays the same length.
						objCategories[i] = pcc.CategoryName.Clone();
						saCategoriesHelp[i] = pcc.CategoryHelp;
					}
					catch ( Exception ex )
					{
						GarreNo.GFILog.LogEntry( GFILogType.MsgTypeError , "Error while enumerating categories: {0}" , ex.Message );
						saCategoriesHelp[i] = "";
					}

					i++;
				}

				return 1;
			}
			catch ( Exception ex )
			{
				GFILog.LogEntry( GFILogType.MsgTypeInfo , ex.Message );
				m_sLastError = ex.Message;

				// Only this exact message text maps to -2; any other failure, including a
				// differently worded denial, returns -1.
				if ( ex.Message.Equals( "Access is denied" ) )
				{
					m_iErrorCode = -2;
					return -2;
				}

				m_iErrorCode = -1;
				return -1;
			}
		}

		public int GetCountersAndInstances( String sCategoryName , ref Object[] objCounters , ref String[] saCountersHelp , ref Object[] objInstances )
		{
			m_sLastError = "";

			try
			{
				//
				// get category pccObj and then counters for the category
				//

				PerformanceCounterCategory pccObj = null;

				// The match is exact and case-sensitive; with no match pccObj stays null, the next
				// line throws, and the method returns -1.
				foreach ( PerformanceCounterCategory pcc in pccArray )
				{
					if ( pcc.CategoryName.Equals( sCategoryName ) )
					{
						pccObj = pcc;
						break;
					}
				}

				String[] saCategoryInstances = pccObj.GetInstanceNames();

				if ( saCategoryInstances.Length == 0 )
				{
					// A single-instance category reports no instance names, so it is recognised by
					// this special instance name and reported to callers as one empty instance.
					if ( pccObj.InstanceExists( "systemdiagnosticsperfcounterlibsingleinstance" ) == true )
					{
						PerformanceCounter[] pcArray = pccObj.GetCounters();

						objInstances = new Object[1];
						objInstances[0] = "".Clone();

						objCounters = new Object[pcArray.Length];
						saCountersHelp = new String[pcArray.Length];

						for ( int i = 0 ; i < pcArray.Length ; i++ )
						{
							objCounters[i] = pcArray[i].CounterName.Clone();
							saCountersHelp[i] = pcArray[i].CounterHelp;
							// Each counter is disposed once its name and help text are copied out.
							pcArray[i].Dispose();
						}
					}
					else
					{
						GFILog.LogEntry( GFILogType.MsgTypeProductError , "Performance counter category does not have any instances." );
						m_sLastError = "Performance counter category does not have any instances.";
						m_iErrorCode = -2;

						return -2;
					}
				}
				else
				{
					objInstances = new Object[saCategoryInstances.Length];

					for ( int i = 0 ; i < saCategoryInstances.Length ; i++ )
					{
						objInstances[i] = saCategoryInstances[i].Clone();
					}

					// Counters are read from the first instance only, on the basis that every
					// instance of a category has the same counters.
					PerformanceCounter[] pcArray = pccObj.GetCounters( saCategoryInstances[0] );

					objCounters = new Object[pcArray.Length];
					saCountersHelp = new String[pcArray.Length];

					for ( int i = 0 ; i < pcArray.Length ; i++ )
					{
						objCounters[i] = pcArray[i].CounterName.Clone();
						saCountersHelp[i] = pcArray[i].CounterHelp;
						pcArray[i].Dispose();
					}
				}

				return 1;
			}
			catch ( Exception ex )
			{
				GFILog.LogEntry( GFILogType.MsgTypeInfo , ex.Message );
				m_sLastError = ex.Message;

				if ( ex.Message.Equals( "Access is denied" ) )
				{
					m_iErrorCode = -3;
					return -3;
				}

				m_iErrorCode = -1;
				return -1;
			}
		}
		
		public int IDCCGetCountersAndInstances( String sCategoryName , ref Object[] objCounters , ref String[] saCountersHelp , ref Object[] objInstances )
		{
			m_sLastError = "";

			try
			{
				//
				// get category pccObj and then counters for the category
				//
				PerformanceCounterCategory pccObj = null;

				foreach ( PerformanceCounterCategory pcc in pccArray )
				{
					if ( pcc.CategoryName.Equals( sCategoryName ) )
					{
						pccObj = pcc;
						break;
					}
				}

				// ReadCategory returns one snapshot keyed by counter name, and each entry is in
				// turn keyed by instance name.
				InstanceDataCollectionCollection idccObj = pccObj.ReadCategory();

				int idx = 0;

				ICollection ic = idccObj.Keys;

				String[] saCounters = new String[ic.Count];
				saCountersHelp = new String[ic.Count];
				objCounters = new Object[ic.Count];

				String instanceName = "";

				foreach ( String s in ic )
				{
					if ( idx == 0 )
					{
						// The first counter's entry is kept so its keys can supply the instance
						// list below.
						instanceName = s;
					}

					objCounters[idx] = s.Clone();
					saCounters[idx] = s;

					using ( PerformanceCounter pc = new PerformanceCounter( pccObj.CategoryName , s , "" , pccObj.MachineName ) )
					{
						saCountersHelp[idx] = pc.CounterHelp;
					}

					idx++;
				}

				InstanceDataCollection idcObj = idccObj[instanceName];

				objInstances = new Object[idcObj.Count];

				idx = 0;

				foreach ( String s in idcObj.Keys )
				{
					objInstances[idx] = s;
					idx++;
				}

				// As in GetCountersAndInstances, the single-instance placeholder is reported as an
				// empty instance name.
				if ( objInstances.Length == 1 && objInstances[0].ToString().Equals( "systemdiagnosticsperfcounterlibsingleinstance" ) == true )
				{
					objInstances[0] = "".Clone();
				}

				return 1;
			}
			catch ( Exception ex )
			{
				m_sLastError = ex.Message;
				m_iErrorCode = -1;
				return -1;
			}
		}
		
		public double GetPerformanceValue( String sMachine , String sCategory , String sCounter , String sInstance )
		{
			m_sValueError = "";

			try
			{
				if ( ( sMachine == null ) || ( sMachine.Equals( "localhost" ) ) || ( sMachine.Length == 0 ) )
				{
					sMachine = ".";
				}

				if ( perfCounter != null )
				{
					perfCounter.Dispose();
				}

				perfCounter = new PerformanceCounter( sCategory , sCounter , sInstance , sMachine );

				// Rate counters need two samples, and Calculate uses their difference; for
				// example, a counts-per-second counter reading 100 and then 150 one second later
				// gives 50.
				CounterSample cs1 = perfCounter.NextSample();

				Thread.Sleep( 1000 );

				return CounterSample.Calculate( cs1 , perfCounter.NextSample() );
			}
			catch ( Exception ex )
			{
				GFILog.LogEntry( GFILogType.MsgTypeInfo , ex.Message );
				m_sValueError = ex.Message;

				// A result of -1 does not tell failure apart from a real -1 reading; GetValueError
				// is non-empty only after a failure.
				return -1.0F;
			}
		}
	}
}
