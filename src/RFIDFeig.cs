/*
 * Opens an RFID reader through the native FEISC, FECOM and FEUSB libraries and runs tag reads,
 * writes, locks and reader configuration from one class. The constructor runs New_Init, which
 * allocates the fixed request and reply buffers and hooks the repeat timer. Before any command
 * works, Initialize (serial port) or InitializeUSB must create a reader handle, open a port or
 * device, and pass that handle to the reader as the "PortHnd" parameter. Tag ID methods such as
 * GetUID_UHF fill UIDNr. The block, lock and select methods rebuild their requests from that hex
 * string and leave read results in BlockDataHex and BlockDataAScII. The tag and configuration
 * commands store the native status in R_Result, and most pass it to GetErrorText, which sets
 * LastErrorID and raises GetReaderText. All methods share the same buffers and status fields, so
 * calls must not overlap; ReaderUnload releases the handles.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

public class RFIDFeig
{
/// <summary>
/// A 256-byte buffer shared by the version and reader-info calls, each of which overwrites it.
/// GetSoftwareVersion clears it before use; GetReaderInfo and the DLL version calls do not.
/// </summary>
private byte[] Read_Array;
/// <summary>
/// Each write method replaces this with a new array sized for its request, so the 256-byte array
/// from New_Init is only the starting value.
/// </summary>
private byte[] Write_Array;
/// <summary>
/// A 14-byte buffer for configuration blocks. The config methods read a block into it, change one
/// byte and write the whole array back: byte 2 for RFPower in block 164, byte 13 for ISOMode in
/// block 129.
/// </summary>
private byte[] Config_Array;
/// <summary>
/// The fixed 25-byte request for LockBlock24_UHF. It is cleared before every use, so bytes the
/// method does not set go out as zero.
/// </summary>
private byte[] Lock_Array;
private byte[] Info_Array;
/// <summary>
/// Four bytes. Initialize writes the port character into byte 0, and the zero bytes after it end
/// the string handed to FECOM_OpenPort.
/// </summary>
private byte[] My_ComArray;


/// <summary>
/// Six slots. GetReaderInfo clears all six and then fills slots 0 to 3 with labelled text.
/// </summary>
public String[] InfoReader;
private byte[] Error_Array;
/// <summary>
/// The two-byte request sent by GetUID_UHF, GetUID_HF and GetEPC128. Both bytes are rewritten
/// before every send.
/// </summary>
private byte[] cReqData;
/// <summary>
/// A 512-byte reply buffer. Several read methods replace it with a new zeroed array before sending,
/// so reply bytes from an earlier command cannot be parsed as part of the new reply.
/// </summary>
private byte[] cRspData;
/// <summary>
/// The 12-byte request for ReadTagBlock: two header bytes, eight ID bytes taken from a 16-character
/// UIDNr, then the first block number and the block count.
/// </summary>
private byte[] UID_Array;
/// <summary>
/// The 19-byte request for 24-character IDs: three header bytes, the 12 ID bytes at 3 to 14, then
/// bytes 15 to 18, which each caller sets.
/// </summary>
private byte[] UID_Array24;
/// <summary>
/// The 23-byte request used by GetTagUser512: three header bytes, 16 ID bytes from a 32-character
/// UIDNr at 3 to 18, then four trailing bytes.
/// </summary>
private byte[] UID_Array32;
/// <summary>
/// A 17-byte reply buffer for the FECOM_DoPortCmd line-state queries. It is reused between queries
/// without being cleared.
/// </summary>
private byte[] Value_Array;
/// <summary>
/// Ten bytes: two header bytes followed by the eight ID bytes that SelectMifare derives from UIDNr.
/// </summary>
private byte[] SelMifare_Array;
/// <summary>
/// Ten bytes: four header bytes followed by the six key bytes that SetKeyMifare parses from
/// MifareKey.
/// </summary>
private byte[] Key_Array;
/// <summary>
/// The four-byte read request for ReadMifare: two header bytes, the first block and the block
/// count.
/// </summary>
private byte[] ReadMi_Array;
/// <summary>
/// Replaced on every WriteMifare call by an array of 5 + 16 × block count bytes.
/// </summary>
private byte[] WriteMi_Array;
/// <summary>
/// Passed unchanged as the iDataFormat argument of each FEISC call that has one. The class then
/// turns the returned bytes into hex text itself with ByteToHex and GetByteDataBufferToHex.
/// </summary>
private byte iDataType = 0;
/// <summary>
/// The bus address given to every reader command. Nothing in the class assigns a different value.
/// </summary>
private byte cBusAdr = 255;
private byte cMode = 0;
/// <summary>
/// The FEISC reader handle. It is -1 while no reader exists; every tag or configuration command
/// needs the positive value set by Initialize or InitializeUSB.
/// </summary>
private int iReaderHnd;
/// <summary>
/// Holds either a FECOM port handle or a FEUSB device handle, depending on which initializer
/// succeeded. IsCom and IsUSB tell ReaderUnload which library must close it.
/// </summary>
private int iPortHnd;
private int ideviceID;
/// <summary>
/// Set to 0 or to the buffer length before an ISO command and passed by reference. The value it
/// holds afterwards is used as the number of reply bytes to parse.
/// </summary>
private Int32 iRspLen;
private Int32 iReqLen;
/// <summary>
/// The status of the last native call. Throughout the class 0 means success, and public methods
/// either return it or compare it with 0.
/// </summary>
private int R_Result;
/// <summary>
/// sBaud, sFrame and sTimeout are sent as text to FECOM_SetPortPara in Initialize, so a change
/// affects only ports opened afterwards.
/// </summary>
private String sBaud = "38400";
private String sFrame = "8E1";
private String sTimeout = "1000";


/// <summary>
/// The transponder name that CheckTAGData_UHF or CheckTAGData_HF found in the last single-tag
/// reply. It is reset to "" at the start of every parse.
/// </summary>
public String TagTyp;
/// <summary>
/// CheckFeigVersion fills COMVersion and ISCVersion from the library version calls, and ReaderInfo
/// from Read_Array just after clearing it. SoftwareInfo comes from GetSoftwareVersion.
/// </summary>
public String COMVersion;
public String ISCVersion;
public String ReaderInfo;
public String SoftwareInfo;
private string Info_Text;

/// <summary>
/// The hex text of the current tag ID. The ID methods set it, or set it to "" when the reply does
/// not hold exactly one tag. The block, lock and select methods read it pair by pair, and its
/// length (16, 24 or 32 characters) decides which of them accept it.
/// </summary>
public String UIDNr = "";
public String EPC_UHFNr = "";
/// <summary>
/// Output of the read methods as uppercase hex. BlockDataAScII holds the same bytes as characters
/// via HexToASCII, and is updated only when a reply arrives.
/// </summary>
public String BlockDataHex = "";
public String BlockDataAScII = "";

/// <summary>
/// GetReaderInfo sets IsUHF and IsHF by searching the reader type name. A reader type that maps to
/// the default name leaves both false.
/// </summary>
public bool IsUHF = false;
public bool IsHF = false;
/// <summary>
/// True only between a successful initialization and ReaderUnload or ReaderUnload_alt.
/// </summary>
public bool IsActive = false;
public bool IsJalnenix = false;
/// <summary>
/// Records which library opened iPortHnd: InitializeUSB sets IsUSB and Initialize sets IsCom.
/// ReaderUnload uses them to pick the close call.
/// </summary>
public bool IsUSB = false;
public bool IsCom = false;

public FECOM_EVENT_INIT m_Init = new FECOM_EVENT_INIT();
/// <summary>
/// The result of the last CheckReaderCTS. It is false when the port is not a serial one.
/// </summary>
public bool LastCTS = false;

/// <summary>
/// Read by SetKeyMifare as 12 hex characters, that is six key bytes. Any other length sends six
/// zero bytes, and null throws NullReferenceException at the length test.
/// </summary>
public String MifareKey;

/// <summary>
/// The last status passed through GetErrorText, including 0 after a success.
/// </summary>
public int LastErrorID;
/// <summary>
/// SetConfig_RFPower writes this value into byte 2 of configuration block 164, and
/// GetConfig_RFPower reads it back. It must be between 0 and 255 when written.
/// </summary>
public int RFPower;
/// <summary>
/// Byte 13 of configuration block 129. GetISOMode sets it to -1 first and overwrites it only when
/// the read succeeds.
/// </summary>
public int ISOMode;
//--------------------------
/// <summary>
/// Declaration of DelegateEvent GetReaderText
/// </summary>
public delegate void GetReaderTextEventHandler( string Info_Text );

/// <summary>
/// Declaration of EventHandler GetReaderText
/// </summary>
public event GetReaderTextEventHandler GetReaderText;

/// <summary>
/// Declaration of DelegateEvent GetBlockData
/// </summary>
public delegate void GetBlockDataEventHandler( int BlockNr, string BlockData );
/// <summary>
/// Declaration of EventHandler GetBlockData
/// </summary>
public event GetBlockDataEventHandler GetBlockData;


/// <summary>
/// Declaration of DelegateEvent IsReaderDown
/// </summary>
public delegate void IsReaderDownEventHandler( bool IsDown );
/// <summary>
/// Declaration of EventHandler GetReaderDown
/// </summary>
public event IsReaderDownEventHandler IsReaderDown;

/// <summary>
/// The USB library declarations. As with any DllImport, the DLL is loaded on the first call, and a
/// missing file surfaces as DllNotFoundException at that call.
/// </summary>
[DllImport("feusbce.dll", SetLastError = true)]
static extern void FEUSB_GetDLLVersion(String cVersion);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_GetErrorText(int iError, Byte[] cErrorText);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_GetLastError(int iDevHnd, int iErrorCode, String cErrorText);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_Scan(int iScanOpt, ref FEUSB_SCANSEARCH_BYTE SearchOpt);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_ScanAndOpen(int iScanOpt, ref FEUSB_SCANSEARCH pSearchOpt);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_GetScanListPara(int iIndex, String cPara, byte[] cValue);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_GetScanListSize();
[DllImport("feusbce.dll", SetLastError = true)]
static extern void FEUSB_ClearScanList();
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_AddEventHandler(int iPortHnd, FEUSB_EVENT_INIT pInit);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_DelEventHandler(int iPortHnd, FEUSB_EVENT_INIT pInit);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_OpenDevice(Int64 dwDeviceID);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_CloseDevice(int iDevHnd);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_IsDevicePresent(int iDevHnd);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_GetDeviceList(int iNext);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_GetDeviceHnd(int dwDeviceID);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_GetDevicePara(int iDeviceHnd, String cParaID, String cValue);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_SetDevicePara(int iDeviceHnd, String cParaID, String cValue);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_Transceive(int iDevHnd, String cInterface, int iDir, String cSendData, int iSendLen, String cRecData, int iRecLen);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_Transmit(int iDevHnd, String cInterface, String cSendData, int iSendLen);
[DllImport("feusbce.dll", SetLastError = true)]
static extern int FEUSB_Receive(int iDevHnd, String cInterface, String cRecData, int iRecLen);




/// <summary>
/// The serial-port library declarations. A Byte[] argument is pinned and passed as a pointer to its
/// first element. So the zero-terminated text built by GetASCIIByte reaches the library as a C
/// string, and bytes the library writes into a reply array are visible afterwards.
/// </summary>
[DllImport("fecomce.dll", SetLastError = true)]
static extern void FECOM_GetDLLVersion(Byte[] cVersion);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_OpenPort(Byte[] cPortNr);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_ClosePort(int iPortHnd);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_SetPortPara(int iPortHnd, Byte[] cPara, Byte[] cValue);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_DoPortCmd(int iPortHnd, Byte[] cCmd, Byte[] cValue);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_AddEventHandler(int iPortHnd, ref FECOM_EVENT_INIT pInit);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_GetErrorText(int iErrorCode, ref String cErrorText);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_GetLastError(int iPortHnd, ref int iErrorCode, ref String cErrorText);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_DetectPort(int iPortNr);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_DelEventHandler(int iPortHnd, ref FECOM_EVENT_INIT pInit);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_GetPortList(int iNext);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_GetPortPara(int iPortHnd, ref String cPara, ref String cValue);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_GetPortHnd(ref String cPortNr);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_Transceive(int iPortHnd, ref byte cSendProt, int iSendLen, ref byte cRecProt, int iRecLen);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_Transmit(int iPortHnd, ref byte cSendProt, int iSendLen);
[DllImport("fecomce.dll", SetLastError = true)]
static extern int FECOM_Receive(int iPortHnd, ref byte cRecProt, int iRecLen);


/// <summary>
/// The reader-level library declarations. Every command takes the handle from FEISC_NewReader, and
/// the initializers link that handle to the opened port through the "PortHnd" parameter.
/// </summary>
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_SetReaderPara(int iReaderHnd, Byte[] cPara, Byte[] cValue);
[DllImport("feiscce.dll", SetLastError = true)]
static extern void FEISC_GetDLLVersion(Byte[] cVersion);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_NewReader(int iPortHnd);
/// <summary>
/// GetReaderInfo passes its index argument through as cMode, so one method serves several info
/// modes.
/// </summary>
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x66_ReaderInfo(Int32 iReaderHnd, Byte cBusAdr, Byte cMode, Byte[] cVersion, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x65_SoftVersion(Int32 iReaderHnd, Byte cBusAdr, Byte[] cVersion, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_DeleteReader(int iReaderHnd);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x80_ReadConfBlock(Int32 iReaderHnd, Byte cBusAdr, Byte cConfAdr, Byte[] cConfBlock, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x81_WriteConfBlock(Int32 iReaderHnd, Byte cBusAdr, Byte cConfAdr, Byte[] cConfBlock, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x83_ResetConfBlock(Int32 iReaderHnd, Byte cBusAdr, Byte cConfAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x82_SaveConfBlock(int iReaderHnd, Byte cBusAdr, Byte cConfAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x69_RFReset(Int32 iReaderHnd, Byte cBusAdr);
/// <summary>
/// The request used by most tag methods: cReqData goes out with iReqLen bytes, reply bytes land in
/// cRspData, and iRspLen is passed by reference.
/// </summary>
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xB0_ISOCmd(Int32 iReaderHnd, Byte cBusAdr, Byte[] cReqData, Int32 iReqLen, Byte[] cRspData, ref Int32 iRspLen, Int32 iDataFormat);
/// <summary>
/// Used only by SetKeyMifare, with the 10-byte Key_Array.
/// </summary>
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xB2_ISOCmd(Int32 iReaderHnd, Byte cBusAdr, Byte[] cReqData, Int32 iReqLen, Byte[] cRspData, ref Int32 iRspLen, Int32 iDataFormat);
/// <summary>
/// Used only by LockBlock24_UHF, with the 25-byte Lock_Array.
/// </summary>
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xB3_EPCCmd(Int32 iReaderHnd, Byte cBusAdr, Byte[] cReqData, Int32 iReqLen, Byte[] cRspData, ref Int32 iRspLen, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_AddEventHandler(int iReaderHnd, ref FEISC_EVENT_INIT pInit);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_GetErrorText(int iErrorCode, Byte[] cErrorText);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_GetStatusText(Byte ucStatus, ref Char cStatusText);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_DelEventHandler(int iReaderHnd, ref FEISC_EVENT_INIT pInit);
[DllImport("feiscce.dll", SetLastError = true)]
static extern void FEISC_SetCbPtr_ProtStr(Byte[] cbPtr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_GetReaderList(int iNext);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_GetReaderPara(int iReaderHnd, ref Char cPara, ref Char cValue);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_InstallPlugIn(int iReaderHnd, int iPlugInID, Byte[] pPlugIn);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_RemovePlugIn(int iReaderHnd, int iPlugInID);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_StartAsyncTask(int iReaderHnd, int iTaskID, ref FEISC_TASK_INIT pInit, byte[] pInput);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_CancelAsyncTask(int iReaderHnd);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_TriggerAsyncTask(int iReaderHnd);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_BuildSendProtocol(int iReaderHnd, Byte cBusAdr, Byte cCmdByte, ref Byte cSendData, int iDataLen, ref Byte cSendProt, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_BuildRecProtocol(int iReaderHnd, Byte cBusAdr, Byte cCmdByte, Byte cStatus, ref Byte cRecData, int iDataLen, ref Byte cRecProt, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_SplitSendProtocol(int iReaderHnd, ref Byte cSendProt, int iSendLen, ref Byte cBusAdr, ref Byte cCmdByte, ref Byte cSendData, ref int iDataLen, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_SplitRecProtocol(int iReaderHnd, ref Byte cRecProt, int iRecLen, ref Byte cBusAdr, ref Byte cCmdByte, ref Byte cRecData, ref int iDataLen, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_Conv2StdProtocol(ref Byte cProt, int iLen);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_Conv2AdvProtocol(ref Byte cProt, int iLen);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_GetLastSendProt(int iReaderHnd, ref Byte cSendProt, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_GetLastRecProt(int iReaderHnd, ref Byte cRecProt, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_GetLastState(int iReaderHnd, ref Char cStateText);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_GetLastRecProtLen(int iReaderHnd);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_GetLastError(int iReaderHnd, ref int iErrorCode, ref Char cErrorText);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_SendTransparent(int iReaderHnd, ref Byte cSendProt, int iSendLen, ref Byte cRecProt, int iMaxRecLen, int iCheckSum, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_Transmit(int iReaderHnd, ref Byte cSendProt, int iSendLen, int iCheckSum, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_Receive(int iReaderHnd, ref Byte cRecProt, int iMaxRecLen, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x18_Destroy(int iReaderHnd, Byte cBusAdr, Byte ucMode, ref Byte ucEPC, ref Byte ucPW);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x1A_Halt(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x1B_ResetQuietBit(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x1C_EASRequest(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x21_ReadBuffer(int iReaderHnd, Byte cBusAdr, Byte cSets, ref Byte cTrData, ref Byte cRecSets, ref Byte cRecDataSets, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x22_ReadBuffer(int iReaderHnd, Byte cBusAdr, int iSets, ref Byte cTrData, ref int iRecSets, ref Byte cRecDataSets, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x31_ReadDataBufferInfo(int iReaderHnd, Byte cBusAdr, ref Byte cTabSize, ref Byte cTabStart, ref Byte cTabLen, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x32_ClearDataBuffer(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x33_InitBuffer(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x34_ForceNotifyTrigger(int iReaderHnd, Byte cBusAdr, Byte cMode);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x52_GetBaud(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x55_StartFlashLoader(int iReaderHnd);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x55_StartFlashLoaderEx(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x63_CPUReset(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x64_SystemReset(int iReaderHnd, Byte cBusAdr, Byte cMode);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x68_ChannelAnalyze(int iReaderHnd, Byte cBusAdr, Byte cMode, Byte cRes1, Byte cRes2, Byte cRes3, int iRes4, ref int nData);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x6A_RFOnOff(Int32 iReaderHnd, Byte cBusAdr, Byte cRF);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x6B_InitNoiseThreshold(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x6B_CentralizedRFSync(int iReaderHnd, Byte cBusAdr, Byte cMode, Byte cTxChannel, int iTxPeriod, Byte cRes1, Byte cRes2);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x6C_SetNoiseLevel(Int32 iReaderHnd, Byte cBusAdr, ref Byte cLevel, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x6D_GetNoiseLevel(int iReaderHnd, Byte cBusAdr, ref Byte cLevel, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x6E_RdDiag(int iReaderHnd, Byte cBusAdr, Byte cMode, ref Byte cData);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x6F_AntennaTuning(int iReaderHnd, Byte cBusAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x71_SetOutput(int iReaderHnd, Byte cBusAdr, int iOS, int iOSF, int iOSTime, int iOutTime);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x72_SetOutput(int iReaderHnd, Byte cBusAdr, Byte cMode, Byte cOutN, ref Byte pRecords);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x74_ReadInput(int iReaderHnd, Byte cBusAdr, ref Byte cInput);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x75_AdjAntenna(Int32 iReaderHnd, Byte cBusAdr, ref Byte cValue, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x84_SetCFGMemLoc(int iReaderHnd, Byte cBusAdr, Byte cMemAdr);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x85_SetSysTimer(int iReaderHnd, Byte cBusAdr, ref Byte cTime, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x86_GetSysTimer(int iReaderHnd, Byte cBusAdr, ref Byte cTime, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x87_SetSystemDate(int iReaderHnd, Byte cBusAdr, Byte cCentury, Byte cYear, Byte cMonth, Byte cDay, Byte cTimezone, Byte cHour, Byte cMinute, int iMilliSecond);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0x88_GetSystemDate(int iReaderHnd, Byte cBusAdr, ref Byte cCentury, ref Byte cYear, ref Byte cMonth, ref Byte cDay, ref Byte cTimezone, ref Byte cHour, ref Byte cMinute, ref int iMilliSecond);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xA0_RdLogin(Int32 iReaderHnd, Byte cBusAdr, ref Byte cRd_PW, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xA2_WriteMifareKeys(Int32 iReaderHnd, Byte cBusAdr, Byte c_Type, Byte cAdr, ref Byte cKey, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xB1_ISOCust(Int32 iReaderHnd, Byte cBusAdr, Byte cMfr, ref Byte cReqData, int iReqLen, ref Byte cRspData, ref int iRspLen, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xB4_EPC_UHF_Cmd(Int32 iReaderHnd, Byte cBusAdr, Byte cMfr, ref Byte cReqData, int iReqLen, ref Byte cRspData, ref int iRspLen, Int32 iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xBC_CmdQueue(int iReaderHnd, int iMode, int iCmdNo, ref byte cCmdQueue, int iCmdQueueLen, ref FEISC_TASK_INIT pInit);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xBD_ISOTranspCmd(int iReaderHnd, Byte cBusAdr, int iMode, int iRspLength, ref Byte cReqData, int iReqLen, ref Byte cRspData, ref int iRspLen, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xBE_ISOTranspCmd(int iReaderHnd, Byte cBusAdr, int iMode, int iRspLength, ref Byte cReqData, int iReqLen, ref Byte cRspData, ref int iRspLen, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xBF_ISOTranspCmd(int iReaderHnd, Byte cBusAdr, int iMode, int iRspLength, ref Byte cReqData, int iReqLen, ref Byte cRspData, ref int iRspLen, int iDataFormat);
[DllImport("feiscce.dll", SetLastError = true)]
static extern int FEISC_0xC0_SAMCmd(int iReaderHnd, int iSlot, ref Byte cReqData, int iReqLen, ref FEISC_TASK_INIT pInit);

/// <summary>
/// Allocates all buffers and attaches the timer handler through New_Init. No reader or port is
/// opened here.
/// </summary>
public RFIDFeig()
{
New_Init();
}

/// <summary>
/// Releases any handles that are still open when the object is collected. This runs on the
/// finalizer thread, so ReaderUnload's timer and native calls happen there.
/// </summary>
~RFIDFeig()
{
ReaderUnload();
}

/// <summary>
/// The number of milliseconds GetUID_Repeat_UHF and GetUID_Repeat_HF keep retrying, stored on the
/// Windows Forms timer. That timer's Interval starts at 100 and must be greater than zero, or the
/// setter throws ArgumentOutOfRangeException.
/// </summary>
public int RW_TimeInterval
{
get
{
	return 	RepeatTimer.Interval;
}
set 
{
	RepeatTimer.Interval=value;
}
}

/// <summary>
/// ASCIIEncoding replaces characters above 0x7F with '?' (0x3F). The result is exactly as long as
/// the string and has no terminating zero.
/// </summary>
private Byte[] ASCIIToByteArray(String str)
{
System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
return enc.GetBytes(str);
}
/// <summary>
/// Converts the whole array, so the zero bytes after a native string stay in the result as '\0'
/// characters, and bytes above 0x7F become '?'.
/// </summary>
public String ByteArrayToASCII(Byte[] arr)
{
String val = String.Empty;
System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
val = enc.GetString(arr, 0, arr.Length);
return val;
}
/// <summary>
/// Runs from the lower to the upper bound, so arrays with a non-zero lower bound are cleared too. A
/// null array throws NullReferenceException.
/// </summary>
public void ClearStringArray(ref String[] src)
{
for (int i = src.GetLowerBound(0); i <= src.GetUpperBound(0); i++)
{src[i] = "";} 
}

public void ClearCharArray(ref char[] src)
{
for (int i = src.GetLowerBound(0); i <= src.GetUpperBound(0); i++)
{src[i] = '\0';}
}

public void ClearByteArray(ref Byte[] src)
{
for (int i = src.GetLowerBound(0); i <= src.GetUpperBound(0); i++)
{src[i] = 0;} 
}

/// <summary>
/// Reverses the characters, so "abc" becomes "cba". WriteMifare uses this to reverse its padded
/// text before copying it byte by byte.
/// </summary>
public String GetInverted(String Data)
{
String RetBuf = String.Empty;
for (int i = Data.Length - 1; i >= 0; i--)
{
RetBuf = RetBuf + Data[i];
}
return RetBuf;
}

//convert part of byte-buffer to a hex string starting at start-index - ends at stop-index
public String GetByteDataBufferToHex(byte[] Src, int BStart, int BStop)
{
String RetBuf = String.Empty;
// Both bounds are inclusive. Src = {0x01, 0xAB, 0x0C} with BStart 0 and BStop 1 gives "01AB", and
// a BStop past the end throws IndexOutOfRangeException.
for (int i = BStart; i <= BStop; i++)
	RetBuf += Src[i].ToString("X2");
	return RetBuf;
}

/// <summary>
/// Takes the same inclusive range in reverse byte order: the example above gives "AB01". ReadMifare
/// uses this, so each 16-byte record comes out last byte first.
/// </summary>
public String GetByteDataBufferToHexInverted(byte[] Src, int BStart, int BStop)
{
String RetBuf = String.Empty;
for (int i = BStop; i >= BStart; i--)
	RetBuf += Src[i].ToString("X2");
	return RetBuf;
}
/// <summary>
/// Converts the first DataLen bytes to two uppercase digits each: DataLen 3 gives six characters,
/// and DataLen 0 gives "".
/// </summary>
public String GetByteBufferToHex(byte[] Src, int DataLen)
{
String RetBuf = String.Empty;
for (int i = 0; i <= DataLen -1; i++)
	RetBuf += Src[i].ToString("X2");
	return RetBuf;
}

/// <summary>
/// Each character becomes its code in hex, so "AB" gives "4142". A character above 0xFF gives more
/// than two digits, because "X2" sets only a minimum width.
/// </summary>
public String ASCIIToHex(String Input)
{
String RetVal = String.Empty;
System.Text.StringBuilder sb = new System.Text.StringBuilder();
foreach (char c in Input)
{
sb.Append(Convert.ToInt32(c).ToString("X2"));
}
RetVal =sb.ToString();
return RetVal;
}

/// <summary>
/// Reads two digits per character, so "4142" gives "AB". An odd trailing digit is ignored, and a
/// non-hex digit throws FormatException.
/// </summary>
public String HexToASCII(String Input)
{
String RetVal = String.Empty;
System.Text.StringBuilder sb = new System.Text.StringBuilder();
for (int i = 0; i <= Input.Length - 2; i += 2)
{
sb.Append(Convert.ToChar(Convert.ToByte(Input.Substring(i, 2), 16)));
}
RetVal = sb.ToString();
return RetVal;
}

/// <summary>
/// "FF" gives 255. A value above FF throws OverflowException, because Convert.ToByte is used before
/// widening to int.
/// </summary>
public int HexToByte(String Input)
{
return Convert.ToByte(Input, 16);
}
/// <summary>
/// Convert.ToInt32 with base 16 also accepts a leading "0x", which is why the parsers elsewhere
/// prefix it: "0x7F" gives 127.
/// </summary>
public int HexToInt(String Input)
{
return Convert.ToInt32(Input, 16);
}

/// <summary>
/// Reads two digits per byte, so "0A1B" gives {0x0A, 0x1B}. With an odd length the size rounds
/// down, and the last Substring(n, 2) runs past the end and throws ArgumentOutOfRangeException, so
/// the write methods pad Data in pairs before calling it.
/// </summary>
public byte[] HexToByteArray(String input)
{
byte[] TempArray;
int i = 0;
TempArray = new Byte[(input.Length/2)];
for (int n = 0; n <= input.Length - 1; n+=2)
{
TempArray[i] =Convert.ToByte(input.Substring(n, 2), 16);
i++;
}
return TempArray;
}


/// <summary>
/// Converts the whole array, so the 256-byte Read_Array always gives 512 hex characters whatever
/// the reply length was.
/// </summary>
public String ByteToHex(Byte[] src)
{
String retVal = String.Empty;
for(int i = src.GetLowerBound(0); i <= src.GetUpperBound(0); i++)
{retVal += src[i].ToString("X2");}
return retVal;
}

public byte[] GetASCIIByteDynamic(String src)
{
byte[] retBuf;
System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
retBuf = enc.GetBytes(src);
return retBuf;
}
/// <summary>
/// Copies each character's low byte into a fixed 256-byte buffer. The zero after the text
/// terminates it for the native calls, and a string longer than 256 characters throws
/// IndexOutOfRangeException. All parameter names and values passed to FECOM and FEISC go through
/// here.
/// </summary>
public byte[] GetASCIIByte(String src)
{
byte[] retBuf = new byte[256];
for(int i = 0; i <= src.Length-1; i++)
{retBuf[i] = (Byte)Convert.ToChar(src.Substring(i,1));}
return retBuf;
}
public char[] GetASCIIChar(String src)
{
char[] Char = new char[src.Length - 1];
Char = src.ToCharArray();
return Char;
}

//--------------------------
public String GetRTS()
{
// Returns the RTS line state as trimmed ASCII text from Value_Array, or "" when FECOM_DoPortCmd
// fails.
String cBuf = String.Empty;

R_Result = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("GetRTS"), Value_Array);
if(R_Result == 0)
{cBuf = ByteArrayToASCII(Value_Array).Trim();}

return cBuf;
}

/// <summary>
/// Sends cmd as the text value of the "SetRTS" port command (SetOn passes "ON") and reports whether
/// the status is 0.
/// </summary>
public bool SetRTS(String cmd)
{ 
R_Result = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("SetRTS"), GetASCIIByte(cmd));
return R_Result == 0;
}


/// <summary>
/// The same as SetRTS, for the DTR line.
/// </summary>
public bool SetDTR(String cmd)
{ 
R_Result = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("SetDTR"), GetASCIIByte(cmd));
return R_Result == 0;
}

public String GetDTR()
{
String cBuf = String.Empty;

R_Result = FECOM_DoPortCmd(iPortHnd, GetASCIIByte(
"GetDTR"), Value_Array);
if(R_Result == 0)
{cBuf = ByteArrayToASCII(Value_Array).Trim();}

return cBuf;
}

	/*****************************************************************
	 * Function : Read CTS state 
	 ******************************************************************/
public String GetCTS()
{
// Unlike GetRTS and GetDSR, this decodes with the system default code page and does not trim, so
// the zero bytes of Value_Array stay in the returned string.
String cBuf = String.Empty;

R_Result = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("GetCTS"), Value_Array);
if(R_Result == 0)
{ cBuf = System.Text.Encoding.Default.GetString(Value_Array, 0, Value_Array.Length);}


return cBuf;
}

public String GetDSR()
{
String cBuf = String.Empty;

R_Result = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("GetDSR"), Value_Array);
if(R_Result == 0)
{cBuf = ByteArrayToASCII(Value_Array).Trim();}

return cBuf;
}
/// <summary>
/// Data Carrier Detect, Empfänger erkannt
/// </summary>
public String GetDCD()
{
// Returns the trimmed text of the "GetDCD" query, or "" on a non-zero status.
String cBuf = String.Empty;

R_Result = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("GetDCD"), Value_Array);
if(R_Result == 0)
{cBuf = ByteArrayToASCII(Value_Array).Trim();}
return cBuf;
}



	/*****************************************************************
	 * Function : Read CTS state and convert to "CTS-Not"
	 ******************************************************************/
public bool NotCTS()
{
// Asks for the CTS state and tests the text in Value_Array for "OFF"; true means the line is
// reported off. IsReaderDown subscribers receive the same value on every call.
bool bBuf = false;
String cBuf = String.Empty;

FECOM_DoPortCmd(iPortHnd, GetASCIIByte("GetCTS"), Value_Array);
cBuf = System.Text.Encoding.Default.GetString(Value_Array, 0,Value_Array.Length);
bBuf = cBuf.Contains("OFF");

if(IsReaderDown!=null)
{IsReaderDown(bBuf);}

return bBuf;
}

	/*****************************************************************
	 * Function : Check if Communication-Port is working 
	 ******************************************************************/
public bool CheckReaderCTS()
{
// Only serial ports are checked; otherwise the result and LastCTS are false without any query. It
// tries up to three times, raising DTR and RTS through SetOn after each "OFF" reply, and stops at
// the first reply without "OFF". For example, OFF then ON returns true after two reads, and three
// OFF replies return false.
bool bBuf = false;

	if(IsCom)
	{
	LastCTS = false;
	for(int i=1; i<=3;i++)
	{
		// Lets queued UI and timer messages run between attempts, so event handlers can execute
		// inside this loop.
		Application.DoEvents();
		if(NotCTS())
		{
		SetOn();
		bBuf = false;
		}
		else
		{
		bBuf = true;
		}
		if(bBuf) break;
	}
	}

LastCTS = bBuf;
return bBuf;
}

//--------------------------
public bool SetOn()
{
// Raises DTR first and then RTS. The result is true only when both port commands return 0.
bool DTROn = false;
bool RTSOn = false; 
DTROn = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("SetDTR"), GetASCIIByte("ON")) == 0;
RTSOn = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("SetRTS"), GetASCIIByte("ON")) == 0;
return DTROn && RTSOn;
}
//--------------------------
public void OnConnect(IntPtr wParam, IntPtr lParam)
{}
//--------------------------
public int IsUSBDevice()
{
// Passes iPortHnd, which holds a USB device handle only after InitializeUSB has succeeded.
return FEUSB_IsDevicePresent(iPortHnd);
}
//--------------------------
public bool InitializeUSB()
{
// Creates the reader handle first, then clears the scan list and opens the first USB device found.
// It then gives the device handle to the reader as decimal text under "PortHnd". Any failure ends
// in ReaderUnload, so a reader handle is not left open.
bool Result = false;
FEUSB_SCANSEARCH Search_Opt = new FEUSB_SCANSEARCH();

Result = false;

IsActive = false;

iReaderHnd = -1;
iPortHnd = -1;

iReaderHnd = FEISC_NewReader(0);
if (iReaderHnd > 0)
	{	
	SetReaderText("iReaderHnd = OK");
	FEUSB_ClearScanList();
	// Search_Opt is a default instance, so iMask is 0 and all strings are empty.
	iPortHnd = FEUSB_ScanAndOpen(FEUSB_SCAN_FIRST, ref Search_Opt);
	// A non-positive handle is a failure code. GetFeigErrorTextUSB turns it into library text and
	// publishes it through GetReaderText.
	if (iPortHnd > 0)
		{
		SetReaderText("iPortHnd = OK");
		// The handle is sent as decimal text: a device handle of 3 becomes "3".
		R_Result = FEISC_SetReaderPara(iReaderHnd, GetASCIIByte("PortHnd"), GetASCIIByte(iPortHnd.ToString()));		
		Result = true;
		}
	else
		{
		GetFeigErrorTextUSB(iPortHnd);
		}
	}
IsActive = Result;
IsUSB = IsActive;
if (!IsActive) {ReaderUnload();}
return Result;
}
public bool Initialize(String Port)
{
// Port must be exactly one character, because Convert.ToChar(string) below requires that. "3"
// works, while "10" throws FormatException outside the try block, so the exception reaches the
// caller.
bool Result = false;
IsActive = false;
iReaderHnd = -1;
iPortHnd = -1;

iReaderHnd = FEISC_NewReader(0);
if (iReaderHnd > 0)
	{	
	if (GetReaderText != null)
	{GetReaderText("iReaderHnd = OK");}
	My_ComArray[0] = (byte)Convert.ToChar(Port);
	
	// An exception from the native call, such as a missing fecomce.dll, is turned into a failed
	// open instead of propagating.
	try { iPortHnd = FECOM_OpenPort(My_ComArray); }
	catch(Exception) { iPortHnd = -1; }

	if (iPortHnd > 0)
		{
		if (GetReaderText != null)
		{GetReaderText("iPortHnd = OK");}
		// Links the port to the reader, then sets the reader timing parameters and the serial
		// parameters from sBaud, sFrame and sTimeout. Each of these calls overwrites R_Result;
		// success is decided only by iPortHnd being positive.
		R_Result = FEISC_SetReaderPara(iReaderHnd, GetASCIIByte("PortHnd"), GetASCIIByte(iPortHnd.ToString()));		
		R_Result = FEISC_SetReaderPara(iReaderHnd, GetASCIIByte("PowerOnTime"), GetASCIIByte("10"));		
		R_Result = FEISC_SetReaderPara(iReaderHnd, GetASCIIByte("WaitAfterPowerOn"), GetASCIIByte("100"));	
		R_Result = FECOM_SetPortPara(iPortHnd, GetASCIIByte("Baud"), GetASCIIByte(sBaud));
		R_Result = FECOM_SetPortPara(iPortHnd, GetASCIIByte("Frame"), GetASCIIByte(sFrame));
		R_Result = FECOM_SetPortPara(iPortHnd, GetASCIIByte("Timeout"), GetASCIIByte(sTimeout));
		R_Result = FECOM_SetPortPara(iPortHnd, GetASCIIByte("CharTimeoutMpy"), GetASCIIByte("9"));
		R_Result = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("SetDTR"), GetASCIIByte("ON"));
		Result = true;
		}
	else
		{
		if (GetReaderText != null)
		{GetReaderText("iPortHnd = ERROR");}
		}
	}
else
	{
	if (GetReaderText != null)
	{GetReaderText("iReaderHnd = ERROR");}
	}

IsActive = Result;
IsCom = IsActive;
// After a successful open, SetOn raises RTS as well; DTR was already set above. After a failure,
// ReaderUnload deletes the reader handle.
if (!IsActive) {ReaderUnload();}else{SetOn();}
return Result;
}

public bool Initialize_alt(String Port)
{
// Follows the same sequence as Initialize, but FECOM_OpenPort is not inside a try block, IsCom is
// reset first, and status text goes through SetReaderText.
bool Result = false;
IsCom = false;
IsActive = false;
iReaderHnd = -1;
iPortHnd = -1;

iReaderHnd = FEISC_NewReader(0);
if (iReaderHnd > 0)
	{	
	SetReaderText("iReaderHnd = OK");
	My_ComArray[0] = (byte)Convert.ToChar(Port);
	iPortHnd = FECOM_OpenPort(My_ComArray);
	if (iPortHnd > 0)
		{
		if (GetReaderText != null)
		{GetReaderText("iPortHnd = OK");}
		R_Result = FEISC_SetReaderPara(iReaderHnd, GetASCIIByte("PortHnd"), GetASCIIByte(iPortHnd.ToString()));		
		R_Result = FEISC_SetReaderPara(iReaderHnd, GetASCIIByte("PowerOnTime"), GetASCIIByte("10"));		
		R_Result = FEISC_SetReaderPara(iReaderHnd, GetASCIIByte("WaitAfterPowerOn"), GetASCIIByte("100"));	
		R_Result = FECOM_SetPortPara(iPortHnd, GetASCIIByte("Baud"), GetASCIIByte(sBaud));
		R_Result = FECOM_SetPortPara(iPortHnd, GetASCIIByte("Frame"), GetASCIIByte(sFrame));
		R_Result = FECOM_SetPortPara(iPortHnd, GetASCIIByte("Timeout"), GetASCIIByte(sTimeout));
		R_Result = FECOM_SetPortPara(iPortHnd, GetASCIIByte("CharTimeoutMpy"), GetASCIIByte("9"));
		R_Result = FECOM_DoPortCmd(iPortHnd, GetASCIIByte("SetDTR"), GetASCIIByte("ON"));
		Result = true;
		}
	else
		{
		SetReaderText("iPortHnd = ERROR");
		}
	}
else
	{
	SetReaderText("iReaderHnd = ERROR");
	}

IsActive = Result;
IsCom = IsActive;
if (!IsActive) {ReaderUnload();}else{SetOn();}
return Result;
}


public int ReaderUnload_alt()
{
// Closes a positive port handle with FECOM_ClosePort whichever library opened it. It leaves
// RepeatTimer, IsCom and IsUSB as they were.
int RetVal = -1;
if (iPortHnd > 0)
{RetVal = FECOM_ClosePort(iPortHnd);}
if (iReaderHnd > 0)
	RetVal = FEISC_DeleteReader(iReaderHnd);
iReaderHnd = -1;
iPortHnd = -1;

IsActive = false;
return RetVal;
}
public int ReaderUnload()
{
// Returns the status of the last close or delete call made, or -1 when no handle was positive.
// IsCom and IsUSB choose the close function; both handles are -1 afterwards, so a second call
// closes nothing.
int RetVal = -1;
// Disabling the timer also ends a running GetUID_Repeat loop, since that loop's condition reads
// Enabled.
RepeatTimer.Enabled = false;
if (iPortHnd > 0)
{
// Exceptions from the close calls are swallowed, so the reader handle below is still deleted.
if(IsCom)
	{
	try{RetVal = FECOM_ClosePort(iPortHnd);}catch(Exception){}
	}

if(IsUSB)
	{
	try{RetVal = FEUSB_CloseDevice(iPortHnd);}catch(Exception){}
	}
}
if (iReaderHnd > 0)
	RetVal = FEISC_DeleteReader(iReaderHnd);
iReaderHnd = -1;
iPortHnd = -1;

IsActive = false;
return RetVal;
}
//--------------------------
public bool GetSoftwareVersion()
{
// Clears Read_Array first, so after a failed call SoftwareInfo is sixteen '0' characters instead
// of stale bytes.
SoftwareInfo = "";
ClearByteArray(ref Read_Array);
R_Result = FEISC_0x65_SoftVersion(iReaderHnd, cBusAdr, Read_Array, iDataType);
GetErrorText(R_Result);
SoftwareInfo = ByteToHex(Read_Array);
// The first 16 hex characters are bytes 0 to 7 of the reply. The 256-byte buffer always yields 512
// characters, so this Substring cannot run short.
SoftwareInfo=SoftwareInfo.Substring(0,16);
return R_Result == 0;
}
//--------------------------
public bool GetReaderInfo_Ex(Byte index)
{
// Parses the reply in the same way as GetReaderInfo, but leaves IsUHF and IsHF unchanged.
string Buf = "";
Int32 nBuf = 0;
ClearStringArray(ref InfoReader);
R_Result = FEISC_0x66_ReaderInfo(iReaderHnd, cBusAdr, index, Read_Array, iDataType);
GetErrorText(R_Result);
Buf = ByteToHex(Read_Array);

// Hex layout of the reply: characters 0 to 5 are bytes 0 to 2, characters 6 to 7 are byte 3,
// characters 8 to 9 are byte 4 and characters 10 to 13 are bytes 5 to 6. Read_Array is not cleared
// first, so after a failure these come from the previous reply.
InfoReader[0] = "Software Revision:" + Buf.Substring(0,6);
InfoReader[1] = "Hardware Type:= 0x" + Buf.Substring(6,2);
nBuf = Convert.ToInt32("0x"+Buf.Substring(8,2),16);
InfoReader[2] = "Reader Type:" + nBuf.ToString() + " / " + GetReaderTyp(nBuf);
InfoReader[3] = "Transponder Types:" + Buf.Substring(10,4);
return R_Result == 0;
}
//--------------------------
public bool GetReaderInfo(Byte index)
{
string Buf = "";
Int32 nBuf = 0;
ClearStringArray(ref InfoReader);
R_Result = FEISC_0x66_ReaderInfo(iReaderHnd, cBusAdr, index, Read_Array, iDataType);
GetErrorText(R_Result);
Buf = ByteToHex(Read_Array);

InfoReader[0] = "Software Revision:" + Buf.Substring(0,6);
InfoReader[1] = "Hardware Type:= 0x" + Buf.Substring(6,2);
// The reader type byte is turned from hex into decimal for GetReaderTyp. For example, "34" becomes
// 0x34 = 52, which matches the FEDM_ISC_TYPE_ISCMU92 case.
nBuf = Convert.ToInt32("0x"+Buf.Substring(8,2),16);
InfoReader[2] = "Reader Type:" + nBuf.ToString() + " / " + GetReaderTyp(nBuf);
InfoReader[3] = "Transponder Types:" + Buf.Substring(10,4);

// Both flags are substring tests on the "Reader Type" line. With the example above, the returned
// name contains the checked UHF substring, so IsUHF becomes true.
IsUHF = InfoReader[2].Contains("MU02") || InfoReader[2].Contains("MU95") || InfoReader[2].Contains("MU92");
IsHF = InfoReader[2].Contains("M02");

return R_Result == 0;
}
//--------------------------
int CheckFeigVersion()
{
// Reads both library version strings into COMVersion and ISCVersion, then sets ReaderInfo from the
// freshly cleared Read_Array. It returns 0 in every case.
int iRetVal = 0;
COMVersion = GetCOMDLLVersion();
ISCVersion = GetISCDLLVersion();

ClearByteArray(ref Read_Array);
ReaderInfo = ByteArrayToASCII(Read_Array);
return iRetVal;
}
//------------------------------------         
public String GetCOMDLLVersion()
{        
String cBuf = "";
SetReaderText("GetCOMDLLVersion");
// Read_Array is not cleared first, and the whole 256-byte buffer is converted. The result
// therefore holds the version text followed by whatever bytes remain after it.
FECOM_GetDLLVersion(Read_Array);
cBuf = ByteArrayToASCII(Read_Array);
return cBuf;
}
//------------------------------------         
public String GetISCDLLVersion()
{
String cBuf = "";
SetReaderText("GetISCDLLVersion");
FEISC_GetDLLVersion(Read_Array);
cBuf = ByteArrayToASCII(Read_Array);
return cBuf;
}
//--------------------------
public bool ReadEPC_UHF(byte BNr, byte BLaenge, int Index)
{
// Reads blocks of a 24-character (12-byte) ID through FEISC_0xB0_ISOCmd. Byte 15 comes from Index,
// bytes 17 and 18 are the first block and the block count, and the reply is parsed in 3-byte
// records.
bool Result = false;
int Pos = 3;
int Pos_Inc = 3;
int Pos_Sum = 4;
BlockDataHex = "";
cRspData = new byte[512];
R_Result = -1;

// Byte 2 is set to 12 below, which equals the number of ID bytes copied after it.
if (UIDNr.Length != 24)
{SetReaderText("Error:UID length");return false;}

UID_Array24[0] = 35;
UID_Array24[1] = 49;
UID_Array24[2] = 12;
UID_Array24[3] = System.Convert.ToByte("0x" + UIDNr[0] + UIDNr[1], 16);
UID_Array24[4] = System.Convert.ToByte("0x" + UIDNr[2] + UIDNr[3], 16);
UID_Array24[5] = System.Convert.ToByte("0x" + UIDNr[4] + UIDNr[5], 16);
UID_Array24[6] = System.Convert.ToByte("0x" + UIDNr[6] + UIDNr[7], 16);
UID_Array24[7] = System.Convert.ToByte("0x" + UIDNr[8] + UIDNr[9], 16);
UID_Array24[8] = System.Convert.ToByte("0x" + UIDNr[10] + UIDNr[11], 16);
UID_Array24[9] = System.Convert.ToByte("0x" + UIDNr[12] + UIDNr[13], 16);
UID_Array24[10] = System.Convert.ToByte("0x" + UIDNr[14] + UIDNr[15], 16);
UID_Array24[11] = System.Convert.ToByte("0x" + UIDNr[16] + UIDNr[17], 16);
UID_Array24[12] = System.Convert.ToByte("0x" + UIDNr[18] + UIDNr[19], 16);
UID_Array24[13] = System.Convert.ToByte("0x" + UIDNr[20] + UIDNr[21], 16);
UID_Array24[14] = System.Convert.ToByte("0x" + UIDNr[22] + UIDNr[23], 16);
UID_Array24[15] = (byte)Index;
UID_Array24[16] = 0;
UID_Array24[17] = BNr;
UID_Array24[18] = BLaenge;

iRspLen = 0;
R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, UID_Array24, UID_Array24.Length, cRspData, ref iRspLen, iDataType);
if(R_Result == 0)
{
	if(iRspLen>0)
	{
	// cRspData[0] is the record count, and two bytes are copied from each 3-byte record. For
	// example, a count of 2 copies bytes 3–4 and 6–7: 41 42 and 43 44 give "41424344" and
	// BlockDataAScII "ABCD", while bytes 1, 2 and 5 are skipped.
	for(int i=1; i<=cRspData[0];i++)
		{
		BlockDataHex += GetByteDataBufferToHex(cRspData,Pos, Pos_Sum);
		Pos +=Pos_Inc;
		Pos_Sum +=Pos_Inc;
		}
	// BlockDataAScII changes only when a reply arrives. After a failed call it keeps its old
	// value, while BlockDataHex was already reset to "".
	BlockDataAScII = HexToASCII(BlockDataHex);
	}
}
GetErrorText(R_Result);
Result = R_Result == 0;
return Result;		
}
//---------------------------------------------------------------
public bool WriteEPC_UHF(byte BNr, byte Blaenge, String Data, int Index)
{
// Builds a request of 20 + 2 × Blaenge bytes: header, 12 ID bytes, Index in byte 15, block and
// count in 17–18, the fixed value 2 in byte 19, then the data words. For example, Blaenge 2 gives
// a 24-byte request with data at 20 to 23.
bool Result = false;
byte[] Array;
int Pos = 0;

if (UIDNr.Length != 24)
return false;

Pos = 20+Blaenge*2; 
Array = new byte[Blaenge*2];
Write_Array = new byte[Pos];
Write_Array[0] = 36;
Write_Array[1] = 49;
Write_Array[2] = 12;
Write_Array[3] = System.Convert.ToByte("0x"+UIDNr[0]+UIDNr[1],16);
Write_Array[4] = System.Convert.ToByte("0x"+UIDNr[2]+UIDNr[3],16);
Write_Array[5] = System.Convert.ToByte("0x"+UIDNr[4]+UIDNr[5],16);
Write_Array[6] = System.Convert.ToByte("0x"+UIDNr[6]+UIDNr[7],16);
Write_Array[7] = System.Convert.ToByte("0x"+UIDNr[8]+UIDNr[9],16);
Write_Array[8] = System.Convert.ToByte("0x"+UIDNr[10]+UIDNr[11],16);
Write_Array[9] = System.Convert.ToByte("0x"+UIDNr[12]+UIDNr[13],16);
Write_Array[10] = System.Convert.ToByte("0x"+UIDNr[14]+UIDNr[15],16);
Write_Array[11] = System.Convert.ToByte("0x"+UIDNr[16]+UIDNr[17],16);
Write_Array[12] = System.Convert.ToByte("0x"+UIDNr[18]+UIDNr[19],16);
Write_Array[13] = System.Convert.ToByte("0x"+UIDNr[20]+UIDNr[21],16);
Write_Array[14] = System.Convert.ToByte("0x"+UIDNr[22]+UIDNr[23],16);
Write_Array[15] = (byte)Index; //Antenna
Write_Array[16] = 0;
Write_Array[17] = BNr;
Write_Array[18] = Blaenge;
Write_Array[19] = 2;

// Pads Data with "00" pairs up to four hex characters per word: "ABCD" with Blaenge 2 becomes
// "ABCD0000". Longer data yields more bytes than the array holds, and the copy loop below throws
// IndexOutOfRangeException.
for(int i=Data.Length; i< Blaenge*4;i+=2)
{Data = Data + "00";}
			
Array = HexToByteArray(Data);

for(int i=0; i<= Array.Length -1; i++)
{Write_Array[20+i] = Array[i];}

R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, Write_Array, Write_Array.Length, cRspData, ref iRspLen, iDataType);

GetErrorText(R_Result);
Result = R_Result == 0;

return Result;
}
        
//--------------------------
public bool WriteTagBlock(byte BNr, byte Blaenge, String Data, int Index)
{
// Writes blocks of a 16-character (8-byte) ID in 4-byte blocks: the request is 13 + 4 × Blaenge
// bytes with the value 4 in byte 12. UIDNr is not length-checked here, and fewer than 16
// characters throws IndexOutOfRangeException.
bool Result = false;
byte[] Array;
int Pos = 0;


Pos = 13+Blaenge*4; 
Array = new byte[Blaenge*4];
Write_Array = new byte[Pos];
Write_Array[0] = 36;
Write_Array[1] = 1;
Write_Array[2] = System.Convert.ToByte("0x"+UIDNr[0]+UIDNr[1],16);
Write_Array[3] = System.Convert.ToByte("0x"+UIDNr[2]+UIDNr[3],16);
Write_Array[4] = System.Convert.ToByte("0x"+UIDNr[4]+UIDNr[5],16);
Write_Array[5] = System.Convert.ToByte("0x"+UIDNr[6]+UIDNr[7],16);
Write_Array[6] = System.Convert.ToByte("0x"+UIDNr[8]+UIDNr[9],16);
Write_Array[7] = System.Convert.ToByte("0x"+UIDNr[10]+UIDNr[11],16);
Write_Array[8] = System.Convert.ToByte("0x"+UIDNr[12]+UIDNr[13],16);
Write_Array[9] = System.Convert.ToByte("0x"+UIDNr[14]+UIDNr[15],16);
Write_Array[10] = BNr;
Write_Array[11] = Blaenge;
Write_Array[12] = 4;

	// Pads to eight hex characters per block: "0102" with Blaenge 1 becomes "01020000", filling
	// bytes 13 to 16.
	for(int i=Data.Length; i< Blaenge*8;i+=2)
		{Data = Data + "00" ;}

	Array = HexToByteArray(Data);

	for(int i=0; i<= Array.Length - 1; i++)
		{Write_Array[13 + i] = Array[i];}

	R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, Write_Array, Write_Array.Length, cRspData, ref iRspLen, iDataType);

GetErrorText(R_Result);
Result = R_Result == 0;
return Result;
}
//---------------------------------------------------
public bool LockBlock24_UHF(String ConfigLockData) 
{
bool Result = false;

// Builds the 25-byte EPC lock request sent through FEISC_0xB3_EPCCmd: header bytes, the 12 ID
// bytes at 3 to 14, fixed bytes, three bytes parsed from ConfigLockData at 17 to 19, then fixed
// and zero bytes up to 24.
if (UIDNr.Length != 24)
{SetReaderText("Error:UID length");return false;}


ClearByteArray(ref Lock_Array);

Lock_Array[0] = 0x22;
Lock_Array[1] = 0x11;
Lock_Array[2] = 12;
Lock_Array[3] = (byte)Convert.ToInt32("0x" + UIDNr[0] + UIDNr[1], 16);
Lock_Array[4] = (byte)Convert.ToInt32("0x" + UIDNr[2] + UIDNr[3], 16);
Lock_Array[5] = (byte)Convert.ToInt32("0x" + UIDNr[4] + UIDNr[5], 16);
Lock_Array[6] = (byte)Convert.ToInt32("0x" + UIDNr[6] + UIDNr[7], 16);
Lock_Array[7] = (byte)Convert.ToInt32("0x" + UIDNr[8] + UIDNr[9], 16);
Lock_Array[8] = (byte)Convert.ToInt32("0x" + UIDNr[10] + UIDNr[11], 16);
Lock_Array[9] = (byte)Convert.ToInt32("0x" + UIDNr[12] + UIDNr[13], 16);
Lock_Array[10] = (byte)Convert.ToInt32("0x" + UIDNr[14] + UIDNr[15], 16);
Lock_Array[11] = (byte)Convert.ToInt32("0x" + UIDNr[16] + UIDNr[17], 16);
Lock_Array[12] = (byte)Convert.ToInt32("0x" + UIDNr[18] + UIDNr[19], 16);
Lock_Array[13] = (byte)Convert.ToInt32("0x" + UIDNr[20] + UIDNr[21], 16);
Lock_Array[14] = (byte)Convert.ToInt32("0x" + UIDNr[22] + UIDNr[23], 16);
Lock_Array[15] = 132;
Lock_Array[16] = 3;
// ConfigLockData must have at least six hex characters: "0A0B0C" gives bytes 0x0A, 0x0B and 0x0C.
// A shorter string throws IndexOutOfRangeException.
Lock_Array[17] = (byte)Convert.ToInt32("0x" + ConfigLockData[0] + ConfigLockData[1], 16);
Lock_Array[18] = (byte)Convert.ToInt32("0x" + ConfigLockData[2] + ConfigLockData[3], 16);
Lock_Array[19] = (byte)Convert.ToInt32("0x" + ConfigLockData[4] + ConfigLockData[5], 16);
Lock_Array[20] = 4;
Lock_Array[21] = 0;
Lock_Array[22] = 0;
Lock_Array[23] = 0;
Lock_Array[24] = 0;

R_Result = FEISC_0xB3_EPCCmd(iReaderHnd, cBusAdr, Lock_Array, Lock_Array.Length, cRspData, ref iRspLen, iDataType);

GetErrorText(R_Result);
Result = R_Result == 0;
return Result;
}

public bool WriteTagBlock24_UHF(byte BNr, byte Blaenge, string Data, int Index)
{
// Writes 2-byte words to a 24-character ID with byte 15 fixed at 3. Data must hold exactly four
// hex characters per word, so Blaenge 2 needs 8 characters; otherwise it returns false after
// publishing "Error:data length".
bool Result = false;
byte[] Array;
int Pos = 0;

if (UIDNr.Length != 24)
{SetReaderText("Error:UID length");return false;}

if (Data.Length != Blaenge * 2 * 2)
{SetReaderText("Error:data length");return false;}

Pos = 20+Blaenge*2; 
Array = new byte[Blaenge*2];
Write_Array = new byte[Pos];
Write_Array[0] = 36;
Write_Array[1] = 49;
Write_Array[2] = 12;
Write_Array[3] = System.Convert.ToByte("0x"+UIDNr[0]+UIDNr[1],16);
Write_Array[4] = System.Convert.ToByte("0x"+UIDNr[2]+UIDNr[3],16);
Write_Array[5] = System.Convert.ToByte("0x"+UIDNr[4]+UIDNr[5],16);
Write_Array[6] = System.Convert.ToByte("0x"+UIDNr[6]+UIDNr[7],16);
Write_Array[7] = System.Convert.ToByte("0x"+UIDNr[8]+UIDNr[9],16);
Write_Array[8] = System.Convert.ToByte("0x"+UIDNr[10]+UIDNr[11],16);
Write_Array[9] = System.Convert.ToByte("0x"+UIDNr[12]+UIDNr[13],16);
Write_Array[10] = System.Convert.ToByte("0x"+UIDNr[14]+UIDNr[15],16);
Write_Array[11] = System.Convert.ToByte("0x"+UIDNr[16]+UIDNr[17],16);
Write_Array[12] = System.Convert.ToByte("0x"+UIDNr[18]+UIDNr[19],16);
Write_Array[13] = System.Convert.ToByte("0x"+UIDNr[20]+UIDNr[21],16);
Write_Array[14] = System.Convert.ToByte("0x"+UIDNr[22]+UIDNr[23],16);
Write_Array[15] = 3; //Antenna
Write_Array[16] = 0;
Write_Array[17] = BNr;
Write_Array[18] = Blaenge;
Write_Array[19] = 2;
// For any Blaenge of 1 or more this loop never runs, because the length check above has already
// made Data.Length equal 4 × Blaenge, which is greater than 2 × Blaenge.
for(int i=Data.Length; i<= Blaenge*2;i++)
{Data = Data + "00";}
			
Array = HexToByteArray(Data);

for(int i=0; i<= Array.Length -1; i++)
{Write_Array[20+i] = Array[i];}

R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, Write_Array, Write_Array.Length, cRspData, ref iRspLen, iDataType);

if(R_Result == 0)
{
GetErrorText(R_Result);
}

Result = R_Result == 0;
GetErrorText(R_Result);

return Result;
}
public bool ReadTagBlock24_UHF(byte BNr, byte BLaenge, int Index)
{
// Reads like ReadEPC_UHF, but byte 15 is fixed at 3 and Index chooses the record order. With
// records "1111" and "2222", Index 0 gives "11112222" and Index 1 gives "22221111". Any other
// Index leaves BlockDataHex "" and sets BlockDataAScII to "".
bool Result = false;
int Pos = 3;
int Pos_Inc = 3;
int Pos_Sum = 4;
BlockDataHex = "";

cRspData = new byte[512];
R_Result = -1;

if (UIDNr.Length != 24)
{SetReaderText("Error:UID length");return false;}

UID_Array24[0] = 35;
UID_Array24[1] = 49;
UID_Array24[2] = 12;
UID_Array24[3] = System.Convert.ToByte("0x" + UIDNr[0] + UIDNr[1], 16);
UID_Array24[4] = System.Convert.ToByte("0x" + UIDNr[2] + UIDNr[3], 16);
UID_Array24[5] = System.Convert.ToByte("0x" + UIDNr[4] + UIDNr[5], 16);
UID_Array24[6] = System.Convert.ToByte("0x" + UIDNr[6] + UIDNr[7], 16);
UID_Array24[7] = System.Convert.ToByte("0x" + UIDNr[8] + UIDNr[9], 16);
UID_Array24[8] = System.Convert.ToByte("0x" + UIDNr[10] + UIDNr[11], 16);
UID_Array24[9] = System.Convert.ToByte("0x" + UIDNr[12] + UIDNr[13], 16);
UID_Array24[10] = System.Convert.ToByte("0x" + UIDNr[14] + UIDNr[15], 16);
UID_Array24[11] = System.Convert.ToByte("0x" + UIDNr[16] + UIDNr[17], 16);
UID_Array24[12] = System.Convert.ToByte("0x" + UIDNr[18] + UIDNr[19], 16);
UID_Array24[13] = System.Convert.ToByte("0x" + UIDNr[20] + UIDNr[21], 16);
UID_Array24[14] = System.Convert.ToByte("0x" + UIDNr[22] + UIDNr[23], 16);
UID_Array24[15] = 3;
UID_Array24[16] = 0;
UID_Array24[17] = BNr;
UID_Array24[18] = BLaenge;

iRspLen = 0;
R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, UID_Array24, UID_Array24.Length, cRspData, ref iRspLen, iDataType);
if(R_Result == 0)
{
	if(iRspLen>0)
	{
		for(int i=1; i<=cRspData[0];i++)
			{
			if(Index==0)
			BlockDataHex += GetByteDataBufferToHex(cRspData,Pos, Pos_Sum);
			if(Index==1)
			BlockDataHex = GetByteDataBufferToHex(cRspData,Pos, Pos_Sum) + BlockDataHex;

			Pos +=Pos_Inc;
			Pos_Sum +=Pos_Inc;
			}
BlockDataAScII = HexToASCII(BlockDataHex);
	}
}

GetErrorText(R_Result);
Result = R_Result == 0;
return Result;		
}
//----------------------------------------------
public bool WriteTagEPC128(String Data)
{
// Requires a 32-character ID but copies its first 24 characters (12 bytes) into bytes 3 to 14. It
// writes a count of 8 words starting at block 2, with Data padded to 32 hex characters (16 bytes)
// at 20 to 35 of the 36-byte request.
bool Result = false;
byte[] Array;
int Pos = 0;

if (UIDNr.Length != 32)
return false;

Pos = 36; 
Array = new byte[16];
Write_Array = new byte[Pos];
Write_Array[0] = 36;
Write_Array[1] = 49;
Write_Array[2] = 12;
Write_Array[3] = System.Convert.ToByte("0x"+UIDNr[0]+UIDNr[1],16);
Write_Array[4] = System.Convert.ToByte("0x"+UIDNr[2]+UIDNr[3],16);
Write_Array[5] = System.Convert.ToByte("0x"+UIDNr[4]+UIDNr[5],16);
Write_Array[6] = System.Convert.ToByte("0x"+UIDNr[6]+UIDNr[7],16);
Write_Array[7] = System.Convert.ToByte("0x"+UIDNr[8]+UIDNr[9],16);
Write_Array[8] = System.Convert.ToByte("0x"+UIDNr[10]+UIDNr[11],16);
Write_Array[9] = System.Convert.ToByte("0x"+UIDNr[12]+UIDNr[13],16);
Write_Array[10] = System.Convert.ToByte("0x"+UIDNr[14]+UIDNr[15],16);
Write_Array[11] = System.Convert.ToByte("0x"+UIDNr[16]+UIDNr[17],16);
Write_Array[12] = System.Convert.ToByte("0x"+UIDNr[18]+UIDNr[19],16);
Write_Array[13] = System.Convert.ToByte("0x"+UIDNr[20]+UIDNr[21],16);
Write_Array[14] = System.Convert.ToByte("0x"+UIDNr[22]+UIDNr[23],16);
Write_Array[15] = 1; //Antenna
Write_Array[16] = 0;
Write_Array[17] = 2;
Write_Array[18] = 8;
Write_Array[19] = 2;
for(int i=Data.Length; i< 32;i+=2)
{Data = Data + "00";}
			
Array = HexToByteArray(Data);

for(int i=0; i<= Array.Length -1; i++)
{Write_Array[20+i] = Array[i];}

R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, Write_Array, Write_Array.Length, cRspData, ref iRspLen, iDataType);

GetErrorText(R_Result);
Result = R_Result == 0;

return Result;
}
//---------------------------------------------
public bool WriteTagUser512(String Data)
{
	bool Result = false;
	byte[] Array;
	int Pos = 0;

	if (UIDNr.Length != 32)
	return false;

	// The layout of WriteTagEPC128, with block 0 and count 32 at bytes 17–18, so the 20 header
	// bytes carry 64 data bytes (512 bits).
	Pos = 84; 
	Array = new byte[64];
	Write_Array = new byte[Pos];
	Write_Array[0] = 36;
	Write_Array[1] = 49;
	Write_Array[2] = 12;
	Write_Array[3] = System.Convert.ToByte("0x"+UIDNr[0]+UIDNr[1],16);
	Write_Array[4] = System.Convert.ToByte("0x"+UIDNr[2]+UIDNr[3],16);
	Write_Array[5] = System.Convert.ToByte("0x"+UIDNr[4]+UIDNr[5],16);
	Write_Array[6] = System.Convert.ToByte("0x"+UIDNr[6]+UIDNr[7],16);
	Write_Array[7] = System.Convert.ToByte("0x"+UIDNr[8]+UIDNr[9],16);
	Write_Array[8] = System.Convert.ToByte("0x"+UIDNr[10]+UIDNr[11],16);
	Write_Array[9] = System.Convert.ToByte("0x"+UIDNr[12]+UIDNr[13],16);
	Write_Array[10] = System.Convert.ToByte("0x"+UIDNr[14]+UIDNr[15],16);
	Write_Array[11] = System.Convert.ToByte("0x"+UIDNr[16]+UIDNr[17],16);
	Write_Array[12] = System.Convert.ToByte("0x"+UIDNr[18]+UIDNr[19],16);
	Write_Array[13] = System.Convert.ToByte("0x"+UIDNr[20]+UIDNr[21],16);
	Write_Array[14] = System.Convert.ToByte("0x"+UIDNr[22]+UIDNr[23],16);
	Write_Array[15] = 1; //Antenna
	Write_Array[16] = 0;
	Write_Array[17] = 0;
	Write_Array[18] = 32;
	Write_Array[19] = 2;
	for(int i=Data.Length; i< 128;i+=2)
	{Data = Data + "00";}
			
	Array = HexToByteArray(Data);

	for(int i=0; i<= Array.Length -1; i++)
	{Write_Array[20+i] = Array[i];}

	R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, Write_Array, Write_Array.Length, cRspData, ref iRspLen, iDataType);

	GetErrorText(R_Result);
	Result = R_Result == 0;

	return Result;
}
//---------------------------------------------
public bool GetTagUser512()
{
	// Reads 32 words starting at block 0 of a 32-character ID. All 16 ID bytes go into the
	// request, and byte 2 holds 0x10 to match them; the reply is parsed in the same 3-byte records
	// as ReadEPC_UHF.
	bool Result = false;
	int Pos = 3;
	int Pos_Inc = 3;
	int Pos_Sum = 4;
	BlockDataHex = "";

	cRspData = new byte[512];
	R_Result = -1;

	if (UIDNr.Length != 32)
	{SetReaderText("Error:UID length");return false;}

	UID_Array32[0] = 35;
	UID_Array32[1] = 49;
	UID_Array32[2] = 0x10;
	UID_Array32[3] = System.Convert.ToByte("0x" + UIDNr[0] + UIDNr[1], 16);
	UID_Array32[4] = System.Convert.ToByte("0x" + UIDNr[2] + UIDNr[3], 16);
	UID_Array32[5] = System.Convert.ToByte("0x" + UIDNr[4] + UIDNr[5], 16);
	UID_Array32[6] = System.Convert.ToByte("0x" + UIDNr[6] + UIDNr[7], 16);
	UID_Array32[7] = System.Convert.ToByte("0x" + UIDNr[8] + UIDNr[9], 16);
	UID_Array32[8] = System.Convert.ToByte("0x" + UIDNr[10] + UIDNr[11], 16);
	UID_Array32[9] = System.Convert.ToByte("0x" + UIDNr[12] + UIDNr[13], 16);
	UID_Array32[10] = System.Convert.ToByte("0x" + UIDNr[14] + UIDNr[15], 16);
	UID_Array32[11] = System.Convert.ToByte("0x" + UIDNr[16] + UIDNr[17], 16);
	UID_Array32[12] = System.Convert.ToByte("0x" + UIDNr[18] + UIDNr[19], 16);
	UID_Array32[13] = System.Convert.ToByte("0x" + UIDNr[20] + UIDNr[21], 16);
	UID_Array32[14] = System.Convert.ToByte("0x" + UIDNr[22] + UIDNr[23], 16);
	UID_Array32[15] = System.Convert.ToByte("0x" + UIDNr[24] + UIDNr[25], 16);
	UID_Array32[16] = System.Convert.ToByte("0x" + UIDNr[26] + UIDNr[27], 16);
	UID_Array32[17] = System.Convert.ToByte("0x" + UIDNr[28] + UIDNr[29], 16);
	UID_Array32[18] = System.Convert.ToByte("0x" + UIDNr[30] + UIDNr[31], 16);
	UID_Array32[19] = 3;
	UID_Array32[20] = 0;
	UID_Array32[21] = 0;
	UID_Array32[22] = 32;

	iRspLen = 0;
	R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, UID_Array32, UID_Array32.Length, cRspData, ref iRspLen, iDataType);
	if(R_Result == 0)
	{
		if(iRspLen>0)
		{
		for(int i=1; i<=cRspData[0];i++)
			{
			BlockDataHex += GetByteDataBufferToHex(cRspData,Pos, Pos_Sum);
			Pos +=Pos_Inc;
			Pos_Sum +=Pos_Inc;
			}
		BlockDataAScII = HexToASCII(BlockDataHex);
		}
	}

	GetErrorText(R_Result);
	Result = R_Result == 0;
	return Result;		
}
//---------------------------------------------
public bool GetEPC128()
{
// The same inventory as GetUID_UHF, but without the 10 ms pause after the RF reset.
bool Result = false;
String cBuf = "";
R_Result = FEISC_0x69_RFReset(iReaderHnd, cBusAdr);
UIDNr = "";
cReqData[0] = 1;
cReqData[1] = 0;
iReqLen = cReqData.Length;
iRspLen = cRspData.Length;
R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, cReqData, cReqData.Length, cRspData, ref iRspLen, iDataType);
GetErrorText(R_Result);
if(R_Result == 0)
	{
		if (iRspLen > 0)
		{
		cBuf = GetByteBufferToHex(cRspData, iRspLen);
		UIDNr = CheckTAGData_UHF(cBuf);
		}
	}

Result = R_Result == 0;
return Result;		
}
//--------------------------
public bool ReadMifare(byte BNr, byte BLaenge,int Index)
{
// Sends a four-byte read and parses the reply in 17-byte records, copying 16 bytes of each in
// reverse order. For example, two records give 64 hex characters. Index 0 appends records and
// Index 1 prepends them; other values leave BlockDataHex "" and BlockDataAScII unchanged.
bool Result = false;
int Pos = 3;
int Pos_Inc = 17;
int Pos_Sum = 18;
BlockDataHex = "";

cRspData = new byte[512];
R_Result = -1;

ReadMi_Array[0] = 35;
ReadMi_Array[1] = 2;
ReadMi_Array[2] = BNr;
ReadMi_Array[3] = BLaenge;


iRspLen = 0;
R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, ReadMi_Array, ReadMi_Array.Length, cRspData, ref iRspLen, iDataType);

// The status text is published before the reply is parsed, so GetReaderText subscribers see it
// even when parsing later throws.
GetErrorText(R_Result);

if(R_Result == 0)
{
	if(iRspLen>0)
	{
		if(Index==0 || Index == 1)
		{
		for(int i=1; i<=cRspData[0];i++)
			{
				if(Index==0)
				BlockDataHex += GetByteDataBufferToHexInverted(cRspData,Pos, Pos_Sum);
				if(Index==1)
				BlockDataHex = GetByteDataBufferToHexInverted(cRspData,Pos, Pos_Sum) + BlockDataHex;
				Pos +=Pos_Inc;
				Pos_Sum +=Pos_Inc;
			}
		BlockDataAScII = HexToASCII(BlockDataHex);
		}
	}
}

Result = R_Result == 0;

return Result;		
}
//--------------------------
public bool WriteMifare(byte BNr, byte BLaenge, String Data,int Index)
{
bool Result = false;
int i = 0;
int l =0;
BlockDataHex = "";

cRspData = new Byte[512];
R_Result = -1;
// l is the last index of a request of 5 + 16 × BLaenge bytes: BLaenge 1 gives l = 20 and a 21-byte
// array with data at 5 to 20.
l = 5 + (BLaenge*16) -1;
WriteMi_Array = new byte[l+1];
WriteMi_Array[0] = 36;
WriteMi_Array[1] = 2;
WriteMi_Array[2] = BNr;
WriteMi_Array[3] = BLaenge;
WriteMi_Array[4] = 16;

i = Data.Length;
// Pads Data with spaces to 16 characters per block, then reverses it. For BLaenge 1, "AB" becomes
// 14 spaces followed by "BA", so bytes 5 to 18 are 0x20, byte 19 is 'B' and byte 20 is 'A'. A
// longer Data is not cut before reversing, so only its last 16 × BLaenge characters are sent.
for(;i <= (BLaenge*16-1); i++){Data = Data  + " ";}
Data = GetInverted(Data);

i = 5;
for(; i <= l; i++)
{WriteMi_Array[i] = (Byte)Convert.ToChar(Data[i-5]);}

iRspLen = 0;
R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, WriteMi_Array, WriteMi_Array.Length, cRspData, ref iRspLen, iDataType);

GetErrorText(R_Result);
Result = R_Result == 0;

return Result;
}
//--------------------------
public bool ReadTagBlock(byte BNr, byte BLaenge, int Index)
{
// Reads blocks of a 16-character (8-byte) ID and parses 5-byte records, copying the 4 bytes at
// 3–6, 8–11 and so on. Index orders them as in ReadTagBlock24_UHF. Any other ID length returns
// false without a status text.
bool Result = false;
int Pos = 3;
int Pos_Inc = 5;
int Pos_Sum = 6;
BlockDataHex = "";

cRspData = new byte[512];
R_Result = -1;
if (UIDNr.Length != 16)
return false;

UID_Array[0] = 35;
UID_Array[1] = 1;
UID_Array[2] = System.Convert.ToByte("0x"+UIDNr[0]+UIDNr[1],16);
UID_Array[3] = System.Convert.ToByte("0x"+UIDNr[2]+UIDNr[3],16);
UID_Array[4] = System.Convert.ToByte("0x"+UIDNr[4]+UIDNr[5],16);
UID_Array[5] = System.Convert.ToByte("0x"+UIDNr[6]+UIDNr[7],16);
UID_Array[6] = System.Convert.ToByte("0x"+UIDNr[8]+UIDNr[9],16);
UID_Array[7] = System.Convert.ToByte("0x"+UIDNr[10]+UIDNr[11],16);
UID_Array[8] = System.Convert.ToByte("0x" + UIDNr[12] + UIDNr[13],16);
UID_Array[9] = System.Convert.ToByte("0x" + UIDNr[14] + UIDNr[15],16);
UID_Array[10] = BNr;
UID_Array[11] = BLaenge;
iRspLen = 0;
R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, UID_Array, UID_Array.Length, cRspData, ref iRspLen, iDataType);
if(R_Result == 0)
	{
		if (iRspLen > 0)
		{
			for(int i=1; i<=cRspData[0];i++)
			{
				if(Index==0)
				BlockDataHex += GetByteDataBufferToHex(cRspData,Pos, Pos_Sum);
				if(Index==1)
				BlockDataHex = GetByteDataBufferToHex(cRspData,Pos, Pos_Sum) + BlockDataHex;
				Pos +=Pos_Inc;
				Pos_Sum +=Pos_Inc;
			}
		BlockDataAScII = HexToASCII(BlockDataHex);
		}
	}
GetErrorText(R_Result);
Result = R_Result == 0;
return Result;		
}
//--------------------------
public bool SelectMifare()
{
bool Result = false;
String Buf = "";
Int32 i = 0;

// Left-pads UIDNr with '0' to 16 characters: "1A2B3C4D" becomes "000000001A2B3C4D", giving bytes
// 00 00 00 00 1A 2B 3C 4D. A longer UIDNr is not padded, and only its first 16 characters are
// used.
Buf = UIDNr;
i = UIDNr.Length;
for(; i <= 15; i++)
{ Buf = "0" + Buf;}

SelMifare_Array[0] = 37;
SelMifare_Array[1] = 1;
SelMifare_Array[2] = System.Convert.ToByte("0x"+Buf[0]+Buf[1],16);
SelMifare_Array[3] = System.Convert.ToByte("0x"+Buf[2]+Buf[3],16);
SelMifare_Array[4] = System.Convert.ToByte("0x"+Buf[4]+Buf[5],16);
SelMifare_Array[5] = System.Convert.ToByte("0x"+Buf[6]+Buf[7],16);
SelMifare_Array[6] = System.Convert.ToByte("0x"+Buf[8]+Buf[9],16);
SelMifare_Array[7] = System.Convert.ToByte("0x"+Buf[10]+Buf[11],16);
SelMifare_Array[8] = System.Convert.ToByte("0x" + Buf[12] + Buf[13],16);
SelMifare_Array[9] = System.Convert.ToByte("0x" + Buf[14] + Buf[15],16);
iRspLen = cRspData.Length;
R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, SelMifare_Array, SelMifare_Array.Length,cRspData,ref iRspLen,iDataType);
GetErrorText(R_Result);

Result = R_Result == 0;
return Result;		
}
//--------------------------
public bool SetKeyMifare(byte Block)
{
bool Result = false;

	// The block number goes into byte 2, byte 3 is 0, and bytes 4 to 9 hold the key. For example,
	// "112233445566" gives 0x11 through 0x66.
	Key_Array[0] = 176;
	Key_Array[1] = 10;
	Key_Array[2] = (byte)Block;
	Key_Array[3] = 0;
	if(MifareKey.Length ==12)
	{
		Key_Array[4] = System.Convert.ToByte("0x"+MifareKey[0]+MifareKey[1],16);
		Key_Array[5] = System.Convert.ToByte("0x"+MifareKey[2]+MifareKey[3],16);
		Key_Array[6] = System.Convert.ToByte("0x"+MifareKey[4]+MifareKey[5],16);
		Key_Array[7] = System.Convert.ToByte("0x"+MifareKey[6]+MifareKey[7],16);
		Key_Array[8] = System.Convert.ToByte("0x"+MifareKey[8]+MifareKey[9],16);
		Key_Array[9] = System.Convert.ToByte("0x"+MifareKey[10]+MifareKey[11],16);
	}
	else
	{
		Key_Array[4] = 0;
		Key_Array[5] = 0;
		Key_Array[6] = 0;
		Key_Array[7] = 0;
		Key_Array[8] = 0;
		Key_Array[9] = 0;
	}
	iReqLen = Key_Array.Length;
	iRspLen = cRspData.Length;
	R_Result = FEISC_0xB2_ISOCmd(iReaderHnd, cBusAdr, Key_Array, Key_Array.Length, cRspData, ref iRspLen, iDataType);
	GetErrorText(R_Result);
	Result = R_Result == 0;
	return Result;		
}
//--------------------------
public bool GetUID_Repeat_UHF()
{
bool loop = false;
// Retries GetUID_UHF until a call succeeds or the timer's Tick disables the timer after
// RW_TimeInterval milliseconds. Tick can fire only because Application.DoEvents pumps messages
// inside the loop. Success means the command returned 0, so the loop also ends when the reply held
// no single tag and UIDNr is "".
RepeatTimer.Enabled = true;
do
{
	Application.DoEvents();
	loop = GetUID_UHF();
	if (loop ) 
	{RepeatTimer.Enabled = false;}
}while (RepeatTimer.Enabled);
return loop;
}
//--------------------------
public bool GetUID_Repeat_HF()
{
bool loop = false;
// The same retry loop as GetUID_Repeat_UHF, using GetUID_HF.
RepeatTimer.Enabled = true;
do
{
	Application.DoEvents();
	loop = GetUID_HF();
	if (loop ) {RepeatTimer.Enabled = false;}
}while (RepeatTimer.Enabled);
return loop;
}
//--------------------------
public bool SetRFReset()
{
bool Result = false;
// Returns whether the RF reset status is 0. No status text is published.
R_Result = FEISC_0x69_RFReset(iReaderHnd, cBusAdr);
Result = R_Result == 0;
return Result;
}
//--------------------------
public void Delay(int MS)
{
// Busy-waits while pumping messages, so UI events and timer ticks run during the pause, for MS
// milliseconds of Environment.TickCount.
int StartTime = Environment.TickCount + MS;
while (Environment.TickCount < StartTime)
	Application.DoEvents();
}
//--------------------------
public bool GetUID_UHF()
{
bool Result = false;
String cBuf = "";
// Resets RF, waits 10 ms, clears UIDNr and sends the two-byte inventory request. The first iRspLen
// reply bytes are turned into hex for CheckTAGData_UHF, and the RF reset status is overwritten by
// the inventory status.
R_Result = FEISC_0x69_RFReset(iReaderHnd, cBusAdr);
Delay(10);
UIDNr = "";
cReqData[0] = 1;
cReqData[1] = 0;
iReqLen = cReqData.Length;
iRspLen = cRspData.Length;

R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, cReqData, cReqData.Length, cRspData, ref iRspLen, iDataType);
GetErrorText(R_Result);
if(R_Result == 0)
	{
		if (iRspLen > 0) 
		{
		cBuf = GetByteBufferToHex(cRspData, iRspLen);
		UIDNr = CheckTAGData_UHF(cBuf);
		}
	}

Result = R_Result == 0;
return Result;
}
//--------------------------
public bool GetUID_HF()
{
// The same sequence as GetUID_UHF, but the reply is parsed by CheckTAGData_HF.
bool Result = false;
String cBuf = "";
R_Result = FEISC_0x69_RFReset(iReaderHnd, cBusAdr);
Delay(10);
UIDNr = "";
cReqData[0] = 1;
cReqData[1] = 0;
iReqLen = cReqData.Length;
iRspLen = cRspData.Length;

R_Result = FEISC_0xB0_ISOCmd(iReaderHnd, cBusAdr, cReqData, cReqData.Length, cRspData, ref iRspLen, iDataType);
GetErrorText(R_Result);
if(R_Result == 0)
	{
		if (iRspLen > 0)
		{
		cBuf = GetByteBufferToHex(cRspData, iRspLen);
		UIDNr = CheckTAGData_HF(cBuf);
		}
	}

Result = R_Result == 0;
return Result;
}
//--------------------------
String CheckTAGData_UHF(String Data)
{
int Nr_TAGs = 0;
String cBuf = "";
String TAG_Data = "";
TagTyp = "";
if (Data.Length < 22) return TAG_Data;
// The tag count is the first reply byte in hex: "01" gives 1, "0A" gives 10. Only a count of
// exactly 1 yields an ID; any other count returns "" with TagTyp left empty.
Nr_TAGs = System.Convert.ToInt32(Data.Substring(0, 2), 16);
Data = Data.Substring(2, Data.Length-2);

if (Nr_TAGs == 1)
	{
	cBuf = Data.Substring(0, 2);
	// The type byte is parsed as hex too, so "0A" is 0x0A for GetTransponderTyp.
	TagTyp = GetTransponderTyp(System.Convert.ToInt32(cBuf, 16));
	// With Data after the count being "84" + "11223344" + "AABBCC", the type is not "03" or "00",
	// so the ID starts at character 10 and UIDNr becomes "AABBCC". For type "03" or "00" only the
	// first four characters are skipped.
	if (cBuf == "03") 
	{TAG_Data = Data.Substring(4, Data.Length - 4);} 
	else if (cBuf == "00") 
	{TAG_Data = Data.Substring(4, Data.Length - 4);} 
	else 
	{TAG_Data = Data.Substring(10, Data.Length - 10);}
	}

return TAG_Data;
}
//--------------------------
String CheckTAGData_HF(String Data)
{
// Uses the same parsing as CheckTAGData_UHF: replies shorter than 22 hex characters (11 bytes), or
// with a tag count other than 1, give "".
int Nr_TAGs = 0;
String cBuf = "";
String TAG_Data = "";
TagTyp = "";
if (Data.Length < 22) return TAG_Data;
Nr_TAGs = System.Convert.ToInt32(Data.Substring(0, 2), 16);
Data = Data.Substring(2, Data.Length-2);

if (Nr_TAGs == 1)
	{
	cBuf = Data.Substring(0, 2);
	TagTyp = GetTransponderTyp(System.Convert.ToInt32(cBuf, 16));
	if (cBuf == "03") 
	{TAG_Data = Data.Substring(4, Data.Length - 4);} 
	else if (cBuf == "00") 
	{TAG_Data = Data.Substring(4, Data.Length - 4);} 
	else 
	{TAG_Data = Data.Substring(10, Data.Length - 10);}
	}

return TAG_Data;
}
//--------------------------
public int SetRF_ON_OFF(byte index)
{
R_Result = -1;
// index goes straight to the reader as the RF byte, and the raw status is returned after its text
// is published.
R_Result = FEISC_0x6A_RFOnOff(iReaderHnd, cBusAdr, index);
GetErrorText(R_Result);
return R_Result;
}
//--------------------------
public int SetResetConfig(byte ConfAdr)
{
ConfAdr = 192;
R_Result = -1;
R_Result = FEISC_0x83_ResetConfBlock(iReaderHnd, cBusAdr, ConfAdr);
GetErrorText(R_Result);
return R_Result;
}
//--------------------------
public int WriteUHF_ScanModeReadData(byte[] src)
{
R_Result = -1;
// Writes the caller's bytes to configuration block 139. Only after the write succeeds is a CPU
// reset sent, and its status is not returned.
R_Result = FEISC_0x81_WriteConfBlock(iReaderHnd, cBusAdr, 139, src, iDataType);
if (R_Result == 0)
	{FEISC_0x63_CPUReset(iReaderHnd, cBusAdr);}
GetErrorText(R_Result);
return R_Result;
}
//--------------------------
public int ReadUHF_ScanModeReadData(ref byte[] src)
{
R_Result = -1;
// src must not be null; it is cleared and then filled from configuration block 139.
ClearByteArray(ref src);
R_Result = FEISC_0x80_ReadConfBlock(iReaderHnd, cBusAdr, 139, src, iDataType);
GetErrorText(R_Result);
return R_Result;
}
//--------------------------
// RF read power
public int SetConfig_RFPower()
{
R_Result = -1;
// Reads configuration block 164, replaces byte 2 with RFPower and writes the whole block back.
// Nothing is written if the read fails.
ClearByteArray(ref Config_Array);
R_Result = FEISC_0x80_ReadConfBlock(iReaderHnd, cBusAdr, 164, Config_Array, iDataType);
if (R_Result == 0)
	{
	// Convert.ToByte throws OverflowException for values outside 0 to 255, including the -1 that a
	// GetConfig_RFPower call leaves before its read.
	Config_Array[2] = System.Convert.ToByte(RFPower);	// read power dBm
	R_Result = FEISC_0x81_WriteConfBlock(iReaderHnd, cBusAdr, 164 , Config_Array, iDataType);
	}
GetErrorText(R_Result);
return R_Result;
}
//--------------------------
// RF read power
public int GetConfig_RFPower()
{
R_Result = -1;
RFPower = -1;
ClearByteArray(ref Config_Array);
R_Result = FEISC_0x80_ReadConfBlock(iReaderHnd, cBusAdr, 164, Config_Array, iDataType);
// The byte is copied even when the read fails. Because the buffer was just cleared, RFPower is
// then 0, not -1.
RFPower = Config_Array[2];
GetErrorText(R_Result);

return R_Result;
}
//--------------------------
public int GetISOMode()
{
R_Result = -1;
ISOMode = -1;
ClearByteArray(ref Config_Array);
// Reads configuration block 129 and keeps byte 13 in ISOMode only when the status is 0.
R_Result = FEISC_0x80_ReadConfBlock(iReaderHnd, cBusAdr, 129, Config_Array, iDataType);
GetErrorText(R_Result);
if (R_Result == 0) 
	{ISOMode = Config_Array[13];}
return R_Result;
}
//--------------------------
public int WriteUHF_RFInterface(byte[] src)
{
R_Result = -1;
// Writes the caller's bytes to configuration block 164, pauses 10 ms and then sends a CPU reset if
// the write succeeded.
R_Result = FEISC_0x81_WriteConfBlock(iReaderHnd, cBusAdr, 164, src, iDataType);
Delay(10);
if (R_Result == 0)
	{FEISC_0x63_CPUReset(iReaderHnd, cBusAdr);}
GetErrorText(R_Result);
return R_Result;
}
//--------------------------
public int ReadUHF_RFInterface(ref byte[] src)
{
R_Result = -1;
// src must not be null; it is cleared and then filled from configuration block 164.
ClearByteArray(ref src);
R_Result = FEISC_0x80_ReadConfBlock(iReaderHnd, cBusAdr, 164, src, iDataType);
GetErrorText(R_Result);
return R_Result;
}
//--------------------------
public int SetISOMode(byte index)
{
// Read-modify-write of byte 13 in block 129, with 100 ms pauses before the write and before the
// CPU reset. A failed read returns its status without publishing text.
ClearByteArray(ref Config_Array);
R_Result = FEISC_0x80_ReadConfBlock(iReaderHnd, cBusAdr, 129, Config_Array, iDataType);
if (R_Result == 0) 
	{
	Config_Array[13] = index;
	Delay(100);
	R_Result = FEISC_0x81_WriteConfBlock(iReaderHnd, cBusAdr, 129, Config_Array, iDataType);
	GetErrorText(R_Result);
	if (R_Result == 0) 
		{
		Delay(100);
		R_Result = FEISC_0x63_CPUReset(iReaderHnd, cBusAdr);
		GetErrorText(R_Result);
		}
	}
return R_Result;
}
//--------------------------
public String GetTransponderTyp(int iStatus)
{
	String Buf = String.Empty;

	// iStatus is the type byte, so 0x84 is EPC Class 1 Gen 2; an unlisted type falls to the
	// default name.
	switch (iStatus)
		{
		case FEDM_ISC_TR_TYPE_ICODE1:
		Buf = FEDM_ISC_TR_NAME_ICODE1;
		break;
		case FEDM_ISC_TR_TYPE_TAGIT:
		Buf = FEDM_ISC_TR_NAME_TAGIT;
		break;
		case FEDM_ISC_TR_TYPE_ISO15693:
		Buf = FEDM_ISC_TR_NAME_ISO15693;
		break;
		case FEDM_ISC_TR_TYPE_ISO14443A:
		Buf = FEDM_ISC_TR_NAME_ISO14443A;
		break;
		case FEDM_ISC_TR_TYPE_ISO14443B:
		Buf = FEDM_ISC_TR_NAME_ISO14443B;
		break;
		case FEDM_ISC_TR_TYPE_EPC:
		Buf = FEDM_ISC_TR_NAME_EPC;
		break;
		case FEDM_ISC_TR_TYPE_ICODE_UID:
		Buf = FEDM_ISC_TR_NAME_ICODE_UID;
		break;
		case FEDM_ISC_TR_TYPE_JEWEL:
		Buf = FEDM_ISC_TR_NAME_JEWEL;
		break;
		case FEDM_ISC_TR_TYPE_0x64:
		Buf = FEDM_ISC_TR_NAME_0x64;
		break;

		// These five types return "" instead of a name, so TagTyp can be empty even when one tag
		// answered.
		case FEDM_ISC_TR_TYPE_ISO18000_3M3:
		Buf = "";
		break;
		case FEDM_ISC_TR_TYPE_MCRFxxx:
		Buf = "";
		break;
		case FEDM_ISC_TR_TYPE_KEYBOARD:
		Buf = "";
		break;
		case FEDM_ISC_TR_TYPE_INNOVATRON:
		Buf = "";
		break;
		case FEDM_ISC_TR_TYPE_ASK_CTx:
		Buf = "";
		break;
		case FEDM_ISC_TR_TYPE_ISO18000_6_A:
		Buf = FEDM_ISC_TR_NAME_ISO18000_6_A;
		break;
		case FEDM_ISC_TR_TYPE_ISO18000_6_B:
		Buf = FEDM_ISC_TR_NAME_ISO18000_6_B;
		break;
		case FEDM_ISC_TR_TYPE_EM4222:
		Buf = FEDM_ISC_TR_NAME_EM4222;
		break;
		case FEDM_ISC_TR_TYPE_EPC_CLASS1_GEN2:
		Buf = FEDM_ISC_TR_NAME_EPC_CLASS1_GEN2;
		break;
		case FEDM_ISC_TR_TYPE_EPC_CLASS0:
		Buf = FEDM_ISC_TR_NAME_EPC_CLASS0;
		break;
		case FEDM_ISC_TR_TYPE_EPC_CLASS1_GEN1:
		Buf = FEDM_ISC_TR_NAME_EPC_CLASS1_GEN1;
		break;
		case FEDM_ISC_TR_TYPE_STM_SR176:
		Buf = FEDM_ISC_TR_NAME_STM_SR176;
		break;
		case FEDM_ISC_TR_TYPE_STM_SRIxx:
		Buf = FEDM_ISC_TR_NAME_STM_SRIxx;
		break;

		default:
		Buf = "unbekannter Typ";
		break;
		}

	return Buf;
}

public String GetReaderTyp(int istatus)
{
	String Buf = String.Empty;

		
	// istatus is the decimal reader type from GetReaderInfo, for example 52 from byte 0x34.
	// FEDM_ISC_TYPE_ISCMR100 and FEDM_ISC_TYPE_ISCPR100 share the value 74, so only the ISCMR100
	// case exists.
	switch (istatus)
		{
		case FEDM_RW_TYPE_RW40_XX:
		Buf = "FEDM_RW_NAME_RW40_XX";
		break;
		case FEDM_ISC_TYPE_ISCM01:
		Buf = FEDM_ISC_NAME_ISCM01;
		break;
		case FEDM_ISC_TYPE_ISCM02:
		Buf = FEDM_ISC_NAME_ISCM02;
		break;
		case FEDM_ISC_TYPE_ISCMU95:
		Buf = FEDM_ISC_NAME_ISCMU95;
		break;
		case FEDM_ISC_TYPE_ISCMU92:
		Buf = FEDM_ISC_NAME_ISCMU92;
		break;
		case FEDM_ISC_TYPE_ISCM02_M8:
		Buf = FEDM_ISC_NAME_ISCM02_M8;
		break;
		case FEDM_ISC_TYPE_ISCLR100:
		Buf = FEDM_ISC_NAME_ISCLR100;
		break;
		case FEDM_ISC_TYPE_ISCLR200:
		Buf = FEDM_ISC_NAME_ISCLR200;
		break;
		case FEDM_ISC_TYPE_ISCLR2000:
		Buf = FEDM_ISC_NAME_ISCLR2000;
		break;
		case FEDM_ISC_TYPE_ISCLR2500_B:
		Buf = FEDM_ISC_NAME_ISCLR2500_B;
		break;
		case FEDM_ISC_TYPE_ISCLR2500_A:
		Buf = FEDM_ISC_NAME_ISCLR2500_A;
		break;
		case FEDM_ISC_TYPE_ISCLR1002:
		Buf = FEDM_ISC_NAME_ISCLR1002;
		break;
		case FEDM_ISC_TYPE_ISCPRH101:
		Buf = FEDM_ISC_NAME_ISCPRH101;
		break;
		case FEDM_ISC_TYPE_ISCPRH101_U:
		Buf = FEDM_ISC_NAME_ISCPRH101_U;
		break;
		case FEDM_ISC_TYPE_ISCPRHD102:
		Buf = FEDM_ISC_NAME_ISCPRHD102;
		break;
		case FEDM_ISC_TYPE_ISCPRH102:
		Buf = FEDM_ISC_NAME_ISCPRH102;
		break;
		case FEDM_ISC_TYPE_ISCPRH100_U:
		Buf = FEDM_ISC_NAME_ISCPRH100_U;
		break;
		case FEDM_ISC_TYPE_ISCPRH100:
		Buf = FEDM_ISC_NAME_ISCPRH100;
		break;
		case FEDM_ISC_TYPE_ISCMR100_U:
		Buf = FEDM_ISC_NAME_ISCMR100_U;
		break;
		case FEDM_ISC_TYPE_ISCMR100:
		Buf = FEDM_ISC_NAME_ISCMR100;
		break;
		case FEDM_ISC_TYPE_ISCMR200:
		Buf = FEDM_ISC_NAME_ISCMR200;
		break;
		case FEDM_ISC_TYPE_ISCMR101:
		Buf = FEDM_ISC_NAME_ISCMR101;
		break;
		case FEDM_ISC_TYPE_ISCMR102:
		Buf = FEDM_ISC_NAME_ISCMR102;
		break;
		case FEDM_ISC_TYPE_ISCMR101_U:
		Buf = FEDM_ISC_NAME_ISCMR101_U;
		break;
		case FEDM_ISC_TYPE_CPRM02:
		Buf = FEDM_ISC_NAME_CPRM02;
		break;
		case FEDM_ISC_TYPE_CPR02:
		Buf = FEDM_ISC_NAME_CPR02;
		break;
		case FEDM_ISC_TYPE_CPR40_XX_U:
		Buf = FEDM_ISC_NAME_CPR40_XX_U;
		break;
		case FEDM_ISC_TYPE_CPR40_XX:
		Buf = FEDM_ISC_NAME_CPR40_XX;
		break;
		case FEDM_ISC_TYPE_CPR50_XX:
		Buf = FEDM_ISC_NAME_CPR50_XX;
		break;
		case FEDM_ISC_TYPE_CPR44_XX:
		Buf = FEDM_ISC_NAME_CPR44_XX;
		break;
		case FEDM_ISC_TYPE_CPR30_XX:
		Buf = FEDM_ISC_NAME_CPR44_XX;
		break;
		case FEDM_ISC_TYPE_CPR52_XX:
		Buf = FEDM_ISC_NAME_CPR52_XX;
		break;
		case FEDM_ISC_TYPE_CPR04_U:
		Buf = FEDM_ISC_NAME_CPR04_U;
		break;
		case FEDM_ISC_TYPE_CPR46_XX:
		Buf = FEDM_ISC_NAME_CPR46_XX;
		break;
		case FEDM_ISC_TYPE_CPR20_XX:
		Buf = FEDM_ISC_NAME_CPR20_XX;
		break;
		case FEDM_ISC_TYPE_MAX50_XX:
		Buf = FEDM_ISC_NAME_MAX50_XX;
		break;
		case FEDM_ISC_TYPE_MAX_STANDARD:
		Buf = FEDM_ISC_NAME_MAX_STANDARD;
		break;
		case FEDM_ISC_TYPE_MAX_COMFORT:
		Buf = FEDM_ISC_NAME_MAX_COMFORT;
		break;
		case FEDM_ISC_TYPE_ISCMU02:
		Buf = FEDM_ISC_NAME_ISCMU02;
		break;
		case FEDM_ISC_TYPE_ISCMRU102:
		Buf = FEDM_ISC_NAME_ISCMRU102;
		break;
		case FEDM_ISC_TYPE_ISCMRU200:
		Buf = FEDM_ISC_NAME_ISCMRU200;
		break;
		case FEDM_ISC_TYPE_ISCLRU1000:
		Buf = FEDM_ISC_NAME_ISCLRU1000;
		break;
		case FEDM_ISC_TYPE_ISCLRU2000:
		Buf = FEDM_ISC_NAME_ISCLRU2000;
		break;
		case FEDM_ISC_TYPE_ISCLRU3000:
		Buf = FEDM_ISC_NAME_ISCLRU3000;
		break;		
		case FEDM_ISC_TYPE_MLC_COM:
		Buf = FEDM_ISC_NAME_MLC_COM;
		break;
		case FEDM_ISC_TYPE_MLC_EMPS:
		Buf = FEDM_ISC_NAME_MLC_EMPS;
		break;

		default:
		Buf = "unbekannter Typ";
		break;
		}

	return Buf;
}
//--------------------------
void SetReaderText(String Info_Text)
{
// Publishes the text only when a GetReaderText handler is attached; otherwise it does nothing.
if (GetReaderText != null)
	{GetReaderText(Info_Text);}
}

///+++++++++++++++++++++++++++++
public String GetFeigErrorTextUSB(int iStatus)
{
// Asks the USB library for the text of iStatus in a 256-byte buffer and converts the whole buffer.
// The zero bytes after the text therefore remain in both the return value and the published
// "code/text" line.
String Buf = "";
byte[] nStatus = new byte[256];
ClearByteArray(ref Error_Array);
FEUSB_GetErrorText(iStatus, nStatus);
Buf = ByteArrayToASCII(nStatus);
Info_Text = iStatus.ToString() +
"/" + Buf;
SetReaderText(Info_Text);
return Buf;
}
//--------------------------
public String GetFeigErrorTextISC(int iStatus)
{
// The FEISC counterpart of GetFeigErrorTextUSB, with the same 256-byte buffer and the same
// publishing.
String Buf = "";
byte[] nStatus = new byte[256];
ClearByteArray(ref Error_Array);
FEISC_GetErrorText(iStatus, nStatus);
Buf = ByteArrayToASCII(nStatus);
Info_Text = iStatus.ToString() + "/" + Buf;
SetReaderText(Info_Text);
return Buf;
}
//--------------------------
public String GetErrorText_Ex(int istatus)
{
// Returns String.Empty for every status.
String RetVal = String.Empty;
return RetVal;
}

public String GetErrorText(int iStatus)
{
	// Maps a status to text. Reader status bytes are positive, from 0x01 upward, and FECOM, FEISC
	// and port driver codes are negative. FEUSB_ERR_* codes have no case here and fall to the
	// default text.
	LastErrorID = iStatus;
	String Buf = "";
	switch (iStatus)
		{
		// no error
		case 0:
			Buf = "OK";
			break;

		// common feedback error codes
		case 0x80:
			Buf = "Reader: Unknown Command";
			break;
		case 0x81:
			Buf = "Reader: Protocol Length Error";
			break;
		case 0x82:
			Buf = "Reader: Command not available";
			break;
		case 0x83:
			Buf = "Reader: RF Communication Error";
			break;
		case 0x90:
			Buf = "Reader: Data Buffer Overrun";
			break;
		case 0x92:
			Buf = "Reader: No Valid Data";
			break;
		case 0x93:
			Buf = "Reader: Data Buffer Overflow";
			break;
		case 0x94:
			Buf = "Reader: Poll Buffer Overflow";
			break;

		// transponder feedback error codes
		case 0x1:
			Buf = "Reader: No Transponder selected";
			break;
		case 0x2:
			Buf = "Transponder: CRC Error";
			break;
		case 0x3:
			Buf = "Transponder: Write Error";
			break;
		case 0x4:
			Buf = "Transponder: Adress Error";
			break;
		case 0x5:
			Buf = "Reader: Wrong Transponder Type";
			break;
		case 0x6:
			Buf = "Transponder: Read Error";
			break;
		case 0x7:
			Buf = "Reader: Select Error";
			break;
		case 0xa:
			Buf = "Reader: Transponder Changed";
			break;
		case 0xb:
			Buf = "Transponder: Collision";
			break;
		case 0xc:
			Buf = "Transponder: Weak Collision";
			break;
		case 0xd:
			Buf = "Transponder: Halt Error";
			break;
		case 0xe:
			Buf = "Reader: No New Selected Transponders";
			break;

		// reader feedback error codes
		case 0xf:
			Buf = "Reader: Busy";
			break;
		case 0x10:
			Buf = "Reader: EEPROM Error";
			break;
		case 0x11:
			Buf = "Reader: Parameter Range Error";
			break;

		// COM - driver feedback error codes
			case FECOM_ERR_NEWPORT_FAILURE:
			Buf = "FECOM: Fehler beim Erstellen eines neuen Port-Objekts";
			break;
			case FECOM_ERR_EMPTY_LIST:
			Buf = "FECOM: Port-Handleliste ist leer";
			break;
			case FECOM_ERR_POINTER_IS_NULL:
			Buf = "FECOM: ein Zeiger ist Null, also ungültig";
			break;
			case FECOM_ERR_NO_MEMORY:
			Buf = "FECOM: Speichermangel";
			break;
			case FECOM_ERR_UNSUPPORTED_HARDWARE:
			Buf = "FECOM: nicht unterstützte Hardware.";
			break;
			case FECOM_ERR_PORT_NOT_FOUND:
			Buf = "FECOM: Rückgabe FECOM_DetectPort, Port nicht vorhanden";
			break;
			case FECOM_ERR_UNSUPPORTED:
			Buf = "FECOM: nicht unterstützte Funktion oder Option";
			break;
			case FECOM_ERR_NO_PORT:
			Buf = "FECOM: Fehler beim Öffnen des COM-Ports";
			break;
			case FECOM_ERR_NO_CONNECT:
			Buf = "FECOM: Timeout beim Öffnen des COM-Ports";
			break;
			case FECOM_ERR_LINK_ID:
			Buf = "FECOM: Fehlerhafter Parameter cPortNr in FECOM_OpenPort";
			break;
			case FECOM_ERR_PORT_IS_OPEN:
			Buf = "FECOM: der Port ist bereits geöffnet";
			break;
			case FECOM_ERR_UNKNOWN_HND:
			Buf = "FECOM: Unbekannter Port-Handle";
			break;
			case FECOM_ERR_HND_IS_NULL:
			Buf = "FECOM: Der übergebene Port-Handle ist null";
			break;
			case FECOM_ERR_HND_IS_NEGATIVE:
			Buf = "FECOM: Der übergebene Port-Handle ist negativ";
			break;
			case FECOM_ERR_NO_HND_FOUND:
			Buf = "FECOM: Der übergebene Port-Handle ist unbekannt";
			break;
			case FECOM_ERR_TIMEOUT:
			Buf = "FECOM: Timeout beim Lesen vom Port";
			break;
			case FECOM_ERR_NO_SENDPROTOCOL:
			Buf = "FECOM: Kein Sendeprotokoll übergeben";
			break;
			case FECOM_ERR_RECEIVE_PROCESS:
			Buf = "FECOM: Fehler im Empfangsprozess";
			break;
			case FECOM_ERR_INIT_COMM_PROCESS:
			Buf = "FECOM: Fehler beim Initialisieren des Ports";
			break;
			case FECOM_ERR_FLUSH_INPUT_BUFFER:
			Buf = "FECOM: Fehler beim Löschen des Empfangspuffers";
			break;
			case FECOM_ERR_FLUSH_OUTPUT_BUFFER:
			Buf = "FECOM: Fehler beim Löschen des Sendepuffers";
			break;
			case FECOM_ERR_CHANGE_PORT_PARA:
			Buf = "FECOM: Fehler beim Ändern eines Port-Parameters";
			break;
			case FECOM_ERR_TRANSMIT_PROCESS:
			Buf = "FECOM: Fehler im Sendeprozess";
			break;
			case FECOM_ERR_RECEIVE_NOISE_DATA:
			Buf = "FECOM: Checksummen- und/oder Paritätsfehler";
			break;
			case FECOM_ERR_READ_PORT_PARA:
			Buf = "FECOM_ERR_READ_PORT_PARA";
			break;
			case FECOM_ERR_UNKNOWN_PARAMETER:
			Buf = "FECOM: Übergabeparameter ist nicht bekannt";
			break;
			case FECOM_ERR_PARAMETER_OUT_OF_RANGE:
			Buf = "FECOM: Übergabeparameter zu groß oder zu klein";
			break;
			case FECOM_ERR_ODD_PARAMETERSTRING:
			Buf = "FECOM: Ungerader Parameterstring übergeben";
			break;
			case FECOM_ERR_PORTNR_OUT_OF_RANGE:
			Buf = "FECOM: COM-Port-Nummer außerhalb des gültigen Wertebereichs";
			break;
			case FECOM_ERR_UNKNOWN_ERRORCODE:
			Buf = "FECOM: unbekannter Fehlercode";
			break;
			case FECOM_ERR_OVL_RECBUF:
			Buf = "FECOM: Überlauf im Empfangspuffer";
			break;
			
	// ISC - driver feedback error codes    
			case FEISC_ERR_NEWREADER_FAILURE:
			Buf = "FEISC: Fehler beim Erzeugen eines neuen Leser-Objekts";
			break;
			case FEISC_ERR_EMPTY_LIST:
			Buf = "FEISC: Leere Leser-Liste";
			break;
			case FEISC_ERR_POINTER_IS_NULL:
			Buf = "FEISC: Zeiger auf Übergabeparameter ist NULL";
			break;
			case FEISC_ERR_NO_MORE_MEM:
			Buf = "FEISC: Kein Systemspeicher mehr";
			break;
			case FEISC_ERR_UNKNOWN_COMM_PORT:
			Buf = "FEISC: unbekannter COM-Port";
			break;
			case FEISC_ERR_UNSUPPORTED_FUNCTION:
			Buf = "FEISC: nicht unterstützte Funktion";
			break;
			case FEISC_ERR_NO_USB_SUPPORT:
			Buf = "FEISC: keine USB-Unterstützung (z.B. unter NT4)";
			break;
			case FEISC_ERR_OLD_FECOM:
			Buf = "FEISC: alte FECOM.DLL detektiert";
			break;
			case FEISC_ERR_NO_VALUE:
			Buf = "FEISC: Kein Datenwert vorhanden";
			break;
			case FEISC_ERR_UNKNOWN_HND:
			Buf = "FEISC: Reader-Handle ist unkekannt";
			break;
			case FEISC_ERR_HND_IS_NULL:
			Buf = "FEISC: Der übergebene Leser-Handlle ist null";
			break;
			case FEISC_ERR_HND_IS_NEGATIVE:
			Buf = "FEISC: Der übergebene Leser-Handle ist negativ";
			break;
			case FEISC_ERR_NO_HND_FOUND:
			Buf = "FEISC: Reader-Handle in Reader-Handleliste";
			break;
			case FEISC_ERR_PORTHND_IS_NEGATIVE:
			Buf = "FEISC: Der übergebene Port-Handle ist negativ";
			break;
			case FEISC_ERR_HND_UNVALID:
			Buf = "FEISC: das erste Byte (MSB) im Port-Handle ist ungültig";
			break;
			case FEISC_ERR_PROTLEN:
			Buf = "FEISC: Protokoll-Längenfehler";
			break;
			case FEISC_ERR_CHECKSUM:
			Buf = "FEISC: Protokoll-Checksummenfehler";
			break;
			case FEISC_ERR_BUSY_TIMEOUT:
			Buf = "FEISC: Busy-Timeout";
			break;
			case FEISC_ERR_UNKNOWN_PARAMETER:
			Buf = "FEISC: Unbekannter Übergabeparameter";
			break;
			case FEISC_ERR_PARAMETER_OUT_OF_RANGE:
			Buf = "FEISC: Übergabeparameter außerhalb des gültigen Wertebereichs";
			break;
			case FEISC_ERR_ODD_PARAMETERSTRING:
			Buf = "FEISC: Ungerader Parameterstring übergeben";
			break;
			case FEISC_ERR_UNKNOWN_ERRORCODE:
			Buf = "FEISC: Parameterstring ist zu lang";
			break;
			
	// Com-Port/WinSocket - driver feedback error code
			case -10001:
			Buf = "COM-Port: unknown usual parameter";
			break;
			case -10002:
			Buf = "COM-Port: unknown port handle";
			break;
			case -10003:
			Buf = "COM-Port: to many ports open";
			break;
			case -10004:
			Buf = "COM-Port: no more memory";
			break;
			case -10010:
			Buf = "COM-Port: error in link identifier";
			break;
			case -10011:
			Buf = "COM-Port: syntax error in parameter";
			break;
			case -10012:
			Buf = "COM-Port: syntx error in value assignment";
			break;
			case -10013:
			Buf = "COM-Port: syntx error in adress assignment";
			break;
			case -10014:
			Buf = "COM-Port: parameterstring is to long";
			break;
			case -10016:
			Buf = "COM-Port: input/output error";
			break;
			case -10017:
			Buf = "COM-Port: timeout";
			break;
			case -10018:
			Buf = "COM-Port: buffer is to small for next block";
			break;
			case -10020:
			Buf = "COM-Port: value is out of range";
			break;
			case -10021:
			Buf = "COM-Port: unknown parameter";
			break;
			case -10022:
			Buf = "COM-Port: parameter is write protected";
			break;
			case -10099:
			Buf = "COM-Port: not implemented";
			break;
			case -20001:
			Buf = "COM-Port: abort";
			break;
			case -20002:
			Buf = "COM-Port: modul not found";
			break;
			case -20003:
			Buf = "COM-Port: unknown driver modul";
			break;
			case -20005:
			Buf = "COM-Port: unknown protocol modul";
			break;
			case -20006:
			Buf = "COM-Port: modul is still pushed";
			break;
			case -20007:
			Buf = "COM-Port: missing adress";
			break;
			case -20008:
			Buf = "COM-Port: missing protocol";
			break;
			case -21000:
			Buf = "COM-Port: line is not ready";
			break;
			case -21001:
			Buf = "COM-Port: timeout while connecting";
			break;
			case -21002:
			Buf = "COM-Port: wrong network adress";
			break;
			case -21003:
			Buf = "COM-Port: dial locked";
			break;
			case -21004:
			Buf = "COM-Port: no dialtone";
			break;
			case -21005:
			Buf = "COM-Port: <listen fehlgeschlagen>";
			break;
			case -21006:
			Buf = "COM-Port: abnormal disconnect";
			break;
			case -22000:
			Buf = "COM-Port: protocol error";
			break;
			case -23001:
			Buf = "COM-Port: access denied";
			break;
			case -23002:
			Buf = "COM-Port: authorization error";
			break;

		default:
			Buf = "unbekannter Fehlercode";
			break;

		}

	// The code is written in decimal: status 0x83 is published as "131/Reader: RF Communication
	// Error".
	Info_Text = iStatus.ToString() +  "/" + Buf;
	SetReaderText(Info_Text);

	return Buf;
}
//------------------------------------         
private void AddEvent()
   {
	// Called from New_Init. Each further New_Init call adds another subscription of the same
	// handler.
	RepeatTimer.Tick += new EventHandler(RepeatTimer_Tick);   
	}
//------------------------------------         
private void RepeatTimer_Tick(Object sender, EventArgs e)
	{
	// Disabling the timer is how the repeat loops detect that their time is up, since their
	// condition reads Enabled.
	RepeatTimer.Enabled = false;
	}
/// <summary>
/// A Windows Forms timer, so Tick runs only while messages are pumped on the thread that owns it.
/// The DoEvents calls in the repeat loops provide that pumping.
/// </summary>
private System.Windows.Forms.Timer RepeatTimer = new System.Windows.Forms.Timer();

//------------------------------------         
public void New_Init()
{
// The sizes below fix the request layouts the tag methods fill by index. Calling New_Init again
// replaces every buffer and clears InfoReader.
Read_Array = new byte[256];
Write_Array = new byte[256];
My_ComArray = new byte[4];
Config_Array = new byte[14];
cReqData = new byte[2];
cRspData = new byte[512];
Info_Array = new byte[512];
UID_Array = new byte[12];
UID_Array24 = new byte[19];
UID_Array32 = new byte[23];
Key_Array = new byte[10];
SelMifare_Array = new byte[10];
Value_Array = new byte[17];
InfoReader = new String[6];
ReadMi_Array = new byte[4];
WriteMi_Array = new byte[22];
Error_Array = new byte[256];
Lock_Array = new byte[25];
AddEvent();
}

//---------------------------------------------------
// Klassenkonstanten

public const int WM_USER = 0x400;
/// <summary>
/// Each of these is WM_USER (0x400) plus an offset from 5 to 8.
/// </summary>
public const int WM_USER_CTS = 0x405;
public const int WM_USER_RTS = 0x406;
public const int WM_USER_DEVICE_DISCONNECT = 0x407;
public const int WM_USER_DEVICE_CONNECT = 0x408;

/// <summary>
/// USB library error codes from -1100 to -1172. GetFeigErrorTextUSB gets their text from the
/// library, because GetErrorText has no cases for them.
/// </summary>
public const int FEUSB_ERR_EMPTY_DEVICELIST = -1100;
public const int FEUSB_ERR_EMPTY_SCANLIST = -1101;
public const int FEUSB_ERR_POINTER_IS_NULL = -1102;
public const int FEUSB_ERR_NO_MORE_MEM = -1103;
public const int FEUSB_ERR_SET_CONFIGURATION = -1104;
public const int FEUSB_ERR_KERNEL = -1105;
public const int FEUSB_ERR_UNSUPPORTED_OPTION = -1106;
public const int FEUSB_ERR_UNSUPPORTED_FUNCTION = -1107;
public const int FEUSB_ERR_NO_FEIG_DEVICE = -1110;
public const int FEUSB_ERR_SEARCH_MISMATCH = -1111;
public const int FEUSB_ERR_NO_DEVICE_FOUND = -1112;
public const int FEUSB_ERR_DEVICE_IS_SCANNED = -1113;
public const int FEUSB_ERR_SCANLIST_OVERFLOW = -1114;
public const int FEUSB_ERR_UNKNOWN_HND = -1120;
public const int FEUSB_ERR_HND_IS_NULL = -1121;
public const int FEUSB_ERR_HND_IS_NEGATIVE = -1122;
public const int FEUSB_ERR_NO_HND_FOUND = -1123;
public const int FEUSB_ERR_TIMEOUT = -1130;
public const int FEUSB_ERR_NO_SENDDATA = -1131;
public const int FEUSB_ERR_UNKNOWN_INTERFACE = -1132;
public const int FEUSB_ERR_UNKNOWN_DIRECTION = -1133;
public const int FEUSB_ERR_RECBUF_TOO_SMALL = -1134;
public const int FEUSB_ERR_SENDDATA_LEN = -1135;
public const int FEUSB_ERR_UNKNOWN_DESCRIPTOR_TYPE = -1136;
public const int FEUSB_ERR_DEVICE_NOT_PRESENT = -1137;
public const int FEUSB_ERR_TRANSMIT_PROCESS = -1138;
public const int FEUSB_ERR_DEVICE_NOT_SCANNED = -1140;
public const int FEUSB_ERR_DEVHND_NOT_IN_SCANLIST = -1141;
public const int FEUSB_ERR_DRIVERLIST = -1142;
public const int FEUSB_ERR_UNKNOWN_PARAMETER = -1150;
public const int FEUSB_ERR_PARAMETER_OUT_OF_RANGE = -1151;
public const int FEUSB_ERR_ODD_PARAMETERSTRING = -1152;
public const int FEUSB_ERR_INDEX_OUT_OF_RANGE = -1153;
public const int FEUSB_ERR_UNKNOWN_SCANOPTION = -1154;
public const int FEUSB_ERR_UNKNOWN_ERRORCODE = -1155;
public const int FEUSB_ERR_DEV_DESC_LENGTH = -1160;
public const int FEUSB_ERR_CFG_DESC_LENGTH = -1161;
public const int FEUSB_ERR_INTF_DESC_LENGTH = -1162;
public const int FEUSB_ERR_ENDP_DESC_LENGTH = -1163;
public const int FEUSB_ERR_HID_DESC_LENGTH = -1164;
public const int FEUSB_ERR_STRG_DESC_LENGTH = -1165;
public const int FEUSB_ERR_READ_DEV_DESCRIPTOR = -1166;
public const int FEUSB_ERR_READ_CFG_DESCRIPTOR = -1167;
public const int FEUSB_ERR_READ_STRG_DESCRIPTOR = -1168;
public const int FEUSB_ERR_MAX_INTERFACES = -1170;
public const int FEUSB_ERR_MAX_ENDPOINTS = -1171;
public const int FEUSB_ERR_MAX_STRINGS = -1172;

public const int FEUSB_GET_DLL_VERSION = 1100;
public const int FEUSB_GET_DRV_VERSION = 1101;
public const int FEUSB_GET_ERROR_TEXT = 1102;
public const int FEUSB_GET_LAST_ERROR = 1103;
public const int FEUSB_SCAN_ = 1110;
public const int FEUSB_SCAN_AND_OPEN_ = 1111;
public const int FEUSB_GET_SCAN_LIST_PARA = 1112;
public const int FEUSB_GET_SCAN_LIST_SIZE = 1113;
public const int FEUSB_CLEAR_SCAN_LIST = 1114;
public const int FEUSB_ADD_EVENT_HANDLER = 1120;
public const int FEUSB_DEL_EVENT_HANDLER = 1121;
public const int FEUSB_OPEN_DEVICE = 1130;
public const int FEUSB_CLOSE_DEVICE = 1131;
public const int FEUSB_IS_DEVICE_PRESENT = 1132;
public const int FEUSB_GET_DEVICE_LIST = 1133;
public const int FEUSB_GET_DEVICE_PARA = 1134;
public const int FEUSB_SET_DEVICE_PARA = 1135;
public const int FEUSB_GET_DEVICE_HND = 1136;
public const int FEUSB_TRANSCEIVE_ = 1140;
public const int FEUSB_TRANSMIT_ = 1141;
public const int FEUSB_RECEIVE_ = 1142;

public const int FEUSB_THREAD_ID = 1;
public const int FEUSB_WND_HWND = 2;
public const int FEUSB_CALLBACK = 3;

public const int FEUSB_DEV_CONNECT_EVENT = 1;
public const int FEUSB_DEV_DISCONNECT_EVENT = 2;
/// <summary>
/// Scan options. InitializeUSB passes FEUSB_SCAN_FIRST together with an all-default search
/// structure.
/// </summary>
public const int FEUSB_SCAN_FIRST = 0x0001;
public const int FEUSB_SCAN_NEXT = 0x0002;
public const int FEUSB_SCAN_NEW = 0x0003;
public const int FEUSB_SCAN_ALL = 0x000F;
public const int FEUSB_SCAN_SEARCH = 0x00010000;
public const int FEUSB_SCAN_PACK = 0x00020000;
public const int FEUSB_SEARCH_FAMILY = 0x0001;
public const int FEUSB_SEARCH_PRODUCT = 0x0002;
public const int FEUSB_SEARCH_DEVICEID = 0x0004;
public const int FEUSB_DIR_IN = 0x01;
public const int FEUSB_DIR_OUT = 0x02;

public const String FEUSB_INTERFACE_OBID_RCI = "OBID-RCI";
public const String FEUSB_INTERFACE_OBID_RCI_V2 = "OBID-RCI2";

/// <summary>
/// Serial library error codes. GetErrorText has a case for each of them.
/// </summary>
public const int FECOM_ERR_NEWPORT_FAILURE = -1000;
public const int FECOM_ERR_EMPTY_LIST = -1001;
public const int FECOM_ERR_POINTER_IS_NULL = -1002;
public const int FECOM_ERR_NO_MEMORY = -1003;
public const int FECOM_ERR_UNSUPPORTED_HARDWARE = -1004;
public const int FECOM_ERR_PORT_NOT_FOUND = -1005;
public const int FECOM_ERR_UNSUPPORTED = -1006;
public const int FECOM_ERR_NO_PORT = -1010;
public const int FECOM_ERR_NO_CONNECT = -1011;
public const int FECOM_ERR_LINK_ID = -1012;
public const int FECOM_ERR_PORT_IS_OPEN = -1013;
public const int FECOM_ERR_UNKNOWN_HND = -1020;
public const int FECOM_ERR_HND_IS_NULL = -1021;
public const int FECOM_ERR_HND_IS_NEGATIVE = -1022;
public const int FECOM_ERR_NO_HND_FOUND = -1023;
public const int FECOM_ERR_TIMEOUT = -1030;
public const int FECOM_ERR_NO_SENDPROTOCOL = -1031;
public const int FECOM_ERR_RECEIVE_PROCESS = -1032;
public const int FECOM_ERR_INIT_COMM_PROCESS = -1033;
public const int FECOM_ERR_FLUSH_INPUT_BUFFER = -1034;
public const int FECOM_ERR_FLUSH_OUTPUT_BUFFER = -1035;
public const int FECOM_ERR_CHANGE_PORT_PARA = -1036;
public const int FECOM_ERR_TRANSMIT_PROCESS = -1037;
public const int FECOM_ERR_RECEIVE_NOISE_DATA = -1038;
public const int FECOM_ERR_READ_PORT_PARA = -1039;
public const int FECOM_ERR_UNKNOWN_PARAMETER = -1050;
public const int FECOM_ERR_PARAMETER_OUT_OF_RANGE = -1051;
public const int FECOM_ERR_ODD_PARAMETERSTRING = -1052;
public const int FECOM_ERR_PORTNR_OUT_OF_RANGE = -1053;
public const int FECOM_ERR_UNKNOWN_ERRORCODE = -1054;
public const int FECOM_ERR_OVL_RECBUF = -1070;

public const int FECOM_GET_DLL_VERSION = 1000;
public const int FECOM_GET_ERROR_TEXT = 1001;
public const int FECOM_GET_LAST_ERROR = 1002;
public const int FECOM_DETECT_PORT = 1003;
public const int FECOM_ADD_EVENT_HANDLER = 1010;
public const int FECOM_DEL_EVENT_HANDLER = 1011;
public const int FECOM_OPEN_PORT = 1020;
public const int FECOM_CLOSE_PORT = 1021;
public const int FECOM_GET_PORT_LIST = 1022;
public const int FECOM_GET_PORT_PARA = 1023;
public const int FECOM_SET_PORT_PARA = 1024;
public const int FECOM_DO_PORT_CMD = 1025;
public const int FECOM_GET_PORT_HND = 1026;
public const int FECOM__TRANSCEIVE = 1030;
public const int FECOM__TRANSMIT = 1031;
public const int FECOM__RECEIVE = 1032;

public const int FECOM_THREAD_ID = 1;
public const int FECOM_WND_HWND = 2;
public const int FECOM_CALLBACK = 3;
public const int FECOM_EVENT = 4;

public const int FECOM_CTS_EVENT = 1;
public const int FECOM_DCD_EVENT = 2;
public const int FECOM_DSR_EVENT = 3;
public const int FECOM_RTS_EVENT = 4;
public const int FECOM_DTR_EVENT = 5;
public const int FECOM_PORT_CLOSED_EVENT = 20;
public const int FECOM_PORT_REOPEN_EVENT = 21;


// FEISC constants
private const int FEISC_DESTROY = 0x18;
private const int FEISC_HALT = 0x1A;
private const int FEISC_RESET_QUIET_BIT = 0x1B;
private const int FEISC_EAS_REQUEST = 0x1C;
private const int FEISC_MAX_DATA_EXCHANGE = 0x1F;
private const int FEISC_READ_BUFFER = 0x21;
private const int FEISC_ADV_READ_BUFFER = 0x22;
private const int FEISC_READ_BUFFER_INFO = 0x31;
private const int FEISC_CLEAR_BUFFER = 0x32;
private const int FEISC_INIT_BUFFER = 0x33;
private const int FEISC_FORCE_NOTIFY_TRIGGER = 0x34;
private const int FEISC_SOFTWARE_TRIGGER = 0x35;
private const int FEISC_GET_BAUDRATE = 0x52;
private const int FEISC_START_FLASH_LOADER = 0x55;
private const int FEISC_START_FLASH_LOADER_EX = 0x55;
private const int FEISC_CPU_RESET = 0x63;
private const int FEISC_SYSTEM_RESET = 0x64;
private const int FEISC_SOFT_VERSION = 0x65;
private const int FEISC_READER_INFO = 0x66;
private const int FEISC_CHANNEL_ANALYZE = 0x68;
private const int FEISC_RF_RESET = 0x69;
private const int FEISC_RF_ON_OFF = 0x6A;
private const int FEISC_CENTRALIZED_RF_SYNC = 0x6B;
private const int FEISC_SET_NOISE_LEVEL = 0x6C;
private const int FEISC_GET_NOISE_LEVEL = 0x6D;
private const int FEISC_READER_DIAGNOSE = 0x6E;
private const int FEISC_ANTENNA_TUNING = 0x6F;
private const int FEISC_SET_OUTPUT = 0x71;
private const int FEISC_SET_OUTPUT_EX = 0x72;
private const int FEISC_GET_INPUT = 0x74;
private const int FEISC_ADJ_ANTENNA = 0x75;
private const int FEISC_CHECK_ANTENNAS = 0x76;
private const int FEISC_GET_COUNTER = 0x77;
private const int FEISC_SET_COUNTER = 0x78;
private const int FEISC_WRITE_DISPLAY = 0x7a;
private const int FEISC_READ_CONF_BLOCK = 0x80;
private const int FEISC_WRITE_CONF_BLOCK = 0x81;
private const int FEISC_SAVE_CONF_BLOCK = 0x82;
private const int FEISC_RESET_CONF_BLOCK = 0x83;
private const int FEISC_SET_CONF_MEM_LOC = 0x84;
private const int FEISC_SET_SYSTEM_TIMER = 0x85;
private const int FEISC_GET_SYSTEM_TIMER = 0x86;
private const int FEISC_SET_SYSTEM_DATE = 0x87;
private const int FEISC_GET_SYSTEM_DATE = 0x88;
private const int FEISC_READ_CONFIGURATION = 0x8a;
private const int FEISC_WRITE_CONFIGURATION = 0x8b;
private const int FEISC_RESET_CONFIGURATION = 0x8c;
private const int FEISC_PIGGYBACK_COMMAND = 0x9f;
private const int FEISC_READER_LOGIN = 0xa0;
private const int FEISC_WRITE_MIFARE_KEYS = 0xa2;
private const int FEISC_WRITE_DES_AES_KEYS = 0xa3;
private const int FEISC_WRITE_READER_AUTHENT_KEY = 0xad;
private const int FEISC_READER_AUTHENT = 0xae;
private const int FEISC_CRYPTO_COMMAND = 0xaf;
private const int FEISC_ISO_COMMAND = 0xb0;
private const int FEISC_ISO_CUST_PROP_CMD = 0xb1;
private const int FEISC_ISO_SP14443_COMMAND = 0xb2;
private const int FEISC_EPC_COMMAND = 0xb3;
private const int FEISC_EPC_UHF_COMMAND = 0xb4;
private const int FEISC_C1G2_TRANSPARENT_CMD = 0xbb;
private const int FEISC_COMMAND_QUEUE = 0xbc;
private const int FEISC_ISO14443A_TRANSPARENT_CMD = 0xbd;
private const int FEISC_ISO14443B_TRANSPARENT_CMD = 0xbe;
private const int FEISC_ISO15693_TRANSPARENT_CMD = 0xbf;
private const int FEISC_SAM_COMMAND = 0xc0;
private const int FEISC_DESFIRE_COMMAND = 0xc1;
private const int FEISC_MIFARE_PLUS_COMMAND = 0xc2;
private const int FEISC_DESFIRE_COMMAND_EX = 0xc3;

/// <summary>
/// FEISC error codes. GetErrorText has cases for part of them; the rest get its default text.
/// </summary>
private const int FEISC_ERR_NEWREADER_FAILURE = -4000;
private const int FEISC_ERR_EMPTY_LIST = -4001;
private const int FEISC_ERR_POINTER_IS_NULL = -4002;
private const int FEISC_ERR_NO_MORE_MEM = -4003;
private const int FEISC_ERR_UNKNOWN_COMM_PORT = -4004;
private const int FEISC_ERR_UNSUPPORTED_FUNCTION = -4005;
private const int FEISC_ERR_NO_USB_SUPPORT = -4006;
private const int FEISC_ERR_OLD_FECOM = -4007;
private const int FEISC_ERR_NO_VALUE = -4010;
private const int FEISC_ERR_UNKNOWN_HND = -4020;
private const int FEISC_ERR_HND_IS_NULL = -4021;
private const int FEISC_ERR_HND_IS_NEGATIVE = -4022;
private const int FEISC_ERR_NO_HND_FOUND = -4023;
private const int FEISC_ERR_PORTHND_IS_NEGATIVE = -4024;
private const int FEISC_ERR_HND_UNVALID = -4025;
private const int FEISC_ERR_PROTLEN = -4030;
private const int FEISC_ERR_CHECKSUM = -4031;
private const int FEISC_ERR_BUSY_TIMEOUT = -4032;
private const int FEISC_ERR_UNKNOWN_STATUS = -4033;
private const int FEISC_ERR_NO_RECPROTOCOL = -4034;
private const int FEISC_ERR_CMD_BYTE = -4035;
private const int FEISC_ERR_TRANSCEIVE = -4036;
private const int FEISC_ERR_REC_BUS_ADR = -4037;
private const int FEISC_ERR_READER_POWER_DOWN = -4038;
private const int FEISC_ERR_UNKNOWN_PARAMETER = -4050;
private const int FEISC_ERR_PARAMETER_OUT_OF_RANGE = -4051;
private const int FEISC_ERR_ODD_PARAMETERSTRING = -4052;
private const int FEISC_ERR_UNKNOWN_ERRORCODE = -4053;
private const int FEISC_ERR_UNSUPPORTED_OPTION = -4054;
private const int FEISC_ERR_UNKNOWN_EPC_TYPE = -4055;
private const int FEISC_ERR_PARAMETER_LOCKED = -4056;
private const int FEISC_ERR_NO_PLUGIN = -4060;
private const int FEISC_ERR_PLUGIN_PRESENT = -4061 ;
private const int FEISC_ERR_UNKNOWN_PLUGIN_ID = -4062;
private const int FEISC_ERR_PI_BUILD_DATA = -4063;
private const int FEISC_ERR_PI_BUILD_FRAME = -4064;
private const int FEISC_ERR_PI_SPLIT_FRAME = -4065;
private const int FEISC_ERR_PI_SPLIT_DATA = -4066;
private const int FEISC_ERR_PI_GET = -4067;
private const int FEISC_ERR_PI_LOAD = -4068;
private const int FEISC_ERR_PI_RELEASE = -4069;
private const int FEISC_ERR_BUFFER_OVERFLOW = -4070;
private const int FEISC_ERR_TASK_STILL_RUNNING = -4080;
private const int FEISC_ERR_TASK_NOT_STARTED = -4081;
private const int FEISC_ERR_TASK_TIMEOUT = -4082;
private const int FEISC_ERR_TASK_SOCKET_INIT = -4083;
private const int FEISC_ERR_TASK_BUSY = -4084;
private const int FEISC_ERR_THREAD_CANCEL_ERROR = -4085;
private const int FEISC_ERR_CRYPT_LOAD_LIBRARY = -4090;
private const int FEISC_ERR_CRYPT_INIT = -4091;
private const int FEISC_ERR_CRYPT_AUTHENT_PROCESS = -4092;
private const int FEISC_ERR_CRYPT_ENCYPHER = -4093;
private const int FEISC_ERR_CRYPT_DECYPHER = -4094;


// constants of FEISC_GetReaderPara
//--------------------------
private const int FEISC_THREAD_ID = 1;
private const int FEISC_WND_HWND = 2;
private const int FEISC_CALLBACK = 3;
private const int FEISC_EVENT = 4;
private const int FEISC_CALLBACK_2 = 5;
private const int FEISC_CALLBACK_4 = 6;

// constants of FEISC_EVENT_INIT
private const int FEISC_PRT_EVENT = 1;
private const int FEISC_SNDPRT_EVENT = 2;
private const int FEISC_RECPRT_EVENT = 3;
private const int FEISC_SCANNER_EVENT = 4;

// constants of FEISC_TASK_INIT
private const int FEISC_TASKCB_1 = 1;
private const int FEISC_TASKCB_2 = 2;
private const int FEISC_TASKCB_3 = 3;
private const int FEISC_TASKCB_NET_1 = 10;

// task IDs
private const int FEISC_TASKID_FIRST_NEW_TAG = 1;
private const int FEISC_TASKID_EVERY_NEW_TAG = 2;
private const int FEISC_TASKID_NOTIFICATION = 3;
private const int FEISC_TASKID_SAM_COMMAND = 4;
private const int FEISC_TASKID_COMMAND_QUEUE = 5;
private const int FEISC_TASKID_MAX_EVENT = 6;
private const int FEISC_TASKID_PEOPLE_COUNTER_EVENT = 7;

// constants of FEISC_TASK_INIT.uiChannelType
private const int FEISC_TASK_CHANNEL_TYPE_AS_OPEN = 1;
private const int FEISC_TASK_CHANNEL_TYPE_NEW_TCP = 5;



#region delegate info

public delegate void DelgComInfo(IntPtr wParam, IntPtr lParam);
public delegate void DelgOnMessage(IntPtr wParam, IntPtr lParam);
/// <summary>
/// Method is static, so it is not part of an instance's layout, and only the three int fields of an
/// instance are marshaled.
/// </summary>
public struct FECOM_EVENT_INIT
{
public int uiUse;
public int uiMsg;
public int uiFlag;

public static DelgOnMessage Method;
 
}

/// <summary>
/// Here Method is an instance field, so a delegate stored in it marshals as a function pointer.
/// </summary>
public struct FEISC_EVENT_INIT
{
public int uiUse;
public int uiMsg;
public int uiFlag;
public DelgOnMessage Method;
}
public struct FEUSB_EVENT_INIT
{
	public int uiUse;
	public int uiMsg;
	public int uiFlag;
	public int Method;
}

/// <summary>
/// The nested classes dummy1 and dummy2 are type declarations, not fields, so they add nothing to
/// this struct's layout.
/// </summary>
public struct FEISC_TASK_INIT
{
public byte[] pAny;
public byte ucBusAdr;
public int uiChannelType;
public int iConnectByHost;
public char[] cIPAdr;
public int iPortNr;
public int uiTimeout;
public int uiFlag;

public class dummy1
	{
	private object cbFct1;	//(INT_PTR Param1, INT_PTR Param2, DWORD dwCmdNr, BYTE *pProt);
	private object cbFct2;	//(INT_PTR Param1, INT_PTR Param2);
	}

public class dummy2
	{
	private int iNotifyWithAck;
	}
}

#endregion

/// <summary>
/// Sequential layout with inline fixed-size strings of 25, 25, 25 and 9 characters. With
/// CharSet.Auto, each character takes two bytes on Unicode Windows platforms, and a longer string
/// is cut to fit.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
 public struct FEUSB_SCANSEARCH
{
public Int16	iMask;
[MarshalAs(UnmanagedType.ByValTStr, SizeConst=25)]
public String cFamily;
[MarshalAs(UnmanagedType.ByValTStr, SizeConst=25)]
public String cProduct;
[MarshalAs(UnmanagedType.ByValTStr, SizeConst=25)]
public String cInterface;
[MarshalAs(UnmanagedType.ByValTStr, SizeConst=9)]
public String cDeviceID;
}

public struct FEUSB_SCANSEARCH1
{
public int	iMask;
public String cFamily;
public String cProduct;
public String cInterface;
public String cDeviceID;
}

public struct FEUSB_SCANSEARCH_BYTE
{
  public Int16 iMask;
  public Byte[] cFamily;
  public Byte[] cProduct ;
  public Byte[] cInterface;
  public Byte[] cDeviceID;
}

// FEISC commands
private const int FEDM_ISC_TMP_0xB1_REQ_IDS_EXT_CAL_DATA = 0xa4;

// standard constants
public const int FEDM_ISC_MAX_EEDATA_MEM = 1024;
public const int FEDM_ISC_MAX_RAMDATA_MEM = 1024;
public const int FEDM_ISC_MAX_TMPDATA_MEM = 4096;
public const int FEDM_ISC_MAX_RFC_EEDATA_MEM = 1024;
public const int FEDM_ISC_MAX_RFC_RAMDATA_MEM = 1024;
public const int FEDM_ISC_MAX_ACC_EEDATA_MEM = 8192;
public const int FEDM_ISC_MAX_ACC_RAMDATA_MEM = 8192;

// baud rate tables
public const int FEDM_ISC_BRM_TABLE = 1;
public const int FEDM_ISC_ISO_TABLE = 2;
public const int FEDM_ISC_CAD_TABLE = 3;

// type or name of data
public const int FEDM_RW_TYPE_RW40_XX              = (20);
// transponder data
public const int FEDM_ISC_DATA_TRTYPE			= 0x08000001;
public const int FEDM_ISC_DATA_SNR				= 0x08000002;
public const int FEDM_ISC_DATA_SNR_LEN			= 0x08000003;
public const int FEDM_ISC_DATA_EPC				= 0x08000004;
public const int FEDM_ISC_DATA_EPC_HEADER		= 0x08000005;
public const int FEDM_ISC_DATA_EPC_DOMAIN		= 0x08000006;
public const int FEDM_ISC_DATA_EPC_OBJECT		= 0x08000007;
public const int FEDM_ISC_DATA_EPC_SNR		    = 0x08000008;
public const int FEDM_ISC_DATA_EPC_TYPE			= 0x0800000a;
public const int FEDM_ISC_DATA_AFI				= 0x0800000b;
public const int FEDM_ISC_DATA_DSFID			= 0x0800000c;
public const int FEDM_ISC_DATA_MEM_SIZE			= 0x0800000d;
public const int FEDM_ISC_DATA_IC_REF			= 0x0800000e;
public const int FEDM_ISC_DATA_TRINFO			= 0x0800000f;
public const int FEDM_ISC_DATA_OPTINFO			= 0x08000010;
// transponder data for ISO14443-4 transponder
public const int FEDM_ISC_DATA_FSCI				= 0x08000011;
public const int FEDM_ISC_DATA_FWI				= 0x08000012;
public const int FEDM_ISC_DATA_DSI				= 0x08000013;
public const int FEDM_ISC_DATA_DRI				= 0x08000014;
public const int FEDM_ISC_DATA_NAD				= 0x08000015;
public const int FEDM_ISC_DATA_CID				= 0x08000016;
public const int FEDM_ISC_DATA_PROTOINFO		= 0x08000017;
public const int FEDM_ISC_DATA_EPC_CL1_GEN2_PC  = 0x08000018;

// data buffer
public const int FEDM_ISC_DATA_RxDB			    = 0x04000001;
/// <summary>
/// Data buffer identifiers. They share the high byte 0x04, as the transponder data identifiers
/// above share 0x08.
/// </summary>
public const int FEDM_ISC_DATA_TxDB			    = 0x04000002;
public const int FEDM_ISC_DATA_SEC_STATUS       = 0x04000003;
public const int FEDM_ISC_DATA_BLOCK_SIZE       = 0x04000004;

// configuration block
public const int FEDM_ISC_DATA_RxCB				= 0x02000001;
public const int FEDM_ISC_DATA_TxCB				= 0x02000002;

// single values
public const int FEDM_ISC_DATA_TIMER			= 0x01000001;
public const int FEDM_ISC_DATA_DB_ADR			= 0x01000002;
public const int FEDM_ISC_DATA_DBN				= 0x01000003;
public const int FEDM_ISC_DATA_ANT_NR			= 0x01000004;
public const int FEDM_ISC_DATA_DATE				= 0x01000005;
public const int FEDM_ISC_DATA_INPUT			= 0x01000006;
public const int FEDM_ISC_DATA_STATE			= 0x01000007;

//mask values for network reader service
public const UInt32 FEDM_ISC_DATA_IS_BLOCK_SIZE_SET = (0x80000001);
public const UInt32 FEDM_ISC_DATA_IS_SELECTED = (0x80000002);
public const UInt32 FEDM_ISC_DATA_IS_SNR       = (0x80000003);
public const UInt32 FEDM_ISC_DATA_IS_EPC       = (0x80000004);
public const UInt32 FEDM_ISC_DATA_IS_AFI       = (0x80000005);
public const UInt32 FEDM_ISC_DATA_IS_DSFID     = (0x80000006);
public const UInt32 FEDM_ISC_DATA_IS_TRINFO    = (0x80000007);
public const UInt32 FEDM_ISC_DATA_IS_SYSINFO   = (0x80000008);
public const UInt32 FEDM_ISC_DATA_IS_DB        = (0x80000009);
public const UInt32 FEDM_ISC_DATA_IS_TIMER     = (0x8000000a);
public const UInt32 FEDM_ISC_DATA_IS_ANT_NR    = (0x8000000b);
public const UInt32 FEDM_ISC_DATA_IS_DATE      = (0x8000000c);
public const UInt32 FEDM_ISC_DATA_IS_ISO14443_4_INFO      = (0x8000000d);
public const UInt32 FEDM_ISC_DATA_IS_INPUT     = (0x8000000e);
public const UInt32 FEDM_ISC_DATA_ALL      = (0xffff0000);

public const int FEDM_ISC_DATA_MEM_SIZE_LEN   = (0x08000019);

public const int FEDM_ISC_DATA_CHIP_ID     = (0x08000020);

public const int FEDM_ISC_DATA_VALUE              = (0x04000005);

public const int FEDM_ISC_DATA_RxDB_EPC_BANK      = (0x04100001);
public const int FEDM_ISC_DATA_TxDB_EPC_BANK      = (0x04100002);
public const int FEDM_ISC_DATA_RxDB_TID_BANK      = (0x04100003);
public const int FEDM_ISC_DATA_TxDB_TID_BANK      = (0x04100004);
public const int FEDM_ISC_DATA_RxDB_RES_BANK      = (0x04100005);
public const int FEDM_ISC_DATA_TxDB_RES_BANK      = (0x04100006);

//==== MLC reader ===========================
public const int FEDM_ISC_DATA_POWER_AVG			= 0x01;
public const int FEDM_ISC_DATA_POWER_PEAK			= 0x02;
public const int FEDM_ISC_DATA_HISTORY_ALLOC		= 0x04;
public const int FEDM_ISC_DATA_HISTORY_TX			= 0x08;
public const int FEDM_ISC_DATA_HISTORY_RX			= 0x10;
public const int FEDM_ISC_DATA_MISC					= 0x20;

// constants for parameter "iso-mode" (FEDM_ISC_DATA_RxCB + 4) fuer reader: Lr200, L2000, Lrx000, CPR30, CPR40, CPR400, LR400, LR2500, PR100
public const int FEDM_ISC_ISO_MODE_NONADR           = (0x00);  // standard
public const int FEDM_ISC_ISO_MODE_ADR              = (0x01);  // standard
public const int FEDM_ISC_ISO_MODE_SEL              = (0x02);  // standard
public const int FEDM_ISC_ISO_MODE_SEC              = (0x08);  // standard
public const int FEDM_ISC_ISO_MODE_WR_NE            = (0x08);  // custom-specific
public const int FEDM_ISC_ISO_MODE_UID_LF           = (0x10);  // custom-specific
public const int FEDM_ISC_ISO_MODE_CINF             = (0x20);  // standard
public const int FEDM_ISC_ISO_MODE_EXT_ADR          = (0x20);  // custom-specific
public const int FEDM_ISC_ISO_MODE_MORE             = (0x80);  // standard

// constants for parameter "bank" in protocols 0xd0ff. etc.
public const int FEDM_ISC_ISO_BANK_RESERVED      = (0);
public const int FEDM_ISC_ISO_BANK_EPC_MEMORY    = (1);
public const int FEDM_ISC_ISO_BANK_TID_MEMORY    = (2);
public const int FEDM_ISC_ISO_BANK_USER_MEMORY   = (3);

// Manufacturer const. ISO/IEC 15693 (Datablatt Transponder)
public const int FEDM_ISC_ISO_MFR_PHILIPS        = (0x04);
public const int FEDM_ISC_ISO_MFR_TI             = (0x07);
public const int FEDM_ISC_ISO_MFR_NXP				= FEDM_ISC_ISO_MFR_PHILIPS;

// reader type
public const int FEDM_ISC_TYPE_ISCM01				= (30);
/// <summary>
/// Decimal reader type numbers, matched in GetReaderTyp against byte 4 of the reader info reply.
/// </summary>
public const int FEDM_ISC_TYPE_ISCM02				= (31);
public const int FEDM_ISC_TYPE_ISCM02_M8			= (33);
public const int FEDM_ISC_TYPE_ISCLR100			= (40);
public const int FEDM_ISC_TYPE_ISCLR200			= (41);
public const int FEDM_ISC_TYPE_ISCLR2000			= (42);
public const int FEDM_ISC_TYPE_ISCLR2500_B  		= (43);
public const int FEDM_ISC_TYPE_ISCLR2500_A  		= (44);
public const int FEDM_ISC_TYPE_ISCLR1002  		= (45);
public const int FEDM_ISC_TYPE_ISCPRH101           = (60);
public const int FEDM_ISC_TYPE_ISCPRH101_U         = (61);
public const int FEDM_ISC_TYPE_ISCPRHD102          = (62);
public const int FEDM_ISC_TYPE_ISCPRH102           = (63);
public const int FEDM_ISC_TYPE_ISCPRH100_U         = (71);
public const int FEDM_ISC_TYPE_ISCPRH100           = (72);
public const int FEDM_ISC_TYPE_ISCMR100_U          = (73);  //ISC.MR100-U
public const int FEDM_ISC_TYPE_ISCMR100            = (74);  //ISC.MR100 and ISC.PR100
public const int FEDM_ISC_TYPE_ISCPR100            = (74);  //ISC.MR100 and ISC.PR100
public const int FEDM_ISC_TYPE_ISCMR200            = (75);  //ISC.MR200
public const int FEDM_ISC_TYPE_ISCMR101            = (76);  
public const int FEDM_ISC_TYPE_ISCMR102            = (77);
public const int FEDM_ISC_TYPE_ISCMR101_U          = (78);  
public const int FEDM_ISC_TYPE_CPRM02              = (80);
public const int FEDM_ISC_TYPE_CPR02               = (81);
public const int FEDM_ISC_TYPE_CPR40_XX_U          = (82);
public const int FEDM_ISC_TYPE_CPR40_XX            = (83);
public const int FEDM_ISC_TYPE_CPR50_XX            = (84);
public const int FEDM_ISC_TYPE_CPR44_XX            = (85);
public const int FEDM_ISC_TYPE_CPR30_XX            = (86);
public const int FEDM_ISC_TYPE_CPR52_XX            = (87);
public const int FEDM_ISC_TYPE_CPR04_U             = (88);  //CPR 04
public const int FEDM_ISC_TYPE_CPR46_XX			   = (89);
public const int FEDM_ISC_TYPE_CPR20_XX            = (110);  
public const int FEDM_ISC_TYPE_MAX50_XX            = (100);
public const int FEDM_ISC_TYPE_MAX_STANDARD        = (102);
public const int FEDM_ISC_TYPE_MAX_COMFORT         = (103);
public const int FEDM_ISC_TYPE_ISCMU02             = (50);
public const int FEDM_ISC_TYPE_ISCMU95             = (51);
public const int FEDM_ISC_TYPE_ISCMU92             = (52);
public const int FEDM_ISC_TYPE_ISCMRU102           = (54);
public const int FEDM_ISC_TYPE_ISCMRU200           = (55);
public const int FEDM_ISC_TYPE_ISCLRU1000          = (92);
public const int FEDM_ISC_TYPE_ISCLRU2000          = (93);
public const int FEDM_ISC_TYPE_ISCLRU3000          = (94);  /* LRU3000 / LRU3500 */
public const int FEDM_ISC_TYPE_MLC_COM           = (120);  /* MLC Combi */
public const int FEDM_ISC_TYPE_MLC_EMPS          = (121);  /* MLC EMPS */

// reader name
public const String FEDM_ISC_NAME_ANT_DAT                = "ID ANT.DAT";
public const String FEDM_ISC_NAME_ANT_UMUX               = "ID ANT.UMUX";
public const String FEDM_ISC_NAME_ANT_GPC                = "ID ANT.GPC";
public const String FEDM_ISC_NAME_ISCM01                 = "ID ISC.M01";
public const String FEDM_ISC_NAME_ISCM02                 = "ID ISC.M02";
public const String FEDM_ISC_NAME_ISCMU95                = "ID ISC.MU95";
public const String FEDM_ISC_NAME_ISCMU92                = "ID ISC.MU92";
public const String FEDM_ISC_NAME_ISCM02_M8              = "ID ISC.M02.M8";
public const String FEDM_ISC_NAME_ISCLR100               = "ID ISC.LR100";
public const String FEDM_ISC_NAME_ISCLR200               = "ID ISC.LR200";
public const String FEDM_ISC_NAME_ISCLR2000              = "ID ISC.LR2000";
public const String FEDM_ISC_NAME_ISCLRM2000             = "ID ISC.LRM2000";
public const String FEDM_ISC_NAME_ISCPRHD102_X			 = "ID ISCUM02/PRHD102";
public const String FEDM_ISC_NAME_ISCLR2500_A            = "ID ISC.LR2500-A";
public const String FEDM_ISC_NAME_ISCLR2500_B            = "ID ISC.LR2500-B";
public const String FEDM_ISC_NAME_ISCLR1002              = "ID ISC.LR1002";
public const String FEDM_ISC_NAME_ISCPRH101              = "ID ISC.PRH101";
public const String FEDM_ISC_NAME_ISCPRH101_U            = "ID ISC.PRH101-U";
public const String FEDM_ISC_NAME_ISCPRH102              = "ID ISC.PRH102";
public const String FEDM_ISC_NAME_ISCPRHD102             = "ID ISC.PRHD102";
public const String FEDM_ISC_NAME_ISCPRH100_U            = "ID ISC.PRH100-U";
public const String FEDM_ISC_NAME_ISCPRH100              = "ID ISC.PRH100";
public const String FEDM_ISC_NAME_ISCMR100_U             = "ID ISC.MR100-U";
public const String FEDM_ISC_NAME_ISCMR100               = "ID ISC.MR100";
public const String FEDM_ISC_NAME_ISCPR100				 = "ID ISC.PR100";
public const String FEDM_ISC_NAME_ISCMR200               = "ID ISC.MR200";
public const String FEDM_ISC_NAME_ISCMR101               = "ID ISC.MR101";
public const String FEDM_ISC_NAME_ISCMR101_U             = "ID ISC.MR101-U";
public const String FEDM_ISC_NAME_ISCMR102               = "ID ISC.MR102";
public const String FEDM_ISC_NAME_ISCMR10X               = "OBID i-scan HF Mid-Range Type 1";
public const String FEDM_ISC_NAME_CPRM02                 = "ID CPR.M02";
public const String FEDM_ISC_NAME_CPR02                  = "ID CPR.02";
public const String FEDM_ISC_NAME_CPR04_U                = "ID CPR.04-USB";
public const String FEDM_ISC_NAME_CPR20_XX               = "ID CPR20.xx";
public const String FEDM_ISC_NAME_CPR40_XX_U             = "ID CPR40.xx-U";
public const String FEDM_ISC_NAME_CPR40_XX               = "ID CPR40.xx";
public const String FEDM_ISC_NAME_CPR50_XX               = "ID CPR50.xx";
public const String FEDM_ISC_NAME_CPR30_XX               = "ID CPR30.xx";
public const String FEDM_ISC_NAME_CPR52_XX               = "ID CPR52.xx";
public const String FEDM_ISC_NAME_CPR44_XX               = "ID CPR44.xx";
public const String FEDM_ISC_NAME_CPR46_XX               = "ID CPR46.xx";
public const String FEDM_ISC_NAME_MAX50_XX               = "ID MAX50.xx";
public const String FEDM_ISC_NAME_MAX_STANDARD           = "OBID myAXXESS standard";
public const String FEDM_ISC_NAME_MAX_COMFORT            = "OBID myAXXESS comfort";
public const String FEDM_ISC_NAME_ISCMU02                = "ID ISC.MU02";
public const String FEDM_ISC_NAME_ISCMRU102              = "ID ISC.MRU102";
public const String FEDM_ISC_NAME_ISCMRU200              = "ID ISC.MRU200";
public const String FEDM_ISC_NAME_ISCLRU1000             = "ID ISC.LRU1000";
public const String FEDM_ISC_NAME_ISCLRMU1000            = "ID ISC.LRMU1000";
public const String FEDM_ISC_NAME_ISCLRU2000             = "ID ISC.LRU2000";
public const String FEDM_ISC_NAME_ISCLRMU2000            = "ID ISC.LRMU2000";
public const String FEDM_ISC_NAME_ISCLRU3000             = "ID ISC.LRU3000";
public const String FEDM_ISC_NAME_ISCLRU3500             = "ID ISC.LRU3500";
public const String FEDM_ISC_NAME_MLC_COM                = "ID MLC.COM";
public const String FEDM_ISC_NAME_MLC_EMPS               = "ID MLC.EMPS";

// type of transponder
public const int FEDM_ISC_TR_TYPE_ICODE1			= (0x00); // lowest significant byte of tag type
/// <summary>
/// Transponder type numbers, matched in GetTransponderTyp against the type byte that follows the
/// tag count in an inventory reply.
/// </summary>
public const int FEDM_ISC_TR_TYPE_TAGIT				= (0x01); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_ISO15693			= (0x03); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_ISO14443A			= (0x04); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_ISO14443B			= (0x05); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_EPC				= (0x06); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_ICODE_UID			= (0x07); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_JEWEL				= (0x08); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_ISO18000_3M3		= (0x09); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_STM_SR176			= (0x0A); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_STM_SRIxx			= (0x0B); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_MCRFxxx			= (0x0C); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_KEYBOARD			= (0x0E); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_INNOVATRON		= (0x10); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_ASK_CTx			= (0x11); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_0x64				= (0x64); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_ISO18000_6_A		= (0x80); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_ISO18000_6_B		= (0x81); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_EM4222			= (0x83); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_EPC_CLASS1_GEN2	= (0x84); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_EPC_CLASS0		= (0x88); // lowest significant byte of tag type
public const int FEDM_ISC_TR_TYPE_EPC_CLASS1_GEN1	= (0x89); // lowest significant byte of tag type

// name of transponder type
public const String FEDM_ISC_TR_NAME_ICODE1        = "NXP I-Code1";
public const String FEDM_ISC_TR_NAME_TAGIT         = "Texas Instruments Tag-it HF";
public const String FEDM_ISC_TR_NAME_ISO15693      = "ISO 15693";
public const String FEDM_ISC_TR_NAME_ISO14443A     = "ISO 14443-A";
public const String FEDM_ISC_TR_NAME_ISO14443B     = "ISO 14443-B";
public const String FEDM_ISC_TR_NAME_EPC           = "I-CODE EPC";
public const String FEDM_ISC_TR_NAME_ICODE_UID     = "I-CODE UID";
public const String FEDM_ISC_TR_NAME_JEWEL          ="Jewel";
public const String FEDM_ISC_TR_NAME_ISO18000_3M3   ="ISO 18000-3M3";
public const String FEDM_ISC_TR_NAME_STM_SR176      ="STMicroelectronics SR176";
public const String FEDM_ISC_TR_NAME_STM_SRIxx      ="STMicroelectronics SRIxx";
public const String FEDM_ISC_TR_NAME_MCRFxxx      = "Microchip MCRFxxx";
public const String FEDM_ISC_TR_NAME_0x64           ="ISO 15693";
public const String FEDM_ISC_TR_NAME_INNOVATRON     = "Innovatron (ISO 14443B')";
public const String FEDM_ISC_TR_NAME_ASK_CTx        = "ASK CTx";
public const String FEDM_ISC_TR_NAME_ISO18000_6_A   = "ISO 18000-6-A";
public const String FEDM_ISC_TR_NAME_ISO18000_6_B   = "ISO 18000-6-B";
public const String FEDM_ISC_TR_NAME_EM4222         = "EM4222";
public const String FEDM_ISC_TR_NAME_EPC_CLASS0     = "EPC Class 0";
public const String FEDM_ISC_TR_NAME_EPC_CLASS1_GEN1 = "EPC Class 1 Gen 1";
public const String FEDM_ISC_TR_NAME_EPC_CLASS1_GEN2 = "EPC Class 1 Gen 2";

// constats of transponder EPC codes
public const int FEDM_ISC_EPC_TYPE_1           = (0x00);
public const int FEDM_ISC_EPC_TYPE_2           = (0x01);
public const int FEDM_ISC_EPC_TYPE_3           = (0x02);
public const int FEDM_ISC_EPC_TYPE_4           = (0x03);

#region define FECOM declaration
// library name to call all functions
const String dllName_com = "fecomce.dll";
#endregion
#region define FEUSB declaration
// library name to call all functions
const String dllName_usb = "feusbce.dll";
#endregion
#region define FEISC declaration
// library name to call all functions
const String dllName_isc = "feiscce.dll";


#endregion

/// <summary>
/// Named character constants. NewLine and CrLf hold the same two characters.
/// </summary>
public sealed class ControlChars  
{
/// <summary>
/// Constant for the null ("\0") character.
/// </summary>
public const char NullChar = '\0';

/// <summary>
/// Constant for the backspace ("\b") character.
/// </summary>
public const char Back = '\b';

/// <summary>
/// Constant for the tab ("\t") character.
/// </summary>
public const char Tab = '\t';

/// <summary>
/// Constant for the carriage return ("\r") character.
/// </summary>
public const char Cr = '\r';

/// <summary>
/// Constant for the newline ("\n") character.
/// </summary>
public const char Lf = '\n';

/// <summary>
/// Constant for the stringized newline ("\r\n") sequence of characters.
/// </summary>
public const string NewLine = "\r\n";

/// <summary>
/// Constant for the quote ('""') character.
/// </summary>
public const char Quote = '"';

/// <summary>
/// Constant for the vertical tab ("\v") character.
/// </summary>
public const char VerticalTab = '\v';

/// <summary>
/// Constant for the form feed ("\f") character.
/// </summary>
public const char FormFeed = '\f';

/// <summary>
/// Constant for the carriage return ("\r") character followed by the newline ("\n") character.
/// </summary>
public const string CrLf = "\r\n";
}

#region Events
public struct EventTest
{
       public event SayHalloEventHandler SayHallo;
       public delegate void SayHalloEventHandler();

       /// <summary>
       /// Raises SayHallo only when a handler is attached. Because EventTest is a struct, a copy
       /// carries its own handler list, and handlers added to a copy are not seen by the original.
       /// </summary>
       public void DoEvent()
       {
           if (SayHallo != null)
           { SayHallo();} 
       }
}
#endregion

}
