// Stands in for CommPipesLib, the named pipe client library (not in this code base) the Monitor Now
// dialogs of 008 and 026 use to talk to the monitoring engine; it hands on to System.IO.Pipes. Only
// the members they call. Each message is UTF-8 text ended by a NUL character, both ways (the engine
// stand-in, stubs/nsmengine, uses the same framing).
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace CommPipesLib
{
	public delegate void OnPipeDataDelegate(string data);

	public class NamedPipe
	{
		private string _Name;
		private NamedPipeClientStream _Stream;

		/// <summary>
		/// Raised on the listening thread for each message the server sends.
		/// </summary>
		public event OnPipeDataDelegate OnData;

		public NamedPipe(string name)
		{
			_Name = name;
		}

		/// <summary>
		/// Throws (TimeoutException) when no server answers within a second.
		/// </summary>
		public void Connect()
		{
			_Stream = new NamedPipeClientStream(".", _Name, PipeDirection.InOut);
			_Stream.Connect(1000);
		}

		public void Write(string data)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(data + "\0");
			_Stream.Write(bytes, 0, bytes.Length);
			_Stream.Flush();
		}

		/// <summary>
		/// Reads the server's messages on a background thread until the pipe closes.
		/// </summary>
		public void StartListen()
		{
			Thread listener = new Thread(new ThreadStart(Listen));
			listener.IsBackground = true;
			listener.Start();
		}

		public void Disconnect()
		{
			NamedPipeClientStream stream = _Stream;
			_Stream = null;
			if (stream != null)
				stream.Dispose();
		}

		private void Listen()
		{
			MemoryStream message = new MemoryStream();
			byte[] buffer = new byte[4096];
			try
			{
				int read;
				while (_Stream != null && (read = _Stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					for (int i = 0; i < read; i++)
					{
						if (buffer[i] != 0)
						{
							message.WriteByte(buffer[i]);
							continue;
						}
						string data = Encoding.UTF8.GetString(message.ToArray());
						message.SetLength(0);
						if (OnData != null)
							OnData(data);
					}
				}
			}
			catch (Exception)
			{
				// the pipe was closed, by Disconnect or by the server
			}
		}
	}
}
