using System;
using System.Text;
using System.IO.Ports;

/// <summary>
/// LF reader on a serial (Bluetooth) port. One text command a line, ending in CR, one answer line
/// ending in CR:
///   VER                    the version line (its firmware family: btrw-hdx, btrw-rw, btrw-ti, PSK)
///   SEL type [pw]          the tag number, "- 1".."- 6" no tag of that type, "Error: 54" type not
///                          in this firmware
///   RD type block [pw]     the block in hex, "- 1" / "- 2"
///   WR type block hex [pw] "+", "- 1" / "- 2", "- 3" data not one block long, "Error: N"
/// pw is the password for type 5 (HITAG 2) and type 7 (TITAN). No answer gives "- 99".
/// </summary>
public class BTLF
{
	private SerialPort SerialPort1 = new SerialPort();
	private bool fIsTagSelect = false;

	public string TitanPassword = "00000000";
	public string Hitag2Password = "00000000";

	/// <summary>
	/// Raised for each command sent (Direction ">") and each answer line received ("<").
	/// </summary>
	public delegate void GetOnLFDataEventHandler(object sender, string Direction, string Data);
	public event GetOnLFDataEventHandler OnLFData;

	public BTLF()
	{
		SerialPort1.PortName = "COM1";
		SerialPort1.ReadTimeout = 1000;
		SerialPort1.WriteTimeout = 1000;
		SerialPort1.NewLine = "\r";
	}

	public string Comport
	{
		get { return SerialPort1.PortName; }
		set { SerialPort1.PortName = value; }
	}

	public bool Active
	{
		get { return SerialPort1.IsOpen; }
		set
		{
			try
			{
				if (value)
				{
					SerialPort1.Open();
					SerialPort1.DtrEnable = true;
					SerialPort1.RtsEnable = true;
				}
				else
				{
					SerialPort1.Close();
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// True when the last SelectTag answered a tag number.
	/// </summary>
	public bool IsTagSelect
	{
		get { return fIsTagSelect; }
	}

	public string GetVersion()
	{
		return SendCommand("VER");
	}

	public string SelectTag(int TagType)
	{
		string Result = SendCommand("SEL " + TagType + Password(TagType));
		fIsTagSelect = !(Result.StartsWith("-") || Result.StartsWith("Error"));
		return Result;
	}

	public string ReadTagData(int TagType, string Block)
	{
		return SendCommand("RD " + TagType + " " + Block + Password(TagType));
	}

	public string WriteTagData(int TagType, string Block, string HexData)
	{
		return SendCommand("WR " + TagType + " " + Block + " " + HexData + Password(TagType));
	}

	private string Password(int TagType)
	{
		if (TagType == 7) return " " + TitanPassword;
		if (TagType == 5) return " " + Hitag2Password;
		return "";
	}

	/// <summary>
	/// Sends one command and waits up to ReadTimeout for the answer line; "- 99" when the port is
	/// closed or the reader does not answer.
	/// </summary>
	private string SendCommand(string Command)
	{
		try
		{
			SerialPort1.DiscardInBuffer();
			SerialPort1.Write(Command + "\r");
			SetReaderText(">", Command);
			string Answer = SerialPort1.ReadLine().Trim();
			SetReaderText("<", Answer);
			return Answer;
		}
		catch (Exception)
		{
			return "- 99";
		}
	}

	private void SetReaderText(string Direction, string Data)
	{
		if (OnLFData != null)
		{
			OnLFData(this, Direction, Data);
		}
	}

	public string ASCIIToHex(string Input)
	{
		StringBuilder oBuffer = new StringBuilder();
		foreach (char ch in Input)
		{
			oBuffer.Append(((int)ch).ToString("X2"));
		}
		return oBuffer.ToString();
	}

	public string HexToASCII(string Input)
	{
		StringBuilder oBuffer = new StringBuilder();
		for (int i = 0; i + 1 < Input.Length; i += 2)
		{
			oBuffer.Append((char)Convert.ToByte(Input.Substring(i, 2), 16));
		}
		return oBuffer.ToString();
	}
}
