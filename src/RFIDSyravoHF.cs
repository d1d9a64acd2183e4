using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;

public class RFIDSyravoHF : Form
{
	public sealed class ControlChars
	{

		public const char Back = '\b'; //' ControlChars.Back Constant
		public const char Cr = '\r'; //' ControlChars.Cr Constant
		public const string CrLf = "\r\n"; //' ControlChars.CrLf Constant  
		public const char FormFeed = '\f'; //' ControlChars.FormFeed Constant
		public const char Lf = '\n'; //' ControlChars.Lf Constant  
		public const string NewLine = "\r\n"; //' ControlChars.NewLine Constant
		public const char NullChar = '\0'; //' ControlChars.NullChar Constant
		public const char Quote = '"'; //' ControlChars.Quote Constant
		public const char Tab = '\t'; //' ControlChars.Tab Constant
		public const char VerticalTab = '\v'; //' ControlChars.VerticalTab Constant
	}

	private bool fPCheck;

	//'---------------------
	//' ◦ Events
	//'----------------------
	public delegate void GetOnHFDataEventHandler(object sender, string Direction, string Data);
	private GetOnHFDataEventHandler GetOnHFDataEvent;

	public delegate void GetOnSerialPortInfoEventHandler(object sender, string Error);
	private GetOnSerialPortInfoEventHandler GetOnSerialPortInfoEvent;

	public delegate void GetPortDown(object sender, bool IsDown);
	private GetPortDown GetPortDownEvent;


	//'---------------------
	//' ◦ Locale Variables
	//'---------------------
	private string _Version = "V1.0";
	private string fLastException = string.Empty;

	private string scanline = string.Empty;
	// Guards scanline, which the serial port's thread appends to and the UI thread takes from.
	private readonly object ScanLock = new object();
	private string fReceiveStr = string.Empty;


	/// <summary>
	/// Also used: 10/11 ISO block read/write, 20/21 MIF block read/write, 99 raw command. Only 2
	/// and 3 fill card fields.
	/// </summary>
	private int HFCommand = -1; // -1=nicht gesetzt, 1= Version, 2=ISO_Inventory, 3= MIF_Inventory
	private int fErrorID = -1;
	private string fErrorText = string.Empty;

	//Variable für 14443A
	private string fTyp_iso = string.Empty; //Kartentyp   ISO
	private string fUID_iso = string.Empty; //UID         ISO 
	private string fDSF_iso = string.Empty; // DSF
	private string fTiF_iso = string.Empty; // TiF
	private string fUIDRev_iso = string.Empty; //UID Gedreht

	//Variable für 14443A

	private string fTyp_mif = string.Empty; //Kartentyp  MIF
	private string fUID_mif = string.Empty; //UID      MIF
	private string fUIDRev_mif = string.Empty; //UID Gedreht

	private SerialPort SerialPort1 = new SerialPort();
	private System.Windows.Forms.Timer DelayTimer = new System.Windows.Forms.Timer();
	private System.Windows.Forms.Timer PowerTimer = new System.Windows.Forms.Timer();


	public RFIDSyravoHF()
	{
		Init();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
			DeInit();
		base.Dispose(disposing);
	}

	public string Typ_ISO
	{
		get
		{
			return fTyp_iso;
		}
	}

	public string UIDRevNr_ISO
	{
		get
		{
			return fUIDRev_iso;
		}
	}

	public string UIDNr_ISO
	{
		get
		{
			return fUID_iso;
		}
	}

	public string DSF_ISO
	{
		get
		{
			return fDSF_iso;
		}
	}

	public string TiF_ISO
	{
		get
		{
			return fTiF_iso;
		}
	}

	public string Typ_MIF
	{
		get
		{
			return fTyp_mif;
		}
	}

	public string UIDRevNr_MIF
	{
		get
		{
			return fUIDRev_mif;
		}
	}

	public string UIDNr_MIF
	{
		get
		{
			return fUID_mif;
		}
	}

	public string DLLVersion
	{
		get
		{
			return _Version;
		}
	}

	public string LastException
	{
		get
		{
			return fLastException;
		}
	}

	public int ErrorID
	{
		get
		{
			return fErrorID;
		}
	}

	public string ErrorText
	{
		get
		{
			return fErrorText;
		}
	}

	/// <summary>
	/// This is how long SendTagString waits for a reply, in milliseconds.
	/// </summary>
	public int TimeOut
	{
		get
		{
			return DelayTimer.Interval;
		}

		set
		{
			DelayTimer.Interval = value;
		}
	}

	public bool CTSInfo
	{
		get
		{
			if (SerialPort1.IsOpen)
			{
				return SerialPort1.CtsHolding;
			}
			else
				return false;
		}
	}



	public bool CDInfo
	{
		get
		{
			if (SerialPort1.IsOpen)
			{
				return SerialPort1.CDHolding;
			}
			else
				return false;
		}
	}

	public bool DSRInfo
	{
		get
		{
			if (SerialPort1.IsOpen)
			{
				return SerialPort1.DsrHolding;
			}
			else
				return false;
		}
	}


	public bool DTR
	{
		get
		{
			return SerialPort1.DtrEnable;
		}
		set
		{
			SerialPort1.DtrEnable = value;
		}
	}

	public bool RTS
	{
		get
		{
			return SerialPort1.RtsEnable;
		}
		set
		{
			SerialPort1.RtsEnable = value;
		}
	}




	public StopBits StopBits
	{
		get
		{
			return SerialPort1.StopBits;
		}
		set
		{
			SerialPort1.StopBits = value;
		}
	}

	public int DataBits
	{
		get
		{
			return SerialPort1.DataBits;
		}
		set
		{
			SerialPort1.DataBits = value;
		}
	}

	public Handshake Handshake
	{
		get
		{
			return SerialPort1.Handshake;
		}
		set
		{
			SerialPort1.Handshake = value;
		}
	}

	public Parity Parity
	{
		get
		{
			return SerialPort1.Parity;
		}
		set
		{
			SerialPort1.Parity = value;
		}
	}

	public int BaudRate
	{
		get
		{
			return SerialPort1.BaudRate;
		}
		set
		{
			SerialPort1.BaudRate = value;
		}
	}

	public string Comport
	{
		get
		{
			return SerialPort1.PortName;
		}
		set
		{
			SerialPort1.PortName = value;
		}
	}

	public int WriteTimeOut
	{
		get
		{
			return SerialPort1.WriteTimeout;
		}
		set
		{
			SerialPort1.WriteTimeout = value;
		}
	}


	public int ReadTimeOut
	{
		get
		{
			return SerialPort1.ReadTimeout;
		}
		set
		{
			SerialPort1.ReadTimeout = value;
		}
	}



	/// <summary>
	/// This is how long, in milliseconds, reader power stays on after the last command or reply
	/// before it is switched off.
	/// </summary>
	public int PowerOnTime
	{
		get
		{
			return PowerTimer.Interval;
		}
		set
		{
			PowerTimer.Interval = value;
		}
	}


	//'Kann nun auch von außen gesetzt werden
	public bool PowerCheck
	{
		get
		{
			return fPCheck;
		}
		set
		{
			fPCheck = value;
			// Setting PowerCheck false stops a running power timer at once; setting it true arms
			// it.
			PT(fPCheck);
		}
	}

	public bool Active
	{
		get
		{
			return SerialPort1.IsOpen;
		}
		set
		{
			if (value)
			{
				try
				{
					// These timeouts apply to every open and overwrite any values set earlier
					// through ReadTimeOut and WriteTimeOut.
					SerialPort1.ReadTimeout = 1000;
					SerialPort1.WriteTimeout = 1000;
					SerialPort1.Open();
					//' *** Initialisierungssequenz/Reset
					SerialPort1.DtrEnable = true;
					SerialPort1.RtsEnable = true;
				}
				catch (Exception e)
				{
					fLastException = e.Message;
					SetSerialPortInfo(fLastException);
					// On failure the message goes to LastException and OnSerialPortInfo, and the
					// power timer is left as it was.
					return;
				}
				SetSerialPortInfo("Connect:" + SerialPort1.PortName);
			}
			else
			{
				try
				{
					// The lines are dropped before closing so the reader is left unpowered.
					SerialPort1.DtrEnable = false;
					SerialPort1.RtsEnable = false;
					SerialPort1.Close();
				}
				catch (Exception e)
				{
					fLastException = e.Message;
					SetSerialPortInfo(fLastException);
					return;
				}
				SetSerialPortInfo("Disconnect:" + SerialPort1.PortName);
			}
			// Arms the power timer only when the port is open and PowerCheck is on, and disarms it
			// when PowerCheck is on but the port is closed.
			PT(SerialPort1.IsOpen == fPCheck);
		}
	}

	public event GetOnHFDataEventHandler OnHFData
	{
		//' ◦ Add Event Handler
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			GetOnHFDataEvent = (GetOnHFDataEventHandler)Delegate.Combine(GetOnHFDataEvent, value);
		}

		//' ◦ Remove Event Handler
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			GetOnHFDataEvent = (GetOnHFDataEventHandler)Delegate.Remove(GetOnHFDataEvent, value);
		}

	}

	public event GetOnSerialPortInfoEventHandler OnSerialPortInfo
	{
		//' ◦ Add Event Handler
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			GetOnSerialPortInfoEvent = (GetOnSerialPortInfoEventHandler)Delegate.Combine(GetOnSerialPortInfoEvent, value);
		}

		//' ◦ Remove Event Handler
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			GetOnSerialPortInfoEvent = (GetOnSerialPortInfoEventHandler)Delegate.Remove(GetOnSerialPortInfoEvent, value);
		}

	}

	public event GetPortDown PortDown
	{
		//' ◦ Add Event Handler
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			GetPortDownEvent = (GetPortDown)Delegate.Combine(GetPortDownEvent, value);
		}

		//' ◦ Remove Event Handler
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			GetPortDownEvent = (GetPortDown)Delegate.Remove(GetPortDownEvent, value);
		}

	}


	//'-------------------------
	//' ◦ Events hinzufügen
	//'-------------------------
	private void AddEvents()
	{
		SerialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(SerialPort1_DataReceived);
		DelayTimer.Tick += new System.EventHandler(DelayTimer_Tick);
		PowerTimer.Tick += new System.EventHandler(PowerTimer_Tick);
	}


	/// <summary>
	/// Returns the reader's reply to "sv", or an empty string if there is no reply or the port is
	/// closed.
	/// </summary>
	public string GetVersion()
	{

		string RetValue = "";

		HFCommand = 1;
		if (SendTagString("sv"))
		{
			RetValue = fReceiveStr;
		}

		return RetValue;
	}

	/// <summary>
	/// Returns true only when the reply held "[Typ]:" and "[UID]:", or carried "[ERR]:0000".
	/// </summary>
	public bool GetUID_MIF()
	{
		bool RetValue = false;

		HFCommand = 3;
		// As in GetUID_ISO, the MIF fields and ErrorID are reset first.
		ClearVariable_MIF();
		if (SendTagString("md"))
		{
			RetValue = (ErrorID == 0);
		}

		return RetValue;
	}

	public bool GetUID_ISO()
	{
		bool RetValue = false;

		HFCommand = 2;
		// ISO fields and ErrorID are reset first, so a reply that cannot be parsed leaves them
		// empty and ErrorID at -1.
		ClearVariable_ISO();
		if (SendTagString("id"))
		{
			RetValue = (ErrorID == 0);
		}

		return RetValue;
	}




	private void ClearVariable_MIF()
	{
		fTyp_mif = "";
		fUID_mif = "";
		fUIDRev_mif = "";

		fErrorID = -1;
	}

	private void ClearVariable_ISO()
	{
		fTyp_iso = "";
		fUID_iso = "";
		fDSF_iso = "";
		fTiF_iso = "";
		fUIDRev_iso = "";

		fErrorID = -1;
	}


	/// <summary>
	/// Runs on a serial port worker thread. Text is appended to scanline here, and parsing is
	/// handed to the UI thread through Invoke so it runs on the same thread as SendTagString and
	/// the timers.
	/// </summary>
	private void SerialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
	{
		SerialPort oSerialPort = (SerialPort)sender;
		lock (ScanLock) { scanline += oSerialPort.ReadExisting(); }
		Invoke(new EventHandler(MyDataReceivedCOM));
	}

	/// <summary>
	/// Takes one CR-terminated line per call. Leading CRs are trimmed first so an empty line does
	/// not count as a reply. Text after the first CR stays in scanline until more data arrives.
	/// </summary>
	public void MyDataReceivedCOM(object sender, EventArgs e)
	{
		int pos;
		string rec_Data;
		lock (ScanLock)
		{
			scanline = scanline.TrimStart(new char[] { '\r' });
			pos = scanline.IndexOf('\r');
			if (!(pos < 0))
			{
				rec_Data = scanline.Substring(0, pos);
				scanline = scanline.Remove(0, pos + 1);
				rec_Data = rec_Data.TrimEnd(new char[] { '\r' });
				if (!string.IsNullOrEmpty(rec_Data))
				{
					ComRecNeu(rec_Data);
					PT(true);
				}
			}
			else
			{
				// There was no 0x0D in the buffer, so we must be waiting for the rest of the data.
			}
		}
	}

	//''' <summary>
	//''' laut Doku 8 (Delay)
	//''' </summary>
	//''' <param name="sender"></param>
	//''' <param name="e"></param>
	//''' <remarks></remarks>
	private void DelayTimer_Tick(object sender, EventArgs e)
	{
		DelayTimer.Enabled = false;
	}


	//''' <summary>
	//''' laut Doku 10 ( Power-Timer)
	//''' </summary>
	//''' <param name="sender"></param>
	//''' <param name="e"></param>
	//''' <remarks></remarks>
	private void PowerTimer_Tick(object sender, EventArgs e)
	{
		// Stop the timer before switching power off so the tick fires only once per power-on.
		PT(false);
		//'Power im Reader ausschalten
		ReaderOnActive(false);
	}

	//'--------------------------------------------
	//' ◦ Reader-Power (active True / False Power)
	//'--------------------------------------------
	private void ReaderOnActive(bool Active)
	{

		if (!fPCheck)
			return;
		//'Funktion ist Ausgeschaltet und kann von außen gesetzt werden

		if (!SerialPort1.IsOpen)
			return;

		if (Active)
		{
			//'*** Einschalten
			if (!CTSInfo)
			{
				//'Power ist noch aus ==> anschalten
				RTS = true; //'Power On
				if (CTSInfo)
					PT(true); //'Einschalt-Timer Start (2 Sek) 
			}
		}
		else
		{
			//'*** Ausschalten
			RTS = false; //'Power Off
		}

		// Listeners are told the port is down whenever CTS is low after the switch.
		SetPortDown(!CTSInfo);
	}



	//'-------------------------------------------
	//' ◦ Information über Schnittstelle setzten
	//'-------------------------------------------
	private void SetSerialPortInfo(string InfoText)
	{
		//'Event aktiv
		if ((GetOnSerialPortInfoEvent != null))
		{
			GetOnSerialPortInfoEvent(this, InfoText);
		}
	}

	//'-------------------------------------------
	//' ◦ INFO 
	//'       >    ' Das geht zum Reader
	//'       <    ' Das kommt vom Reader
	//'       S:   ' Progrrammseitige Info
	//'-------------------------------------------
	private void SetReaderText(string Direction, string data)
	{
		//'Event aktiv
		if ((GetOnHFDataEvent != null))
		{
			GetOnHFDataEvent(this, Direction, data);
		}



	}
	//'----------------------------------
	//' ◦ Showbutton wegen FormOpen
	//'----------------------------------
	private void SetPortDown(bool IsDown)
	{
		//'Event aktiv
		if ((GetPortDownEvent != null))
		{
			GetPortDownEvent(this, IsDown);
		}
	}

	//'---------------------------------
	//' ◦ Power T u R N   on / O F F        
	//'---------------------------------
	private void PT(bool active)
	{
		try
		{
			if (active)
			{
				//' Einschalten        
				if (fPCheck)
				{
					//'Auswortung kommt von Außen   
					PowerTimer.Enabled = true;
				}
			}
			else
			{
				//' Ausschalten                        
				PowerTimer.Enabled = false;
			}

		}
		catch (Exception e)
		{
		}

	}





	private void MyDataReceivedAll(object sender, EventArgs e)
	{
		//'-----------------------------
		//' ◦ Empfangen ( Alles auf einmal bei CR)
		//'-----------------------------
		SetReaderText("<", scanline);

		ComRecNeu(scanline);

		//' jetzt noch Power-ON-Timer auf starten, falls Power noch An
		PT(true);
	}

	//'######################################################################
	//' ◦ COM Receive wurde hoch gesetzt und zur Verwendung was empfangen      
	//'######################################################################
	private void ComRecNeu(string RecBuff)
	{
		if (RecBuff.Length > 0)
		{
			DelayTimer.Enabled = false;


			int iPos_Typ;
			int iPos_UID;
			int iPos_DSF;
			int iPos_TiF;

			fReceiveStr = RecBuff;


			CheckErrorID(fReceiveStr);

			//'Daten einlesen
			if (HFCommand == 2) //' 14443A IDN
			{
				// Parsing assumes the reply begins with "[Typ]:" and the four tags follow in the
				// order Typ, UID, DSF, TiF; each value lies between one tag and the next. For
				// "[Typ]:A [UID]:0102 [DSF]:x [TiF]:y", Typ is "A" and UID is "0102".
				iPos_Typ = fReceiveStr.IndexOf("[Typ]:");
				iPos_UID = fReceiveStr.IndexOf("[UID]:");
				iPos_DSF = fReceiveStr.IndexOf("[DSF]:");
				iPos_TiF = fReceiveStr.IndexOf("[TiF]:");
				if (!(iPos_Typ < 0) && !(iPos_UID < 0) && !(iPos_DSF < 0) && !(iPos_TiF < 0))
				{
					fTyp_iso = fReceiveStr.Substring(6, iPos_UID - 6).Trim();
					fUID_iso = fReceiveStr.Substring(iPos_UID + 6, iPos_DSF - iPos_UID - 6).Trim();
					fDSF_iso = fReceiveStr.Substring(iPos_DSF + 6, iPos_TiF - iPos_DSF - 6).Trim();
					fTiF_iso = fReceiveStr.Substring(iPos_TiF + 6).Trim();

					fUIDRev_iso = GetRevNr_ISO(fUID_iso);

					// ErrorID is set to 0 only when all four tags were found; otherwise it keeps
					// the value from CheckErrorID, or -1.
					fErrorID = 0;
				}
			}


			//'Daten einlesen
			if (HFCommand == 3) //' 14443A MD 
			{
				iPos_Typ = fReceiveStr.IndexOf("[Typ]:");
				iPos_UID = fReceiveStr.IndexOf("[UID]:");
				// Here the UID runs to the end of the line and is not trimmed, so any trailing
				// blanks go into the reversal below.
				if (!(iPos_Typ < 0) && !(iPos_UID < 0))
				{
					fTyp_mif = fReceiveStr.Substring(6, iPos_UID - 6).Trim();
					fUID_mif = fReceiveStr.Substring(iPos_UID + 6);

					fUIDRev_mif = GetRevNr_MIF(fUID_mif);

					fErrorID = 0;
				}

			}

			if (HFCommand == 10)  //' ISO 15693 read block          
			{
			}

			if (HFCommand == 11) //' ISO 15693 write block       
			{
			}


			if (HFCommand == 20) //' MIF read block      
			{
			}

			if (HFCommand == 21) //' MIF write block     
			{
			}

		}
	}


	//'###############################################################################
	//' ◦ Check String auf [Err]:
	//'###############################################################################
	private void CheckErrorID(string Input)
	{

		int iPos;
		iPos = Input.IndexOf("[ERR]:");

		if (!(iPos < 0))
		{
			//'Ergebnisfehler ermitteln (auswerten)
			try
			{
				fErrorID = Convert.ToInt32(Input.Substring(iPos + 6, 4));
				fErrorText = Input;
			}
			catch (Exception ex)
			{
				fErrorID = -1;
			}
		}
	}

	//'######################################################################
	//' ◦ 14443A Karten  und ISO    Neu drehen
	//'######################################################################
	private string GetRevNr_ISO(string tmpUID)
	{
		string RevStr = "";
		if (!(tmpUID.Length < 16))
		{
			RevStr = tmpUID.Substring(14, 2) + tmpUID.Substring(12, 2) + tmpUID.Substring(10, 2) + tmpUID.Substring(8, 2) + tmpUID.Substring(6, 2) + tmpUID.Substring(4, 2) + tmpUID.Substring(2, 2) + tmpUID.Substring(0, 2);
		}
		return RevStr;
	}

	/// <summary>
	/// Uses the same pairwise reversal as the ISO version, and the same rule for lengths under 16.
	/// </summary>
	private string GetRevNr_MIF(string tmpUID)
	{
		string RevStr = "";
		if (!(tmpUID.Length < 16))
		{
			RevStr = tmpUID.Substring(14, 2) + tmpUID.Substring(12, 2) + tmpUID.Substring(10, 2) + tmpUID.Substring(8, 2) + tmpUID.Substring(6, 2) + tmpUID.Substring(4, 2) + tmpUID.Substring(2, 2) + tmpUID.Substring(0, 2);
		}

		return RevStr;
	}


	//'#####################################################
	//' ◦ start-adresse ,länge
	//'#####################################################
	public string GetSplitBlockData(string BlockNr, string BlockLength, string BlockData)
	{
		string retStr = "";

		int fromInt = Convert.ToInt32(BlockNr, 16);
		int lenInt = Convert.ToInt32(BlockLength, 16);
		int toInt = fromInt + lenInt;

		int posAdd;
		for (int i = fromInt; i < toInt; i++)
		{
			posAdd = BlockData.IndexOf("[B" + i.ToString("X2") + "]:");
			if (!(posAdd < 0))
			{
				retStr = retStr + BlockData.Substring(posAdd + 6, 8);
			}
		}

		return retStr;
	}


	//'##################################################################
	//' iw[startadresse,blockanzahl]Data8Byte  ISO   beschreiben
	//'##################################################################
	public string WriteTagBlock_ISO(string BlockNr, string BlockLength, string Blockdata)
	{
		string retStr = string.Empty;

		HFCommand = 11;
		if (SendTagString("iw[" + BlockNr + "," + BlockLength + "]" + Blockdata))
			retStr = fReceiveStr;

		return retStr;
	}

	//'##################################################################
	//' ir[startadresse,blockanzahl]  ISO   lesen
	//'##################################################################
	public string ReadTagBlock_ISO(string BlockNr, string BlockLength)
	{
		string retStr = string.Empty;

		HFCommand = 10;
		if (SendTagString("ir[" + BlockNr + "," + BlockLength + "]"))
			retStr = fReceiveStr;

		return retStr;
	}

	//'##################################################################
	//' Mikafre[startadresse,blockanzahl]Data8Byte  MIFARE   beschreiben
	//'##################################################################
	public string WriteTagBlock_MIF(string BlockNr, string BlockLength, string Blockdata)
	{
		string retStr = string.Empty;

		HFCommand = 21;
		if (SendTagString("mw[" + BlockNr + "," + BlockLength + "]" + Blockdata))
			retStr = fReceiveStr;

		return retStr;
	}

	//'##################################################################
	//' Mikafre[startadresse,blockanzahl]  MIFARE   lesen
	//'##################################################################
	public string ReadTagBlock_MIF(string BlockNr, string BlockLength)
	{
		string retStr = string.Empty;

		HFCommand = 20;
		if (SendTagString("mr[" + BlockNr + "," + BlockLength + "]"))
			retStr = fReceiveStr;

		return retStr;
	}

	//'#####################################################################
	//' ◦ SEND STRING (senden muss mit [Enter] abgeschlossen werden)
	//'#####################################################################
	private bool SendTagString(string RData)
	{
		bool result = false;

		if (!Active)
		{
			//'Port schliessen - kein senden
			return result;
		}

		// Leftover text from an earlier reply is dropped, so fReceiveStr and scanline hold only
		// this command's answer.
		ClearComData();
		//' alle Empfangspuffer löschen
		ClearComBuffer();
		//' Reader keine Daten von uns
		SetReaderText(">", RData);
		//' Info nach außen
		//'Power Timer Aus
		PT(false);
		//' Power On bzw. wenn nötig Start von Zeit (Doku: 2Sekunden)
		ReaderOnActive(true);

		// The reader takes a command only once it ends in a carriage return.
		RData = RData + ControlChars.Cr;
		SerialPort1.Write(RData.ToArray(), 0, RData.Length);

		//'Enter senden
		DelayTimer.Enabled = true; //'Schleife E mpfangsverzögerung Starten

		//'Antwort Warten
		while (DelayTimer.Enabled)
		{
			// Pumps Windows messages so the Invoke from the serial thread and the timer Tick can
			// run on this UI thread while the loop waits; what has arrived is taken in here too,
			// where the port raises no DataReceived (Mono).
			Application.DoEvents();
			if (SerialPort1.BytesToRead > 0) SerialPort1_DataReceived(SerialPort1, null);
		}
		result = !string.IsNullOrEmpty(fReceiveStr);
		//' prüfen ob was empfangen wurde
		if (result)
			SetReaderText("<", fReceiveStr);


		return result;
	}


	/// <summary>
	/// Sends any command text unparsed and returns the reply line, or an empty string.
	/// </summary>
	public string SendDataToReader(string Command)
	{
		string RetValue = "";
		HFCommand = 99;
		if (SendTagString(Command))
		{
			RetValue = fReceiveStr;
		}

		return RetValue;
	}



	//'##################################
	//' ◦ Receivestring löschen
	//'##################################
	private void ClearComData()
	{
		fReceiveStr = "";
		lock (ScanLock) { scanline = ""; }
	}

	//'##################################
	//' ◦ Empfangspuffer löschen
	//'##################################
	private void ClearComBuffer()
	{
		if (SerialPort1.IsOpen)
		{
			SerialPort1.DiscardInBuffer();
			SerialPort1.DiscardOutBuffer();
		}
	}


	//'##########################################################
	//' ◦ INIT (wird noch vom Programm aufgerufen bei sub New)
	//'##########################################################
	private void Init()
	{

		AddEvents();
		//        'COM-Port
		SerialPort1.BaudRate = 9600;
		SerialPort1.DataBits = 8;
		SerialPort1.Parity = Parity.None;
		SerialPort1.StopBits = StopBits.One;
		SerialPort1.DtrEnable = false;
		SerialPort1.RtsEnable = false;
		SerialPort1.PortName = "COM1";

		//'Timer
		PowerTimer.Interval = 2000; //' x ms Impuls Power ein dann Zeit ausschalten wenn keine Antwort
		DelayTimer.Interval = 2000;

		//'Port-Down
		SetPortDown(!CTSInfo);
	}


	//'##########################################################
	//' ◦ DE-INIT "Dipose = DeInit(Programm wird Gestoppt)
	//'##########################################################
	private void DeInit()
	{

		SetPortDown(!CTSInfo);
		DelayTimer.Enabled = false;
		PowerTimer.Enabled = false;
		//' Port trennen und freigeben        
		Active = false;
		//' Resourcen Freigeben         
		SerialPort1.Dispose();
		DelayTimer.Dispose();

		SerialPort1 = null;


		DelayTimer = null;

	}


	//'#############################################################################
	//' ◦ "ASCII-String" -> "RAW-Bytes" ( für Daten die an Reader gesendet werden sollen
	//'#############################################################################
	private byte[] ASCIIToByteArray(string str)
	{
		byte[] bytes;
		System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
		bytes = encoding.GetBytes(str);

		return bytes;
	}

	//'#############################################################################
	//' ◦ "RAW-Bytes" -> "ASCII-String" ( für Daten die von Reader vor dem Scannen
	//'#############################################################################
	public string ByteArrayToASCII(byte[] arr)
	{
		string retStr = string.Empty;
		System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
		retStr = encoding.GetString(arr, 0, arr.Length);

		return retStr;
	}

	//'#####################################################
	//' ◦ Clear String Arrays only for Help
	//'#####################################################
	public void ClearStringArray(ref string[] src)
	{
		for (int i = src.GetLowerBound(0); i <= src.GetUpperBound(0); i++)
			src[i] = "";
	}

	//'#####################################################
	//' ◦ Clear Char Arrays only for Help
	//'#####################################################
	public void ClearCharArray(ref char[] src)
	{
		for (int i = src.GetLowerBound(0); i <= src.GetUpperBound(0); i++)
			src[i] = ControlChars.NullChar;
	}

	//'#####################################################
	//' ◦ Clear Byte Arrays only for Help  
	//'#####################################################
	public void ClearByteArray(ref byte[] src)
	{
		for (int i = src.GetLowerBound(0); i <= src.GetUpperBound(0); i++)
			src[i] = 0;
	}

	//'#####################################################
	//' ◦ Drehen eines Strings / Character Only!!!!!!
	//'#####################################################
	public string GetInverted(string Data)
	{
		string sReturn = string.Empty;
		for (int i = Data.Length - 1; i >= 0; i--)
		{
			sReturn = sReturn + Data[i];
		}
		return sReturn;
	}


	//'#####################################################
	//'  ◦getBYTE_BufferASCII 
	//'#####################################################
	public string GetByteDataBufferToHex(byte[] Src, int BStart, int BStop)
	{
		string RetStr = string.Empty;

		for (int i = BStart; i <= BStop; i++)
		{
			RetStr = RetStr + Src[i].ToString("X2");
		}

		return RetStr;
	}



	//'#####################################################
	//' ◦ Byte Array ( UCHAR ) in HEX String umwandeln - Gedreht  
	//'#####################################################



	public string GetByteDataBufferToHexInverted(byte[] Src, int BStart, int BStop)
	{
		string RetStr = string.Empty;
		for (int i = BStop; i >= BStart; i--)
		{
			RetStr = RetStr + Src[i].ToString("X2");
		}

		return RetStr;
	}

	public string GetByteBufferToHex(byte[] Src, int DataLen)
	{
		string RetStr = string.Empty;

		for (int i = 0; i <= DataLen - 1; i++)
		{
			RetStr = RetStr + Src[i].ToString("X2");
		}

		return RetStr;
	}



	//'#####################################################
	//' ◦ASCII to HEX und backwards 
	//'#####################################################
	public string ASCIIToHex(string Input)
	{
		string RetStr = string.Empty;
		StringBuilder oBuffer = new StringBuilder();

		foreach (char ch in Input)
		{
			oBuffer.Append(Convert.ToInt32(ch).ToString("X2"));
		}

		RetStr = oBuffer.ToString();

		return RetStr;

	}

	/// <summary>
	/// Reads two hex digits per character; a trailing odd digit is ignored, so "414" gives "A".
	/// </summary>
	public string HexToASCII(string Input)
	{
		string RetStr = string.Empty;
		StringBuilder oBuffer = new StringBuilder();
		int i;
		for (i = 0; i <= Input.Length - 2; i += 2)
		{
			oBuffer.Append(Convert.ToChar(Convert.ToByte(Input.Substring(i, 2), 16)));
		}

		RetStr = oBuffer.ToString();

		return RetStr;
	}

	//'##########################
	//' ◦ HEX to Integer
	//'##########################
	public int HexToInt(string Input)
	{
		return Convert.ToInt32(Input, 16);
	}


	//'###############################
	//' ◦ HEX To Byte 
	//'###############################
	public byte[] HexToByteArray(string input)
	{
		byte[] byteArr;
		int n = 0;
		//'Länge ist immer Länge/2 weil nur die Hälft an Bytes
		byteArr = new byte[input.Length / 2];
		for (int i = 0; i <= input.Length - 1; i += 2)
		{
			byteArr[n] = Convert.ToByte(input.Substring(i, 2), 16);
			n++;
		}
		return byteArr;
	}

	//'###############################
	//' ◦  Byte to Hex 
	//'###############################
	public string ByteToHex(byte[] src)
	{
		string RetStr = string.Empty;
		for (int i = src.GetLowerBound(0); i <= src.GetUpperBound(0); i++)
		{
			RetStr = RetStr + src[i].ToString("X2");
		}

		return RetStr;
	}

	//'#####################################################
	//' ◦ Byte Array ( UCHAR ) aus ASCII-String erzeugen
	//'#####################################################
	public byte[] GetASCIIByte(string src)
	{
		byte[] myByteArray;
		System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
		myByteArray = ascii.GetBytes(src);
		return myByteArray;
	}

	//'#############################################################
	//' ◦ Byte Array ( UCHAR ) aus ASCII-String erzeugen - [FIX]
	//'#############################################################
	public byte[] GetASCIIByteFix(string src)
	{
		byte[] myByteArray = new Byte[256];
		for (int i = 0; i <= src.Length - 1; i++)
		{
			myByteArray[i] = (byte)Convert.ToChar(src.Substring(i, 1));
		}

		return myByteArray;
	}

	//'#####################################################
	//' ◦ Char Array ( UCHAR ) aus ASCII-String erzeugen
	//'#####################################################
	public char[] GetASCIIChar(string src)
	{
		char[] myByteArray = src.ToCharArray();

		return myByteArray;
	}



}
