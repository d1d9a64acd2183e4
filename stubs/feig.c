/* Stand-in for a FEIG reader and its CE libraries feiscce.dll and fecomce.dll (built from this one
 * file under both names). Only the functions RFIDFeig.cs calls on the screens' paths.
 * The reader: $RFID_FIELD/feig-reader.txt holds HF (an ID ISC.M02, type 31) or UHF (an ID ISC.MU02,
 * type 50); HF when missing. The tag in its field: $RFID_FIELD/feig.txt, re-read on each inventory,
 * "TYPE UID [KEY]" with TYPE in hex: 03 ISO 15693, 04 ISO 14443-A (Mifare, KEY 12 hex digits,
 * FFFFFFFFFFFF when missing), 84 EPC Class 1 Gen 2 (UHF). Empty or missing: no transponder.
 * Written blocks are kept while the program runs. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ST_NO_TRANSPONDER 0x01
#define ST_DATA_FALSE 0x02

static unsigned char TagType;
static unsigned char TagUID[16];
static int TagUIDLen;
static unsigned char TagKey[6];
static int Selected, Authenticated;

/* Memory of the tags seen, 4096 bytes each. */
static struct { unsigned char uid[16]; int len; unsigned char mem[4096]; } Tags[16];
static int TagCount;

static const char *FieldPath(const char *name, char *buf)
{
	const char *dir = getenv("RFID_FIELD");
	snprintf(buf, 512, "%s/%s", dir ? dir : ".", name);
	return buf;
}

static int HexToBytes(const char *hex, unsigned char *out, int max)
{
	int n = 0;
	unsigned int b;
	while (n < max && sscanf(hex + 2 * n, "%2x", &b) == 1 && hex[2 * n + 1]) out[n++] = (unsigned char)b;
	return n;
}

static int IsUHF(void)
{
	char path[512], word[8] = "";
	FILE *f = fopen(FieldPath("feig-reader.txt", path), "r");
	if (f) { if (fscanf(f, "%7s", word) != 1) word[0] = 0; fclose(f); }
	return strcmp(word, "UHF") == 0;
}

/* Reads the field; returns 1 when a tag the reader's band can see is there. */
static int ReadField(void)
{
	char path[512], type[8], uid[64], key[16] = "FFFFFFFFFFFF";
	unsigned int t;
	FILE *f = fopen(FieldPath("feig.txt", path), "r");
	int n = f ? fscanf(f, "%7s %63s %15s", type, uid, key) : 0;
	if (f) fclose(f);
	TagUIDLen = 0;
	if (n < 2 || sscanf(type, "%x", &t) != 1) return 0;
	if ((t == 0x84) != IsUHF()) return 0;
	TagType = (unsigned char)t;
	TagUIDLen = HexToBytes(uid, TagUID, 16);
	HexToBytes(key, TagKey, 6);
	return TagUIDLen > 0;
}

static unsigned char *Memory(void)
{
	int i;
	for (i = 0; i < TagCount; i++)
		if (Tags[i].len == TagUIDLen && memcmp(Tags[i].uid, TagUID, TagUIDLen) == 0) return Tags[i].mem;
	if (TagCount == 16) TagCount = 0;
	memcpy(Tags[TagCount].uid, TagUID, TagUIDLen);
	Tags[TagCount].len = TagUIDLen;
	memset(Tags[TagCount].mem, 0, 4096);
	return Tags[TagCount++].mem;
}

/* Compares an 8-byte ID of a request with the tag's UID, left-padded with zero bytes. */
static int SameUID(const unsigned char *id, int len)
{
	unsigned char padded[16] = {0};
	if (TagUIDLen > len) return 0;
	memcpy(padded + len - TagUIDLen, TagUID, TagUIDLen);
	return memcmp(padded, id, len) == 0;
}

int FEISC_NewReader(int port) { return 1; }
int FEISC_DeleteReader(int reader) { return 0; }
int FEISC_SetReaderPara(int reader, const char *para, const char *value) { return 0; }
/* The one port: handle 2 while open; its DTR and RTS lines, OFF when it opens. */
static int PortOpen, DTR, RTS;
int FECOM_OpenPort(const char *port) { PortOpen = 1; DTR = RTS = 0; return 2; }
int FECOM_ClosePort(int port) { PortOpen = 0; return 0; }
int FECOM_SetPortPara(int port, const char *para, const char *value) { return 0; }
int FEISC_0x69_RFReset(int reader, unsigned char bus) { Selected = Authenticated = 0; return 0; }

/* The modem lines of the port: Set/Get DTR and RTS; the reader is powered by RTS and answers with
 * CTS; DSR and DCD are ON. Another handle than the open port's is unknown (FECOM_ERR_UNKNOWN_HND). */
int FECOM_DoPortCmd(int port, const char *cmd, char *value)
{
	int *line = strstr(cmd, "DTR") ? &DTR : strstr(cmd, "RTS") ? &RTS : NULL;
	if (port != 2 || !PortOpen) return -1020;
	if (strncmp(cmd, "Set", 3) == 0 && line) *line = strcmp(value, "ON") == 0;
	else strcpy(value, (line ? *line : strcmp(cmd, "GetCTS") != 0 || RTS) ? "ON" : "OFF");
	return 0;
}

/* Software revision (3 bytes), hardware type, reader type, transponder types (2 bytes). */
int FEISC_0x66_ReaderInfo(int reader, unsigned char bus, unsigned char mode, unsigned char *info, int format)
{
	unsigned char hf[7] = {0x03, 0x05, 0x00, 0x00, 31, 0x00, 0x19};
	unsigned char uhf[7] = {0x02, 0x10, 0x00, 0x00, 50, 0x00, 0x10};
	memcpy(info, IsUHF() ? uhf : hf, 7);
	return 0;
}

/* ISO commands: 0x01 inventory; 0x23 read and 0x24 write multiple blocks, addressed by UID (mode
 * 0x01 ISO 15693, 4-byte blocks; mode 0x31 EPC, 2-byte blocks) or in selected mode (0x02, Mifare,
 * 16-byte blocks); 0x25 select. */
int FEISC_0xB0_ISOCmd(int reader, unsigned char bus, unsigned char *req, int reqlen, unsigned char *rsp, int *rsplen, int format)
{
	unsigned char cmd = req[0], mode = req[1], *mem, *p;
	int idlen = 8, first, count, size, i, pos = 0;

	if (cmd == 0x01)
	{
		Selected = Authenticated = 0;
		*rsplen = 0;
		if (!ReadField()) return ST_NO_TRANSPONDER;
		rsp[pos++] = 1;
		rsp[pos++] = TagType;
		/* ISO 15693: DSFID; other types: four bytes of transponder info. */
		memset(rsp + pos, 0, TagType == 0x03 ? 1 : 4);
		pos += TagType == 0x03 ? 1 : 4;
		memcpy(rsp + pos, TagUID, TagUIDLen);
		*rsplen = pos + TagUIDLen;
		return 0;
	}
	*rsplen = 0;
	if (TagUIDLen == 0) return ST_NO_TRANSPONDER;
	if (cmd == 0x25)
	{
		Selected = TagType == 0x04 && SameUID(req + 2, 8);
		Authenticated = 0;
		return Selected ? 0 : ST_NO_TRANSPONDER;
	}
	if (cmd != 0x23 && cmd != 0x24) return ST_DATA_FALSE;
	if (mode == 0x02)
	{
		if (!Selected) return ST_NO_TRANSPONDER;
		if (!Authenticated) return ST_DATA_FALSE;
		size = 16;
		p = req + 2;
	}
	else
	{
		if (mode == 0x31) { idlen = req[2]; p = req + 3; size = 2; }
		else { p = req + 2; size = 4; }
		if (!SameUID(p, idlen)) return ST_NO_TRANSPONDER;
		p += idlen;
		if (mode == 0x31) p += 2;
	}
	first = p[0];
	count = p[1];
	if ((first + count) * size > 4096) return ST_DATA_FALSE;
	mem = Memory();
	if (cmd == 0x24)
	{
		if (p[2] != size || (p + 3 - req) + count * size > reqlen) return ST_DATA_FALSE;
		memcpy(mem + first * size, p + 3, count * size);
		return 0;
	}
	rsp[pos++] = (unsigned char)count;
	rsp[pos++] = (unsigned char)size;
	for (i = 0; i < count; i++)
	{
		rsp[pos++] = 0; /* security status */
		memcpy(rsp + pos, mem + (first + i) * size, size);
		pos += size;
	}
	*rsplen = pos;
	return 0;
}

/* ISO 14443 special commands: 0xB0 authenticates the selected Mifare tag with a key. */
int FEISC_0xB2_ISOCmd(int reader, unsigned char bus, unsigned char *req, int reqlen, unsigned char *rsp, int *rsplen, int format)
{
	*rsplen = 0;
	if (!Selected) return ST_NO_TRANSPONDER;
	Authenticated = req[0] == 0xB0 && memcmp(req + 4, TagKey, 6) == 0;
	return Authenticated ? 0 : ST_DATA_FALSE;
}
